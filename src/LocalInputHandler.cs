/*
 * Turns local player input into requests on the owner's actor event each frame. Move direction and
 * skill presses come from the global GUI event, and gamepad buttons trigger battle and city
 * shortcuts. Update sends a stop request while paused or while the gamepad UI is shown; otherwise
 * it reads move and skill input. In battle, which is when a GameStatePlay instance exists, an
 * on-screen skill press takes precedence over a gamepad skill press in the same frame. City
 * shortcuts run only when the city state exists and the gamepad state is City. GetInputDirection
 * reports the last direction read, and pausing a local player also resets its move state.
 */
using UnityEngine;

public class LocalInputHandler : InputHandler
{
    private Actor m_OwnerActor;
    private bool m_bPaused;
    /// <summary>
    /// Last move direction read, zeroed while paused or while the gamepad UI shows, and returned by
    /// GetInputDirection.
    /// </summary>
    private Vector3 m_MoveDirection = Vector3.zero;

    //---------------------------------------------------------------------
    public LocalInputHandler( Actor owner )
        :base( owner.ActorEvent )
    {
        // With hybrid off, every frame sends the stick direction to RequestMove, including a zero
        // direction, which asks the actor to stop.
        m_OwnerActor = owner;
        m_InHybrid = false; 
    }

    /// <summary>
    /// When true, a zero direction sends no move request, so an idle stick does not issue a stop.
    /// </summary>
    public bool m_InHybrid { get; set; }

    /// <summary>
    /// Skill slot pressed this frame, or -1 when none; it is filled from the screen first and then,
    /// only if still -1, from the gamepad.
    /// </summary>
    public int m_PressedSkillSlot { get; set; }

    public bool Invert { get; set; }
    //---------------------------------------------------------------------
    
	public override void Update()
    {
        // Paused returns right after the stop request. With only the gamepad UI showing, move and
        // skill input are skipped, but the city shortcuts below still run.
        if(m_bPaused || ComponentSingleton<GamepadUI>.Ins.IsShowAndActive())
        {
            m_MoveDirection = Vector3.zero;
            m_ActorEvent.RequestMove(Vector3.zero, m_OwnerActor.ActorData.Speed);

            if(m_bPaused)
                return;
        }

        if(!ComponentSingleton<GamepadUI>.Ins.IsShowAndActive())
        {
            _UpdateMoveAndSkill();
        }

        // Current may be null; _HandleCityJoystickInput returns early in that case.
        JoystickConfig cfg = JoystickConfigManager.Instance().Current;        
        if(GameStateCity.Instance() != null && GamepadHandler.Instance().GetGamepadState() == E_Gamepad_Type.City)
        {
            _HandleCityJoystickInput(cfg);
        }
    }

    private void _UpdateMoveAndSkill()
    {
        GUIGlobalEvent.Instance().UpdateMoveAndSkillID();
        GUIGlobalEvent.Instance().GetMoveDir(ref m_MoveDirection);
        // Invert mirrors the direction, e.g. (1,0,0) becomes (-1,0,0), before it is sent or
        // stored.
        if( Invert )
            m_MoveDirection = -m_MoveDirection;

        if (!m_InHybrid)
            m_ActorEvent.RequestMove(m_MoveDirection, m_OwnerActor.ActorData.Speed);
        else
        {
            if (m_MoveDirection != Vector3.zero)
                m_ActorEvent.RequestMove(m_MoveDirection, m_OwnerActor.ActorData.Speed);
        }

        // Any non-zero stick input drops the teleporter path-finding flag, so manual movement
        // takes precedence over that path.
        if (TSingleton<TaskHandler>.Instance().IsPathFindingToTeleporter
            && m_MoveDirection != Vector3.zero)
        {
            TSingleton<TaskHandler>.Instance().IsPathFindingToTeleporter = false;
        }

        if( GameStatePlay.Instance() != null )
        {
            //在戰鬥狀態
            m_PressedSkillSlot = GUIGlobalEvent.Instance().GetIssureSkillSlotID();
            // A value of -1 means no on-screen skill slot was pressed this frame.
            if (m_PressedSkillSlot != -1)
            {
                m_ActorEvent.RequestUseSkill(new UseSkillParam(m_PressedSkillSlot));
            }

            JoystickConfig cfg = JoystickConfigManager.Instance().Current;
            _HandleBattleJoystickInput( cfg );
        }
    }

