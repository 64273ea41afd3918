using UnityEngine;

/// <summary>
/// The world map's level menu, as the sweep dialogs use it: it sends the sweeps of a level (a full
/// bag is offered its cleaning first) and tells whether the sweep reward list is to play its
/// animation.
/// </summary>
public class WorldMapUI : MonoBehaviour
{
    /// <summary>
    /// Whether SweepRewardUI plays the rewards in one by one (off once they have been shown).
    /// </summary>
    public bool playWipeOutAnim;

    private int m_raidMapId;

    /// <summary>
    /// The world map entry last swept.
    /// </summary>
    public int RaidMapId
    {
        get { return m_raidMapId; }
    }

    /// <summary>
    /// Sweeps the world map entry's level count times, at the difficulty.
    /// </summary>
    public void HandleRaidEvent(int mapId, int count, WorldMapManager.ELevelNandu nandu)
    {
        WorldMapConfig wmc;
        uint levelId = Helper.GetLevelid(mapId, out wmc);
        if (wmc == null)
        {
            return;
        }
        m_raidMapId = mapId;
        // A full bag is cleaned first (the sweep dialog closes for it) or swept anyway.
        if (BagManager.Instance().getEmptySlot() < 0)
        {
            GUIHelper.CreateCleanBagHint(1, () =>
            {
                GUIGlobalEvent.Instance().HandleCloseUIWhenGotoCleanBag();
                GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
            }, () => Sweep((int)levelId, count, nandu));
            return;
        }
        Sweep((int)levelId, count, nandu);
    }

    private void Sweep(int levelId, int count, WorldMapManager.ELevelNandu nandu)
    {
        playWipeOutAnim = true;
        // The world map's difficulties are numbered as the copy difficulties the server takes.
        WorldMapManager.Instance().HandleWipeOutLevel(levelId, count, WorldMapManager.ELevelType.NormalLevel, (EMobileCopyDiffcult)(int)nandu);
    }
}
