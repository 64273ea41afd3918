using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The town screens' helpers.
/// </summary>
public static partial class GUIHelper
{
    /// <summary>
    /// Replaces the rows the table holds for a screen with one row per item (empty slots, with no
    /// config, are left out): on each row sprite 1 is the icon, sprite 0 the frame and label 0 the
    /// count.
    /// </summary>
    public static void FillItemRows(UITableEX table, List<Transform> rows, UIItem[] items)
    {
        for (int i = 0; i < rows.Count; i++)
        {
            table.Remove(rows[i]);
        }
        rows.Clear();
        if (items == null)
        {
            return;
        }
        for (int i = 0; i < items.Length; i++)
        {
            if (items[i].Cfg == null)
            {
                continue;
            }
            Transform row = table.Add(string.Empty, true, false);
            UIVisitor visitor = row.GetComponent<UIVisitor>();
            FormatEquipView(visitor.sprites[1], items[i], visitor.sprites[0]);
            visitor.labels[0].text = items[i].Count.ToString();
            rows.Add(row);
        }
    }

    /// <summary>
    /// The on-screen joystick's push as a direction on the ground, turned with the game camera; zero
    /// while the stick rests. The main screens give it to the local player's input.
    /// </summary>
    public static void GetJoystickMoveDir(ref Vector3 moveDirection)
    {
        Vector2 axis = MenuPlatform.Ins.m_gameJoystick.JoystickAxis;
        Vector3 dir = new Vector3(axis.x, 0f, axis.y);
        Camera cam = Camera.main;
        if (cam != null)
        {
            dir = Quaternion.Euler(0f, cam.transform.eulerAngles.y, 0f) * dir;
        }
        moveDirection = dir;
    }

    /// <summary>
    /// "name xN" of an item (its ID when the item is unknown).
    /// </summary>
    public static string ItemCountText(uint itemID, long num)
    {
        ItemConfig cfg = ItemConfigManager.Instance().GetItemConfigFromCSV(itemID);
        return (cfg != null ? cfg.name : itemID.ToString()) + " x" + num;
    }
}
