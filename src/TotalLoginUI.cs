/*
 * Drives the cumulative-login reward window. On menu init it resolves the accessor, builds or
 * reuses a 3D model view and subscribes to two global events; on destroy it unsubscribes and
 * clears its state. A login-info event fills the row of day items, picks a default day and lays
 * out the row once per opening. Selecting a day, by default or through an item's click callback,
 * sets the claim button, fills five reward slots, sets labels and shows that day's model. The
 * model is either loaded here from a prefab or requested elsewhere and delivered back through the
 * role-model event.
 */
using System;
using System.Collections.Generic;
using GameData;
using UnityEngine;

public class TotalLoginUI : UILogicBase<TotalLoginUI>
{
    /// <summary>
    /// Number of login days. It sizes the per-day model cache and is the divisor for the progress
    /// slider.
    /// </summary>
    public const int const_totalLogin = 14;
    /// <summary>
    /// Zero-based day indices, compared against the selected item's Index to choose how that day's
    /// model is obtained and animated.
    /// </summary>
    public const int const_equipIndex = 0;
    public const int const_ringIndex = 1;
    public const int const_blessIndex = 2;
    public const int const_necklace = 3;
    public const int const_wing = 4;
    public const int const_goldBox = 5;
    public const int const_pet = 6;
    /// <summary>
    /// Fetched from uiCtrlObj on the first init and kept afterwards. Every view reference in this
    /// class goes through it.
    /// </summary>
    private TotalLoginAccessor _accessor;

    /// <summary>
    /// Per-day model cache indexed by zero-based day. It is created lazily by Show3DModelShow or
    /// ShowPlayerModel, and a null entry means the model still has to be loaded or requested.
    /// </summary>
    private GameObject[] _modelS;
    /// <summary>
    /// Root of the render-to-texture view. It is set only in the non-UITex branch of
    /// CreateRtCamera, and every prefab-loading branch in Show3DModelShow is skipped while it is
    /// null.
    /// </summary>
    private GameObject _modelParent;
    private GUIHelper.UIModleViewParm _UIModleViewParm;
    /// <summary>
    /// Makes RepositionUpItems lay out the row only on the first SetInfo after opening. ResetData
    /// clears it for the next opening.
    /// </summary>
    private bool _UIIsOpen;

    /// <summary>
    /// The accessor must be resolved before InitData, which reads ModelRoot. The events are
    /// subscribed last, so SetInfo and ShowPlayerModel run against a built view.
    /// </summary>
    protected override void InitMenuProc()
    {
        base.InitMenuProc();
        if (_accessor == null)
        {
            _accessor = uiCtrlObj.GetComponent<TotalLoginAccessor>();
        }
        InitData();
        GUIGlobalEvent.Instance().OnTotalLoginInfoDelegate += SetInfo;
        GUIGlobalEvent.Instance().OnCreateRoleModle += ShowPlayerModel;
    }

