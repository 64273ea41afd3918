// NGUI stand-in: UIGrid. Reposition lays the children out in cells, left to right then down (or top to
// bottom then right), starting a new line after maxPerLine cells; inactive children are skipped when
// hideInactive is set. It runs on Start and on the next Update after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public enum Arrangement { Horizontal, Vertical }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted;
    public bool hideInactive = true;
    public bool repositionNow;
    // Whether the children play their show animation when laid out; the stand-in plays none.
    public bool enablePlayAnimation = true;

    void Start()
    {
        Reposition();
    }

    void Update()
    {
        if (repositionNow)
        {
            Reposition();
        }
    }

    public void Reposition()
    {
        repositionNow = false;
        List<Transform> children = new List<Transform>();
        foreach (Transform t in transform)
        {
            if (!hideInactive || t.gameObject.activeSelf)
            {
                children.Add(t);
            }
        }
        if (sorted)
        {
            children.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
        }
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            Vector3 pos = arrangement == Arrangement.Horizontal
                ? new Vector3(cellWidth * cell, -cellHeight * line, 0f)
                : new Vector3(cellWidth * line, -cellHeight * cell, 0f);
            pos.z = children[i].localPosition.z;
            children[i].localPosition = pos;
        }
    }
}
