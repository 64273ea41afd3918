// NGUI stand-in: UISpriteAnimation, which shows in turn the sprites of the atlas whose names start with
// its prefix, 30 a second (with blank art the atlases are empty and it shows nothing).
using System.Collections.Generic;
using UnityEngine;

public class UISpriteAnimation : MonoBehaviour
{
    const float FramesPerSecond = 30f;

    public string namePrefix = string.Empty;
    float m_Time;

    void Update()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null || sprite.atlas == null)
        {
            return;
        }
        List<string> names = new List<string>();
        foreach (UISpriteData sd in sprite.atlas.spriteList)
        {
            if (sd.name.StartsWith(namePrefix))
            {
                names.Add(sd.name);
            }
        }
        if (names.Count == 0)
        {
            return;
        }
        names.Sort();
        m_Time += Time.deltaTime;
        sprite.spriteName = names[(int)(m_Time * FramesPerSecond) % names.Count];
    }
}
