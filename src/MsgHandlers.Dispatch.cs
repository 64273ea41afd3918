/*
 * Routes every message the client receives from the server to a per-code handler method of
 * MsgHandlers, then runs two shared steps. HandleMsg logs the code, switches on it, and passes the
 * connection object, the receive array, the body offset and the body length to the matching
 * handler, with CustomMsgHandler taking one nested family of messages. Handler exceptions stop at
 * a catch that logs them. Afterwards the loading screen is hidden unless the code is one of a few
 * exempt ones, and NetworkProxy is told the code. No state is kept between messages, so any
 * ordering between related codes rests with the handlers.
 */
using System;

public partial class MsgHandlers
{
    /// <summary>
    /// Routes one received server message to its handler by command code, then does the shared
    /// after-work. Unless the code is on the exemption list, it hides the loading screen; it always
    /// reports the code to NetworkProxy. msgCmd and msgLen are ushort, so a code lies in 0..65535
    /// and one message body is at most 65535 bytes. Handlers get the receive array itself, not a
    /// copy, together with bufOffset and msgLen, so each must read only from bufOffset up to
    /// bufOffset + msgLen. This method keeps no state between calls, so every message is dispatched
    /// on its own. It always returns true, whether the code was known, ignored or its handler
    /// threw, so the caller cannot use the result to tell those cases apart.
    /// </summary>
    public static bool HandleMsg(MComm inMComm, ushort msgCmd, ushort msgLen, byte[] rcvBuf, int bufOffset)
    {
        // Each handler's work sits inside this try. An exception from any handler is caught below,
        // so the loading-screen step and the NetworkProxy report still run for that message. Any
        // state a handler changed before it threw stays changed, because nothing here rolls it
        // back.
        try
        {
            // Runs once per received message before any handler, including the high-frequency
            // combat and movement codes.
            Logger.Log(@"HandleMsg:" + msgCmd);
            // Every case label must be a compile-time constant, and no two may share a value, or
            // the switch fails to compile. This applies to the Constants members and to the
            // literal codes mixed in below. A code with no case falls to default and is ignored.
            // Arguments are passed as (rcvBuf, bufOffset, msgLen), with the length last, unlike
            // this method's own parameter order. Since ushort converts implicitly to int, a
            // handler taking the offset and the length both as int would accept the two swapped
            // without a compile error.
            switch (msgCmd)
            {
                // Both TSS client report codes are on the exemption list below, so receiving them
                // never hides the loading screen.
                case Constants.CG_TSS_CLIENT_REPORT_RST:
                    // The CG_ prefix makes no difference to routing: these codes are matched
                    // against msgCmd like every GC_ code, so the constant's value, not its name,
                    // decides which case runs. For a body that starts at index 12 of rcvBuf with
                    // msgLen 40, the handler's range is rcvBuf[12] through rcvBuf[51]; rcvBuf[52]
                    // already lies outside this message.
                    OnGCTssClientReportRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Dispatched separately from the report code above. The switch does not check that
                // the two arrive in pairs or in any order, so the end handler runs even if no
                // report came first.
                case Constants.CG_TSS_CLIENT_REPORT_END_RST:
                    OnGCTssClientReportEndRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // A version-error reply gets no special path here: once OnGCMobileErrorVersion
                // returns, the loading screen is hidden and NetworkProxy receives the code as for
                // any other message. If the handler throws, the same two steps still run after the
                // catch logs the exception.
                case Constants.CG_MOBILE_ERROR_VERSION:
                    OnGCMobileErrorVersion(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The RSA setup reply is dispatched like any other code. This switch enforces no
                // order between it and the login or role messages.
                case Constants.GC_INIT_COMM_RSA:
                    // If OnGCInitCommRsa throws, the catch below only logs it, and the login and
                    // role codes that follow are still dispatched as they arrive, with nothing
                    // here to hold them back.
                    OnGCInitCommRsa(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Both test codes are live cases with no build condition around them, so a server
                // that sends either one gets its handler run, the loading screen hidden and the
                // code reported to NetworkProxy.
                case Constants.GC_TEST_MSG_1:
                    OnTestMsg1(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_TEST_MSG_2:
                    OnTestMsg2(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // From here to GC_MOBILE_LOGIN_RST each code is forwarded when it arrives. Nothing
                // here records that an earlier one was received, so a handler that needs data from
                // an earlier message has to find it wherever that earlier handler stored it.
                case Constants.GC_ONLINE_RST:
                    OnGCOnlineRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SERVER_GROUP_INFO:
                    OnGCServerGroupInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ROLE_LIST:
                    // If OnGCRoleList throws after changing part of its data, the catch logs the
                    // exception, the loading screen is still hidden, NetworkProxy still receives
                    // GC_ROLE_LIST, and HandleMsg returns true; the caller sees no difference from
                    // a clean run.
                    OnGCRoleList(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CREATE_ROLE_RST:
                    OnGCCreateRoleRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DEL_ROLE_RST:
                    OnGCDelRoleRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_ENTER_RST is routed to OnGCSelectRoleRst, so searching for the constant's
                // name will not find this handler; the case label is the only link between them
                // here.
                case Constants.GC_ENTER_RST:
                    OnGCSelectRoleRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ROLE_SELECT_EQUIPS:
                    OnGCRoleSelectEquips(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // OnGCEnterMap runs before the loading-screen step, and GC_ENTER_MAP is not
                // exempt, so a loading screen that is still up when this message arrives is hidden
                // as soon as the handler returns.
                case Constants.GC_ENTER_MAP:
                    OnGCEnterMap(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ROLE_DETAIL_INFO:
                    OnGCRoleDetailInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_TIME_ADJUST:
                    OnGCTimeAdjust(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_MOBILE_LOGIN_RST comes after the role and map codes in the source, but the
                // order of case labels has no effect: the switch jumps straight to the label whose
                // value equals msgCmd, so cases can be reordered freely.
                case Constants.GC_MOBILE_LOGIN_RST:
                    OnGCMobileLoginRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Routed to OnAcquireActiveCode_CMD, whose name does not follow the Rst pattern of
                // the neighbouring handlers, so trace it through this case label rather than by
                // name.
                case Constants.GC_ACQUIRE_ACTIVE_CODE_RST:
                    OnAcquireActiveCode_CMD(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_VERIFY_ACTIVE_CODE_RST:
                    OnVerifyActiveCodeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_REGISTER_ACCOUNT_RST:
                    OnGCRegisterAccountRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ALTER_ACCOUNT_RST:
                    OnGCAlterAccountRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PLAYER_INFO:
                    OnGCMobilePlayerInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PLAYER_LEAVE:
                    OnGCMobilePlayerLeave(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_MOBILE_UPDATE_PLAYER_FIGHT_NUM goes to OnGCUpdatePlayerFightNum, a name
                // without the Mobile part of the constant.
                case Constants.GC_MOBILE_UPDATE_PLAYER_FIGHT_NUM:
                    OnGCUpdatePlayerFightNum(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_ACTION_POINT_UPDATE_TIME:
                    OnGCMobileGetActionPointUpdateTime(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_COPYTEAM_RES is handled by OnGCMobileCopyTeamRst. The team-change code on the
                // next case reaches its own handler independently, whether or not a team result
                // came first.
                case Constants.GC_COPYTEAM_RES:
                    OnGCMobileCopyTeamRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_COPYTEAM_INFO_CHG:
                    OnCopyTeamInfoChg(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The time-limit and timeout codes are separate cases. If a timeout arrives
                // without an earlier limit message, OnCopyFightTimeOut is still called, because
                // this switch checks nothing about earlier messages.
                case Constants.GC_COPY_FIGHT_TIMELIMIT:
                    OnCopyFightTimeLimit(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_COPY_FIGHT_TIMEOUT:
                    OnCopyFightTimeOut(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_APPEAR_NOTIFY and GC_DISAPPEAR map to OnPlayerAppear and OnPlayerDisappear.
                // Neither is on the exemption list, so every appearance or disappearance message
                // hides the loading screen if it is showing.
                case Constants.GC_APPEAR_NOTIFY:
                    OnPlayerAppear(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DISAPPEAR:
                    OnPlayerDisappear(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Movement updates are not on the exemption list below, so each one hides the
                // loading screen if it is showing.
                case Constants.GC_MOBILE_MOVE_INFO:
                    OnGCMobileMoveInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The copy move-info check is a separate code from GC_MOBILE_MOVE_INFO with its
                // own handler, and like it is not exempt from the loading-screen step.
                case Constants.GC_MOBILE_COPY_MOVEINFO_CHECK:
                    OnGCMobileCopyMoveInfoCheck(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Attack info is not exempt, unlike GC_OBJ_HURT, so an attack message that arrives
                // while the loading screen is up dismisses it once OnGCMobileAttackInfo returns.
                case Constants.GC_MOBILE_ATTACK_INFO:
                    OnGCMobileAttackInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_COPY_DOSKILLRESULT is handled by OnGCMobileUseSkill. The constant and method
                // names differ, so keep this case label intact when renaming either one.
                case Constants.GC_COPY_DOSKILLRESULT: // 技能释放结果
                    OnGCMobileUseSkill(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Exempt from loading-screen hiding below. GC_OBJ_HURT_ARRAY on the next case is
                // not exempt, so the two hurt codes differ in that step.
                case Constants.GC_OBJ_HURT: // 伤害结果
                    OnGCMobileHurtInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_OBJ_HURT_ARRAY: // 伤害结果
                    OnGCMobileHurtInfoArray(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Worked through the check below: for GC_MOBILE_AI_CONTROLLER every one of the
                // seven comparisons is true, so the whole condition is true and
                // UILoadingUI.Ins.Hide(false) runs after OnGCMobileAICtrler. For GC_MOBILE_CHAT
                // one comparison is false, the condition is false and Hide is skipped.
                case Constants.GC_MOBILE_AI_CONTROLLER: // AI
                    OnGCMobileAICtrler(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CUSTOM_MSG:
                    // GC_CUSTOM_MSG is dispatched a second time inside CustomMsgHandler. Its
                    // exceptions are caught by this try as well. The loading-screen and
                    // NetworkProxy steps below see only GC_CUSTOM_MSG, so every inner message
                    // under it is treated the same way there.
                    CustomMsgHandler.HandleMsg(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CLI_NOTIFY_EVENT_RST: //新手引导消息
                    OnCliNotifyEventRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Like every case, OnGCUdpInfo gets the body range but not msgCmd itself, so a
                // handler shared by two codes could not tell which of them brought the message.
                case Constants.GC_UDP_INFO:
                    OnGCUdpInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Consumed with no handler, and nothing is read from the buffer. The effect
                // matches default: the loading screen is still hidden and NetworkProxy still
                // receives the code.
                case 39321:
                    // Being an int literal, 39321 compiles as a case of a ushort switch only
                    // because it lies within 0..65535; a literal such as 70000 would be rejected.
                    // The log line above prints it as HandleMsg:39321.
                    break;
                // Bag contents arrive over several codes: mark, item list, clean mark and end of
                // clean. Each is forwarded on its own, so any pairing between them is kept by the
                // handlers and depends on the server's send order.
                case Constants.GC_RECEIVE_BAG_MARK:
                    // If an item list arrives with no mark before it, OnReceiveBagItemList still
                    // runs; this switch imposes no sequence on the bag codes.
                    OnReceiveBagMark(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_RECEIVE_BAG_ITEM_LIST:
                    OnReceiveBagItemList(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Move, remove and unlock results each hide the loading screen after their
                // handler, since none of them is on the exemption list.
                case Constants.GC_MOVE_ITEM_RES: // 物品移动结果
                    OnMoveItemRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BAG_REMOVE_ITEM: //  //删除物品
                    OnBagRemoveItem(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_UNLOCK_BAG_GRID_RES: //  //背包新格子解锁
                    OnUnlockBagGrid(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SEND_BAG_CLEAN_MARK: //  //背包整理发送结束包
                    // The clean-mark code and GC_END_CLEAN_BAG are separate cases with the literal
                    // codes 607 and 686 between them. Their order here is only visual and says
                    // nothing about the order the server sends them in.
                    OnSendBagCleanMark(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Literal code with no named constant. If a Constants member with the same value
                // is ever added as another case, the switch stops compiling.
                case 607: //  //旧版整理
                    // The top log line prints the code in decimal, so this message appears as
                    // HandleMsg:607, which is how it can be found in logs despite having no named
                    // constant.
                    OnCleanBag(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Also a literal code, so the same duplicate-value rule applies to it.
                case 686: //  //背包进行整理
                    // Logged as HandleMsg:686. Like 607, this value must stay clear of every
                    // Constants member used as a case.
                    OnCleanBagNewRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // No check here ties GC_END_CLEAN_BAG to an earlier clean message;
                // OnGCEndCleanBagRes is called on its own arrival.
                case Constants.GC_END_CLEAN_BAG:
                    OnGCEndCleanBagRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PLAYER_ENERGY:
                    OnGetPlayerEnergy(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_COPY_MAP_IN_OUT_RST is routed to OnSwitchMap. Because it is not exempt, the
                // loading screen is hidden after the handler returns, even if OnSwitchMap itself
                // brought the screen up.
                case Constants.GC_COPY_MAP_IN_OUT_RST:
                    OnSwitchMap(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_COPY_TIME_AND_SCORE_NOTIFY reaches OnCopyTimeAndStarNotify; the handler name
                // says Star where the constant says SCORE.
                case Constants.GC_COPY_TIME_AND_SCORE_NOTIFY:
                    OnCopyTimeAndStarNotify(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_COPY_OBJECT_REBIRTH_RESULT:
                    OnCopyObjectRebirthResult(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_COPY_SCORE:
                    OnCopyScore(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_MOBILE_GETWORLDMAPAWARDINFO is handled by OnGCGETWORLDMAPAWARDRES, whose name
                // ends in RES although the constant ends in INFO.
                case Constants.GC_MOBILE_GETWORLDMAPAWARDINFO:
                    OnGCGETWORLDMAPAWARDRES(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_PLAYERLEVELSTATE:
                    OnGCGetPlayerLevelState(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Of GC_MOBILE_PICKABLE_ITEMS, GC_OBJ_EVENT_MOBILE and GC_OBJ_TIME_OUT_MOBILE,
                // only GC_OBJ_EVENT_MOBILE is on the exemption list, so the other two hide the
                // loading screen after their handlers.
                case Constants.GC_MOBILE_PICKABLE_ITEMS:
                    OnGCMobilePickableItems(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Exempt from loading-screen hiding below, together with GC_OBJ_HURT.
                case Constants.GC_OBJ_EVENT_MOBILE://掉落实体状态变化
                    OnGCObjEventMobile(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PLAYER_LEVEL_UP:
                    OnPlayerLevelUp(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_PLAYERLEVELREWARD_RES:
                    OnGCMobileGetPlayerLevelRewardRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Handled by OnCGMobileResetSweepNumRes even though this is a received GC_ code;
                // match the two through this case label.
                case Constants.GC_MOBILE_RES_RESETSWEEPNUM_RES:
                    OnCGMobileResetSweepNumRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The item upgrade, refine, baptize, decompose, stone, inherit, cast and
                // stone-composite results below each get their own case. Refine and baptize also
                // have separate save results, and nothing here links a save to the result before
                // it.
                case Constants.GC_ITEM_UP_RST:
                    OnItemUpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ITEM_REFINE_RST:
                    OnItemRefineRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                case Constants.GC_ITEM_REFINE_SAVE_RST:
                    OnItemRefineSaveRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ITEM_BAPTIZE_RST:
                    OnItemBaptizeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                case Constants.GC_ITEM_BAPTIZE_SAVE_RST:
                    OnItemBaptizeSaveRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ITEM_DECOMPOSE_RST:
                    OnItemDecomposeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                case Constants.GC_ITEM_STONE_OPERATE_RST:
                    OnItemStoneOperateRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ITEM_INHERIT_RST:
                    OnItemInheritRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ITEM_CAST_RST://transform
                    OnItemCastRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ITEM_STONE_COMPOSITE_RST:
                    OnItemStoneCompositeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_NEW_ITEM_DECOMPOSED is a different code from GC_ITEM_DECOMPOSE_RST above and
                // reaches a different handler, OnNewItemDecomposed.
                case Constants.GC_NEW_ITEM_DECOMPOSED:
                    OnNewItemDecomposed(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                // The skill codes from here to GC_SWAP_SKILL_RST are dispatched independently.
                // OnPlayerCurSkillPageInfo does not wait for OnGetPlayerAllSkillInfo, so neither
                // handler can count on the other having run.
                case Constants.GC_GET_ALL_SKILL_INFO:
                    OnGetPlayerAllSkillInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CUR_PAGE_SKILL_INFO:
                    OnPlayerCurSkillPageInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EXPENSE_RST_OF_ACTIVE_SKILL_PAGE:
                    OnActiveSkillPageRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EXPENSE_RST_OF_SWITCH_SKILL_PAGE:
                    OnSwitchSkillPageRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SKILL_UPGRADE:
                    OnSkillUpgrade(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SKILL_EQUIP:
                    OnEquipSkill(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CLEAR_SKILL_POINT:
                    OnClearSkillPoint(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_UNLOCK_SKILL:
                    OnUnlockSkill(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_OBJ_TIME_OUT_MOBILE sits among the skill codes but is routed to
                // OnTimeOutPickableItems; its position in the switch has no meaning.
                case Constants.GC_OBJ_TIME_OUT_MOBILE: // 超时实体状态变化
                    OnTimeOutPickableItems(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_UNEQUIP_SKILL_RST:
                    OnUnequipSkillRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SWAP_SKILL_RST:
                    OnSwapSkillRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_COPY_SWEEP_RST:
                    // GC_COPY_SWEEP_RST goes to OnCG_MOBILE_CopySweepRst; as with the reset-sweep
                    // case, the handler name carries CG although the code is a received one.
                    OnCG_MOBILE_CopySweepRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The tower codes run from here to GC_TOWER_BUFF_RES, each to its own handler.
                // GC_ONE_BUTTON_GET_TOWER_AWARD reaches OnGCOneButtonGetTowerReward, the one name
                // in the group that says Reward where the constant says AWARD.
                case Constants.GC_GET_TOWER_INFO_RES:
                    OnGCGetTowerInfoRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_SELF_TOWER_INFO_RES:
                    OnGCGetSelfTowerInfoRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ONE_BUTTON_GET_TOWER_AWARD:
                    OnGCOneButtonGetTowerReward(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_OCCUPY_TOWER_REWARD_RES:
                    OnGCOccupyTowerRewardRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ADD_FULL_TOWER_ENERGY_RES:
                    OnGCAddFullTowerEnergyRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                case Constants.GC_CHALLENGE_TOWER_RES:
                    OnGCChallengeTowerRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_COMPLETE_FLOOR_RES:
                    OnGCCompleteFloorRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_TOWER_BUFF_RES:
                    OnGCTowerBuffRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The mail handlers reuse the constant names after On, so
                // GC_MOBILE_GET_MAIL_LIST_RST maps to OnGC_MOBILE_GET_MAIL_LIST_RST. The same
                // pattern holds through the consignment and shop codes down to
                // GC_MOBILE_SHOP_BUY_ITEM_RST.
                case Constants.GC_MOBILE_GET_MAIL_LIST_RST:
                    OnGC_MOBILE_GET_MAIL_LIST_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_READ_MAIL_RST:
                    OnGC_MOBILE_READ_MAIL_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_PICK_MAIL_ATTACHMENT_RST:
                    OnGC_MOBILE_PICK_MAIL_ATTACHMENT_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_DELETE_MAIL_RST:
                    OnGC_MOBILE_DELETE_MAIL_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_MOBILE_NEW_MAIL_NTF is not exempt, so if it comes in while the loading screen
                // is up, the screen is hidden after OnGC_MOBILE_NEW_MAIL_NTF returns.
                case Constants.GC_MOBILE_NEW_MAIL_NTF:
                    OnGC_MOBILE_NEW_MAIL_NTF(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_OPEN_CONSIGNMENT_RST:
                    OnGC_MOBILE_OPEN_CONSIGNMENT_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_GET_SHOP_DETAIL_INFO_RST:
                    OnGC_MOBILE_GET_SHOP_DETAIL_INFO_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_MODIFY_SHOP_NAME_RST:
                    OnGC_MOBILE_MODIFY_SHOP_NAME_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_GET_OTHER_SHOP_LIST_RST:
                    OnGC_MOBILE_GET_OTHER_SHOP_LIST_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_SHOP_ITEM_ONOFF_RST:
                    OnGC_MOBILE_SHOP_ITEM_ONOFF_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_SHOP_ITEM_RESTART_RST:
                    OnGC_MOBILE_SHOP_ITEM_RESTART_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_SHOP_BUY_ITEM_RST:
                    OnGC_MOBILE_SHOP_BUY_ITEM_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The astrology codes through GC_MOBILE_CLEAR_ASTROLOGY_BAG_RESULT each map to a
                // handler of their own. GC_OBJ_GET_ASTROLOGY_RES goes to OnGCGetEquipAstrology and
                // GC_DEQUIP_ASTROLOGY to OnGCDecMyAstrology, names that differ from their
                // constants.
                case Constants.GC_OBJ_GET_ASTROLOGY_RES:
                    OnGCGetEquipAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ENTER_ASTROLOGY_SYS:
                    OnGCEnterAstrologySys(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ENTER_MY_GUARD_ASTROLOGY:
                    OnGCEnterMyGuardAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ADD_ASTROLOGY_FLOOR_RST:
                    OnGCAddAstrologyFloor(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_ASTROLOGY_CUR_FLOOR:
                    OnGCGetAstrologyCurFloor(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EQUIP_ASTROLOGY:
                    OnGCEquipMyAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_DEQUIP_ASTROLOGY:
                    OnGCDecMyAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_UPGRADE_ASTROLOGY_LEVEL:
                    OnGCUpgradeMyAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ADD_GRID_IN_ASTROLOGY:
                    OnGCAddEquipGridNumInAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOUNT_CACHE_TO_BAG_IN_ASTROLOGY:
                    OnGCFromCacheToBagInAstrology(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The VIP variant of adding an astrology floor has its own code and handler,
                // separate from GC_ADD_ASTROLOGY_FLOOR_RST above; a reply to one never reaches the
                // other's handler.
                case Constants.GC_ADD_ASTROLOGY_FLOOR_VIP_RST:
                    OnGCAddAstrologyFloorVIPRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PUSH_ASTROLOGY_FRAGMENT:
                    OnGCAddAstrologyFragment(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                case Constants.GC_MOBILE_CLEAR_ASTROLOGY_BAG_RESULT:
                    OnGCClearAstrologyBagRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Other-player info and its end code are separate messages, each dispatched alone.
                // The end handler therefore relies on the info messages having arrived first.
                case Constants.GC_GET_OTHER_PLAYERINFO_RST:
                    OnGCGetOtherPlayerInfoInMC(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_OTHER_PLAYEIINFO_END_RST:
                    OnGCGetOtherPlayerInfoInMCEnd(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_FINDUNIONNAME_RST:
                    OnGCFindUnionNameByUnionIDRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The current-task info and task result codes are independent cases; a task result
                // that arrives first is still passed to OnGCMobileTaskRst.
                case Constants.GC_MOBILE_CURRENT_TASK_INFO_RST:
                    OnGCMobileCurrentTaskInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_TASK_RST:
                    OnGCMobileTaskRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The pet codes, from pet info through the soul plunder results, each reach their
                // own handler with no shared step in between, so a check that all of them need has
                // to be made in each handler.
                case Constants.GC_MOBILE_PET_INFO_RST:
                    OnGCMobilePetInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_FIGHTING_NTF_RST:
                    OnGCMobilePetNewFightingNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_PET_BASE_RST:
                    OnGCMobilePetBaseRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_LEVEL_UP_RST:
                    OnGCMobilePetLevelUpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_CHANGE_NTF:
                    OnGCMobilePetSoulChangeNTF(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_COMPOSITE_RST:
                    OnGCMobilePetSoulCompositeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_DRAW_RST:
                    OnGCMobilePetSoulDrawRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_PLUNDER_MATCH_RST:
                    OnGCMobilePetSoulPlunderMatchRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_PLUNDER_RST:
                    OnGCMobilePetSoulPlunderRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_START_RST:
                    OnGCMobilePetSoulStartRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_SOUL_QUICK_PLUNDER_RST:
                    OnGCMobilePetSoulQuickPlunderRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_WING_ACTIVEATE_RST:
                    OnGCMobileWingActiveateRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_WING_SHOWONOFF_RST:
                    OnGCMobileWingShowOnOffRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_WING_LEVELUP_RST:
                    OnGCMobileWingLevelUpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_MOBILE_GUARDIAN_INFO_RST is routed to OnGCMobileWingInfo, not to
                // OnGCMobileGuardianInfo; that one handles GC_MOBILE_GET_GUARDIAN_INFO_RST further
                // down, so the two guardian-info codes reach different handlers.
                case Constants.GC_MOBILE_GUARDIAN_INFO_RST:
                    OnGCMobileWingInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Another handler named after its constant, as with the mail codes.
                case Constants.GC_MOBILE_GUARDIAN_AUTO_RESUME_ONOFF_RST:
                    OnGC_MOBILE_GUARDIAN_AUTO_RESUME_ONOFF_RST(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_GUARDIAN_SELECT_RST:
                    OnGCMobileGuardianSelectRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GUARDIAN_RESUME_RST:
                    OnGCMobileGuardianResumeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Union codes from creation through the shop buy result are independent. The
                // member list and its ext-info companion arrive as two codes, and
                // OnGCMobielUnionMemberListExtinfo is called whether or not the list itself has
                // come.
                case Constants.GC_MOBILE_CREATE_UNION_RST:
                    OnGCMobileCreateUnionRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_SELF_UNION_INFO_RST:
                    OnGCMobileSelfUnionInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_MEMBER_LIST_RST:
                    OnGCMobileUnionMemberList(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_MEMBER_LIST_EXTINFO_RST:
                    OnGCMobielUnionMemberListExtinfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_APPLY_LIST_RST:
                    OnMobileUnionApplyListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_APPLY_RST:
                    OnGCMobileUnionApplyRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_SEARCH_RST:
                    OnGCMobileUnionSearchRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_GET_UNION_LIST_RST:
                    OnGCMobileUnionGetUnionListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_OP_RST:
                    OnGCMobileUnionOpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_DONATE_RST:
                    OnGCMobileUnionDonateRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_SHOP_INFO_RST:
                    OnGCMobileUnionShopInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_SHOP_BUY_RST:
                    OnGCMobileUnionShopBuyRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_BOSS_FASTEST_KILL_RST:
                    OnGCMobileUnionBossFastestKillInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                case Constants.GC_BUY_INTERVAL_LIMIT_MEET:
                    OnBuyIntervalLimitMeet(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_GUARDIAN_INFO_RST:
                    OnGCMobileGuardianInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_USE_ITEM_RES:
                    OnGCMobileUseItemRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The abyss handlers take the GETLEVEL, PASSLEVEL, REFRESHLEVEL, ENTER_DEPTH_MAP
                // and GETLEVEL_REWARD codes; the constants do not contain Abyss, so these case
                // labels are where the two names meet.
                case Constants.GC_MOBILE_GETLEVEL_RES:
                    OnGCMobileGetAbyssLevelRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PASSLEVEL_RES:
                    OnGCMobilePassAbyssLevelRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_REFRESHLEVEL_RES:
                    OnGCMobileRefreshAbyssLevelRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // If OnGCMobileEnterAbyssLevelRes shows the loading screen, it is hidden again as
                // soon as the handler returns, since this code is not exempt.
                case Constants.GC_MOBILE_ENTER_DEPTH_MAP_RES:
                    OnGCMobileEnterAbyssLevelRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GETLEVEL_REWARD_RES:
                    OnGCMobileGetAbyssLevelRewardRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The qualifying codes run through GC_MOBILE_QUALIFYING_WORSHIP_RST. Challenge,
                // record and rank-list results are separate messages, and this switch calls each
                // handler only for its own code.
                case Constants.GC_MOBILE_QUALIFYING_PRAY_RST:
                    OnGCMobileQualifyingPrayRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_RANK_LIST_RST:
                    OnGCMobileQualifyingRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_CHALLENGE_RECORD_RST:
                    OnGCMobileQualifyingChallengeRecordRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_MATCH_CHALLENGE_TARGET_RST:
                    OnGCMobileQualifyingMatchChallengeTargetRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_CHALLENGE_RST:
                    OnGCMobileQualifyingChallengeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_QUALIFYING_RESET_CHALLENGE_CD_RST:
                    OnGCMobileQualifyingResetChallengeCDRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_RESET_LEFT_COUNT_RST:
                    OnGCMobileQualifyingResetLeftCountRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_BASE_INFO_RST:
                    OnGCMobileQualifyingBaseInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_PICK_REWARD_RST:
                    OnGCMobileQualifyingPickRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // A new challenge record notice is dispatched whenever it arrives. The switch sees
                // only the code, so it cannot tell a reply to a request from a message the server
                // sent unasked.
                case Constants.GC_MOBILE_QUALIFYING_NEW_CHALLENGE_RECORD_NTF:
                    OnGCMobileQualifyingNewChallengeRecordNTF(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_QUALIFYING_RANK_LIST_ROLE_INFO_RST:
                    OnGCMobileQualifyingRankListRoleInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_QUALIFYING_WORSHIP_RST:
                    OnGCMobileQualifyingWorshipRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The Maya codes go to handlers spelled OnGCMOBILE in upper case, unlike the
                // OnGCMobile names around them.
                case Constants.GC_MOBILE_GET_MAYADATA_RES:
                    OnGCMOBILEGetMayaDataRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UPDATE_QUALITY_RES:
                    OnGCMOBILEUpdateQualityRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UPDATE_MAYAATT_RES:
                    OnGCMOBILEUpdateMayaAttRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_SAVEMAYAADDATT_RES:
                    OnGCMOBILESaveMayaAddAttRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Union boss info, fight info, buff purchase, new monster, end and new rank codes
                // are separate cases, each handled alone.
                case Constants.GC_MOBILE_UNION_BOSSINFO_RST:
                    OnGCMobileUnionBossInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_RST:
                    OnGCMobileUnionBossFightingRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_BUFFBUY_RST:
                    OnGCMobileUnionBossFightingBuffBuyRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_NEWMONSTER_NTF:
                    OnGCMobileUnionBossFightingNewMonster(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_END_NTF:
                    OnGCMobileUnionBossFightingEnd(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_COPY_OBJECT_DIE_RESULT is placed among the union boss codes, but placement
                // has no effect; it is routed to OnCopyObjectDieResult whatever messages came
                // before it.
                case Constants.GC_COPY_OBJECT_DIE_RESULT:
                    OnCopyObjectDieResult(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_BOSSFIGHTINFO_NEWRANK_NTF:
                    OnGCMobileUnionBossFightingNewRank(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_MOBILE_KINGDOMBOSSINFO_RST reaches OnGCMobileKindomBossInfoRst, written
                // without the g, which matters when searching.
                case Constants.GC_MOBILE_KINGDOMBOSSINFO_RST:
                    OnGCMobileKindomBossInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The two blood-slaughter codes go to OnGCMobileUseBloodBottleRes and
                // OnGCMobileUseBloodConditionRes, names that shorten their constants.
                case Constants.GC_MOBILE_USE_BLOODSLAUGHTER_BOTTLERES:
                    OnGCMobileUseBloodBottleRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_USE_BLOODSLAUGHTER_CONRES:
                    OnGCMobileUseBloodConditionRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_BUY_MALL_GOODS_RST:
                    OnGCMobileBuyMallGoodsRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Chat is on the exemption list below, so incoming chat never hides the loading
                // screen.
                case Constants.GC_MOBILE_CHAT:
                    // OnGCMobilChat runs before NetworkProxy is notified. If it throws, the catch
                    // logs the exception and the chat message goes unhandled, while the code is
                    // still reported.
                    OnGCMobilChat(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The equip-gather codes through GC_EQUIPGATHER_PICK_REWARD_RST are all outside
                // the exemption list, including the data-change notice, so each one hides the
                // loading screen after its handler.
                case Constants.GC_EQUIPGATHER_BASEINFO_RST:
                    OnGCEquipGatherBaseInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EQUIPGATHER_SELECTSKILL_RST:
                    OnGCEquipGatherSelectSkillRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EQUIPGATHER_EXERCISE_RST:
                    OnGCEquipGatherExerciseRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EQUIPGATHER_DATACHANGE_NTF:
                    OnGCEquipGatherDataChangeNTF(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_EQUIPGATHER_EQUIPINFO_RST:
                    OnGCEquipGatherEquipInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_EQUIPGATHER_PICK_REWARD_RST:
                    OnGCEquipGatherPickRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // World boss list, join, buff buy, buff info, question, skill, whirl and position
                // codes are dispatched one by one. OnWorldBossIssueSkill and OnWorldBossWhirl run
                // before the loading-screen step like the rest, and are not exempt.
                case Constants.GC_GET_WORLD_BOSS_LIST_RST:
                    OnGetWorldBossListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_JOIN_WORLD_BOSS_RST:
                    OnJoinWorldBossFightRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_BUY_BUFF:
                    OnBossBuyBuffRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_BUFF_INFO:
                    OnBuffListInWorldBoss(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_QUESTION:
                    OnAskWorldBossQuestion(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_ISSUE_SKILL:
                    OnWorldBossIssueSkill(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_WHIRL:
                    OnWorldBossWhirl(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_POS_INFO:
                    OnNoticeWorldBossPosInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Self-info and the fight-end code are separate; OnWorldBossFightingEnd is called
                // even if no self-info message came before it.
                case Constants.GC_WORLD_BOSS_FIGHT_SELF_INFO:
                    OnBossFightSelfInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_WORLD_BOSS_FIGHTBOSS_END:
                    OnWorldBossFightingEnd(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                // CLIENT_SPACE_RST has no GC_ prefix yet is dispatched the same way; only the
                // numeric value of the constant matters to the switch.
                case Constants.CLIENT_SPACE_RST:
                    OnClientSpaceRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_NOTICE_LOCK_LOGIN is not exempt, so after OnNoticeLockLogin the loading
                // screen is hidden and NetworkProxy is notified like any other code.
                case Constants.GC_NOTICE_LOCK_LOGIN:
                    OnNoticeLockLogin(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // World boss broadcasts are not on the exemption list, so each one hides the
                // loading screen if it is showing.
                case Constants.GC_WORLD_BOSS_BROADCAST:
                    OnBroadcastWorldBossStatus(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // SG_SEND_FEEDBACK_RST_CMD goes to OnSendFeedBackRst_CMD. Like CLIENT_SPACE_RST
                // its prefix differs from the GC_ codes, which the switch ignores.
                case Constants.SG_SEND_FEEDBACK_RST_CMD:
                    OnSendFeedBackRst_CMD(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // After the kick handler returns, the loading screen is still hidden and
                // NetworkProxy still receives the code, because both steps run for every message.
                case Constants.GC_PLAYER_KICK:
                    OnPlayerKicked(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GE_COMPLEXITEM_NOTI goes to OnGeneralRewardNtf; the handler name shares no words
                // with the constant, so trace it through this case label.
                case Constants.GE_COMPLEXITEM_NOTI:
                    OnGeneralRewardNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GE_GLOBALEVENT_NTF:
                    OnGlobalEventNTF(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GE_PICKGLOBAL_REWARD_RST:
                    OnPickGlobalRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // System broadcasts are exempt from loading-screen hiding below.
                case Constants.GC_SYSTEM_BROADCAST:
                    OnSystemBroadcast(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_USE_SMASH_EGG_RST is handled by OnUseGoldenHandRes; the names share no words,
                // so this case label is the only link between them here.
                case Constants.GC_USE_SMASH_EGG_RST:
                    OnUseGoldenHandRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The fighting and level rank codes each reach their own handler.
                // GC_GET_SELF_RANK_DATA_RST goes to OnGCMobileNewRankSelfRankListRst, next to the
                // new rank list case.
                case Constants.GC_FIGHTING_RANK_LIST_RST:
                    OnFightingRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_FIGHTING_TARGET_INFO_RST:
                    OnFightingTargetInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_LEVEL_RANK_LIST_RST:
                    OnGCMobileLevelRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_RANK_LIST_RST:
                    OnGCMobileUnionRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_NEW_RANK_LIST_RST:
                    OnGCMobileNewRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_SELF_RANK_DATA_RST:          //获取自己排行信息
                    OnGCMobileNewRankSelfRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_LEVEL_RANK_TARGET_INFO_RST:
                    OnGCMobileLevelRankListTargetInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_FIGHTING_SELF_RANK_RST:
                    OnFightingSelfRankRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The two sign-daily codes are independent; OnGetSignGiftRes runs even if the
                // system info has not been received.
                case Constants.GC_MOBILE_SIGNDAILY_SYSIFO_RES:
                    OnGetSignDailySysInfoRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_SIGNDAILY_GET_SIGNGIFT_RES:
                    OnGetSignGiftRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_REGION_END_RST:
                    OnRegionEndRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The new-logic monster, skill, buff start and object buff codes are not exempt
                // from the loading-screen step; each one that arrives while the loading screen is
                // up hides it after its handler.
                case Constants.GC_NEW_LOGIC_TRIGGER_MONSTERS:
                    OnNewLogicCopyMonsters(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_NEW_LOGIC_SKILL_RST:
                    OnNewLogicSkillRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_NEW_LOGIC_BUFF_START:
                    OnNewLogicBuffStart(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_NEW_LOGIC_OBJ_BUFFS:
                    OnNewLogicObjBuffs(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_COPY_PROC_DROPMONEY_EXP:
                    OnCopyProcDropMoneyExp(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_SRV_NOTIFY_CLI:
                    OnSrvNotfy(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // CG_PLAYER_SCENE_LOADED_ACK is matched here as a received code despite its CG
                // prefix. It is not on the exemption list, so the loading screen is hidden after
                // OnPlayerSceneLoadedAck returns.
                case Constants.CG_PLAYER_SCENE_LOADED_ACK:
                    OnPlayerSceneLoadedAck(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PLAYER_QTE_REWARD_LIST:
                    OnPlayerQteRewardList(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Action point codes are spread out: crystal purchase and status here, timing and
                // the sixty-point time further down, and GC_MOBILE_GET_ACTION_POINT_UPDATE_TIME
                // near the top. Each is dispatched alone, so no handler can assume another's
                // message has been handled.
                case Constants.GC_ADD_ACTION_POINT_BY_CRYSTAL_RES:
                    OnAddActionPointByCrystal(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_ADD_ACTION_POINT_STATUS_RES:
                    OnGetAddActionPointStatusRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_PROP_INFO is routed to OnPropertyInfo. Like every handler it is given only
                // the body range; the six-byte or longer header that may sit before bufOffset is
                // none of its business.
                case Constants.GC_PROP_INFO:
                    OnPropertyInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_REWARD_TOREACHLEVEL_RES:
                    OnGetRewardToReachLevelInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_RECEIVE_REACHLEVEL_GIFT_RES:
                    OnReceiveReachLevelGiftRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Item-up reward info and its pick result are separate cases, and nothing here
                // links them.
                case Constants.GC_ITEM_UP_REWARD_INFO:
                    OnItemUpRewardInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PICK_ITEM_UP_REWARD_RES:
                    OnPickItemUpRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_REFRESH_COPY_LEVEL_STATUS_RES:
                    OnRefreshCopyLevelStatus(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ADD_COPY_LEVEL_CHALLENGE_RES:
                    OnAddCopyLevelChallengeRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_DAILY_TASK_LIST_RES:
                    OnGetDailyTaskListRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_NOTICE_CLI_DAILY_TASK_COMPLETE:
                    OnGCNoticeCliDailyTaskCompleteRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ADD_ACTIONPOINT_TIMING:
                    OnAddActionPointTiming(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_ADD_SIXTY_ACTION_POINT_TIME_RES:
                    OnGetAddSixtyActionPointTime(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_DO_DICE_RES and GC_ADD_DICE_COUNT_RES are far apart in the switch but nothing
                // links them; each reaches its handler on its own arrival.
                case Constants.GC_DO_DICE_RES:
                    OnDiceRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_TASK_GIFT_FOR_DAILYTASK:
                    OnGetTaskGiftForDailyTaskRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ABANDON_TASK_RES:
                    OnAbandonTaskRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_COMPLETE_TASK_RANDOM_AWARD_RES:
                    OnCompleteTaskRNRes(inMComm,rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_RAND_GRID_AWARD_RES:
                    OnRandGridAwardRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GET_VALUABLE_IN_DAILY_BOX_RES:
                    OnGetValuableBoxInDailyBoxRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ADD_DICE_COUNT_RES:
                    OnAddDiceCountRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_FIGHTING_DEFEAT_RATE_RST:
                    OnFightingDefeatRateRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The chat-lock change and chat-lock info codes are separate. Both are outside the
                // exemption list even though GC_MOBILE_CHAT is inside it, so they do hide the
                // loading screen.
                case Constants.GC_MOBILE_LOCK_CHAT_LEFT_TIME_CHANGE:
                    OnLockChatLeftTimeChangeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_LOCK_CHAT_LEFT_TIME_INFO:
                    OnLockChatLeftTimeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The PvP end notice and the PvP info, prize, list, double-prize and add-challenge
                // replies each have a case; OnPvpFightEnd runs on the notice alone, without
                // waiting for any info reply.
                case Constants.GC_PVP_FIGHT_END_NTF:
                    OnPvpFightEnd(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PVP_INFO_RST:
                    OnPvpInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PVP_GET_PRIZE_RST:
                    OnPvpGetPrizeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PVP_LIST_RST:
                    OnPvpRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PVP_DOUBLE_PRIZE_TIME_INFO:
                    OnPvpDoublePrizeTimeInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_PVP_ADD_CHALLENGENUM_RST:
                    OnPVPAddChallengeNum(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_OBJ_HP_MP_RESTORE is not on the exemption list, unlike GC_OBJ_HURT, so each
                // restore message hides the loading screen after OnObjHpMpRestore.
                case Constants.GC_OBJ_HP_MP_RESTORE:
                    OnObjHpMpRestore(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Achievement lists arrive as begin, data and end codes, and the parameter lists
                // do the same. This dispatcher holds no page state, so gathering the pages is up
                // to these handlers and depends on arrival order.
                case Constants.GC_ACHIEVEMENT_LIST_PAGE_BEGIN_RST:
                    OnGCAchievementListPageBeginRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // If a page-data message arrives before any page-begin,
                // OnGCAchievementListPageDataRst is still called; what happens then is up to the
                // begin, data and end handlers.
                case Constants.GC_ACHIEVEMENT_LIST_PAGE_DATA_RST:
                    OnGCAchievementListPageDataRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACHIEVEMENT_LIST_PAGE_END_RST:
                    OnGCAchievementListPageEndRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACHIEVEMENT_CHANGE_RST:
                    OnGCAchievementChangeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACHIEVEMENT_GET_REWARD_RST:
                    OnGCAchievementGetRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACHIEVEMENT_PARAM_LIST_PAGE_BEGIN_RST:
                    OnGCAchievementParamListPageBeginRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACHIEVEMENT_PARAM_LIST_PAGE_DATA_RST:
                    OnGCAchievementParamListPageDataRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACHIEVEMENT_PARAM_LIST_PAGE_END_RST:
                    OnGCAchievementParamListPageEndRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Parameter changes are exempt from loading-screen hiding below; the other
                // achievement codes are not.
                case Constants.GC_ACHIEVEMENT_PARAM_CHANGE_RST:
                    OnGCAchievementParamChangeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ONLINE_REWARD_QUERY_RST:
                    OnGCQueryOnlineReward(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ONLINE_REWARD_GET_RST:
                    OnGCGetOnlineRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // VIP info, reward pick and role VIP level query each reach their own handler, and
                // none of them is exempt from the loading-screen step.
                case Constants.GC_VIP_INFO_RST:
                    OnGCMobileVipInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_VIP_PICKREWARD_RST:
                    OnGCMobileVipPickRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_QUERY_ROLE_VIPLV_RST:
                    OnGCQueryRoleVipLvRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The two gain-item display notices differ only by the InBag suffix on both
                // constant and handler; each is dispatched alone and is not exempt.
                case Constants.GC_GAIN_ITEM_DISP_NOTI:
                    OnGCGainItemDispNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GAIN_ITEM_DISP_NOTI_INBAG:
                    OnGCGainItemDispNotiInBag(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Mine codes: start, system, reward and buff. GC_GET_MINE_REWARD_RES reaches
                // OnGCGetMineRewarRes, spelled as shown.
                case Constants.GC_START_SCOOP_MINE_RES:
                    OnGCStartScoopMineRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SCOOP_MINE_SYS_RES:
                    OnGCScoopMineSysRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_MINE_REWARD_RES:
                    OnGCGetMineRewarRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_USE_SCOOP_MINE_BUFF_RES:
                    OnGCUseScoopMineBuffRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Devil square info, fight, reward, buy-times and add-time codes.
                // GC_DEVIL_SQUARE_BUY_TIMES_RST goes to OnGCDevilSquareButTimesRst, spelled as
                // shown.
                case Constants.GC_DEVIL_SQUARE_INFO_RST:
                    OnGCDevilSquareInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DEVIL_SQUARE_FIGHT_RST:
                    OnGCDevilSquareFightRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DEVIL_SQUARE_FIGHT_REWARD_RST:
                    OnGCDevilSquareFightRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DEVIL_SQUARE_BUY_TIMES_RST:
                    OnGCDevilSquareButTimesRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DEVIL_SQUARE_ADD_TIME_NOTI:
                    OnGCDevilSquareAddTimeNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_OPERATE_OTHER_ACTION_RES:
                    OnOperateOtherActionRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_OPERATE_OTHER_ACTION_GIFT_RES:
                    OnGetOperateOtherActionGiftRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_LOGINSEVENGIFT_STATUS_RES:
                    OnGCGetLoginSevenGiftStatusRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_LOGINSEVENGIFT_RES:
                    OnGCGetLoginSevenGiftRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Bloody castle codes run through GC_BLOODY_ADDTEAM_BY_INVITE_RST. The match
                // start, match result and cancel cases are separate, so a match result arriving
                // after a cancel is still passed to OnBloodyCastleMatchResultRst.
                case Constants.GC_GET_BLOODY_CASTLE_INFO_RST:
                    OnGetBloodyCastleInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLOODY_CASTLE_START_MATCH_RST:
                    OnBloodyCastleStartMatchRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLOODY_CASTLE_MATCH_RESULT_NTF:
                    OnBloodyCastleMatchResultRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLOODY_CASTLE_CANCEL_MATCH_RESULT_RST:
                    OnBloodyCastleCancelMatchRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLOODY_CASTLE_ACQUAREDEXP_NTF:
                    OnBloodyCastleAcquaredExpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLOODY_CASTLE_COFFIN_HURT_RST:
                    OnBloodyCastleCoffinHurtInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The constant is spelled GC_BLOODY_CALTLE_COFFIN_REWARD_RST; search for it in
                // that form.
                case Constants.GC_BLOODY_CALTLE_COFFIN_REWARD_RST:
                    OnBloodyCastleCoffinRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

               

                case Constants.GC_BLOODY_CASTLE_REWARD_RST:
                    OnBloodyCastleRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_BLOODY_CASTLE_TIMEOUT_NTF:
                    OnBloodyCastleTimeOutNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLOODY_ADDTEAM_BY_INVITE_RST:
                    OnBloodyAddTeamByInviteRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Rank center and friend action point codes follow. Single and batch send or
                // receive results have separate codes and handlers, so a batch result never passes
                // through the single-item handler here.
                case Constants.GC_QUERY_RANKCENTER_TOKEN_RST:
                    OnGCQueryRankCenterTokenRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_RANKCENTER_SEND_HEART_RST:
                    OnGCRankCenterSendHeartRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_RANKCENTER_RECV_HEART_RST:
                    OnGCRankCenterRecvHeartRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_FRIEND_RECV_AP_INFO_RST:
                    OnGCGetFriendRecvAPInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_FRIEND_SEND_AP_RST:
                    OnGCFriendSendAPRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_FRIEND_RECV_AP_RST:
                    OnGCFriendRecvAPRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_FRIEND_BATCH_SEND_AP_RST:
                    OnGCFriendBatchSendAPRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_FRIEND_BATCH_RECV_AP_RST:
                    OnGCFriendBatchRecvAPRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_QUERY_RECVHEART_INFO_RST:
                    OnGCQueryRecvHeartInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Friend list, invite list, add, agree, delete and detail are independent cases;
                // agreeing to a friend does not make this switch refresh the friend list.
                case Constants.GC_GET_FRIEND_LIST_RST:
                    OnGCGetFriendListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_FRIEND_INVITE_LIST_RST:
                    OnGCGetFriendInviteListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ADD_FRIEND_RST:
                    OnGCAddFriendRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_AGREE_FRIEND_RST:
                    OnGCAgreeFriendRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_DEL_FRIEND_RST:
                    OnGCDelFriendRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_FRIEND_DETAIL_INFO_RST:
                    OnGCGetFriendDetailInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // This code and the base-info code below it use the MOBLIE spelling in their
                // constant names.
                case Constants.GC_MOBLIE_DRAW_GOLDENHALL_BOX_RST:
                    OnGCMobileDrawGoldenHallBoxRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBLIE_GOLDENHALL_BOX_BASE_INFO_RST:
                    OnGCMobileGoldenHallBoxBaseInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Union manor, bid, bid list, fight info, fight end, join and reward codes each
                // have a case. GC_MOBILE_UNION_JOINFIGHT_RST and GC_MOBILE_UNION_JOINFIGHT_NTF go
                // to different handlers, OnGCMobileUnionJoinFightRst and
                // OnGCMobileUnionFightJoinedInfo.
                case Constants.GC_MOBILE_UNION_MANOR_INFO_RST:
                    OnGCMobileUnionGetManorInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_BID_RST:
                    OnGCMobileUnionBidRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_BIDLIST_RST:
                    OnGCMobileUnionGetBidListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_FIGHTINFO_RST:
                    OnGCMobileUnionGetFightInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The constant is spelled FIHT; the handler is OnGCMobileUnionFightEndNtf.
                case Constants.GC_MOBILE_UNION_FIHT_END_NTF:
                    OnGCMobileUnionFightEndNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_JOINFIGHT_RST:
                    OnGCMobileUnionJoinFightRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_JOINFIGHT_NTF:
                    OnGCMobileUnionFightJoinedInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_UNION_FIGHTPICKREWARD_RST:
                    OnGCMobileUnionFightPickRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_FIGHTDIEEDATA_NTF:
                    OnGCMobileUnionFightDieDataNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_UNION_FIGHT_QUICKENTRY_RST:
                    OnGCMobileUnionFightQuickEntryRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_MOBILE_SOLOCOPY_FIGHT_REPORT_REQ ends in REQ but is received and dispatched
                // like the result codes, to OnGCMobileSoloCopyFightReportReq.
                case Constants.GC_MOBILE_SOLOCOPY_FIGHT_REPORT_REQ:
                    OnGCMobileSoloCopyFightReportReq(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Golden hall enter, fight-end and thunder codes. OnGCGoldenHall handles the enter
                // result, while the fight-end handler is spelled OnGcGoldenHallFightEnd with a
                // lower-case c.
                case Constants.GC_MOBILE_GOLDENHALL_ENTER_RST:
                    OnGCGoldenHall(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_GOLDENHALL_FIGHTEND_NTF:
                    OnGcGoldenHallFightEnd(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_GOLDENHALL_USETHUNDER_RST:
                    OnGoldenHallUseThunderRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GOLDENHALL_THUNDER_INFO_RST:
                    OnGoldenHallThunderInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_REVEGE_LIST_RST:
                    OnGCMobilePetRevegeList(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_PET_REVEGE_RST:
                    OnGCMobilePetRevegeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_SECURITY_INFO is not exempt from the loading-screen step, unlike the TSS
                // report codes at the top of the switch.
                case Constants.GC_SECURITY_INFO:
                    OnGCSecurityInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_MULTI_PLAYER_DIE:
                    OnGCMobileMultiPlayerDie(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Recharge list, system info, month card, first recharge, balance, product info
                // and success notice all have separate cases; a success notice reaches
                // OnGC_RechargeSuccessInfoNoti whether or not a balance refresh follows.
                case Constants.GC_GET_RECHARGE_LIST_RST:
                    OnGCGetRechargeListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_RECHARGE_SYS_INFO_RST:
                    OnGCGetRechargeSysInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PICK_MONTHCARD_RRWARD_RST:
                    OnPickMonthCardRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The constant and its handler both use the FRIST spelling.
                case Constants.GC_PICK_FRIST_RECHARGE_REWARD_RST:
                    OnGCPickFristRechargeRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_REFRESH_BALANCE_RST:
                    OnGC_RefreshBalanceRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_RECHARGE_PRODUCT_INFO_RST:
                    OnGC_RechargeProductInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_RECHARGE_SUCCESS_INFO_NTF:
                    OnGC_RechargeSuccessInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // Task info is followed by a separate end code. As with the other begin/end
                // sequences, completing the data depends on arrival order, not on anything kept
                // here.
                case Constants.GC_GET_OPERATION_ACTION_TASK_INFO_RES:
                    // Besides the task info and its end code, the in-player, in-config and award
                    // codes come as three more separate cases, none of them tied here to the info
                    // sequence.
                    OnGetOperationActionTaskInfoRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_OPERATION_ACTION_TASK_INFO_END_RES:
                    OnGetOperationActionTaskInfoEndRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_OPERATION_ACTION_TASK_INFO_IN_THE_PLAYER_RES:
                    OnGetOperationActionTaskInfoInThePlayerRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_OPERATION_ACTION_TASK_INFO_IN_THE_CONFIG_RES:
                    OnGetOperationActionTaskInfoInConfigRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_OPERATION_ACTION_TASK_AWARD_RES:
                    OnGetOperationActionTaskAwardRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_RECHARGE_POINT_EXCHANGE_INFO_RST:
                    OnGetRechargePointExchangeInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_RECHARGE_POINT_EXCHANGE_ITEM_RST:
                    OnGetRechargePointExchangeItemRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_DISHAND_FUND_RES is routed to OnDepositFundRes; the two names share only
                // Fund.
                case Constants.GC_DISHAND_FUND_RES:
                    OnDepositFundRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GIFT_ACTIVE_CODE_RST:
                    OnGCGiftActiveCodeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Red envelope codes: normal, in-player info, save and reward, each to its own
                // handler.
                case Constants.GC_MOBILE_NORMAL_RED_ENVELOPE_RES:
                    OnMobileNormalRedEnvelopeRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_RED_ENVELOPE_INFO_IN_PLAYER_RES:
                    OnMobileRedEnvelopeInfoInPlayerRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SAVE_MOBILE_RED_ENVELOPE_RES:
                    OnSaveMobileRedEnvelopeRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_MOBILE_RED_ENVELOPE_REWARD_RES:
                    OnGetMobileRedEnvelopeRewardRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;


                // Carnival task list, role task info and reward are separate;
                // OnGCCarnivalRewardRst runs whether or not a task list was received.
                case Constants.GC_CARNIVAL_GET_TASK_LIST_RST:
                    OnGCCarnivalGetTaskListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CARNIVAL_GET_ROLE_TASK_INFO_RST:
                    OnGCCarnivalGetRoleTaskInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CARNIVAL_GET_REWARD_RST:
                    OnGCCarnivalRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // The purchase-limit add and remove codes go to OnGCGetPurcharseLimitItem and
                // OnGCRevPurcharseItem, both spelled Purcharse.
                case Constants.GC_GET_PURCHASELIMIT_ITEM:
                    OnGCGetPurcharseLimitItem(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_REMOVE_PURCHASELIMIT_ITEM:
                    OnGCRevPurcharseItem(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_BUY_MONTH_CARD_RST:
                    OnGCBuyMonthCardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Branch task get, reward pick and change notice; the change notice is spelled
                // BRANHTASK in both constant and handler.
                case Constants.GC_GET_BRANCHTASK_RST:
                    OnGC_GetBranchTaskRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PICK_BRANCHTASK_REWARD_RST:
                    OnGC_PickBranchTaskRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BRANHTASK_CHANGE_NTF:
                    OnGC_BranhTaskChangeNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_ACCOUNTSERVER_NOTI_CLIENT hides the loading screen after
                // OnGCAccountServerNotiClient, like any code not on the exemption list.
                case Constants.GC_ACCOUNTSERVER_NOTI_CLIENT:
                    OnGCAccountServerNotiClient(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_OPEN_VALUEABLE_BOX_INFO_RES:
                    OnGC_OpenValueableBoxInfoRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_OPEN_VALUEABLE_BOX_RES:
                    OnGC_OpenValueableBoxRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Unlike GC_SYSTEM_BROADCAST, GC_OPEN_VALUEABLE_BOX_BROADCAST is not exempt, so
                // each such broadcast hides the loading screen.
                case Constants.GC_OPEN_VALUEABLE_BOX_BROADCAST:
                    OnGC_OpenValueableBoxBroadcast(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Rage point updates in a copy are not exempt either, so each one hides the
                // loading screen if it is showing.
                case Constants.GC_MOBILE_COPY_PLAYER_RAGEPOINT:
                    OnGC_MobileCopyPlayerRagePoint(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_RAND_PICK_EVENT:
                    OnGC_MOBILE_RandPickEvent(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Escort codes run through GC_ESCORTUSEINVINCIBLE_RST. IC_CANCEL_SELECT_ESCORT_RST
                // has an IC prefix and GC_START_ESCORT_OR_PLTNDER_RST the PLTNDER spelling; the
                // switch matches only their values.
                case Constants.GC_GET_SELF_ESCORT_INFO_RST:
                    OnGetSelfEscortInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_SELECT_ESCORT_RST:
                    OnSelectEscortRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.IC_CANCEL_SELECT_ESCORT_RST:
                    OnCancelSelectEscortRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CAN_BE_PLUNDER_LIST_RST:
                    OnGetCanBePlunderListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PLUNNDER_ESCORT_INFO_RST:
                    OnGetPlunderEscortInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ESCORT_OBJ_CHANGE_NTF:
                    OnEscortObjChangeNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ESCORTRESULTNOTICE_NTF:
                    OnEscortResultNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_PICK_ESCORT_PROGRESS_REWARD_RST:
                    OnPickEscortProgressRewardRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_START_ESCORT_OR_PLTNDER_RST:
                    OnStartEscortOrPlunderRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_ESCORTUSEINVINCIBLE_RST:
                    OnEscortUseInvincibleRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                // GC_MOBILE_EXCHANGEITEM_RES and GC_MOBILE_EXCHANGEITEM_RES_GM are distinct codes
                // with distinct handlers, so a GM exchange result never reaches
                // OnGCMobileExchangeItemRes.
                case Constants.GC_MOBILE_EXCHANGEITEM_RES:
                    OnGCMobileExchangeItemRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_EXCHANGEITEM_RES_GM:
                    OnGCMobileExchangeItemGMRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_EXCHANGE_INFO_INPLAYER_RES:
                    OnGCMobileExchangeInfoInPlayerRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_EXECUTE_EXCHANGE_ITEM_RES:
                    OnGCExeMobileExchangeItemRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Gold tree info and buy, and the supplication get, supplicate and reopen codes,
                // each reach exactly one handler.
                case Constants.GC_MOBILE_GET_GOLD_TREE_INFO_RST:
                    OnGCMobileGetGoldTreeInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GOLD_TREE_BUY_RST:
                    OnGCMobileGoldTreeBuyRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_SUPPLICATION_RST:
                    OnMobileGetSupplicationRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_SUPPLICATE_RST:
                    OnMobileSupplicateRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_REOPEN_SUPPLICATIONBOX_RST:
                    OnMobileReopenSupplicationBoxRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The title list arrives as begin, list and end codes. Assembling them depends on
                // the handlers and on arrival order.
                case Constants.GC_MOBILE_ROLE_TITLELIST_RST_BEGIN:
                    OnGCMobileRoleTitleListRstBegin(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_ROLE_TITLELIST_RST:
                    OnGCMobileRoleTitleListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_ROLE_TITLELIST_RST_END:
                    OnGCMobileRoleTitleListRstEnd(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Active title, new title notice and invalid title notice are separate from the
                // begin, list and end sequence above; a new title notice is handled even while a
                // list sequence is incomplete.
                case Constants.GC_MOBILE_ROLE_ACTIVETITLE_RST:
                    OnGCMobileRoleActiveTitleRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_ROEL_NEWTITLE_NTF:
                    OnGCMobileRoleNewTitleNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_TITLE_INVALID_NOTI:
                    OnGCTitleInvalidNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_GET_BLUE_BUYRED_CRYSTALINFO_RST:
                    OnGCGetBlueBuyRedCrystalInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_BLUE_BUYRED_CRYSTAL_RST:
                    OnGCBlueBuyRedCrystalRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GETGOLDENBOX_TIME_RST:
                    OnGCMobileGetGoldenBoxTimeRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Artifact info, element bag, level up, rank up and signet codes follow.
                // GC_MOBILE_ARTIFACT_UP__RST has a double underscore in its name.
                case Constants.GC_MOBILE_GET_ARTIFACT_INFO_RST:
                    OnMobileGetArtifactInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_ELEMEN_BAG_RST:
                    OnMobileElemenBagRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_ARTIFACT_UP__RST:
                    OnMobileArtifactUpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_ARTIFACT_RANK_UP_RST:
                    OnMobileArtifactRankUpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_ARTIFACT_SIGNET_EQUIP_ELEMENT_RST:
                    OnMobileArtifactSignetEquipElementRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_ARTIFACT_SIGNET_ADD_EXP_RST:
                    OnMobileArtifactSignetAddExpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_ARTIFACT_SIGNET_COMPOUND_RST:
                    OnMobileArtifactSignetCompoundRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Crystal gather player info, operation result and crystal info are separate
                // cases, and none of them is exempt.
                case Constants.GC_CRYSTAL_GATHER_PLAYER_INFO:
                    OnGCCrystalGatherPlayerInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CRYSTAL_GATHER_OP_RST:
                    OnGCCrystalGatherOpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CRYSTAL_GATHER_CRYSTAL_INFO_RST:
                    OnGCCrystalGatherCrystalInfo(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Union buff codes: general, in-player, activity, invent, level-up and detail.
                // GC_MOBILE_GET_BUFF_DETAIL_RST goes to OnGCBuffOfUnionActivityRecordRes.
                case Constants.GC_MOBILE_GET_BUFF_OF_UNION_RST:
                    OnGCBuffInfoOfUnionRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_BUFF_OF_UNION_IN_PLAYER_RES:
                    OnGCBuffInfoOfUnionInPlayerRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_ACTIVITYBUFF_OF_UNION_RST:
                    OnGCActivityBuffOfUnionRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_INVENTBUFF_OF_UNION_RST:
                    OnGCInventBuffOfUnionRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_GET_LEVELUPBUFF_OF_UNION_RST:
                    OnGCLevelUpBuffOfUnionRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_MOBILE_GET_BUFF_DETAIL_RST:
                    OnGCBuffOfUnionActivityRecordRes(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_INGROUPPVP_CURSTATUS_RST:
                    OnGCIngroupPvpCurStatusRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_INGROUPPVP_RESULT_RST is routed to OnGCInGroupPVPRankListRst.
                case Constants.GC_INGROUPPVP_RESULT_RST:
                    OnGCInGroupPVPRankListRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The dress on/off result and the dress change notice are separate codes with
                // separate handlers.
                case Constants.GC_MOBILE_ITEM_DRESS_ONOFF:
                    OnGCItemDressOnOff(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_DRESSONOFF_NTF:
                    OnGCMobileDressChangeNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_MOBILE_GET_ORDER_RST goes to OnGCRechargeOrderRst, away from the other
                // recharge codes above.
                case Constants.GC_MOBILE_GET_ORDER_RST:
                    OnGCRechargeOrderRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MOBILE_SHOP_TOTAL_SALE_NTF:
                    OnGCMobileShopTotalSaleNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_TRANS_TO_ILLUSION:
                    OnGCTransToIllusion(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_TRANS_INFO:
                    OnGCTransInfoRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_TRANS_EAT reaches OnGCTransOpRst.
                case Constants.GC_TRANS_EAT:
                    OnGCTransOpRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_ACCOUNT_BIND_PLATFORMID:
                    // GCAccountBindPlatformIDRst is the only handler here without the On prefix;
                    // it takes the same four arguments.
                    GCAccountBindPlatformIDRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_BIND_PLATFORM_ACCOUNT_NTF:
                    OnGCBindPlatformAccountNtf(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_MODIFY_ROLE_NAME_RST:
                    OnModifyRoleNameRst(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Cross-server battle messages, including the place-item, kill-info and status
                // broadcasts, are not on the exemption list. Each one hides the loading screen if
                // it is showing.
                case Constants.GC_CROSSBATTLE_PLAYER_INFO:
                    OnGCCrossBattlePlayerInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CROSSBATTLE_HALIDOM_INFO:
                    OnGCCrossBattleHalidomNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_CROSSBATTLE_PLACEITEM_BROADCAST:
                    OnGCCrossBattlePlaceItemInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CROSSBATTLE_END_NOTI:
                    OnGCCrossBattleEndNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // The cross-battle end notice and end player info are two codes;
                // OnGCCrossBattleEndPlayerInfoNoti is called even if the end notice has not
                // arrived.
                case Constants.GC_CROSSBATTLE_END_GETPLAYERINFO:
                    OnGCCrossBattleEndPlayerInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CROSSBATTLE_KILLINFO_BROADCAST:
                    OnGCCrossBattleKillInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CROSSBATTLE_STATUS_BROADCAST:
                    OnGCCrossBattleStatusNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;

                case Constants.GC_CROSSBATTLE_GROUP_INFO:
                    OnGCCrossBattleGroupInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                case Constants.GC_CROSSBATTLE_PLAYER_KILL_INFO:
                    OnGCCrossBattlePlayerKillInfoNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // GC_MOL_PAY_NOTI goes to OnGCMOLPayNoti and, not being exempt, is followed by the
                // loading-screen step.
                case Constants.GC_MOL_PAY_NOTI:
                    OnGCMOLPayNoti(inMComm, rcvBuf, bufOffset, msgLen);
                    break;
                // Unknown codes are logged only by the HandleMsg line above. They still reach the
                // loading-screen step and NetworkProxy below.
                default:
                    // Since default only breaks, handling a new code means adding a case above;
                    // without one, the message body is never read.
                    break;
            }
        }
        catch (System.Exception e)
        {
            // The exception is logged and swallowed, so it never reaches the caller and the
            // message still counts as received. Nothing is retried, and a handler that stopped
            // midway leaves its partial updates in place.
            Logger.LogException(e);
        }

        // Only these frequent messages leave the loading screen alone, since they may arrive while
        // it is up. Every other code hides it, including unknown codes and codes whose handler
        // threw. Handlers run before this check, so a handler that shows the loading screen for
        // its own follow-up request has it hidden again at once unless its code is listed here. A
        // new high-frequency code has to be added to this list, or each arrival of it will dismiss
        // the loading screen.
        if (msgCmd != Constants.GC_OBJ_HURT
            && msgCmd != Constants.CG_TSS_CLIENT_REPORT_RST
            && msgCmd != Constants.CG_TSS_CLIENT_REPORT_END_RST
            && msgCmd != Constants.GC_MOBILE_CHAT
            && msgCmd != Constants.GC_SYSTEM_BROADCAST
            && msgCmd != Constants.GC_ACHIEVEMENT_PARAM_CHANGE_RST
            && msgCmd != Constants.GC_OBJ_EVENT_MOBILE)
        {
            // This call is outside the try, so an exception from it leaves HandleMsg before
            // NetworkProxy.OnReceiveMsg is called for this message.
            UILoadingUI.Ins.Hide(false);
        }

        // The code is reported for every message, after the handler and the loading-screen step.
        // This holds whether a case matched, the code fell to default, or the handler threw.
        NetworkProxy.OnReceiveMsg(msgCmd);
        // Always true; see the method comment.
        return true;
    }

}
