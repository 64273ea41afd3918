// NGUI stand-in: NGUITools and NGUIMath, the helpers the UI calls: adding children and sprites, layers,
// activity, destroying, the camera's corners and the box around widgets.
using UnityEngine;

public static class NGUITools
{
    // A new empty child (or a copy of the prefab) under the parent, on the parent's layer, at its origin.
    public static GameObject AddChild(GameObject parent)
    {
        return Attach(parent, new GameObject("GameObject"));
    }

    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Attach(parent, Object.Instantiate(prefab));
    }

    static GameObject Attach(GameObject parent, GameObject go)
    {
        if (parent != null)
        {
            go.transform.SetParent(parent.transform, false);
            go.transform.localPosition = Vector3.zero;
            go.transform.localRotation = Quaternion.identity;
            go.transform.localScale = Vector3.one;
            go.layer = parent.layer;
        }
        return go;
    }

    // A child "Sprite" drawn above every widget already under the object.
    public static UISprite AddSprite(GameObject go, UIAtlas atlas, string spriteName)
    {
        int depth = 0;
        foreach (UIWidget w in go.GetComponentsInChildren<UIWidget>(true))
        {
            depth = Mathf.Max(depth, w.depth + 1);
        }
        GameObject child = AddChild(go);
        child.name = "Sprite";
        UISprite sprite = child.AddComponent<UISprite>();
        sprite.depth = depth;
        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
        return sprite;
    }

    public static void Destroy(Object obj)
    {
        GameObject go = obj as GameObject;
        if (go != null)
        {
            go.transform.parent = null;
        }
        if (obj != null)
        {
            Object.Destroy(obj);
        }
    }

    public static T FindInParents<T>(GameObject go) where T : Component
    {
        return go == null ? null : go.GetComponentInParent<T>();
    }

    public static bool GetActive(GameObject go)
    {
        return go != null && go.activeInHierarchy;
    }

    public static void SetActive(GameObject go, bool state)
    {
        if (go != null)
        {
            go.SetActive(state);
        }
    }

    public static void SetLayer(GameObject go, int layer)
    {
        foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
        {
            t.gameObject.layer = layer;
        }
    }

    // The corners of the camera's view halfway between its near and far planes: bottom left, top left,
    // top right, bottom right.
    public static Vector3[] GetWorldCorners(Camera cam)
    {
        float z = (cam.nearClipPlane + cam.farClipPlane) * 0.5f;
        return new Vector3[]
        {
            cam.ViewportToWorldPoint(new Vector3(0f, 0f, z)),
            cam.ViewportToWorldPoint(new Vector3(0f, 1f, z)),
            cam.ViewportToWorldPoint(new Vector3(1f, 1f, z)),
            cam.ViewportToWorldPoint(new Vector3(1f, 0f, z)),
        };
    }
}

public static class NGUIMath
{
    // The box around the active widgets under the transform, in its own space.
    public static Bounds CalculateRelativeWidgetBounds(Transform trans)
    {
        return CalculateRelativeWidgetBounds(trans, trans);
    }

    // The box around the active widgets under the content, in the space of relativeTo.
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content)
    {
        Bounds b = new Bounds();
        bool any = false;
        foreach (UIWidget w in content.GetComponentsInChildren<UIWidget>())
        {
            foreach (Vector3 corner in w.localCorners)
            {
                Vector3 p = relativeTo.InverseTransformPoint(w.transform.TransformPoint(corner));
                if (any)
                {
                    b.Encapsulate(p);
                }
                else
                {
                    b = new Bounds(p, Vector3.zero);
                    any = true;
                }
            }
        }
        return b;
    }
}
