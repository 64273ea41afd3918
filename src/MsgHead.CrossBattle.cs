public partial class MsgHead {
	/// <summary>
	/// Fills outVal field by field from the buffer. None of the calls pass an offset, so the
	/// MsgHead instance must advance its own read position between them. This call order is
	/// therefore the wire layout, and Write(RechargePointActivityInfo) has to follow it exactly.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointActivityInfo outVal) {
		// The inner return values are not checked, so the true returned at the end only means that
		// every field read was attempted.
		this.Read(inByteArray , inLen , ref outVal.isActivityOpen);
		this.Read(inByteArray , inLen , ref outVal.activityStartTime);
		this.Read(inByteArray , inLen , ref outVal.activityEndTime);
		this.Read(inByteArray , inLen , ref outVal.activityID);
		this.Read(inByteArray , inLen , ref outVal.activityTagID);
		// The size argument 26 must be the same here and in the matching Write call. If the two
		// differ, every field after activityTagName is taken from a shifted position.
		this.Read(inByteArray , inLen , 26 , ref outVal.activityTagName);
		this.Read(inByteArray , inLen , ref outVal.activityTagPriority);
		// intervalList and exchangeList go through the overloads that match their declared types.
		// If one of them is an array overload, its element count comes from the array already in
		// outVal, not from the buffer.
		this.Read(inByteArray , inLen , ref outVal.intervalList);
		this.Read(inByteArray , inLen , ref outVal.exchangeList);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length consecutive records into the existing array, one whole record per
	/// element. The caller must allocate the array at the expected size, because nothing here reads
	/// a count. A null array throws; an empty one consumes nothing and returns true.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointActivityInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			// Passing ref outVal[i] lets the element overload write straight into the array slot.
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Serializes in the same order and with the same size arguments as the Read above. The first
	/// field whose Write returns false ends the method, and fields written before it stay written.
	/// </summary>
	public bool Write(RechargePointActivityInfo inVal) {
		if( !this.Write(inVal.isActivityOpen) ) { return false; }
		if( !this.Write(inVal.activityStartTime) ) { return false; }
		if( !this.Write(inVal.activityEndTime) ) { return false; }
		if( !this.Write(inVal.activityID) ) { return false; }
		if( !this.Write(inVal.activityTagID) ) { return false; }
		// Size 26 pairs with the Read of activityTagName; changing only one side breaks the layout
		// of every later field.
		if( !this.Write(26 , inVal.activityTagName) ) { return false; }
		if( !this.Write(inVal.activityTagPriority) ) { return false; }
		if( !this.Write(inVal.intervalList) ) { return false; }
		if( !this.Write(inVal.exchangeList) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order and stops at the first failure. Example: with three elements
	/// where element 2 fails, elements 0 and 1 are fully written, element 2 is written up to its
	/// failing field, and false is returned. No count is written, so the reader must know the
	/// length in advance.
	/// </summary>
	public bool Write(RechargePointActivityInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads point, then rechargeInfo, then exchangeInfo. The last two use whichever overloads
	/// match their declared types, so changing those types also changes this record's layout.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointPlayerInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.point);
		this.Read(inByteArray , inLen , ref outVal.rechargeInfo);
		this.Read(inByteArray , inLen , ref outVal.exchangeInfo);
		return true;
	}
	/// <summary>
	/// The caller's array length decides how many RechargePointPlayerInfo records are consumed.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointPlayerInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the Read above; if point fails, neither rechargeInfo nor exchangeInfo is attempted.
	/// </summary>
	public bool Write(RechargePointPlayerInfo inVal) {
		if( !this.Write(inVal.point) ) { return false; }
		if( !this.Write(inVal.rechargeInfo) ) { return false; }
		if( !this.Write(inVal.exchangeInfo) ) { return false; }
		return true;
	}
	/// <summary>
	/// An empty array writes nothing and returns true.
	/// </summary>
	public bool Write(RechargePointPlayerInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads bindFlag first, then two fixed-size fields with size arguments 60 and 20. Those sizes
	/// are part of the layout and must match Write(VisitorInfo).
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref VisitorInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.bindFlag);
		this.Read(inByteArray , inLen , 60 , ref outVal.visitorAccount);
		this.Read(inByteArray , inLen , 20 , ref outVal.visitorPasswd);
		return true;
	}
	/// <summary>
	/// Buffer order follows index order. For two elements the reads run bindFlag, visitorAccount,
	/// visitorPasswd for element 0, then the same three for element 1.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref VisitorInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Uses 60 for visitorAccount and 20 for visitorPasswd, matching Read(VisitorInfo) field for
	/// field.
	/// </summary>
	public bool Write(VisitorInfo inVal) {
		if( !this.Write(inVal.bindFlag) ) { return false; }
		if( !this.Write(60 , inVal.visitorAccount) ) { return false; }
		if( !this.Write(20 , inVal.visitorPasswd) ) { return false; }
		return true;
	}
	public bool Write(VisitorInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads four fields with pos last. Nothing stops early, because the inner results are not
	/// checked.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleHalidomInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.halidomID);
		this.Read(inByteArray , inLen , ref outVal.halidomItemID);
		this.Read(inByteArray , inLen , ref outVal.halidomStatus);
		this.Read(inByteArray , inLen , ref outVal.pos);
		return true;
	}
	/// <summary>
	/// Each element consumes halidomID, halidomItemID, halidomStatus and pos in turn, for
	/// outVal.Length elements.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleHalidomInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The order halidomID, halidomItemID, halidomStatus, pos is the contract with the Read above.
	/// Reordering only one side would swap values on the receiving end.
	/// </summary>
	public bool Write(CrossBattleHalidomInfo inVal) {
		if( !this.Write(inVal.halidomID) ) { return false; }
		if( !this.Write(inVal.halidomItemID) ) { return false; }
		if( !this.Write(inVal.halidomStatus) ) { return false; }
		if( !this.Write(inVal.pos) ) { return false; }
		return true;
	}
	/// <summary>
	/// Stops at the first element whose Write fails, leaving later elements unwritten.
	/// </summary>
	public bool Write(CrossBattleHalidomInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads eight fields in a fixed order. opTgtID and opTgtID2 sit next to each other, so
	/// inserting a field between them would shift everything from opTgtID2 onward.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattlePlayerInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.playerID);
		this.Read(inByteArray , inLen , ref outVal.playerStatus);
		this.Read(inByteArray , inLen , ref outVal.groupType);
		this.Read(inByteArray , inLen , ref outVal.opTgtID);
		this.Read(inByteArray , inLen , ref outVal.opTgtID2);
		this.Read(inByteArray , inLen , ref outVal.opEndTime);
		this.Read(inByteArray , inLen , ref outVal.playerPoint);
		this.Read(inByteArray , inLen , ref outVal.pos);
		return true;
	}
	/// <summary>
	/// The number of CrossBattlePlayerInfo records read equals outVal.Length.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattlePlayerInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the eight fields in read order and returns false at the first failure. For example,
	/// if opEndTime fails, playerPoint and pos are never written.
	/// </summary>
	public bool Write(CrossBattlePlayerInfo inVal) {
		if( !this.Write(inVal.playerID) ) { return false; }
		if( !this.Write(inVal.playerStatus) ) { return false; }
		if( !this.Write(inVal.groupType) ) { return false; }
		if( !this.Write(inVal.opTgtID) ) { return false; }
		if( !this.Write(inVal.opTgtID2) ) { return false; }
		if( !this.Write(inVal.opEndTime) ) { return false; }
		if( !this.Write(inVal.playerPoint) ) { return false; }
		if( !this.Write(inVal.pos) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes each player record in index order; the first failure ends the loop.
	/// </summary>
	public bool Write(CrossBattlePlayerInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads placeItemID, groupType and pos, in that order.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattlePlaceItemInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.placeItemID);
		this.Read(inByteArray , inLen , ref outVal.groupType);
		this.Read(inByteArray , inLen , ref outVal.pos);
		return true;
	}
	/// <summary>
	/// Reads as many place-item records as the array holds.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattlePlaceItemInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the Read above field for field.
	/// </summary>
	public bool Write(CrossBattlePlaceItemInfo inVal) {
		if( !this.Write(inVal.placeItemID) ) { return false; }
		if( !this.Write(inVal.groupType) ) { return false; }
		if( !this.Write(inVal.pos) ) { return false; }
		return true;
	}
	/// <summary>
	/// An empty array writes nothing and returns true; otherwise the loop stops at the first false.
	/// </summary>
	public bool Write(CrossBattlePlaceItemInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Starts with roleName at size 26, then reads eight more fields. The size must match the 26 in
	/// Write(CrossBattleEndPlayerInfo), or all eight shift.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleEndPlayerInfo outVal) {
		this.Read(inByteArray , inLen , 26 , ref outVal.roleName);
		this.Read(inByteArray , inLen , ref outVal.roleJob);
		this.Read(inByteArray , inLen , ref outVal.roleLv);
		this.Read(inByteArray , inLen , ref outVal.roleFighting);
		this.Read(inByteArray , inLen , ref outVal.killNum);
		this.Read(inByteArray , inLen , ref outVal.dieNum);
		this.Read(inByteArray , inLen , ref outVal.point);
		this.Read(inByteArray , inLen , ref outVal.saveHalidomNum);
		this.Read(inByteArray , inLen , ref outVal.groupType);
		return true;
	}
	/// <summary>
	/// Fills each existing element in place, roleName first for every record.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleEndPlayerInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes roleName at size 26 and then the remaining fields in read order; a failure at any
	/// step skips the rest.
	/// </summary>
	public bool Write(CrossBattleEndPlayerInfo inVal) {
		if( !this.Write(26 , inVal.roleName) ) { return false; }
		if( !this.Write(inVal.roleJob) ) { return false; }
		if( !this.Write(inVal.roleLv) ) { return false; }
		if( !this.Write(inVal.roleFighting) ) { return false; }
		if( !this.Write(inVal.killNum) ) { return false; }
		if( !this.Write(inVal.dieNum) ) { return false; }
		if( !this.Write(inVal.point) ) { return false; }
		if( !this.Write(inVal.saveHalidomNum) ) { return false; }
		if( !this.Write(inVal.groupType) ) { return false; }
		return true;
	}
	/// <summary>
	/// The first failing element ends the loop with false.
	/// </summary>
	public bool Write(CrossBattleEndPlayerInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads itemID then itemNum.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleEndRewardItem outVal) {
		this.Read(inByteArray , inLen , ref outVal.itemID);
		this.Read(inByteArray , inLen , ref outVal.itemNum);
		return true;
	}
	/// <summary>
	/// For an array of 3, the reads run itemID0, itemNum0, itemID1, itemNum1, itemID2, itemNum2:
	/// six field reads in total.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleEndRewardItem[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// A false from itemID skips itemNum.
	/// </summary>
	public bool Write(CrossBattleEndRewardItem inVal) {
		if( !this.Write(inVal.itemID) ) { return false; }
		if( !this.Write(inVal.itemNum) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes as many records as the array holds and no length, so both sides must already agree on
	/// the count.
	/// </summary>
	public bool Write(CrossBattleEndRewardItem[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads groupType then totalPoint.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleGroupChgInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.groupType);
		this.Read(inByteArray , inLen , ref outVal.totalPoint);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length group records in place.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CrossBattleGroupChgInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes in the same two-field order as the Read above.
	/// </summary>
	public bool Write(CrossBattleGroupChgInfo inVal) {
		if( !this.Write(inVal.groupType) ) { return false; }
		if( !this.Write(inVal.totalPoint) ) { return false; }
		return true;
	}
	/// <summary>
	/// Stops at the first failing element.
	/// </summary>
	public bool Write(CrossBattleGroupChgInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads server_type then server_index.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ServerIdentity outVal) {
		this.Read(inByteArray , inLen , ref outVal.server_type);
		this.Read(inByteArray , inLen , ref outVal.server_index);
		return true;
	}
	/// <summary>
	/// The caller fixes the element count by the array it passes.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ServerIdentity[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes both fields in read order.
	/// </summary>
	public bool Write(ServerIdentity inVal) {
		if( !this.Write(inVal.server_type) ) { return false; }
		if( !this.Write(inVal.server_index) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(ServerIdentity[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads five fields, with srv_grp_id first and active_user last.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ServerStatusData outVal) {
		this.Read(inByteArray , inLen , ref outVal.srv_grp_id);
		this.Read(inByteArray , inLen , ref outVal.server_id);
		this.Read(inByteArray , inLen , ref outVal.server_status);
		this.Read(inByteArray , inLen , ref outVal.use_ram_size);
		this.Read(inByteArray , inLen , ref outVal.active_user);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length status records.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ServerStatusData[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the Read order; a false from server_status skips use_ram_size and active_user.
	/// </summary>
	public bool Write(ServerStatusData inVal) {
		if( !this.Write(inVal.srv_grp_id) ) { return false; }
		if( !this.Write(inVal.server_id) ) { return false; }
		if( !this.Write(inVal.server_status) ) { return false; }
		if( !this.Write(inVal.use_ram_size) ) { return false; }
		if( !this.Write(inVal.active_user) ) { return false; }
		return true;
	}
	/// <summary>
	/// Stops at the first element that fails.
	/// </summary>
	public bool Write(ServerStatusData[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Mixes fixed-size and plain fields: account at 60, uid, name at 26, then lockChatEndTime.
	/// Both sizes must equal those in Write(RoleAgentInfoItem).
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RoleAgentInfoItem outVal) {
		this.Read(inByteArray , inLen , 60 , ref outVal.account);
		this.Read(inByteArray , inLen , ref outVal.uid);
		this.Read(inByteArray , inLen , 26 , ref outVal.name);
		this.Read(inByteArray , inLen , ref outVal.lockChatEndTime);
		return true;
	}
	/// <summary>
	/// Fills each element in place.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RoleAgentInfoItem[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes with the same sizes, 60 and 26, as the Read above.
	/// </summary>
	public bool Write(RoleAgentInfoItem inVal) {
		if( !this.Write(60 , inVal.account) ) { return false; }
		if( !this.Write(inVal.uid) ) { return false; }
		if( !this.Write(26 , inVal.name) ) { return false; }
		if( !this.Write(inVal.lockChatEndTime) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(RoleAgentInfoItem[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads id, account at size 60 and lockLoginEndTime, then role1 through role5 as five separate
	/// fields rather than an array. The record therefore always carries exactly five role slots.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AccountAgentInfoItem outVal) {
		this.Read(inByteArray , inLen , ref outVal.id);
		this.Read(inByteArray , inLen , 60 , ref outVal.account);
		this.Read(inByteArray , inLen , ref outVal.lockLoginEndTime);
		this.Read(inByteArray , inLen , ref outVal.role1);
		this.Read(inByteArray , inLen , ref outVal.role2);
		this.Read(inByteArray , inLen , ref outVal.role3);
		this.Read(inByteArray , inLen , ref outVal.role4);
		this.Read(inByteArray , inLen , ref outVal.role5);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length account records.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AccountAgentInfoItem[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the five role fields in ascending order, matching the Read above.
	/// </summary>
	public bool Write(AccountAgentInfoItem inVal) {
		if( !this.Write(inVal.id) ) { return false; }
		if( !this.Write(60 , inVal.account) ) { return false; }
		if( !this.Write(inVal.lockLoginEndTime) ) { return false; }
		if( !this.Write(inVal.role1) ) { return false; }
		if( !this.Write(inVal.role2) ) { return false; }
		if( !this.Write(inVal.role3) ) { return false; }
		if( !this.Write(inVal.role4) ) { return false; }
		if( !this.Write(inVal.role5) ) { return false; }
		return true;
	}
	/// <summary>
	/// Stops at the first failing element.
	/// </summary>
	public bool Write(AccountAgentInfoItem[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads roleUid then roleName at size 26.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RoleNameInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.roleUid);
		this.Read(inByteArray , inLen , 26 , ref outVal.roleName);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length name records.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RoleNameInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Uses the same size 26 as the Read above.
	/// </summary>
	public bool Write(RoleNameInfo inVal) {
		if( !this.Write(inVal.roleUid) ) { return false; }
		if( !this.Write(26 , inVal.roleName) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(RoleNameInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads reward then rewardNum.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref DevilSquareRewardInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.reward);
		this.Read(inByteArray , inLen , ref outVal.rewardNum);
		return true;
	}
	/// <summary>
	/// Each element consumes both fields before the next begins.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref DevilSquareRewardInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// A false from reward skips rewardNum.
	/// </summary>
	public bool Write(DevilSquareRewardInfo inVal) {
		if( !this.Write(inVal.reward) ) { return false; }
		if( !this.Write(inVal.rewardNum) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(DevilSquareRewardInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads two fixed-size fields with different sizes: name at 26 and roleOpenID at 35. A wrong
	/// size on name would shift every field after it.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref BloodyCastleMatchPlayerInfo outVal) {
		this.Read(inByteArray , inLen , 26 , ref outVal.name);
		this.Read(inByteArray , inLen , ref outVal.job);
		this.Read(inByteArray , inLen , ref outVal.fightNum);
		this.Read(inByteArray , inLen , ref outVal.level);
		this.Read(inByteArray , inLen , 35 , ref outVal.roleOpenID);
		this.Read(inByteArray , inLen , ref outVal.vipLv);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length match-player records.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref BloodyCastleMatchPlayerInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Keeps 26 for name and 35 for roleOpenID, matching the Read above.
	/// </summary>
	public bool Write(BloodyCastleMatchPlayerInfo inVal) {
		if( !this.Write(26 , inVal.name) ) { return false; }
		if( !this.Write(inVal.job) ) { return false; }
		if( !this.Write(inVal.fightNum) ) { return false; }
		if( !this.Write(inVal.level) ) { return false; }
		if( !this.Write(35 , inVal.roleOpenID) ) { return false; }
		if( !this.Write(inVal.vipLv) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(BloodyCastleMatchPlayerInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads playerName at size 26, then totalHurt.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref BloodyCastleCoffinHurtInfo outVal) {
		this.Read(inByteArray , inLen , 26 , ref outVal.playerName);
		this.Read(inByteArray , inLen , ref outVal.totalHurt);
		return true;
	}
	/// <summary>
	/// Reads one record per existing element.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref BloodyCastleCoffinHurtInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the Read above.
	/// </summary>
	public bool Write(BloodyCastleCoffinHurtInfo inVal) {
		if( !this.Write(26 , inVal.playerName) ) { return false; }
		if( !this.Write(inVal.totalHurt) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(BloodyCastleCoffinHurtInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads the single field tssData. The overload matching its declared type defines this
	/// record's whole layout.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref TssData outVal) {
		this.Read(inByteArray , inLen , ref outVal.tssData);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length records.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref TssData[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Returns whatever the single field write reports.
	/// </summary>
	public bool Write(TssData inVal) {
		if( !this.Write(inVal.tssData) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order until one fails.
	/// </summary>
	public bool Write(TssData[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads minRechargeNum and maxRechargeNum as separate values. Nothing here checks that the
	/// minimum is at most the maximum.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointInterval outVal) {
		this.Read(inByteArray , inLen , ref outVal.minRechargeNum);
		this.Read(inByteArray , inLen , ref outVal.maxRechargeNum);
		this.Read(inByteArray , inLen , ref outVal.getPointNum);
		this.Read(inByteArray , inLen , ref outVal.maxRewardNum);
		return true;
	}
	/// <summary>
	/// Fills each interval element in place.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointInterval[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes in the same four-field order as the Read above.
	/// </summary>
	public bool Write(RechargePointInterval inVal) {
		if( !this.Write(inVal.minRechargeNum) ) { return false; }
		if( !this.Write(inVal.maxRechargeNum) ) { return false; }
		if( !this.Write(inVal.getPointNum) ) { return false; }
		if( !this.Write(inVal.maxRewardNum) ) { return false; }
		return true;
	}
	/// <summary>
	/// Stops at the first failing interval.
	/// </summary>
	public bool Write(RechargePointInterval[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads itemID, itemNum, needPoint and maxExchangeNum, in that order.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointItemExchange outVal) {
		this.Read(inByteArray , inLen , ref outVal.itemID);
		this.Read(inByteArray , inLen , ref outVal.itemNum);
		this.Read(inByteArray , inLen , ref outVal.needPoint);
		this.Read(inByteArray , inLen , ref outVal.maxExchangeNum);
		return true;
	}
	/// <summary>
	/// Reads outVal.Length exchange records.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargePointItemExchange[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the Read order; a false at any field skips the rest.
	/// </summary>
	public bool Write(RechargePointItemExchange inVal) {
		if( !this.Write(inVal.itemID) ) { return false; }
		if( !this.Write(inVal.itemNum) ) { return false; }
		if( !this.Write(inVal.needPoint) ) { return false; }
		if( !this.Write(inVal.maxExchangeNum) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes elements in index order; the first failure returns false and leaves later elements
	/// unwritten.
	/// </summary>
	public bool Write(RechargePointItemExchange[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
};