    private void _HandleBattleJoystickInput( JoystickConfig cfg )
    {
        if( cfg == null )   return;

        // Gamepad skills are read only when the screen gave no slot, so this method requests at
        // most one skill per frame.
        if( m_PressedSkillSlot == -1 )
        {
            m_PressedSkillSlot = _GetJoystickSkillInput();
            if (m_PressedSkillSlot != -1)
            {
                m_ActorEvent.RequestUseSkill(new UseSkillParam(m_PressedSkillSlot));
            }

        }

        // At most one of these buttons is handled per frame, checked in this order. The HP button
        // is clicked only when the HP slot is not in cooldown.
        if( Input.GetButtonDown( cfg.BloodBottle ) )
        {
            if( !ComponentSingleton<MainBattleUI>.Ins.IsSkillInCD( MainBattleUI.E_SkillSlotID.HP ) )
                GUIGlobalEventHandler.Instance().ClickHPButton();
        }
        else if( Input.GetButtonDown( cfg.Package ) )
        {

        }
        else if( Input.GetButtonDown( cfg.AutoFight ) )
        {
            GUIGlobalEventHandler.Instance().AutoBattleClick();
        }
        else if( Input.GetButtonDown( cfg.CallPet ) )
        {
			GUIGlobalEventHandler.Instance().PullbackPet();
        }
        else if( Input.GetButtonDown( cfg.Back ) )
        {

        }
    }

    private void _HandleCityJoystickInput( JoystickConfig cfg )
    {
        if( cfg == null )   return;

        // As in battle, only the first pressed button in this order is handled in a frame.
        if( Input.GetButtonDown( cfg.Task ) )
        {
            ComponentSingleton<MainUI>.Ins.ActiveMissionOnClick();
        }
        else if( Input.GetButtonDown( cfg.Hero ) )
        {
            GUIGlobalEventHandler.Instance().OpenCommonSystemMenu();
        }
        else if( Input.GetButtonDown( cfg.BattleHall ) )
        {
            ComponentSingleton<ActivityUI>.Ins.Show();
        }
    }

    //---------------------------------------------------------------------
    public override Vector3 GetInputDirection()
    {
        return m_MoveDirection;
    }
    //---------------------------------------------------------------------
    public override void SetPause( bool bPause )
    {
        // Pausing only sets the flag and resets a local player's move state. Update then sends a
        // stop request every frame while paused. Unpausing changes nothing else.
        m_bPaused = bPause;

        if( m_bPaused )
        {
            if( m_OwnerActor.PlayerType == EPlayerType.Local )
            {
                if( m_OwnerActor.ActorType == EActorType.Player )
                {
                    // The as-cast yields null for a Player-typed actor that is not a LocalPlayer,
                    // and the check skips that case.
                    LocalPlayer lp = m_OwnerActor as LocalPlayer;
                    if( lp && lp.MoveState != null )
                    {
                        lp.MoveState.Reset();
                    }
                }
                else if( m_OwnerActor.ActorType == EActorType.Monster )
                {
                    LocalMonster lmonster = m_OwnerActor as LocalMonster;
                }
            }
        }
    }

    //---------------------------------------------------------------------
    public override bool IsPaused()
    {
        return m_bPaused;
    }

    //---------------------------------------------------------------------
    public override void Reset()
    {

    }
    //---------------------------------------------------------------------
    private int _GetJoystickSkillInput()
    {
        // Returns 0 for attack, 1 to 3 for skills 1 to 3, and 6 for the burst skill. It returns -1
        // when there is no config, no joystick, no button press, or the pressed slot is in
        // cooldown. Only the first pressed button in this order counts.
        JoystickConfig cfg = JoystickConfigManager.Instance().Current;
        if( cfg == null )
            return -1;

        // With no joystick connected, these buttons never produce a skill, whatever devices they
        // are mapped to.
        string[] joystickNames = Input.GetJoystickNames();
        if( joystickNames == null || joystickNames.Length == 0 )
        {
            return -1;
        }

        if( Input.GetButtonDown( cfg.Attack ) )
        {
            if (!ComponentSingleton<MainBattleUI>.Ins.IsSkillInCD(MainBattleUI.E_SkillSlotID.Attack))
                return 0;
        }
        else if( Input.GetButtonDown( cfg.Skill1 ) )
        {
            if( !ComponentSingleton<MainBattleUI>.Ins.IsSkillInCD( MainBattleUI.E_SkillSlotID.Skill_1 ) )
                return 1;
        }
        else if( Input.GetButtonDown( cfg.Skill2 ) )
        {
            if( !ComponentSingleton<MainBattleUI>.Ins.IsSkillInCD( MainBattleUI.E_SkillSlotID.Skill_2 ) )
                return 2;
        }
        else if( Input.GetButtonDown( cfg.Skill3 ) )
        {
            if( !ComponentSingleton<MainBattleUI>.Ins.IsSkillInCD( MainBattleUI.E_SkillSlotID.Skill_3 ) )
                return 3;
        }
        else if( Input.GetButtonDown( cfg.BurstSkill ) )
        {
            if( !ComponentSingleton<MainBattleUI>.Ins.IsSkillInCD( MainBattleUI.E_SkillSlotID.EX ) )
                return 6;
        }

        return -1;
    }
}
