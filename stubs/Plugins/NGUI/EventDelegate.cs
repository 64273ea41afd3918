// NGUI stand-in: EventDelegate, UIEventListener and UICamera. Lists of event delegates run in order
// (one-shot ones once); a listener turns the messages that the UI camera sends to the object under the
// touch (OnClick, OnPress, OnDrag; sent by the engine or a test) into its delegates.
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
    public delegate void Callback();

    readonly Callback m_Callback;
    bool m_OneShot;

    EventDelegate(Callback call)
    {
        m_Callback = call;
    }

    void Execute()
    {
        if (m_Callback != null)
        {
            m_Callback();
        }
    }

    public static void Execute(List<EventDelegate> list)
    {
        if (list == null)
        {
            return;
        }
        foreach (EventDelegate del in list.ToArray())
        {
            if (del.m_OneShot)
            {
                list.Remove(del);
            }
            del.Execute();
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        return Add(list, callback, false);
    }

    // A callback already in the list is not added twice.
    public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
    {
        EventDelegate del = list.Find(d => d.m_Callback == callback);
        if (del == null)
        {
            del = new EventDelegate(callback);
            list.Add(del);
        }
        del.m_OneShot = oneShot;
        return del;
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        return list != null && list.RemoveAll(d => d.m_Callback == callback) > 0;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;
    public bool ButtonCDLimit;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener listener = go.GetComponent<UIEventListener>();
        return listener != null ? listener : go.AddComponent<UIEventListener>();
    }

    void OnClick()
    {
        if (onClick != null)
        {
            onClick(gameObject);
        }
    }

    void OnPress(bool isPressed)
    {
        if (onPress != null)
        {
            onPress(gameObject, isPressed);
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (onDrag != null)
        {
            onDrag(gameObject, delta);
        }
    }
}

// The camera that turns touches into the UI's messages; its state as the game reads it.
public class UICamera : MonoBehaviour
{
    public static bool useGamepad;
    public static RaycastHit lastHit;
}
