using UnityEngine;

/// <summary>
/// The one control object of a screen (or other component): a GameObject named after the class under
/// MenuPlatform's control root, holding the component. Made on first use; getting it opens nothing.
/// A component that derives from it gets Init when it wakes and OnDestroy when it goes.
/// </summary>
public class ComponentSingleton<T> : MonoBehaviour where T : Component
{
    private static T ms_ins;

    public static T Ins
    {
        get
        {
            if (ms_ins == null)
            {
                string name = typeof(T).Name;
                Transform root = MenuPlatform.Ins.controlRoot;
                Transform tran = root.Find(name);
                GameObject go = tran != null ? tran.gameObject : new GameObject(name);
                go.transform.parent = root;
                go.transform.localPosition = Vector3.zero;
                go.transform.localRotation = Quaternion.identity;
                go.transform.localScale = Vector3.one;
                ms_ins = go.GetComponent<T>();
                if (ms_ins == null)
                {
                    ms_ins = go.AddComponent<T>();
                }
            }
            return ms_ins;
        }
    }

    private void Awake()
    {
        Init();
    }

    protected virtual void Init()
    {
    }

    protected virtual void OnDestroy()
    {
    }
}
