/*
 * Handles the clicks of the activity hall menu, and each handler forwards to one global open call.
 * Most handlers call Hide(true) first, so the hall is closed before the next menu opens. The
 * abyss, devil square and PVP arena handlers leave the hall shown.
 */
using UnityEngine;

/// <summary>
/// The activity hall: one entrance per activity. Each entrance raises the event its state opens
/// the activity on, the same ones the jump system uses; the hall closes as the activity opens.
/// </summary>
public class ActivityUI : UILogicBase<ActivityUI>
{
    /// <summary>
    /// Tells UILogicBase which menu entry this logic belongs to.
    /// </summary>
    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuActivity; }
    }

    private void CloseBtnOnClick()
    {
        Hide(true);
    }

    private void TowerBtnOnClick()
    {
        // Hiding comes before the open call, so the tower menu opens with the hall already closed.
        Hide(true);
        GUIGlobalEventHandler.Instance().OpenTowerMenu();
    }

    private void AbyssBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenAbyssMenu();
    }

    private void BloodCastleBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().OpenBloodCastle();
    }

    private void DevilSquareBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().SetDevilSquareOpen();
    }

    private void PVPArenaBtnOnClick()
    {
        GUIGlobalEventHandler.Instance().OpenPVPArenaMenu();
    }

    private void WorldBossBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().OpenWorldBossMenu();
    }

    private void CrystalLandBtnOnClick()
    {
        Hide(true);
        // The crystal land opener is a delegate that may be unassigned. It is called only when
        // set; otherwise the click only closes the hall.
        if (GlobalEvent.Instance().OpenCrystalLandUI != null)
        {
            GlobalEvent.Instance().OpenCrystalLandUI();
        }
    }

    private void EscortBtnOnClick()
    {
        Hide(true);
        // true asks for the escort screen to open. EscortDartCarUI's exit button passes false to
        // the same event.
        GlobalEvent.Instance().OpenEscortDartCarUI(true);
    }

    private void LocalPvpBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().OpenLocalPvp();
    }

    private void MineBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().OpenMineMenu();
    }

    private void GoldenCastleBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().intoCastleUI(0);
    }

    private void RoutineTasksBtnOnClick()
    {
        Hide(true);
        GUIGlobalEventHandler.Instance().openRoutineTasksUI();
    }
}
