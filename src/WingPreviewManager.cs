/*
 * Runs the wing preview screen. OnEnter hooks the close event to OnExit, shows the UI and calls
 * InitData. InitData builds a 3D RoleDisplay of the player with a fixed wing chosen by job, then
 * publishes 13 scaled wing property values with their labels and the seconds left until the wing
 * opens. OnExit reverses this: it removes the hook, hides the UI and releases the displays and
 * model cameras.
 */
using UnityEngine;
using System.Collections.Generic;
using Games.GlobeDefine;
using Games.Item;
using System;
using Games.Actor;

public class WingPreviewManager : ICommonManager
{

    private static WingPreviewManager _instance = null;

    /// <summary>
    /// Creates the shared instance on the first call, with no locking.
    /// </summary>
    public static WingPreviewManager Instance()
    {
        if (_instance == null)
        {
            _instance = new WingPreviewManager();
        }

        return _instance;
    }


    public void OnEnter()
    {
        // The close event goes straight to OnExit, which removes this same subscription.
        GUIGlobalEventHandler.Instance().OnWingPreviewCloseDelegate += OnExit;

        ComponentSingleton<WingPreviewUI>.Ins.Show();
        InitData();
    }

    public void OnExit()
    {
        GUIGlobalEventHandler.Instance().OnWingPreviewCloseDelegate -= OnExit;
        ComponentSingleton<WingPreviewUI>.Ins.Hide();


        ClearData();

    }

    private void ClearData()
    {
        // Destroys the model cameras, then clears each RoleDisplay created by SetFightInfo before
        // emptying the list.
        UIModleRoot.Ins.DestroyAllCameraCtrs();

        if (roleDisplayS != null)
        {
            for (int i = 0; i < roleDisplayS.Count; i++)
            {
                roleDisplayS[i].Clear();
            }
            roleDisplayS.Clear();
        }
    }



    private void InitData()
    {
        RemotePlayerInfo info = new RemotePlayerInfo();


        MyPlayerInfo mpi = MyPlayerInfo.Instance();
        info.wingType = mpi.wingData.refWingData.wingType;
        info.playerEquip = BagManager.Instance().getAllEquipAvatarInfo();
        info.playerRoleJob = (uint)mpi.JobType;
        info.playerID = (uint)mpi.RoleID;
        
        // Builds the 3D preview before the property panel is filled.
        SetFightInfo(mpi.JobType, info);

        MyPlayerInfo player = MyPlayerInfo.Instance();

        if (player != null)
        {
            int wingID = 0;
            // Each job maps to a fixed wing ID: warrior 1, archer 121 and magician 61. Other jobs
            // log an error and keep 0.
            switch ((E_JOB_TYPE)player.JobType)
            {
                case E_JOB_TYPE.WARRIOR:
                    wingID = 1;
                    break;

                case E_JOB_TYPE.ARCHER:
                    wingID = 121;
                    break;
                case E_JOB_TYPE.MAGICIAN:
                    wingID = 61;
                    break;
                default:
                    Logger.LogError("new job type.");
                    break;

            }
            WingConfig config = GuardianConfigManager.Instance().GetWingCFG(wingID);
            if (config != null)
            {
                // Each of the 13 config values is scaled for wing display and rounded to a whole
                // number, which is stored as a float.
                float[] val = new float[13];
                for (int i = 0; i < 13; i++)
                {
                    val[i] = Mathf.RoundToInt (
                        PropertyForShow.scaleProperty(
                            config.propValueList[i],
                            E_PropertyScaleType.WING,
                            (uint)WingConfig.propTypeList[i],
                            0, 0));
                }

                // These labels are paired with val by index, so their order has to follow the
                // order of propValueList.
                string[] des = new string[] { 
                    GUIHelper.ConvertProperty( E_PROPERTY.MAX_HP ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.MAX_MP ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.ATK ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.DEF ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.CRI ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.DODGE ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.CRI_ADD ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.POISON ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.BURN ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.FREEZE ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.SILENCE ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.DAZZLE ,false),
                    GUIHelper.ConvertProperty( E_PROPERTY.SLOW ,false)};

                GUIGlobalEvent.Instance().SetWingPreviewPropertyDes(GUIHelper.ParseStringTable(1050152), des, val);
            }
        }

        // Seconds from the current server time to the wing open time. The value goes negative once
        // that time has passed, and an open time 90 seconds ahead gives 90.
        DateTime dateTime = MComm.CommIns.GetSrvTime();
        DateTime wingOpenTime = GUIHelper.ConvertClientTime_GMT(player.WingDataForActive.wingOpenTime);
        double cooldown = (wingOpenTime - dateTime).TotalSeconds;
        GUIGlobalEvent.Instance().SetWingPreviewCoolDown(cooldown);
    }

    private void SetFightInfo(int JobType, RemotePlayerInfo info)
    {
        RoleDisplay rd = new RoleDisplay();
        RoleDisplayConfig config = new RoleDisplayConfig();
        // Equipment slots 0 to 4 are read as weapon, head, cloth, gloves and shoes, so playerEquip
        // needs at least five entries.
        config.weaponID = info.playerEquip[0].itemType;
        config.weaponLevel = info.playerEquip[0].itemLev;
        config.headID = info.playerEquip[1].itemType;
        config.headLevel = info.playerEquip[1].itemLev;
        config.clothID = info.playerEquip[2].itemType;
        config.clothLevel = info.playerEquip[2].itemLev;
        config.glovesID = info.playerEquip[3].itemType;
        config.glovesLevel = info.playerEquip[3].itemLev;
        config.shoesID = info.playerEquip[4].itemType;
        config.shoesLevel = info.playerEquip[4].itemLev;
        config.wingID = info.wingType;
        // Replaces the equipped wing type with the job's fixed wing ID, using the same mapping as
        // InitData.
        switch ((E_JOB_TYPE)JobType)
        {
            case E_JOB_TYPE.WARRIOR:
                config.wingID = 1;
                break;

            case E_JOB_TYPE.ARCHER:
                config.wingID = 121;
                break;
            case E_JOB_TYPE.MAGICIAN:
                config.wingID = 61;
                break;
            default:
                Logger.LogError("new job type.");
                break;

        }

        // Creates the actor from the job value plus one and the job as the second argument, in the
        // WingPreview display mode.
        rd.CreateActor((int)info.playerRoleJob + 1,
            (ulong)JobType,
             config, RoleUI.DisplayType.WingPreview);

        if (roleDisplayS == null)
        {
            roleDisplayS = new List<RoleDisplay>();
        }
        // Kept so that ClearData can release the display on exit.
        roleDisplayS.Add(rd);
    }

    List<RoleDisplay> roleDisplayS;


    public void OnReset()
    {

    }
}