    /// <summary>
    /// Unsubscribes before ResetData, so no handler can run against the cleared fields.
    /// </summary>
    protected override void DestroyMenuProc()
    {
        GUIGlobalEvent.Instance().OnTotalLoginInfoDelegate -= SetInfo;
        GUIGlobalEvent.Instance().OnCreateRoleModle -= ShowPlayerModel;
        ResetData();
        base.DestroyMenuProc();       
    }

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get { return GUIMenuConfig.E_UINameType.MenuTotalLogin; }
    }

    protected override bool GameCameraMark
    {
        get
        {
            return true;
        }
    }

    /// <summary>
    /// Shared model position, used both by the camera-controller attach calls and as the spawn
    /// position for loaded prefabs.
    /// </summary>
    private Vector3 modelPos = new Vector3(0f, -1.9f, 13.5f); 
    private void InitData()
    {
        TotalLoginPress totalLogin = _accessor.ModelRoot.gameObject.AddComponent<TotalLoginPress>();
        CreateRtCamera();
    }

    private void ResetData()
    {
        _select = null;
        _modelS = null;
        _modelParent = null;
        _UIModleViewParm = null;
        _UIIsOpen = false;
    }

    /// <summary>
    /// Has two paths. If the model root already has a UI texture and camera controller 0 exists,
    /// the controller is attached with no model at a 160 degree Y rotation. Otherwise a 512x512
    /// render-to-texture view is built once, with a background copy under it. Only the second path
    /// sets _modelParent, which the prefab loaders need.
    /// </summary>
    private void CreateRtCamera()
    {
        UIModleCameraController modleCtr = UIModleCameraController.GetUIModleCameraCtr(0);
        if (_accessor.ModelRoot.IsHasUITex() && modleCtr != null)
        {
            modleCtr.AttachModle(null, modelPos, new Vector3(0f, 160f, 0f), new Vector3(1f, 1f, 1f));
        }
        else
        {
            // Built once per opening. ResetData nulls the parameter object, so the next opening
            // builds a new view.
            if (_UIModleViewParm == null)
            {
                _UIModleViewParm = new GUIHelper.UIModleViewParm();
                _UIModleViewParm.modlecameraControllerIndex = 0;
                _UIModleViewParm.renderTexWidth = 512;
                _UIModleViewParm.renderTexHeight = 512;
                _UIModleViewParm.modle = null;
                _UIModleViewParm.modlePos = modelPos;
                _UIModleViewParm.modleRot = new Vector3(0f, 160f, 0f);
                _UIModleViewParm.modleScale = new Vector3(1f, 1f, 1f);
                _UIModleViewParm.cameraBgColor = GUIHelper.MakeColor(0, 0, 0, 255);
                _UIModleViewParm.modleview = _accessor.ModelRoot;
                _UIModleViewParm.viewPlanePos = new Vector3(0f, 53f, 0f);
                _UIModleViewParm.viewPlaneDepth = 2;
                _UIModleViewParm.viewPlaneSize = new Vector2(456f, 456f);
                _UIModleViewParm.useRTT = true;
                _modelParent = GUIHelper.CreateUIModleView(_UIModleViewParm).gameObject;

                // The background copy gets its own UIPanel and is placed under the view root with
                // a fixed offset and scale.
                GameObject tempBg = UnityEngine.Object.Instantiate(_accessor.ModelBackGround);
                if(tempBg != null)
                {
                    tempBg.AddComponent<UIPanel>();
                    tempBg.transform.parent = _modelParent.transform;
                    tempBg.transform.localPosition = new Vector3(0, 0, 16);
                    tempBg.transform.localRotation = Quaternion.identity;
                    tempBg.transform.localScale = Vector3.one * 0.01162923f;
                }
            }
        }  
    }

    #region 上面显示
    private TotalLoginUpItem _select;
    /// <summary>
    /// The setter moves the highlight: it hides the old item's SelectSprite, shows the new one's
    /// and refreshes the detail area. Assigning null only clears the highlight.
    /// </summary>
    private TotalLoginUpItem Select
    {
        get { return _select; }
        set
        {
            if (_select != null)
            {
                _select.SelectSprite.enabled = false;
            }

            _select = value;
            if (_select != null)
            {
                _select.SelectSprite.enabled = true;
                SetItemDetail(_select);
            }         
        }
    }

    /// <summary>
    /// Receives one config per day plus the player's login count. Each config goes to the day item
    /// at the same index, and configs beyond the item array are skipped. The default selection is
    /// the last logged-in day, clamped to the last item, unless an earlier day is still claimable.
    /// </summary>
    private void SetInfo(List<TotalLoginConfig> info, uint loginNum)
    {
        for (int i = 0; i < info.Count; i++)
        {
            TotalLoginUpItem iItem = i < _accessor.UpItems.Length ? _accessor.UpItems[i] : null;
            if(i < _accessor.UpItems.Length && iItem != null)
            {
                iItem.SetConfigData(info[i], i, SelectUpCallback);
            }             
        }

        //SetDefaultSelect 
        if(loginNum > 0)
        {
            // Turns the 1-based login count into a zero-based day index; a count of zero stays
            // zero.
            loginNum--;
        }
       
        // Example with 14 items: a count of 20 becomes 19 and clamps to 13, while a count of 5
        // becomes 4.
        int defaultIndex = loginNum >= _accessor.UpItems.Length ? (_accessor.UpItems.Length - 1) : (int)loginNum;
        // The first WaitGet day at or before the default wins, so an unclaimed earlier reward is
        // shown first. Example: default 4 with day 2 in WaitGet selects day 2.
        for(int i = 0; i < info.Count; i ++)
        {
            TotalLoginConfig temp = info[i];
            if(temp != null)
            {
                if(temp.stateType == TotalLoginConfig.ETpye.WaitGet && i <= defaultIndex)
                {
                    defaultIndex = i;
                    break;
                }
            }
        }
        Select = _accessor.UpItems[defaultIndex];
        // Uses the decremented count, so 5 logins gives 4 / 14, about 0.29.
        _accessor.sliderValue = (float)loginNum / const_totalLogin;

        RepositionUpItems(defaultIndex);
    }

    /// <summary>
    /// Places items 120 units apart along x. Below index 8, the chosen item sits at x 0; for
    /// example, index 3 puts item 0 at -360. From index 8 on, the row is anchored at its end
    /// instead: the last item sits at x 760 and each earlier one 120 less, so with 14 items item 0
    /// lands at 760 - 13 * 120 = -800.
    /// </summary>
    private void RepositionUpItems(int index)
    {
        if(_UIIsOpen)
        {
            return;
        }
        _UIIsOpen = true;

        Vector3 offset = new Vector3(120, 0, 0);
        int start = index;
        if(index >= 8)
        {
            Vector3 startPos = new Vector3(760f, 0f, 0f);
            start = _accessor.UpItems.Length - 1;
            for(int i = _accessor.UpItems.Length -1; i >= 0; i --)
            {
                TotalLoginUpItem temp = _accessor.UpItems[i];
                if(temp != null)
                {
                    temp.transform.localPosition = startPos - (start - i) * offset;
                }
            }
        }
        else
        {
            for(int i = 0; i < _accessor.UpItems.Length; i++)
            {
                _accessor.UpItems[i].transform.localPosition = (i - start) * offset;
            }
        }
    }

    /// <summary>
    /// Handed to every day item in SetConfigData. A click on an item routes through here into the
    /// Select setter.
    /// </summary>
    private void SelectUpCallback(TotalLoginUpItem item)
    {
        Select = item;
    }

    /// <summary>
    /// The claim button is enabled only for WaitGet days. The five reward slots are filled from the
    /// config's five item fields in order, the day label gets the 1-based day, and the model and
    /// gift text follow the zero-based Index.
    /// </summary>
    private void SetItemDetail(TotalLoginUpItem upItem)
    {
        //防止第一次进入调用enable函数时从未配置过更新，导致脚本innit未执行，没有配置数据
        if (upItem == null || upItem.Config == null)
        {
            return;
        }

        if (upItem.Config.stateType == TotalLoginConfig.ETpye.WaitGet)
        {
            _accessor.GetButton.isEnabled = true;
        }
        else
        {
            _accessor.GetButton.isEnabled = false;
        }

        // Slot order follows the Item1 to Item5 fields. An id with no item config puts that slot
        // in its empty look.
        SetDownItem(0, upItem.Config.Item1ID, upItem.Config.Item1Num, upItem.Config.Item1Level);
        SetDownItem(1, upItem.Config.Item2ID, upItem.Config.Item2Num, upItem.Config.Item2Level);
        SetDownItem(2, upItem.Config.Item3ID, upItem.Config.Item3Num, upItem.Config.Item3Level);
        SetDownItem(3, upItem.Config.Item4ID, upItem.Config.Item4Num, upItem.Config.Item4Level);
        SetDownItem(4, upItem.Config.Item5ID, upItem.Config.Item5Num, upItem.Config.Item5Level);
        // Index is zero-based, so the label shows Index + 1; day index 0 reads as day 1.
        _accessor.LoginDesLabel.text = string.Format(GUIHelper.ParseStringTable(1050734), (upItem.Index + 1));
        Show3DModelShow(upItem.Index);
        ShowGiftDes(upItem.Index);
    }

    /// <summary>
    /// Clears the text first, so an index outside 0 to 13 leaves it empty. Each day from 0 to 13
    /// maps to its own consecutive string-table id.
    /// </summary>
    private void ShowGiftDes(int index)
    {
        _accessor.GiftDesLabel.text = string.Empty;

        switch (index)
        {
            case 0:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050735);
                break;
            case 1:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050736);
                break;
            case 2:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050737);
                break;
            case 3:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050738);
                break;
            case 4:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050739);
                break;
            case 5:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050740);
                break;
            case 6:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050741);
                break;
            case 7:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050742);    
                break;
            case 8:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050743);
                break;
            case 9:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050744);
                break;
            case 10:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050745);
                break;
            case 11:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050746);
                break;
            case 12:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050747);
                break;
            case 13:
                _accessor.GiftDesLabel.text = GUIHelper.ParseStringTable(1050748);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Hides every other cached model that is active, then shows the selected day's model if
    /// cached, or else obtains it. Equip and wing days are requested elsewhere; gold box, bless,
    /// pet and days 7 to 13 except 9 load a prefab under _modelParent. A day with no branch and no
    /// cached object shows nothing.
    /// </summary>
    private void Show3DModelShow(int index)
    {
        // When the cache is created here, days 1, 3 and 9 start with objects from the accessor and
        // are shown directly rather than loaded.
        if (_modelS == null)
        {
            _modelS = new GameObject[const_totalLogin];
            _modelS[1]  = _accessor.OneDay;     
            _modelS[3]  = _accessor.FourDay;
            _modelS[9]  = _accessor.ShiPinBox;
        }

        if (index < 0 || index >= _modelS.Length)
            return;

        for (int i = 0; i < _modelS.Length; i++)
        {
            if (i != index && _modelS[i] != null && _modelS[i].activeSelf)
            {
                _modelS[i].SetActive(false);
            }

            if(i == index)
            {
                if (_modelS[i] == null)
                {
                    // Only a request is sent here, so nothing is shown for this day until
                    // ShowPlayerModel stores the delivered model in the cache.
                    if (index == const_equipIndex || index == const_wing)
                    {
                        //这个在GUICameraController InitCommonModle按照装备或者翅膀积动态生成 
                        GUIGlobalEventHandler.Instance().SetShowTottalLoginModel(index);
                    }
                    else
                    {
                        // Each loaded prefab gets a wrapper chain: a BoxCoin node under the view
                        // with a fixed offset and tilt, a DragObject child, then the prefab. The
                        // prefab is stored in the cache, so it loads once per opening.
                        if (index == const_goldBox && _modelParent != null)
                        {
                            //黄金宝箱里面现有一个play要加载进来
                            UnityEngine.Object prefab    = PrefabCache.Instance().LoadPrefab("Prefabs/TotalLogin/Box_coin", E_LOADASSET_TYPE.UNKNOW);
                            GameObject tempPrefab        = UnityEngine.Object.Instantiate(prefab, modelPos, Quaternion.identity) as GameObject;
                            // NGUITools.SetLayer moves the instance and its children to the NUI
                            // layer.
                            NGUITools.SetLayer(tempPrefab, LayerMask.NameToLayer("NUI"));

                            GameObject BoxCoin           = new GameObject();
                            BoxCoin.transform.parent     = _modelParent.transform;
                            BoxCoin.transform.localPosition = new Vector3(0f, -0.1982314f, 13.59453f);
                            BoxCoin.transform.localRotation = Quaternion.Euler(new Vector3(345f, 0f,0f));
                            BoxCoin.transform.localScale    = Vector3.one;
                            BoxCoin.name = "BoxCoin";

                            GameObject DragObject           = new GameObject();
                            DragObject.transform.parent  = BoxCoin.transform;
                            DragObject.transform.localPosition = Vector3.zero;
                            DragObject.transform.localRotation = Quaternion.identity;
                            DragObject.transform.localScale    = Vector3.one;
                            DragObject.name = "DragObject";

                            tempPrefab.transform.parent     = DragObject.transform;
                            tempPrefab.transform.localPosition = new Vector3(0, -1.2f, 0);
                            tempPrefab.transform.localScale    = Vector3.one * 2f;
                            tempPrefab.transform.localRotation = Quaternion.Euler(new Vector3(0, 150, 0));
                            _modelS[index] = tempPrefab;
                            _modelS[i].SetActive(true);

                            Animation anim = _modelS[i].GetComponent<Animation>();
                            if (anim != null)
                            {
                                // Plays the opening clip on first show; the cached branch replays
                                // it on later selections.
                                anim.CrossFade("closetoopen");
                            }
                        }

                        // Same wrapper chain as the gold box, but the 1.2 downward offset sits on
                        // DragObject instead of the prefab, and the prefab keeps unit scale.
                        if (index == const_blessIndex && _modelParent != null)
                        {
                            UnityEngine.Object prefab    = PrefabCache.Instance().LoadPrefab("Prefabs/TotalLogin/hou3", E_LOADASSET_TYPE.UNKNOW);
                            GameObject tempPrefab        = UnityEngine.Object.Instantiate(prefab, modelPos, Quaternion.identity) as GameObject;
                            NGUITools.SetLayer(tempPrefab, LayerMask.NameToLayer("NUI"));

                            GameObject BoxCoin           = new GameObject();
                            BoxCoin.transform.parent     = _modelParent.transform;
                            BoxCoin.transform.localPosition = new Vector3(0f, -0.1982314f, 13.59453f);
                            BoxCoin.transform.localRotation = Quaternion.Euler(new Vector3(345f, 0f, 0f));
                            BoxCoin.transform.localScale    = Vector3.one;
                            BoxCoin.name = "BoxCoin";

                            GameObject DragObject = new GameObject();
                            DragObject.transform.parent = BoxCoin.transform;
                            DragObject.transform.localPosition = new Vector3(0,-1.2f,0);
                            DragObject.transform.localRotation = Quaternion.identity;
                            DragObject.transform.localScale = Vector3.one;
                            DragObject.name = "DragObject";

                            tempPrefab.transform.parent  = DragObject.transform;
                            tempPrefab.transform.localPosition = Vector3.zero;
                            tempPrefab.transform.localScale    = Vector3.one;
                            tempPrefab.transform.localRotation = Quaternion.Euler(new Vector3(0, 177f, 0));
                            _modelS[index] = tempPrefab;
                            _modelS[i].SetActive(true);
                            
                            Animation anim = _modelS[i].GetComponent<Animation>();
                            if (anim != null)
                            {
                                anim.CrossFade("idle");
                            }
                        }

                        // Days 7 to 13 share one branch. Day 9 is left out because its object
                        // comes from the accessor. The path both picks the prefab and names the
                        // BoxCoin node; no tilt and no clip are applied here.
                        if(index >= 7  && index <= 13 && index != 9 && _modelParent != null)
                        {
                            // Day 7 keeps this default path.
                            string path = "Prefabs/TotalLogin/Mayajewel";
                            if(index == 7)
                            {
                                path = "Prefabs/TotalLogin/Mayajewel";
                            }
                            else if(index == 8)
                            {
                                path = "Prefabs/TotalLogin/shengmibaoshi";
                            }
                            else if(index == 10)
                            {
                                path = "Prefabs/TotalLogin/fangyubaoshi";
                            }
                            else if(index == 11)
                            {
                                path = "Prefabs/TotalLogin/Mid_baodifu";
                            }
                            else if(index == 12)
                            {
                                path = "Prefabs/TotalLogin/High_baodifu";
                            }
                            else if(index == 13)
                            {
                                path = "Prefabs/TotalLogin/gongjibaoshi";
                            }

                            UnityEngine.Object prefab = PrefabCache.Instance().LoadPrefab(path, E_LOADASSET_TYPE.UNKNOW);
                            GameObject tempPrefab = UnityEngine.Object.Instantiate(prefab, modelPos, Quaternion.identity) as GameObject;
                            NGUITools.SetLayer(tempPrefab, LayerMask.NameToLayer("NUI"));

                            GameObject BoxCoin = new GameObject();
                            BoxCoin.transform.parent = _modelParent.transform;
                            BoxCoin.transform.localPosition = new Vector3(0f, -0.1982314f, 13.59453f);
                            BoxCoin.transform.localRotation = Quaternion.identity;
                            BoxCoin.transform.localScale = Vector3.one;
                            BoxCoin.name = path;

                            GameObject DragObject = new GameObject();
                            DragObject.transform.parent = BoxCoin.transform;
                            DragObject.transform.localPosition = Vector3.zero;
                            DragObject.transform.localRotation = Quaternion.identity;
                            DragObject.transform.localScale = Vector3.one;
                            DragObject.name = "DragObject";

                            tempPrefab.transform.parent = DragObject.transform;
                            tempPrefab.transform.localPosition = Vector3.zero;
                            tempPrefab.transform.localScale = Vector3.one * 2f;
                            _modelS[index] = tempPrefab;
                            _modelS[i].SetActive(true);
                        }

                        // Unlike the other loaded prefabs, this one sits directly under _modelParent, with
                        // no DragObject node. Mouse spin targets it as soon as it loads.
                        if(index == const_pet && _modelParent != null)
                        {
                            UnityEngine.Object prefab = PrefabCache.Instance().LoadPrefab("Prefabs/TotalLogin/goldboss2", E_LOADASSET_TYPE.UNKNOW);
                            GameObject tempPrefab = UnityEngine.Object.Instantiate(prefab, modelPos, Quaternion.identity) as GameObject;
                            NGUITools.SetLayer(tempPrefab, LayerMask.NameToLayer("NUI"));
                            tempPrefab.transform.parent = _modelParent.transform;
                            
                            tempPrefab.transform.localPosition  = new Vector3(0, -1.99f, 13.5f);
                            tempPrefab.transform.localScale     = Vector3.one;
                            tempPrefab.transform.localRotation  = Quaternion.Euler(new Vector3(0, 173f, 0));
                            _modelS[index] = tempPrefab;
                            _modelS[i].SetActive(true);

                            Animation anim = tempPrefab.GetComponent<Animation>();
                            if (anim != null)
                            {
                                anim.CrossFade("idle");
                            }

                            //资源加载进来，通知鼠标控制加进来
                            var spin = _accessor.ModelRoot.GetComponent<SpinWithMouse>();
                            if (spin != null)
                            {
                                // Only the target is set; the spin component's enabled state is
                                // left as it was.
                                spin.target = _modelS[i].transform;
                            }
                        }
                    }  
                }
                else
                {
                    // For a cached model: show it, then give mouse spin to it for equip, pet and
                    // wing days, or disable spin for every other day. The day's clip is replayed
                    // for pet, bless and gold box.
                    _modelS[i].SetActive(true);
                    if(index == const_equipIndex || index == const_pet || index == const_wing)
                    {
                        var spin = _accessor.ModelRoot.GetComponent<SpinWithMouse>();
                        if (spin != null)
                        {
                            spin.enabled = true;
                            spin.target = _modelS[i].transform;
                        }

                        if (index == const_pet)
                        {
                            Animation anim = _modelS[i].GetComponent<Animation>();
                            if (anim != null)
                            {
                                anim.CrossFade("idle");
                            }
                        }
                    }
                    else
                    {
                        var spin = _accessor.ModelRoot.GetComponent<SpinWithMouse>();
                        if (spin != null)
                        {
                            spin.enabled = false;
                            spin.target = null;
                        }

                        Animation anim = _modelS[i].GetComponent<Animation>();
                        if(anim != null)
                        {
                            if(index == const_blessIndex)
                            {
                                anim.CrossFade("idle");
                            }
                            else if(index == const_goldBox)
                            {
                                anim.CrossFade("closetoopen");
                            }
                        }
                    }
                }
            }
        }
    }

    //角色模型等资源从这里加载进来
    private void ShowPlayerModel(RoleUI.DisplayType type, ulong roleID, GameObject model)
    {
        // roleID is read as the day index, used both for the cache slot and for the wing check
        // below.
        int index = (int)roleID;
        if (model != null && type == RoleUI.DisplayType.TotalLogin)
        {
            // In the UITex path the model is attached to camera controller 0 with the same pose
            // CreateRtCamera uses.
            UIModleCameraController modleCtr = UIModleCameraController.GetUIModleCameraCtr(0);
            if (_accessor.ModelRoot.IsHasUITex() && modleCtr != null)
            {
                modleCtr.AttachModle(model, modelPos, new Vector3(0f, 160f, 0f), new Vector3(1f, 1f, 1f));
            }

            if (_modelS == null)
            {
                _modelS = new GameObject[const_totalLogin];
            }
            _modelS[index] = model;
            E_JOB_TYPE jobType = (E_JOB_TYPE)MyPlayerInfo.Instance().JobType;
            // The scale depends on the local player's job, not on the delivered model.
            if (jobType == E_JOB_TYPE.ARCHER)
            {
                model.transform.localScale = new Vector3(1.07f, 1.07f, 1.07f);
            }
            else if (jobType == E_JOB_TYPE.MAGICIAN)
            {
                model.transform.localScale = new Vector3(1.06f, 1.06f, 1.06f);
            }
            else
            {
                model.transform.localScale = Vector3.one;
            }
        }

        // These steps run only for a non-null model of the total-login type.
        bool ownModel = model != null && type == RoleUI.DisplayType.TotalLogin;
        var target = _accessor.ModelRoot.GetComponent<SpinWithMouse>();
        if (target != null && ownModel)
        {
            target.target = model.transform;
        }

        var anim = ownModel ? model.GetComponent<Animation>() : null;
        if (anim != null)
        {
            anim.playAutomatically = false;
        }

        // The wing check keys only on the index and a non-null model. Each wing renderer is given
        // the named shader through .material, which in Unity gives that renderer its own material
        // instance.
        if (index == const_wing && model != null)
        {
            //翅膀是一个角色资源，这段是兼容uitex显示透明问题，掌管ui翅膀shader，如果工作流程不一样要改掉
            Actor role = model.GetComponent<Actor>();
            if (role != null && role.Wing != null)
            {
                MeshRenderer[] renderers = role.Wing.GetComponentsInChildren<MeshRenderer>();
                if (renderers != null)
                {
                    Shader s = Shader.Find("FXMaker/Mask Additive Tint For TotalLogin");
                    for (int i = 0; i < renderers.Length; i ++)
                    {
                        if (renderers[i] != null)
                        {
                            renderers[i].material.shader = s;
                        }
                    }
                }
            }
        }
    }
    #endregion

    #region 中间显示
    /// <summary>
    /// Fills one reward slot; an out-of-range or null slot is left alone. A known item shows icon,
    /// quality and gold sprites, a count only for a non-equipment item with count above zero, and a
    /// "+level" label when level is above zero, then registers a press tooltip. An unknown id hides
    /// those sprites and shows the default one. Example: count 0, or any equipment item, leaves the
    /// count label empty.
    /// </summary>
    private void SetDownItem(int index, uint itemId, uint count, uint level)
    {
        if (index < 0 || index >= _accessor.DownItems.Length || _accessor.DownItems[index] == null)
        {
            return;
        }

        TotalLoginDownItem downItem = _accessor.DownItems[index];
        ItemConfig item = ItemConfigManager.Instance().GetItemConfigFromCSV(itemId);
        if (item != null)
        {
            downItem.IconSprite.enabled = true;
            downItem.DefaultSprite.enabled = false;
            downItem.GoldSprite.enabled = true;
            downItem.QuatitySprite.enabled = true;
            GUIHelper.FormatEquipView(downItem.IconSprite, item, downItem.QuatitySprite);
            downItem.CountLabel.text = !GUIHelper.IsEquip(item) && count > 0 ? GUIHelper.FormatCoinStr(count) : string.Empty;
            downItem.LevelLabel.text = level > 0 ? "+" + level : string.Empty;
            // Registers the press-to-show tooltip for this slot's item under TipRoot.
            PressShowItemInfo.Get(downItem.gameObject, _accessor.TipRoot.transform, item, downItem.GetComponent<Collider>(), (int)PressShowItemInfo.ENUM_TYPE.BAG);

        }
        else
        {
            downItem.IconSprite.enabled = false;
            downItem.DefaultSprite.enabled = true;
            downItem.GoldSprite.enabled = false;
            downItem.QuatitySprite.enabled = false;
            downItem.CountLabel.text = string.Empty;
            downItem.LevelLabel.text = string.Empty;
            GUIHelper.ClearIconEquipLevelLabel(downItem.IconSprite.transform);
            // Clears the tooltip's item, so pressing an empty slot does not show an earlier day's
            // reward.
            PressShowItemInfo show = downItem.gameObject.GetComponent<PressShowItemInfo>();
            if (show != null)
            {
                show.item = null;
            }
        }
    }
    #endregion

    #region 下面显示
    #region 领取按钮
    /// <summary>
    /// Bound by the attribute to GetButton. Sends the selected day's config ID as the claim
    /// request; SetItemDetail enables the button only for WaitGet days.
    /// </summary>
    [UIControlAttr(null, "GetButton", "TotalLoginUI", "GetButtonOnClick")]
    private void GetButtonOnClick()
    {
        GUIGlobalEventHandler.Instance().SetRequestTotalLoginGift(_select.Config.ID);
    }
    #endregion

    #region 关闭按钮
    /// <summary>
    /// Bound to CloseButton. Closing is handed to the global handler and not done here.
    /// </summary>
    [UIControlAttr(null, "CloseButton", "TotalLoginUI", "CloseButtonOnClick")]
    private void CloseButtonOnClick()
    {
        GUIGlobalEventHandler.Instance().SetCloseTotalLoginUI();
    }
    #endregion
    #endregion

}
