// NGUI stand-in: UISprite, UIAtlas and UISpriteData. A sprite holds the name of its picture in its atlas;
// an atlas holds the list of its sprites (the art stays blank, so the stand-in's atlases are empty).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteData
{
    public string name = "Sprite";
    public int width;
    public int height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();

    internal UISpriteData GetSprite(string name)
    {
        return spriteList.Find(s => s.name == name);
    }
}

public class UISprite : UIWidget
{
    public enum Type { Simple, Sliced, Tiled, Filled, Advanced }

    public UIAtlas atlas;
    public string spriteName;
    public Type type = Type.Simple;
    public float fillAmount = 1f;

    // Takes the size of the sprite's picture in its atlas.
    public void MakePixelPerfect()
    {
        UISpriteData sd = atlas == null ? null : atlas.GetSprite(spriteName);
        if (sd != null)
        {
            width = sd.width;
            height = sd.height;
        }
    }
}
