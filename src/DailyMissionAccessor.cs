using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The growth-reward screen's view: its tab radios, one row list per tab (each laid out by a UIGrid)
/// made from the row template, and the root of the item tips.
/// </summary>
public class DailyMissionAccessor : UIAccessorBase
{
    public List<DailyMissionRadio> radios;
    public GameObject template;
    public Transform levelParent;
    public Transform rankParent;
    public Transform actionPointParent;
    public Transform strengthRewardParent;
    public Transform fightParet;
    public Transform towerParet;
    public GameObject tipRoot;

    /// <summary>
    /// A new row from the template, at the end of the list under parent.
    /// </summary>
    public Transform NewTemplate(Transform parent)
    {
        if (template == null)
        {
            return null;
        }
        GameObject go = NGUITools.AddChild(parent.gameObject, template);
        go.SetActive(true);
        return go.transform;
    }
}
