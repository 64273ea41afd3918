using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One batch of HUD sprites cut from one atlas (the HP bars, the status popups): every sprite it
/// makes shares its atlas and material, so they draw together.
/// </summary>
public class CustomDrawCall : MonoBehaviour
{
    private string m_strAtlas;
    private Material m_Material;
    private List<CustomSprite> m_Sprites = new List<CustomSprite>();

    public string AtlasName
    {
        get { return m_strAtlas; }
    }

    /// <summary>
    /// The batch of the named atlas; bKeep keeps it when scenes change.
    /// </summary>
    public static CustomDrawCall CreateCustomDrawCall(string strAtlas, bool bKeep)
    {
        GameObject go = new GameObject("CustomDrawCall_" + strAtlas);
        if (bKeep)
        {
            DontDestroyOnLoad(go);
        }
        CustomDrawCall dc = go.AddComponent<CustomDrawCall>();
        dc.m_strAtlas = strAtlas;
        dc.m_Material = new Material(Shader.Find("Unlit/Transparent Colored"));
        return dc;
    }

    /// <summary>
    /// A new sprite of this batch under parent.
    /// </summary>
    public CustomSprite CreateSprite(Transform parent)
    {
        GameObject go = new GameObject("CustomSprite");
        go.transform.parent = parent;
        go.transform.localPosition = Vector3.zero;
        go.transform.localRotation = Quaternion.identity;
        go.transform.localScale = Vector3.one;
        CustomSprite sprite = go.AddComponent<CustomSprite>();
        sprite.meshRender = go.AddComponent<MeshRenderer>();
        sprite.meshRender.material = new Material(m_Material);
        m_Sprites.RemoveAll(s => s == null);
        m_Sprites.Add(sprite);
        return sprite;
    }
}
