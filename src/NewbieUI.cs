/*
 * Drives the tutorial overlay, which can highlight a target widget with an arrow box, a frame and
 * a finger animation, loop a hand sprite between two slots as a drag hint, fly icons to skill
 * slots, and play "new function" reveal animations. CreateArrowBox finds the target, caches the
 * parameters and starts HandleCreateArrowBox, which waits a frame before hooking one
 * UIEventListener event and laying out the box. A press on the modal or on the hooked widget
 * reaches CallFeedback, which runs the stored callback once. LateUpdate keeps the box over a
 * moving target, and DestroyMenuProc unhooks the widget, reverts changed collider centers and
 * clears the shared state.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// There is a single instance: the nested FlyElement reaches it through
/// ComponentSingleton&lt;NewbieUI&gt;.Ins. One widget hook can exist at a time, while any number of
/// fly icons can be in flight.
/// </summary>
public class NewbieUI : UILogicBase<NewbieUI>
{
    /// <summary>
    /// With Anywhere, a press on the modal fires the callback through ModalOnPress. With Button,
    /// modal presses are ignored and only the hooked widget's event fires it.
    /// </summary>
    public enum E_ClickType
    {
        Anywhere,
        Button,
    }

    /// <summary>
    /// Chooses which UIEventListener event HandleCreateArrowBox hooks on the target and which
    /// finger tween SetFingerAnim starts. Press gets no new tween, because only Click and Drag are
    /// handled there.
    /// </summary>
    public enum E_OperationMode
    {
        Press,
        Drag,
        Click,
    }

    /// <summary>
    /// Unknow falls to the default cases, so SetArrowDir puts the arrow sprite at zero rotation and
    /// position, and SetArrowCollider leaves the arrow root where it is.
    /// </summary>
    public enum E_ArrowDir
    {
        Unknow = -1,
        LeftUp,
        RightDown,
        LeftDown,
        RightUp,
    }

    /// <summary>
    /// None makes CreateArrowBox find the target with GameObject.Find(targetName). Most other
    /// values ask a specific open panel for the widget. The *DragHint values start a looping hand
    /// animation instead of an arrow box.
    /// </summary>
    public enum E_EquipRegion
    {
        None,
        Bag,
        Equipment,
        PetBattleActiveBtn,
        QualifyChanellegeBtn,
        PetSkillExpSlider,
        PetSkillLowSoul,
        SkillDragHint,
        DecDragHint,
        EquipWeaponDragHint,
        GetEquipWeaponPos,
        AstrologyDragHint,
        InlayGetValidGem,
        ThirdSkillDragHint,
    }

    /// <summary>
    /// Receives the skill slot id of the icon whose flight just ended.
    /// </summary>
    public delegate void FlyIconEndDelegate(MainBattleUI.E_SkillSlotID type);

    /// <summary>
    /// One icon in flight. target is the tweened object, which is destroyed when the flight ends.
    /// </summary>
    public class FlyElement 
    {
        public MainBattleUI.E_SkillSlotID skillSlotId;
        public FlyIconEndDelegate callBack;
        public GameObject target;

        /// <summary>
        /// Acts only while the overlay is shown and the element is still listed. A second call, or
        /// a tween that finishes after DestroyMenuProc has cleared the list, does nothing. After
        /// removing the element and destroying the object, it runs the callback and then asks a
        /// visible MainBattleUI to show the button for that slot.
        /// </summary>
        public void FlyEnd()
        {
            if (ComponentSingleton<NewbieUI>.Ins.IsShow && ComponentSingleton<NewbieUI>.Ins.m_FlyElements.Contains(this))
            {
                ComponentSingleton<NewbieUI>.Ins.m_FlyElements.Remove(this);
                GameObject.Destroy(target.gameObject);
                if (callBack != null)
                    callBack(skillSlotId);

                if (ComponentSingleton<MainBattleUI>.Ins.IsShow)
                    ComponentSingleton<MainBattleUI>.Ins.ShowGuadeButton(skillSlotId);
            }
        }
    }

    //WeaponIDs by job
    private const uint WWeaponID = 1941u;
    /// <summary>
    /// GetEquipWeaponID maps job type 0 to WWeaponID, 1 to MWeaponID, 2 to AWeaponID and 3 to
    /// CWeeaponID, so the declaration order does not follow the job numbers.
    /// </summary>
    private const uint AWeaponID = 1841u;
    private const uint MWeaponID = 1741u;
    private const uint CWeeaponID = 1641u;

    /// <summary>
    /// Holds the widgets the overlay drives. InitMenuProc assigns it only when uiCtrlObj exists,
    /// and nearly every method dereferences it.
    /// </summary>
    public NewbieAccessor m_accessor;
    
    //HandleModalEvent
    EventDelegate.Callback OnModalClick;
    /// <summary>
    /// Set by the private CreateArrowBox and read only by ModalOnPress.
    /// </summary>
    E_ClickType m_clickType = E_ClickType.Anywhere;

    //ButtonEvent
    UIEventListener lastListener;
    /// <summary>
    /// Collider of the hooked widget. Its original center z is kept in lastBoxColliderDepth so it
    /// can be restored on re-show or destroy.
    /// </summary>
    BoxCollider lastCollider;
    /// <summary>
    /// float.MinValue means no widget is hooked. HandleCreateArrowBox refuses to hook a new button
    /// while this holds anything else.
    /// </summary>
    float lastBoxColliderDepth = float.MinValue;

    //UpdateArrowPosition
    Transform curButtonTransform;
    /// <summary>
    /// Taken from parms._offset. It is added to the arrow box position and subtracted from the
    /// frame position in both CreateArrowBox and LateUpdate.
    /// </summary>
    Vector3 mManOffset;
    /// <summary>
    /// The hooked collider's center xy when a collider exists, otherwise parms.frameOffset.
    /// </summary>
    Vector2 mFrameOffset;
    /// <summary>
    /// The overlay root's local z, written onto moved collider centers. LateUpdate keeps
    /// re-applying it to lastCollider.
    /// </summary>
    float lastBoxColliderCenterZ;
    /// <summary>
    /// Makes SetArrowCollider shift the arrow root only once per opening. DestroyMenuProc resets
    /// it.
    /// </summary>
    bool firstInit = false;

    //mCurMenu
    GUIMenuConfig.E_UINameType mCurMenuType = GUIMenuConfig.E_UINameType.Unknow;

    //Cache NewbieParms
    NewbieParms cacheParms = null;

    //Cur MainUI is in city
    bool m_mainUIisCity = true;

    /// <summary>
    /// Set true in InitMenuProc and false on destroy or when the guide targets the joystick in a
    /// Newbie level.
    /// </summary>
    public bool IsNewOpen;

    //EquipRegion
    E_EquipRegion m_equipRegion = E_EquipRegion.None;

    //OperationMode
    E_OperationMode m_operationMode = E_OperationMode.Press;

    //OpenNewFunction variables
    UIAtlas m_joystickAtlas;
    /// <summary>
    /// Original atlas and sprite name of the joystick, saved so RevertNewbieJoystickSprite can put
    /// them back.
    /// </summary>
    string m_joystickSpriteName;
    UISprite m_joystickSprite = null;

    /// <summary>
    /// Colliders whose centers a drag hint moved to the overlay's z. The matching Revert* method
    /// resets them to fixed values, chosen by m_equipRegion.
    /// </summary>
    BoxCollider m_oriSkillC;
    BoxCollider m_endSkillC;
    BoxCollider m_dragCollider;
    /// <summary>
    /// Keeps PlayOpenFunctionAnim and PlayEndFunctonAnim from overlapping. Only the end of
    /// OpenFunctionAnim clears it.
    /// </summary>
    bool openIsPlaying = false;

    /// <summary>
    /// Marks that something visible was started. If it is still false after the grace window,
    /// CheckIsNewBieShowNULL hides the overlay.
    /// </summary>
    bool showAnyThing = false;

    /// <summary>
    /// Length in seconds of that grace window. InitMenuProc sets endTime = startTime + 4.
    /// </summary>
    float waitTime = 4.0f;

    float startTime;

    float endTime;

    public GUIMenuConfig.E_UINameType CurMenuType { get { return mCurMenuType; } }

    public bool MainUIisCity { get { return m_mainUIisCity; } }

    public bool canDrag { get { return m_operationMode == E_OperationMode.Drag; } }

    /// <summary>
    /// Following state for LateUpdate. cacheOffset is the target's offset from GUIHelper.GetOffset,
    /// curPosition is the target's local position plus that offset, and lastButtonOffset is the
    /// curPosition at the last reposition.
    /// </summary>
    Vector3 cacheOffset = Vector3.zero;

    Vector3 curPosition = Vector3.zero;

    Vector3 lastButtonOffset = Vector3.zero;

    UISprite m_openNewSprite;

    /// <summary>
    /// Where the cloned button flies back to: the original target's offset plus its local position.
    /// </summary>
    Vector3 endPosition;

    /// <summary>
    /// The real widget being revealed. It receives the closing flash and the button VFX prefab.
    /// </summary>
    private Transform m_target;

    #region Public Methods

    /// <summary>
    /// Places the overlay just off a caller's layer. For example, depth 10 and _z 0 give a panel
    /// depth of 8 and a root z of 2.
    /// </summary>
    public void SetDepth(int depth, float _z)
    {
        Transform root = GetWinObj().transform;
        Vector3 pos = root.localPosition;
        pos.z = _z + 2;
        root.localPosition = pos;
        m_accessor.m_UIPanel.depth = depth - 2;
    }

    #endregion

    #region Private Mrthods

    #region Common

    /// <summary>
    /// Highlight line that CreateArrowBox sizes to the frame. Null-checked there, since the
    /// accessor may not provide it.
    /// </summary>
    UISprite MLineVFX
    {
        get
        {
            return m_accessor.m_line;
        }
    }

    /// <summary>
    /// BeginMove adds to it, FlyEnd removes from it, and DestroyMenuProc clears it. Once it becomes
    /// empty after a flight, MovingEndEvent hides the overlay.
    /// </summary>
    public List<FlyElement> m_FlyElements = new List<FlyElement>();

    protected override GUIMenuConfig.E_UINameType MyMenuType
    {
        get 
        { 
            return GUIMenuConfig.E_UINameType.MenuNewBie;
        }
    }

    protected override bool NeedInUIList
    {
        get { return false; }
    }

    /// <summary>
    /// base.InitMenuProc runs before the accessor lookup, and the accessor is needed by every later
    /// step. ToggleGCD is called here and again in DestroyMenuProc, so the two calls pair up.
    /// Outside the tutorial the RapidEquipUI check is skipped.
    /// </summary>
    protected override void InitMenuProc()
    {
        GUIHelper.ToggleGCD();
        if (Helper.IsInNewbie)
        {
            if (!Helper.ShowRapieEquipInNewbie)
                ComponentSingleton<RapidEquipUI>.Ins.Hide();
        }
        base.InitMenuProc();
        
        if (uiCtrlObj != null)
        {
            m_accessor = uiCtrlObj.GetComponent<NewbieAccessor>();
        }

        // Starts the grace window checked by CheckIsNewBieShowNULL.
        startTime = Time.realtimeSinceStartup;
        endTime = startTime + waitTime;

        //SetSepicelDepth
        GUIHelper.SetSepicelDepth(GetWinObj().transform, m_accessor.m_UIPanel, 6);

        //RenderQueue
        GUIHelper.SetRenderQueue(m_accessor.m_UIPanel, GUIMenuConfig.E_RenderQueueStartAt.NewBie);

        //OpenNewFunction 
        m_accessor.m_openNewFuctionPanel.depth = m_accessor.m_UIPanel.depth + 1;

        IsNewOpen = true;

        InitElements();

        // When MainUI is visible, its mission reward button is sent a released press.
        if (ComponentSingleton<MainUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<MainUI>.Ins.MissionRewardCom.AwardBtnPress(null, false);
        }
    }

    /// <summary>
    /// On re-show with a cached guide, it drops the old hook, restores that collider's z and resets
    /// the sentinel. Only then can CreateArrowBox(cacheParms) hook the widget again and rebuild the
    /// box against the current widgets.
    /// </summary>
    protected override void OnShowActive()
    {
        base.OnShowActive();
        if (CurMenuType != GUIMenuConfig.E_UINameType.Unknow && cacheParms != null)
        {
            if (lastListener != null)
            {
                if (lastCollider != null)
                    lastCollider.center = new Vector3(lastCollider.center.x, lastCollider.center.y, lastBoxColliderDepth);
                lastListener.onPress -= ButtonPressEvent;
                lastListener.onClick -= ButtonClickEvent;
                lastListener.onDrag -= ButtonDragEvent;
                lastListener = null;
                lastCollider = null;
            }
            lastBoxColliderDepth = float.MinValue;
            CreateArrowBox(cacheParms);
        }
    }

    /// <summary>
    /// Runs the hint reverts while m_equipRegion still holds the last region, because each revert
    /// checks it. cacheParms is cleared so a later OnShowActive does not rebuild an old guide.
    /// </summary>
    protected override void DestroyMenuProc()
    {
        GUIHelper.ToggleGCD();

        showAnyThing = false;

        IsNewOpen = false;

        m_FlyElements.Clear();

        //HandleModalClick
        OnModalClick = null;

        //UnRegistButtonEvent
        if (lastListener != null)
        {
            Logger.Log("UnRegist button guide : " + lastCollider.name);
            if (lastCollider != null)
                lastCollider.center = new Vector3(lastCollider.center.x, lastCollider.center.y, lastBoxColliderDepth);
            // The handler is taken off every event it may have been added to.
            lastListener.onPress -= ButtonPressEvent;
            lastListener.onClick -= ButtonClickEvent;
            lastListener.onDrag -= ButtonDragEvent;
            lastListener = null;
            lastCollider = null;
        }

        //UpdateArrowPositionRest
        curButtonTransform = null;

        //OperationModeRest
        m_operationMode = E_OperationMode.Press;

        //DoWhat
        RevertSkillDrag();
        RevertDragHint();
        RevertEquipWeaponHint();
        RevertAstrologyDrag();

        firstInit = false;

        cacheOffset = Vector3.zero;

        curPosition = Vector3.zero;

        //lastBoxColliderDepth
        lastBoxColliderDepth = float.MinValue;

        m_target = null;

        mCurMenuType = GUIMenuConfig.E_UINameType.Unknow;

        m_mainUIisCity = true;

        //Cache Parms Null
        cacheParms = null;

       
        base.DestroyMenuProc();
    }

    /// <summary>
    /// Assigning onPress with = rather than += replaces any handler left from an earlier opening,
    /// so presses do not call ModalOnPress twice.
    /// </summary>
    void InitElements()
    {
        //BasicElements
        GUIHelper.ShowActive(m_accessor.m_hitHint, false);
        GUIHelper.ShowActive(m_accessor.m_ArrowBox,false);
        GUIHelper.ShowActive(m_accessor.m_Example, false);

        //OpenNew Element
        GUIHelper.ShowActive(m_accessor.m_ActiveGN, false);

        UIEventListener listener = UIEventListener.Get(m_accessor.m_modal);
        listener.onPress = ModalOnPress;
    }
    #endregion

    #region Flying UI
    /// <summary>
    /// Shows the overlay and sets showAnyThing so the grace timer leaves it open. If
    /// GUIPrefabs/Newbie/path does not load, the shared m_Example object is flown instead.
    /// </summary>
    public void CreateMoving(MainBattleUI.E_SkillSlotID skillType, string path, Vector3 offset, Vector3 startPosition, Vector3 endPosition, FlyIconEndDelegate callback, float dur = 1)
    {
        Show();
        showAnyThing = true;
		VFX childObj = GUIHelper.LoadGUIPrefab("GUIPrefabs/Newbie/"+path);
        if (childObj != null)
        {
            GUIHelper.ShowActive(m_accessor.m_Example, false);
            BeginMove(skillType, childObj.transform, dur, offset, startPosition, endPosition, callback);
        }
        else
        {
            GUIHelper.ShowActive(m_accessor.m_Example, true);
            BeginMove(skillType, m_accessor.m_Example.transform, dur, offset, startPosition, endPosition, callback);
        }
    }

    /// <summary>
    /// The destination is the named guide element's local position, plus its offset. When no
    /// element has that name the overlay is hidden, and callback is never called.
    /// </summary>
    public void CreateMoving(MainBattleUI.E_SkillSlotID skillType, string path, string targetName, Vector3 startPosition, FlyIconEndDelegate callback, float dur = 1)
    {
        GuideElement element = MenuPlatform.Ins.GetGuideElement(targetName);
        if (element != null) 
        {
            Vector3 offset = element.GetOffset();
            CreateMoving(skillType, path, offset, startPosition, element.mTrans.localPosition, callback, dur);
        }
        else 
        {
            Hide();
        }
    }

    /// <summary>
    /// The element is listed before the tween starts, so FlyEnd's Contains check passes when the
    /// tween ends. The icon is reparented under m_moveRoot with its local transform reset, so
    /// startPosition and endPosition are read in that space. The onFinished delegate is added as
    /// one-shot.
    /// </summary>
    void BeginMove(MainBattleUI.E_SkillSlotID skillType, Transform target, float dur, Vector3 offset, Vector3 startPosition, Vector3 endPosition, FlyIconEndDelegate callback)
    {
        FlyElement temp = new FlyElement();
        temp.skillSlotId = skillType;
        temp.callBack = callback;
        temp.target = target.gameObject;
        m_FlyElements.Add(temp);

        target.parent = m_accessor.m_moveRoot;
        target.localPosition = startPosition;
        target.localScale = Vector3.one;
        target.localRotation = Quaternion.identity;
        TweenPosition tweenPos = TweenPosition.Begin(target.gameObject, dur, endPosition + offset);
        EventDelegate.Add(tweenPos.onFinished, ()=>{
            temp.FlyEnd();
            MovingEndEvent();
        }, true);
    }

    /// <summary>
    /// With two icons in flight, the first arrival leaves a count of 1, so the overlay stays until
    /// the second one lands.
    /// </summary>
    void MovingEndEvent()
    {
        if (m_FlyElements.Count == 0) Hide();
    }
    #endregion

    #region ArrowBox

    /// <summary>
    /// Returns false when no target widget was found; the overlay has already been shown. Drag-hint
    /// regions return true straight away, without caching parms or drawing an arrow box. If a drag
    /// hint's panel is hidden, go stays null and the call returns false. Otherwise true only means
    /// HandleCreateArrowBox was started, not that a widget was hooked.
    /// </summary>
    public bool CreateArrowBox(NewbieParms parms)
    {
        Show();

        GameObject go = null;
        // Re-enabled on every call, because the joystick path switches the frame off.
        m_accessor.m_ButtonFrame.enabled = true;
        m_equipRegion = parms.equipRegion;

        m_operationMode = parms.operaionMode;

        if (parms.equipRegion == E_EquipRegion.None)
        {
            go = GameObject.Find(parms.targetName);
            // Only the JoystickTransform target in a Newbie level swaps the joystick sprite. Any
            // other None target clears m_joystickSprite, so RevertNewbieJoystickSprite does
            // nothing.
            if (go != null && GameStatePlay.Instance() != null && GameStatePlay.Instance().GetLevelType() == ELevelType.Newbie && parms.targetName == "JoystickTransform")
            {
                IsNewOpen = false;
                NewbieJoystickSprite(go.transform);
            }
            else
                m_joystickSprite = null;
        }
        else if (parms.equipRegion == E_EquipRegion.Bag)
        {
            if (ComponentSingleton<BagUI>.Ins.IsShow)
            {
                GUIBagItemSlot slot = ComponentSingleton<BagUI>.Ins.NormalBag.GetGreenEquipment();
                if (slot != null)
                {
                    go = slot.gameObject;
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.Equipment)
        {
            if (CommonUIManager.Instance().CurCommonType == E_COMMON_UI.BAG)
            {
                if (ComponentSingleton<BagUI>.Ins.IsShow)
                {
                    GUIEquipmentSlot slot = ComponentSingleton<BagUI>.Ins.EquipmentField.GetGreenEquipment();
                    if (slot != null)
                    {
                        go = slot.gameObject;
                    }
                }
            }
            else if (CommonUIManager.Instance().CurCommonType == E_COMMON_UI.STRENGTH)
            {
                if (ComponentSingleton<StrengthenUI>.Ins.IsShow)
                {
                    Transform tran = ComponentSingleton<StrengthenUI>.Ins.GetGreenEquipment();
                    if (tran != null)
                    {
                        go = tran.gameObject;
                    }
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.PetBattleActiveBtn)
        {
            if (ComponentSingleton<PetUI>.Ins.IsShow)
            {
                Transform tran =  ComponentSingleton<PetUI>.Ins.GetGuideBattleActiveBtn();
                if(tran != null)
                {
                    go = tran.gameObject;
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.QualifyChanellegeBtn)
        {
            if (ComponentSingleton<QualifyingUI>.Ins.IsShow)
            {
                Transform tran = ComponentSingleton<QualifyingUI>.Ins.GetGuideChallegeBtn();
                if (tran != null)
                {
                    go = tran.gameObject;
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.PetSkillExpSlider)
        {
            if (ComponentSingleton<PetUI>.Ins.IsShow)
            {
                Transform tran = ComponentSingleton<PetUI>.Ins.GetPetSkillExp();
                if (tran != null)
                {
                    go = tran.gameObject;
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.PetSkillLowSoul)
        {
            if (ComponentSingleton<PetUI>.Ins.IsShow)
            {
                Transform tran = ComponentSingleton<PetUI>.Ins.GetPetSkillLowSoul();
                if (tran != null)
                {
                    go = tran.gameObject;
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.SkillDragHint)
        {
            if(ComponentSingleton<SkillUI>.Ins.IsShow)
            {
                SkillDragHint();
                showAnyThing = true;
                return true;
            }
        }
        else if (parms.equipRegion == E_EquipRegion.ThirdSkillDragHint)
        {
            if (ComponentSingleton<SkillUI>.Ins.IsShow)
            {
                ThirdSkillDragHint(ComponentSingleton<SkillUI>.Ins.GetEmptySkillEquip());
                showAnyThing = true;
                return true;
            }
        }
        else if (parms.equipRegion == E_EquipRegion.DecDragHint)
        {
            if (ComponentSingleton<BagUI>.Ins.IsShow)
            {
                DecDragHint();
                showAnyThing = true;
                return true;
            }
        }
        else if (parms.equipRegion == E_EquipRegion.EquipWeaponDragHint)
        {
            if (ComponentSingleton<BagUI>.Ins.IsShow)
            {
                EquipWeaponDragHint();
                showAnyThing = true;
                return true;
            }
        }
        else if (parms.equipRegion == E_EquipRegion.GetEquipWeaponPos)
        {
            if (ComponentSingleton<BagUI>.Ins.IsShow)
            {
                GameObject _go = ComponentSingleton<BagUI>.Ins.GetEquipByUID(GetEquipWeaponID());
                if (_go != null)
                {
                    go = _go.gameObject;
                }
            }
        }
        else if (parms.equipRegion == E_EquipRegion.AstrologyDragHint)
        {
            if (ComponentSingleton<AstrologyUI>.Ins.IsShow && ComponentSingleton<AstrologyUI>.Ins.IsActive)
            {
                AstrologyDragHint();
                showAnyThing = true;
                return true;
            }
        }
        else if (parms.equipRegion == E_EquipRegion.InlayGetValidGem)
        {
            if (ComponentSingleton<StrengthenUI>.Ins.IsShow)
            {
                GameObject _go = ComponentSingleton<StrengthenUI>.Ins.GetValidGemSlot();
                if (_go != null)
                {
                    go = _go;
                }
            }
        }

        if (go == null)
        {
            Logger.Log(parms.targetName + ": This gameObject cant find,try again! " );
            return false;
        }

        //Delegate SetMaterialToCommon
        if (go.name == "Common_10" && ComponentSingleton<CommonUI>.Ins.IsShowAndActive())
        {
            ComponentSingleton<CommonUI>.Ins.RestSettingScrowView();
        }

        showAnyThing = true;

        //Cache MenuType
        mCurMenuType = parms.curMenuType;

        //If MenuMainUI
        if (mCurMenuType == GUIMenuConfig.E_UINameType.MenuMainUI)
        {
            // Records whether a city game state exists, which MainUIisCity reports to callers.
            m_mainUIisCity = GameStateCity.Instance() != null;
        }

        // Kept so OnShowActive can rebuild this guide after the menu is shown again.
        cacheParms = parms;

        StartCoroutine(HandleCreateArrowBox(go,parms.clickType, parms.operaionMode, parms.dir, parms.msg, parms.size, parms._offset, parms.frameOffset, parms.callback, parms.equipRegion));
        return true;
    }

    /// <summary>
    /// WaitForSeconds(0) still yields until the next frame, so the hook and layout happen one frame
    /// after CreateArrowBox returns.
    /// </summary>
    IEnumerator HandleCreateArrowBox(GameObject go, E_ClickType clickType, E_OperationMode operaionMode, E_ArrowDir dir, string msg, Vector2 size, Vector2 _offset, Vector2 frameOffset, EventDelegate.Callback callback, E_EquipRegion equipRegion = E_EquipRegion.None)
    {
        //lastBoxColliderDepth is float.Min wait !!
        yield return new WaitForSeconds(0);

        if (go != null)
        {
            mManOffset = new Vector3(_offset.x, _offset.y);
            Logger.Log("mManOffset : " + mManOffset + "  frameOffset : " + frameOffset);

            curButtonTransform = go.transform;
            cacheOffset = GUIHelper.GetOffset(go.transform);
            Logger.Log("cacheOffset : " + cacheOffset);
            BoxCollider collider = go.GetComponent<BoxCollider>();
            Vector2 _size;
            // When the target has a collider, its size and center override parms.size and
            // parms.frameOffset. Without one, parms.size is used and a warning is logged.
            if (collider != null)
            {
                _size = new Vector2(collider.size.x, collider.size.y);
                frameOffset = new Vector2(collider.center.x, collider.center.y);

                if (clickType == E_ClickType.Button)
                {
                    //lastBoxColliderDepth != float.min => the previous guide is not done!
                    if (lastBoxColliderDepth != float.MinValue)
                        yield break;
                    Logger.Log("m_operationMode : " + m_operationMode.ToString());
                    lastCollider = collider;
                    lastBoxColliderDepth = collider.center.z;
                    lastListener = UIEventListener.Get(go);
                    // Only one event is hooked per guide, matching the operation mode set in
                    // CreateArrowBox.
                    if (m_operationMode == E_OperationMode.Press)
                        lastListener.onPress += ButtonPressEvent;
                    else if (m_operationMode == E_OperationMode.Drag)
                        lastListener.onDrag += ButtonDragEvent;
                    else if (m_operationMode == E_OperationMode.Click)
                        lastListener.onClick += ButtonClickEvent;

                    lastBoxColliderCenterZ = m_accessor.transform.localPosition.z;
                    // The original z is already saved in lastBoxColliderDepth, so this change can
                    // be undone on re-show or destroy.
                    collider.center = new Vector3(collider.center.x, collider.center.y, lastBoxColliderCenterZ);
                }
            }
            else 
            {
                _size = size;
                Logger.LogWarning(go.name + " can not find boxcollider!");
            }
            CreateArrowBox(clickType, dir, msg, _size, go.transform.localPosition, cacheOffset ,mManOffset, new Vector3(frameOffset.x,frameOffset.y), callback); 
        }
        else 
        {
            // Reached when the target was destroyed during the frame wait; Unity's null check
            // treats it as null.
            Hide();
        }

    }

    /// <summary>
    /// Lays out the box. The frame is 20 units larger than the target, so a 100x40 target gives a
    /// 120x60 frame. The background height is set before SetArrowDir because that method reads half
    /// of it. For example, a 30-high label makes an 80-high background and puts the arrow at y =
    /// ±40.
    /// </summary>
    void CreateArrowBox(E_ClickType clickType, E_ArrowDir dir, string msg, Vector2 size, Vector3 position, Vector3 offset, Vector3 manOffset, Vector3 frameOffset, EventDelegate.Callback callback)
    {
        GUIHelper.ShowActive(m_accessor.m_ArrowBox, true);

        OnModalClick = callback;
        m_clickType = clickType;
        m_accessor.m_arrowlabel.text = msg;
        mFrameOffset = frameOffset;
        Logger.Log("CreateArrowBox manOffset : " + manOffset + " size :" + size +" mFrameOffset :" + mFrameOffset);
        m_accessor.m_ButtonFrame.transform.localPosition = new Vector3(mFrameOffset.x - mManOffset.x, mFrameOffset.y - mManOffset.y, m_accessor.m_ButtonFrame.transform.localPosition.z);
        m_accessor.m_ButtonFrame.width = (int)size.x + 20;
        m_accessor.m_ButtonFrame.height = (int)size.y + 20;

        //Background 
        m_accessor.m_arrowBG.height = m_accessor.m_arrowlabel.height + 50;

        SetArrowDir(dir);
        SetArrowCollider(size, dir);

        // Uses the same formula LateUpdate applies later, the target position plus its offset plus
        // mManOffset.
        m_accessor.m_ArrowBox.localPosition = position + offset + manOffset;
        if (MLineVFX != null)
        {
            MLineVFX.depth = 10;
            MLineVFX.width = (int)size.x + 20;
            MLineVFX.height = (int)size.y + 20;
        }

        //Finger Animation
        bool isNewbie = false;
        // The finger animation appears only inside a Newbie level; elsewhere SetFingerAnim hides
        // it.
        if (GameStatePlay.Instance() != null && GameStatePlay.Instance().GetLevelType() == ELevelType.Newbie)
            isNewbie = true;
        SetFingerAnim(isNewbie, m_operationMode);
    }

    /// <summary>
    /// RightDown keeps zero rotation, and the other directions rotate the sprite about z. Left
    /// placements sit at x -158 and right ones at x 151, with y set to the top or bottom
    /// half-height of the background.
    /// </summary>
    void SetArrowDir(E_ArrowDir dir)
    {
        Vector3 localEuler = Vector3.zero;
        Vector3 localPos = Vector3.zero;

        float halfHeightOfArrowBG = m_accessor.m_arrowBG.height * 0.5f;

        switch (dir)
        {

            case E_ArrowDir.LeftUp:
                localEuler = new Vector3(0, 0, -180);
                localPos = new Vector3(-158, halfHeightOfArrowBG, 0);
                break;
            case E_ArrowDir.RightDown:
                localPos = new Vector3(151, -halfHeightOfArrowBG, 0);
                break;
            case E_ArrowDir.LeftDown:
                localEuler = new Vector3(0, 0, 270);
                localPos = new Vector3(-158, -halfHeightOfArrowBG, 0);
                break;
            case E_ArrowDir.RightUp:
                localEuler = new Vector3(0, 0, 90);
                localPos = new Vector3(151, halfHeightOfArrowBG, 0);
                break;
            default:
                break;
        }
        m_accessor.m_arrowSprite.transform.localEulerAngles = localEuler;
        m_accessor.m_arrowSprite.transform.localPosition = localPos;
    }

    /// <summary>
    /// Moves the arrow root by bg.width*0.5*1.35 + size.x/2 horizontally and bg.height + size.y/2
    /// vertically. For a 200x80 background and a 100x40 target that is 185 and 100, so LeftUp adds
    /// (185, -100). The shift adds to the current position, so firstInit stops repeated guides in
    /// one opening from piling it up. Later guides keep the first guide's shift.
    /// </summary>
    void SetArrowCollider(Vector2 size, E_ArrowDir dir)
    {
        //Judge Whether First Init 
        if (firstInit) return;
        firstInit = true;

        Vector3 localPos = m_accessor.m_arrowRoot.localPosition;

        switch (dir)
        {
            case E_ArrowDir.LeftUp:
                localPos.x += (m_accessor.m_arrowBG.width * 0.5f) * 1.35f + (size.x * 0.5f);
                localPos.y -= (m_accessor.m_arrowBG.height + size.y * 0.5f);
                break;
            case E_ArrowDir.RightDown:
                localPos.x -= (m_accessor.m_arrowBG.width * 0.5f) * 1.35f + (size.x * 0.5f);
                localPos.y += (m_accessor.m_arrowBG.height + size.y * 0.5f);
                break;
            case E_ArrowDir.LeftDown:
                localPos.x += (m_accessor.m_arrowBG.width * 0.5f) * 1.35f + (size.x * 0.5f);
                localPos.y += (m_accessor.m_arrowBG.height + size.y * 0.5f); 
                break;
            case E_ArrowDir.RightUp:
                localPos.x -= (m_accessor.m_arrowBG.width * 0.5f) * 1.35f + (size.x * 0.5f);
                localPos.y -= (m_accessor.m_arrowBG.height + size.y * 0.5f); 
                break;
        }
        Logger.Log("Setm_arrowRoot : " + localPos);
        m_accessor.m_arrowRoot.localPosition = localPos;
    }

    /// <summary>
    /// Click turns off the slide tween, pins the finger at (70,-50) and pulses its scale between 1
    /// and 0.9. Drag turns off the pulse and slides the finger along x from -156 to 40. Both run in
    /// ping-pong. Press shows the finger without starting any tween.
    /// </summary>
    void SetFingerAnim(bool show, E_OperationMode operationMode)
    {
        GUIHelper.ShowActive(m_accessor.m_FingerSprite.transform, show);
        if (show)
        {
            if (operationMode == E_OperationMode.Click)
            {
                TweenPosition fingerXOffset = m_accessor.m_FingerSprite.transform.GetComponent<TweenPosition>();
                if (fingerXOffset != null)
                    fingerXOffset.enabled = false;
                m_accessor.m_FingerSprite.transform.localPosition = new Vector3(70, -50, 0);
                m_accessor.m_FingerSprite.spriteName = "shizhi";
                m_accessor.m_FingerSprite.MakePixelPerfect();
                TweenScale fingerScale = TweenScale.Begin(m_accessor.m_FingerSprite.gameObject, 1.0f, new Vector3(0.9f, 0.9f, 0.9f));
                fingerScale.from = Vector3.one;
                fingerScale.style = UITweener.Style.PingPong;
            }
            else if (operationMode == E_OperationMode.Drag)
            {
                TweenScale fingerScale = m_accessor.m_FingerSprite.transform.GetComponent<TweenScale>();
                if (fingerScale != null)
                    fingerScale.enabled = false;
                m_accessor.m_FingerSprite.transform.localPosition = new Vector3(-64, -32, 0);
                m_accessor.m_FingerSprite.spriteName = "damuzhi";
                m_accessor.m_FingerSprite.MakePixelPerfect();
                TweenPosition fingerXOffset = TweenPosition.Begin(m_accessor.m_FingerSprite.gameObject, 1.0f, new Vector3(40,-32,0));
                fingerXOffset.from = new Vector3(-156, -32, 0);
                fingerXOffset.style = UITweener.Style.PingPong;
            }
        }
    }

    #endregion

    #region OpenNewFunction

    /// <summary>
    /// Saves the first UISprite under the joystick, swaps it to a sprite from the finger atlas and
    /// hides the button frame, so only the swapped sprite marks the target.
    /// </summary>
    void NewbieJoystickSprite(Transform transform)
    {
        if (transform != null)
        {
            m_joystickSprite = transform.GetComponentInChildren<UISprite>();
            //Change New one 
            if (m_joystickSprite != null)
            {
                m_joystickAtlas = m_joystickSprite.atlas;
                m_joystickSpriteName = m_joystickSprite.spriteName;
                m_joystickSprite.atlas = m_accessor.m_FingerSprite.atlas;
                m_joystickSprite.spriteName = "faguangfangxiangjian";
                m_joystickSprite.MakePixelPerfect();

                //Hide ButtonGuideFrame
                m_accessor.m_ButtonFrame.enabled = false;
            }
        }
    }

    /// <summary>
    /// Runs after every feedback, but restores only while MainUI is shown. The saved sprite is not
    /// cleared, so the same values can be written again.
    /// </summary>
    void RevertNewbieJoystickSprite()
    {
        //Revert
        if (m_joystickSprite != null && ComponentSingleton<MainUI>.Ins.IsShow)
        {
            m_joystickSprite.atlas = m_joystickAtlas;
            m_joystickSprite.spriteName = m_joystickSpriteName;
            m_joystickSprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Always guides from slot 2's skill button to its use button.
    /// </summary>
    void SkillDragHint()
    {
        CreateSkillDragHint("ActiveSkill2Btn", "UseSkillBtn2");
    }

    /// <summary>
    /// Resets the centers to fixed values instead of the ones in place before the hint.
    /// </summary>
    void RevertSkillDrag()
    {
        if (!ComponentSingleton<SkillUI>.Ins.IsShow) return;
        if(m_equipRegion == E_EquipRegion.SkillDragHint)
        {
            if (m_oriSkillC != null)
                m_oriSkillC.center = Vector3.zero;
            if (m_endSkillC != null)
                m_endSkillC.center = new Vector3(0, -3.81f, -1f);
        }
        
    }

    /// <summary>
    /// A slot id of 3 builds the names "ActiveSkill3Btn" and "UseSkill3Btn"... in the form
    /// "ActiveSkill" + id + "Btn" and "UseSkillBtn" + id. A null slot starts nothing, yet
    /// CreateArrowBox still returns true.
    /// </summary>
    void ThirdSkillDragHint(GUISkillSlot slot)
    {
        if (slot != null)
        {
            int id = slot.m_slotID;
            string _id = id.ToString();
            CreateSkillDragHint("ActiveSkill" + _id + "Btn", "UseSkillBtn"+_id);
        }
    }

    /// <summary>
    /// Both colliders get centers of (0, 0, overlay z), so their x and y are zeroed as well. The
    /// two endpoints add a fixed (77.58, -50) to each widget's position. MovingSkillDrag takes the
    /// destination first, so the hand moves from the skill button to the use button.
    /// </summary>
    void CreateSkillDragHint(string oribtn,string endBtn)
    {
        GameObject oriSkillEquip = GameObject.Find(oribtn);
        GameObject endSkillEquip = GameObject.Find(endBtn);
        if (ComponentSingleton<SkillUI>.Ins.IsShow && oriSkillEquip != null && endSkillEquip != null)
        {
            m_oriSkillC = oriSkillEquip.GetComponent<BoxCollider>();
            m_endSkillC = endSkillEquip.GetComponent<BoxCollider>();
            lastBoxColliderCenterZ = m_accessor.transform.localPosition.z;
            if (m_oriSkillC != null)
                m_oriSkillC.center = new Vector3(0, 0, lastBoxColliderCenterZ);
            if (m_endSkillC != null)
                m_endSkillC.center = new Vector3(0, 0, lastBoxColliderCenterZ);

            Vector3 hintBoxOffset = GUIHelper.GetOffset(oriSkillEquip.transform);
            Vector3 cacheBoxOffset = GUIHelper.GetOffset(endSkillEquip.transform);

            Vector3 startPos = oriSkillEquip.transform.localPosition + hintBoxOffset + new Vector3(77.58f, -50, 0);
            Vector3 endPos = endSkillEquip.transform.localPosition + cacheBoxOffset + new Vector3(77.58f, -50, 0);

            GUIHelper.ShowActive(m_accessor.m_Example, true);
            StartCoroutine(MovingSkillDrag(endPos, startPos));
        }
    }

    /// <summary>
    /// Both endpoints come from the "Middle" object; "DragCollider" only supplies the collider
    /// whose z is moved. With Middle at the origin and no offset, the hand loops from (50,-150) up
    /// to (50,100). The (bool) cast is Unity's null check on the object.
    /// </summary>
    void DecDragHint()
    {
        GameObject bagArea = GameObject.Find("Middle");
        GameObject equipArea = GameObject.Find("DragCollider");
        if (bagArea != null && (bool)equipArea)
        {
            m_dragCollider = equipArea.GetComponent<BoxCollider>();
            lastBoxColliderCenterZ = m_accessor.transform.localPosition.z;
            if (m_dragCollider != null)
                m_dragCollider.center = new Vector3(m_dragCollider.center.x, m_dragCollider.center.y, lastBoxColliderCenterZ);

            Vector3 hintBoxOffset_ = GUIHelper.GetOffset(bagArea.transform);
            Vector3 bagPos_ = bagArea.transform.localPosition + hintBoxOffset_ - new Vector3(-50, -100, 0);
            Vector3 equipPos_ = bagArea.transform.localPosition + hintBoxOffset_ - new Vector3(-50, 150, 0);

            GUIHelper.ShowActive(m_accessor.m_Example, true);
            StartCoroutine(MovingSkillDrag(bagPos_, equipPos_, 1f));
        }
    }

    /// <summary>
    /// Restores a fixed center, but only when the last region was DecDragHint.
    /// </summary>
    void RevertDragHint()
    {
        if(m_equipRegion == E_EquipRegion.DecDragHint && m_dragCollider != null)
        {
            m_dragCollider.center = new Vector3(0, 10.8f, -2);
        }  
    }

    /// <summary>
    /// Works only while the bag tab is the current common UI. Unlike the skill hint, it keeps each
    /// collider's x and y and changes only z. The hand moves from the weapon to the weapon slot.
    /// </summary>
    void EquipWeaponDragHint()
    {
        if (CommonUIManager.Instance().CurCommonType == E_COMMON_UI.BAG)
        {
            if (ComponentSingleton<BagUI>.Ins.IsShow)
            {
                GameObject weaponGO = ComponentSingleton<BagUI>.Ins.GetEquipByUID(GetEquipWeaponID());
                GameObject weaponEquipSlotGo = ComponentSingleton<BagUI>.Ins.GetWeaponEquipPos();
                if (weaponGO != null && weaponEquipSlotGo != null)
                {
                    m_oriSkillC = weaponGO.GetComponent<BoxCollider>();
                    m_endSkillC = weaponEquipSlotGo.GetComponent<BoxCollider>();
                    lastBoxColliderCenterZ = m_accessor.transform.localPosition.z;
                    if (m_oriSkillC != null)
                        m_oriSkillC.center = new Vector3(m_oriSkillC.center.x, m_oriSkillC.center.y, lastBoxColliderCenterZ);
                    if (m_endSkillC != null)
                        m_endSkillC.center = new Vector3(m_endSkillC.center.x, m_endSkillC.center.y, lastBoxColliderCenterZ);

                    Vector3 hintBoxOffset = GUIHelper.GetOffset(weaponGO.transform);
                    Vector3 cacheBoxOffset = GUIHelper.GetOffset(weaponEquipSlotGo.transform);

                    Vector3 startPos = weaponGO.transform.localPosition + hintBoxOffset + new Vector3(77.58f, -50, 0);
                    Vector3 endPos = weaponEquipSlotGo.transform.localPosition + cacheBoxOffset + new Vector3(77.58f, -50, 0);

                    GUIHelper.ShowActive(m_accessor.m_Example, true);
                    StartCoroutine(MovingSkillDrag(endPos, startPos));
                }
            }
        }
    }

    /// <summary>
    /// Any job type other than 0 to 3 returns 0, and that 0 is then passed to GetEquipByUID.
    /// </summary>
    uint GetEquipWeaponID()
    {
        int jobType = MyPlayerInfo.Instance().JobType;
        if (jobType == 0)
        {
            return WWeaponID;
        }
        else if (jobType == 1)
        {
            return MWeaponID;
        }
        else if (jobType == 2)
        {
            return AWeaponID;
        }
        else if (jobType == 3)
        {
            return CWeeaponID;
        }
        return 0;
    }

    /// <summary>
    /// Sets both centers to (0, 0, -5) whatever they were before the hint.
    /// </summary>
    void RevertEquipWeaponHint()
    {
        if (m_equipRegion == E_EquipRegion.EquipWeaponDragHint)
        {
            if (m_oriSkillC != null)
                m_oriSkillC.center = new Vector3(0, 0, -5f);
            if (m_endSkillC != null)
                m_endSkillC.center = new Vector3(0, 0, -5f);
        }
    }

    /// <summary>
    /// The tween lasts dTime - 0.2 while the wait lasts dTime, so the hand rests 0.2 s at the
    /// destination each loop; the default gives 1.4 s of motion. Each pass starts a fresh
    /// coroutine, and the loop ends only when a pass begins with the overlay hidden.
    /// </summary>
    IEnumerator MovingSkillDrag(Vector3 ori, Vector3 end, float dTime = 1.6f)
    {
        if (!ComponentSingleton<NewbieUI>.Ins.IsShow) yield break;
        TweenPosition tp = TweenPosition.Begin(m_accessor.m_Example.gameObject, dTime - 0.2f, ori);
        tp.from = end;
        yield return new WaitForSeconds(dTime);
        StartCoroutine(MovingSkillDrag(ori, end, dTime));
    }

    /// <summary>
    /// Pairs the first valid bag slot with an empty equip slot, moves both colliders to (0, 0,
    /// overlay z), and loops the hand from bag to equip.
    /// </summary>
    void AstrologyDragHint()
    {
        if (!ComponentSingleton<AstrologyUI>.Ins.IsShow)
            return;
        GameObject bagGo = ComponentSingleton<AstrologyUI>.Ins.GetValidAstrologyBagSlot();
        GameObject equipGo = ComponentSingleton<AstrologyUI>.Ins.GetEmptyEquipSlot();
        if (bagGo != null && equipGo != null)
        {
            m_oriSkillC = bagGo.GetComponent<BoxCollider>();
            m_endSkillC = equipGo.GetComponent<BoxCollider>();
            lastBoxColliderCenterZ = m_accessor.transform.localPosition.z;
            if (m_oriSkillC != null)
                m_oriSkillC.center = new Vector3(0, 0, lastBoxColliderCenterZ);
            if (m_endSkillC != null)
                m_endSkillC.center = new Vector3(0, 0, lastBoxColliderCenterZ);

            Vector3 hintBoxOffset = GUIHelper.GetOffset(bagGo.transform);
            Vector3 cacheBoxOffset = GUIHelper.GetOffset(equipGo.transform);

            Vector3 startPos = bagGo.transform.localPosition + hintBoxOffset + new Vector3(77.58f, -50, 0);
            Vector3 endPos = equipGo.transform.localPosition + cacheBoxOffset + new Vector3(77.58f, -50, 0);

            GUIHelper.ShowActive(m_accessor.m_Example, true);
            StartCoroutine(MovingSkillDrag(endPos, startPos));
        }
    }

    /// <summary>
    /// The restored values differ for the two colliders: the bag slot gets y -9.8 and the equip
    /// slot gets 0.
    /// </summary>
    void RevertAstrologyDrag()
    {
        if (!ComponentSingleton<AstrologyUI>.Ins.IsShow)
            return;
        if (m_equipRegion == E_EquipRegion.AstrologyDragHint)
        {
            if (m_oriSkillC != null)
                m_oriSkillC.center = new Vector3(0, -9.8f, -5f);
            if (m_endSkillC != null)
                m_endSkillC.center = new Vector3(0, 0, -5f);
        }

    }

    /// <summary>
    /// Returns at once while another reveal is playing, so its callback is not run. The label comes
    /// from a string table entry.
    /// </summary>
    public void PlayOpenFunctionAnim(Action callback)
    {
        if (openIsPlaying) return;
        openIsPlaying = true;
        Show();
        showAnyThing = true;
        Logger.Log("PlayOpenFunctionAnim");
        StartCoroutine(OpenFunctionAnim(GUIHelper.ParseStringTable(1050589), callback));
    }

    /// <summary>
    /// Same as PlayOpenFunctionAnim with another string table entry, except that it does not set
    /// showAnyThing.
    /// </summary>
    public void PlayEndFunctonAnim(Action callback)
    {
        if (openIsPlaying) return;
        openIsPlaying = true;
        Show();
        StartCoroutine(OpenFunctionAnim(GUIHelper.ParseStringTable(1050590), callback));
    }

    /// <summary>
    /// Waits 0.5 s, plays the sound, then shrinks the banner from scale 4 to 1 over 0.4 s and holds
    /// for 0.8 s. It clears the guard before hiding so the callback may start another reveal.
    /// </summary>
    IEnumerator OpenFunctionAnim(string name, Action callback)
    {
        yield return new WaitForSeconds(0.5f);
        GUISFXHelper.PlaySFX(E_SfxType.kaiqixingongneng);
        GUIHelper.ShowActive(m_accessor.m_ActiveGN, true);
        m_accessor.m_activeGNLabel.text = name;
        TweenScale ts = TweenScale.Begin(m_accessor.m_ActiveGN.gameObject, 0.4f, Vector3.one);
        ts.from = new Vector3(4f, 4f, 4f);
        yield return new WaitForSeconds(0.8f);
        openIsPlaying = false;
        Hide();
        if (callback != null)
            callback();
    }
    #endregion

    #region ButtonEvent
    /// <summary>
    /// Only the press-down half counts, and only in Anywhere mode.
    /// </summary>
    void ModalOnPress(GameObject go, bool isPress)
    {
        if (isPress)
        {
            if (m_clickType==E_ClickType.Anywhere)
                CallFeedback();
        }
    }

    void ButtonPressEvent(GameObject go, bool isPress)
    {
        if (isPress)
            CallFeedback();
    }

    void ButtonClickEvent(GameObject go)
    {
        CallFeedback();
    }

    void ButtonDragEvent(GameObject go, Vector2 delta)
    {
        CallFeedback();
    }

    /// <summary>
    /// The callback is cleared after it runs, so further events do nothing. A callback that calls
    /// CreateArrowBox is safe here, because the new callback is only assigned a frame later in
    /// HandleCreateArrowBox.
    /// </summary>
    void CallFeedback(GameObject go = null)
    {
        if (OnModalClick != null)
        {
            OnModalClick();
            OnModalClick = null;
        }
        RevertNewbieJoystickSprite();
    }
    #endregion

    #region Unity
    /// <summary>
    /// Hides an overlay that was opened but had nothing started within the grace window.
    /// </summary>
    void CheckIsNewBieShowNULL()
    {
        if (!showAnyThing && IsShowAndActive() && Time.realtimeSinceStartup > endTime)
            Hide();
    }

    void LateUpdate()
    {
        CheckIsNewBieShowNULL();
        // Only a guide with a resolved target sets curButtonTransform, so fly icons and drag hints
        // skip the following.
        if (curButtonTransform == null) return;

        Vector3 offset = GUIHelper.GetOffset(curButtonTransform.transform);
        if (offset != cacheOffset)
        {
            cacheOffset = offset;
        }

        curPosition = curButtonTransform.transform.localPosition + cacheOffset;
        // Repositions only when the target's position plus offset changed. The frame is recomputed
        // from the same cached offsets.
        if (lastButtonOffset != curPosition)
        {
            m_accessor.m_ButtonFrame.transform.localPosition = new Vector3(mFrameOffset.x - mManOffset.x, mFrameOffset.y - mManOffset.y, m_accessor.m_ButtonFrame.transform.localPosition.z);
            m_accessor.m_ArrowBox.localPosition = curPosition + mManOffset;
            lastButtonOffset = curPosition;
        }

        if (lastCollider != null)
        {
            // Puts the overlay z back onto the hooked collider if anything else changed it, for as
            // long as the hook lasts.
            if (lastCollider.center.z != lastBoxColliderCenterZ)
            {
                lastCollider.center = new Vector3(lastCollider.center.x, lastCollider.center.y, lastBoxColliderCenterZ);
            }
        }
    }
    #endregion

    /// <summary>
    /// Clones the target so the copy can animate while the real widget stays in place. Renaming the
    /// first child of a fixedBtn_ copy keeps it from sharing the original child's name. On the
    /// copy, every collider is disabled and every button gets a white default color, so it ignores
    /// input and shows no pressed tint. A null target skips the animation, but action still runs
    /// through ForceEnd.
    /// </summary>
    public void PlayOpenNewFunctionAnim(Transform target, Action action, bool isCommon = false)
    {
        if (target != null)
        {
            m_target = target;
            endPosition = GUIHelper.GetOffset(target) + target.localPosition;
            Logger.Log("endPosition : " + endPosition);
            GameObject go = Instantiate(target.gameObject);
            if (go != null)
            {
                Show();
                Transform anim = go.transform;
                if (target.name.Contains("fixedBtn_"))
                {
                    Transform _tran = anim.GetChild(0);
                    if(_tran != null)
                    {
                        _tran.name += "(clone)";
                    }
                }

                GUIHelper.ShowActive(anim, true);
                if (isCommon)
                {
                    // In common mode, the copy's Label, Tag and Background children are hidden
                    // when present.
                    Transform tran = anim.FindChild("Label");
                    if (tran != null)
                        GUIHelper.ShowActive(tran, false);
                    tran = anim.FindChild("Tag");
                    if (tran != null)
                        GUIHelper.ShowActive(tran, false);
                    tran = anim.FindChild("Background");
                    if (tran != null)
                        GUIHelper.ShowActive(tran, false);
                }

                UIButton[] btn = anim.GetComponentsInChildren<UIButton>();
                if (btn != null)
                {
                    for (int i = 0, imax = (btn != null ? btn.Length : 0); i < imax; i++)
                    {
                        btn[i].defaultColor = Color.white;
                        btn[i].UpdateColor(true, true);
                    }
                }

                Collider[] colliders = anim.GetComponentsInChildren<Collider>();
                if (colliders != null)
                {
                    for (int i = 0, imax = (colliders != null ? colliders.Length : 0); i < imax; i++)
                    {
                        colliders[i].enabled = false;
                    }
                }
                
                m_accessor.m_openNewFuctionPanel.alpha = 0;
                m_openNewSprite = NGUITools.AddSprite(m_accessor.gameObject, UIAtlasManager.Ins.GetAtlas("ArtFontAtlas1Ref"), "OpenNewFunctionAF");
                if(m_openNewSprite!=null)
                {
                    m_openNewSprite.alpha = 0;
                    m_openNewSprite.MakePixelPerfect();
                }
               
                // The copy starts at the panel center with zero scale, and the panel and its
                // sprite start fully transparent, so nothing shows until the coroutine tweens them
                // in.
                anim.parent = m_accessor.m_openNewFuctionPanel.transform;
                anim.localPosition = Vector3.zero;
                anim.localRotation = Quaternion.identity;
                anim.localScale = Vector3.zero;

                StartCoroutine(HandleOpenNewFunctionAnim(anim, action));
            }
            else
           {
                ForceEnd(action);
            }
        }
        else 
        {
            ForceEnd(action);
        }

    }

    /// <summary>
    /// Still runs the action, so callers go on even without an animation.
    /// </summary>
    void ForceEnd(Action ac)
    {
        Hide();
        if (ac != null)
            ac();
    }

    /// <summary>
    /// After one frame, the panel fades in and the copy grows to scale 2. At 0.4 s a flash plays
    /// and the sprite fades in while rising to y 120. At 1.2 s the copy flies to endPosition. At
    /// 1.7 s everything fades and the copy swells to 3 while a flash plays on the real widget. At
    /// 2.15 s the button VFX is attached for 2 s, the copy is destroyed and action runs.
    /// </summary>
    IEnumerator HandleOpenNewFunctionAnim(Transform target, Action action)
    {
        yield return new WaitForEndOfFrame();
        TweenAlpha.Begin(m_accessor.m_openNewFuctionPanel.gameObject, 0.8f, 1f);
        TweenScale ts = TweenScale.Begin(target.gameObject, 0.5f, new Vector3(2f, 2f, 2f));
        ts.animationCurve = m_accessor.m_newFunctionBtnCure;
        yield return new WaitForSeconds(0.4f);
        GUIHelper.PlayVFXByName("ui_flash_12", m_accessor.transform, new Vector3(500, 500, 1), Vector3.zero,2f);
        GUIHelper.ShowActive(m_accessor.m_openVFX, true);
        TweenAlpha.Begin(m_openNewSprite.gameObject, 0.8f, 1f);
        TweenPosition.Begin(m_openNewSprite.gameObject, 0.5f, new Vector3(0f, 120f, 0f));
        yield return new WaitForSeconds(0.8f);
        TweenPosition.Begin(target.gameObject, 0.5f, endPosition);
        yield return new WaitForSeconds(0.5f);
        TweenAlpha.Begin(m_openNewSprite.gameObject, 0.4f, 0f);
        TweenScale.Begin(target.gameObject, 0.35f, new Vector3(3f, 3f, 3f));
        TweenAlpha.Begin(m_accessor.m_openNewFuctionPanel.gameObject, 0.45f, 0f);
        if (m_target != null)
            GUIHelper.PlayVFXByName("ui_flash_13", m_target, new Vector3(100, 100, 1), Vector3.zero, 2f);
        yield return new WaitForSeconds(0.45f);
        if(m_target != null)
        {
            GameObject go = GUIHelper.LoadGUIPrefabWithParent("GUIPrefabs/OpemNewFunctionBtnVFX", m_target, Vector3.one, Vector3.zero);
            if(go != null)
                GameObject.Destroy(go, 2f);
        }
        GameObject.Destroy(target.gameObject);
        Hide();
        if (action != null)
            action();
    }

    #endregion
}
