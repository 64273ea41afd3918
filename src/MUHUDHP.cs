using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The damage numbers floating over a fighter: each Add shows a text in a colour for a time, drawn
/// with the digit sprites of mSpritePrefix (zj: own side, gw: enemies, cw: enemy pets). Texts over
/// the player's side go back to the pool under recycleRoot.
/// </summary>
public class MUHUDHP : MonoBehaviour
{
    public enum E_PoolType
    {
        LocalPlay,
        Enemy,
    }

    public class Entry
    {
        public string text;
        public Color color;
        public float endTime;
    }

    public E_PoolType mPoolType = E_PoolType.Enemy;
    public string mSpritePrefix = string.Empty;
    public string bloodSpriteName = string.Empty;

    /// <summary>
    /// Width of one digit sprite, for fighters and for pets.
    /// </summary>
    public int spritesWidth = 20;
    public int petSpritesWidth = 16;
    public Transform recycleRoot;

    private List<Entry> m_Entries = new List<Entry>();

    /// <summary>
    /// The digit width now in use.
    /// </summary>
    public int SpritesWidth { get; set; }

    /// <summary>
    /// The texts showing now, oldest first.
    /// </summary>
    public List<Entry> Entries
    {
        get { return m_Entries; }
    }

    public void Add(string text, Color color, float fStayDuration)
    {
        Entry entry = new Entry();
        entry.text = text;
        entry.color = color;
        entry.endTime = Time.time + fStayDuration;
        m_Entries.Add(entry);
    }

    /// <summary>
    /// Clears every text (the fighter's HUD is hidden).
    /// </summary>
    public void ResetVal()
    {
        m_Entries.Clear();
    }

    private void Update()
    {
        m_Entries.RemoveAll(e => e.endTime <= Time.time);
    }
}
