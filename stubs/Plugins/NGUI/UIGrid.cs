// NGUI stand-in: UIGrid. Reposition lays the children out in cells, left to right, starting a new row
// below after maxPerLine cells (0: one row); inactive children are skipped when hideInactive is set. It
// runs on Start and on the next Update after repositionNow is set.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
    public int maxPerLine;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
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
        for (int i = 0; i < children.Count; i++)
        {
            int line = maxPerLine > 0 ? i / maxPerLine : 0;
            int cell = maxPerLine > 0 ? i % maxPerLine : i;
            children[i].localPosition = new Vector3(cellWidth * cell, -cellHeight * line, children[i].localPosition.z);
        }
    }
}
