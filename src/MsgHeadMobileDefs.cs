/// <summary>
/// Read/Write overloads for the wire structs that the MsgHead files do not cover.
/// </summary>
public partial class MsgHead {
	/// <summary>
	/// Reads achievementListPage and then itemNum, the same order Write uses. Every call passes the
	/// same array and length with no offset, so the read position must be kept by this MsgHead and
	/// move forward between calls. The results of the inner reads are never checked, so this always
	/// returns true, even when the bytes run short.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AchievementListPage outVal) {
		this.Read(inByteArray , inLen , ref outVal.achievementListPage);
		this.Read(inByteArray , inLen , ref outVal.itemNum);
		return true;
	}
	/// <summary>
	/// Fills an array the caller has already sized. The element count is never read from the bytes,
	/// so the caller must know it beforehand. A zero-length array reads nothing, and a null one
	/// throws NullReferenceException when Length is read.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AchievementListPage[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the fields in the order Read expects. It stops at the first field whose Write fails
	/// and returns false; bytes already written for earlier fields stay written.
	/// </summary>
	public bool Write(AchievementListPage inVal) {
		if( !this.Write(inVal.achievementListPage) ) { return false; }
		if( !this.Write(inVal.itemNum) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes each element in turn and returns false at the first one that fails, leaving the
	/// elements before it written. No count goes ahead of the elements, so the reader must learn
	/// the length some other way. An empty array writes nothing and returns true.
	/// </summary>
	public bool Write(AchievementListPage[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// achievementParamListPage is the struct's only field, so the wire form of
	/// AchievementParamListPage is exactly that of the field.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AchievementParamListPage outVal) {
		this.Read(inByteArray , inLen , ref outVal.achievementParamListPage);
		return true;
	}
	/// <summary>
	/// Reads the elements back to back, with no count or separator between them, so element i
	/// starts where element i-1 ended.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AchievementParamListPage[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Returns whatever the single field's Write returns.
	/// </summary>
	public bool Write(AchievementParamListPage inVal) {
		if( !this.Write(inVal.achievementParamListPage) ) { return false; }
		return true;
	}
	public bool Write(AchievementParamListPage[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// condition is read before param. Swapping them here or in Write below would make each side
	/// take the other's value without any error.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AchievementParamStruct outVal) {
		this.Read(inByteArray , inLen , ref outVal.condition);
		this.Read(inByteArray , inLen , ref outVal.param);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref AchievementParamStruct[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// A false from condition's Write returns before param is written, so a failed write never
	/// leaves param alone in the buffer.
	/// </summary>
	public bool Write(AchievementParamStruct inVal) {
		if( !this.Write(inVal.condition) ) { return false; }
		if( !this.Write(inVal.param) ) { return false; }
		return true;
	}
	public bool Write(AchievementParamStruct[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads id, isRewarded and isEstablished in a fixed order. Their widths come from the
	/// overloads their field types select, so changing a field's type changes the wire layout for
	/// both sides at once.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref AchievementStruct outVal) {
		this.Read(inByteArray , inLen , ref outVal.id);
		this.Read(inByteArray , inLen , ref outVal.isRewarded);
		this.Read(inByteArray , inLen , ref outVal.isEstablished);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref AchievementStruct[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes in the same order as the Read above; the first failing field ends the write with
	/// false.
	/// </summary>
	public bool Write(AchievementStruct inVal) {
		if( !this.Write(inVal.id) ) { return false; }
		if( !this.Write(inVal.isRewarded) ) { return false; }
		if( !this.Write(inVal.isEstablished) ) { return false; }
		return true;
	}
	public bool Write(AchievementStruct[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ArtifactSignetStruct outVal) {
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ArtifactSignetStruct[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(ArtifactSignetStruct inVal) {
		return true;
	}
	public bool Write(ArtifactSignetStruct[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Fields that are themselves structs or arrays go through their own Read overloads, which read
	/// their own fields in turn. The layout therefore nests depth first: all of performDatas is
	/// consumed before lastRefreshLevel.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref BranchTaskInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.performDatas);
		this.Read(inByteArray , inLen , ref outVal.lastRefreshLevel);
		this.Read(inByteArray , inLen , ref outVal.pickRewards);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref BranchTaskInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The order of performDatas, lastRefreshLevel and pickRewards must match the Read above,
	/// because neither side writes field names or sizes.
	/// </summary>
	public bool Write(BranchTaskInfo inVal) {
		if( !this.Write(inVal.performDatas) ) { return false; }
		if( !this.Write(inVal.lastRefreshLevel) ) { return false; }
		if( !this.Write(inVal.pickRewards) ) { return false; }
		return true;
	}
	public bool Write(BranchTaskInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// roleName is read with the overload that takes a fixed width of 26, so it always fills the
	/// same room whatever its length. That 26 must match the one in Write below, or itemID and
	/// itemNum would be read from the wrong place.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref BroadcastInOpenValueableBox outVal) {
		this.Read(inByteArray , inLen , 26 , ref outVal.roleName);
		this.Read(inByteArray , inLen , ref outVal.itemID);
		this.Read(inByteArray , inLen , ref outVal.itemNum);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref BroadcastInOpenValueableBox[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Passes the same width of 26 for roleName as Read. If that overload returns false, the write
	/// stops before itemID.
	/// </summary>
	public bool Write(BroadcastInOpenValueableBox inVal) {
		if( !this.Write(26 , inVal.roleName) ) { return false; }
		if( !this.Write(inVal.itemID) ) { return false; }
		if( !this.Write(inVal.itemNum) ) { return false; }
		return true;
	}
	public bool Write(BroadcastInOpenValueableBox[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// roleId comes before the 26-wide roleName here, the reverse of BroadcastInOpenValueableBox
	/// and GoldTreeRecord. Each struct's field order has to be kept on its own terms.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref CanBePlunderEscort outVal) {
		this.Read(inByteArray , inLen , ref outVal.roleId);
		this.Read(inByteArray , inLen , 26 , ref outVal.roleName);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref CanBePlunderEscort[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Field order must match the Read above: roleId first, then the 26-wide roleName.
	/// </summary>
	public bool Write(CanBePlunderEscort inVal) {
		if( !this.Write(inVal.roleId) ) { return false; }
		if( !this.Write(26 , inVal.roleName) ) { return false; }
		return true;
	}
	public bool Write(CanBePlunderEscort[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads ten fields in a fixed order, each starting where the previous one ended. Inserting a
	/// field anywhere shifts every later one, and all ten must be read even when only one is
	/// needed.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref DailyTaskList outVal) {
		this.Read(inByteArray , inLen , ref outVal.levelYesterday);
		this.Read(inByteArray , inLen , ref outVal.nextResetDailyTaskTime);
		this.Read(inByteArray , inLen , ref outVal.round);
		this.Read(inByteArray , inLen , ref outVal.alreadyUseCount);
		this.Read(inByteArray , inLen , ref outVal.changeUseCountByAward);
		this.Read(inByteArray , inLen , ref outVal.curGirdID);
		this.Read(inByteArray , inLen , ref outVal.taskList);
		this.Read(inByteArray , inLen , ref outVal.alreadyAcceptTask);
		this.Read(inByteArray , inLen , ref outVal.addUseCountByVIP);
		this.Read(inByteArray , inLen , ref outVal.roundValuableBox);
		return true;
	}
	/// <summary>
	/// Each DailyTaskList consumes its full ten-field layout before the next element begins.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref DailyTaskList[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the same ten fields in the same order as Read. A failure partway through leaves the
	/// earlier fields written and returns false.
	/// </summary>
	public bool Write(DailyTaskList inVal) {
		if( !this.Write(inVal.levelYesterday) ) { return false; }
		if( !this.Write(inVal.nextResetDailyTaskTime) ) { return false; }
		if( !this.Write(inVal.round) ) { return false; }
		if( !this.Write(inVal.alreadyUseCount) ) { return false; }
		if( !this.Write(inVal.changeUseCountByAward) ) { return false; }
		if( !this.Write(inVal.curGirdID) ) { return false; }
		if( !this.Write(inVal.taskList) ) { return false; }
		if( !this.Write(inVal.alreadyAcceptTask) ) { return false; }
		if( !this.Write(inVal.addUseCountByVIP) ) { return false; }
		if( !this.Write(inVal.roundValuableBox) ) { return false; }
		return true;
	}
	public bool Write(DailyTaskList[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// activityID and then already_rev_num, read as their field types dictate; no range check is
	/// made on either value.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ExchangeItemBaseInfoInPlayer outVal) {
		this.Read(inByteArray , inLen , ref outVal.activityID);
		this.Read(inByteArray , inLen , ref outVal.already_rev_num);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ExchangeItemBaseInfoInPlayer[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the Read above field for field.
	/// </summary>
	public bool Write(ExchangeItemBaseInfoInPlayer inVal) {
		if( !this.Write(inVal.activityID) ) { return false; }
		if( !this.Write(inVal.already_rev_num) ) { return false; }
		return true;
	}
	public bool Write(ExchangeItemBaseInfoInPlayer[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// startTime and endTime are stored exactly as read. Nothing here checks that endTime comes
	/// after startTime.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ExchangeItemConfigBaseInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.activityID);
		this.Read(inByteArray , inLen , ref outVal.startTime);
		this.Read(inByteArray , inLen , ref outVal.endTime);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ExchangeItemConfigBaseInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes activityID, startTime and endTime in the order Read expects them.
	/// </summary>
	public bool Write(ExchangeItemConfigBaseInfo inVal) {
		if( !this.Write(inVal.activityID) ) { return false; }
		if( !this.Write(inVal.startTime) ) { return false; }
		if( !this.Write(inVal.endTime) ) { return false; }
		return true;
	}
	public bool Write(ExchangeItemConfigBaseInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Starts with the same 26-wide roleName used by the other records, followed by three item
	/// values.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref GoldTreeRecord outVal) {
		this.Read(inByteArray , inLen , 26 , ref outVal.roleName);
		this.Read(inByteArray , inLen , ref outVal.getItemID);
		this.Read(inByteArray , inLen , ref outVal.getItemNum);
		this.Read(inByteArray , inLen , ref outVal.costItemNum);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref GoldTreeRecord[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The 26 passed for roleName must equal the width used in the Read above, or getItemID and the
	/// later fields shift.
	/// </summary>
	public bool Write(GoldTreeRecord inVal) {
		if( !this.Write(26 , inVal.roleName) ) { return false; }
		if( !this.Write(inVal.getItemID) ) { return false; }
		if( !this.Write(inVal.getItemNum) ) { return false; }
		if( !this.Write(inVal.costItemNum) ) { return false; }
		return true;
	}
	public bool Write(GoldTreeRecord[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads configID, itemID and itemNum in that order; Write below keeps the same order.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ItemInOpenValueableBoxReward outVal) {
		this.Read(inByteArray , inLen , ref outVal.configID);
		this.Read(inByteArray , inLen , ref outVal.itemID);
		this.Read(inByteArray , inLen , ref outVal.itemNum);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ItemInOpenValueableBoxReward[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(ItemInOpenValueableBoxReward inVal) {
		if( !this.Write(inVal.configID) ) { return false; }
		if( !this.Write(inVal.itemID) ) { return false; }
		if( !this.Write(inVal.itemNum) ) { return false; }
		return true;
	}
	public bool Write(ItemInOpenValueableBoxReward[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// itemNum sits between itemID and itemLevel on the wire, so all three must keep this order on
	/// both sides.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ItemInPurcharse outVal) {
		this.Read(inByteArray , inLen , ref outVal.itemID);
		this.Read(inByteArray , inLen , ref outVal.itemNum);
		this.Read(inByteArray , inLen , ref outVal.itemLevel);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ItemInPurcharse[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(ItemInPurcharse inVal) {
		if( !this.Write(inVal.itemID) ) { return false; }
		if( !this.Write(inVal.itemNum) ) { return false; }
		if( !this.Write(inVal.itemLevel) ) { return false; }
		return true;
	}
	public bool Write(ItemInPurcharse[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// itemList is consumed in full before needBlueCrystal is read. How many items it holds is
	/// decided by the overload that itemList's type selects, not by this method.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref OperateActionTaskPurcharse outVal) {
		this.Read(inByteArray , inLen , ref outVal.activityID);
		this.Read(inByteArray , inLen , ref outVal.rechargeID);
		this.Read(inByteArray , inLen , ref outVal.itemList);
		this.Read(inByteArray , inLen , ref outVal.needBlueCrystal);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref OperateActionTaskPurcharse[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// If writing itemList fails partway through, false is returned and needBlueCrystal is never
	/// written.
	/// </summary>
	public bool Write(OperateActionTaskPurcharse inVal) {
		if( !this.Write(inVal.activityID) ) { return false; }
		if( !this.Write(inVal.rechargeID) ) { return false; }
		if( !this.Write(inVal.itemList) ) { return false; }
		if( !this.Write(inVal.needBlueCrystal) ) { return false; }
		return true;
	}
	public bool Write(OperateActionTaskPurcharse[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// getCrystal, needMoney and unitType are read in that order and stored without conversion.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RechargeListItem outVal) {
		this.Read(inByteArray , inLen , ref outVal.getCrystal);
		this.Read(inByteArray , inLen , ref outVal.needMoney);
		this.Read(inByteArray , inLen , ref outVal.unitType);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref RechargeListItem[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(RechargeListItem inVal) {
		if( !this.Write(inVal.getCrystal) ) { return false; }
		if( !this.Write(inVal.needMoney) ) { return false; }
		if( !this.Write(inVal.unitType) ) { return false; }
		return true;
	}
	public bool Write(RechargeListItem[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// artifactID and artifactRank come before signetList. signetList goes through the overload for
	/// its own type, so its size on the wire is set there.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RoleArtifactStruct outVal) {
		this.Read(inByteArray , inLen , ref outVal.artifactID);
		this.Read(inByteArray , inLen , ref outVal.artifactRank);
		this.Read(inByteArray , inLen , ref outVal.signetList);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref RoleArtifactStruct[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(RoleArtifactStruct inVal) {
		if( !this.Write(inVal.artifactID) ) { return false; }
		if( !this.Write(inVal.artifactRank) ) { return false; }
		if( !this.Write(inVal.signetList) ) { return false; }
		return true;
	}
	public bool Write(RoleArtifactStruct[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// roleUID and then vipLv; Write below uses the same order.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref RoleVipLvData outVal) {
		this.Read(inByteArray , inLen , ref outVal.roleUID);
		this.Read(inByteArray , inLen , ref outVal.vipLv);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref RoleVipLvData[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(RoleVipLvData inVal) {
		if( !this.Write(inVal.roleUID) ) { return false; }
		if( !this.Write(inVal.vipLv) ) { return false; }
		return true;
	}
	public bool Write(RoleVipLvData[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// awardItemListInBasket is read in full before awardItemListOnFloor begins.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ScoopMineInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.awardItemListInBasket);
		this.Read(inByteArray , inLen , ref outVal.awardItemListOnFloor);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ScoopMineInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(ScoopMineInfo inVal) {
		if( !this.Write(inVal.awardItemListInBasket) ) { return false; }
		if( !this.Write(inVal.awardItemListOnFloor) ) { return false; }
		return true;
	}
	public bool Write(ScoopMineInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads six fields in order. mine, coinAndExp and coinAndExpOnFloor go through their own
	/// overloads, so any change to those layouts moves where the later fields of this struct start.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref ScoopMineSysStruct outVal) {
		this.Read(inByteArray , inLen , ref outVal.curMineStatus);
		this.Read(inByteArray , inLen , ref outVal.mineID);
		this.Read(inByteArray , inLen , ref outVal.startTime);
		this.Read(inByteArray , inLen , ref outVal.mine);
		this.Read(inByteArray , inLen , ref outVal.coinAndExp);
		this.Read(inByteArray , inLen , ref outVal.coinAndExpOnFloor);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref ScoopMineSysStruct[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the same six fields in Read's order and stops with false at the first one that fails.
	/// </summary>
	public bool Write(ScoopMineSysStruct inVal) {
		if( !this.Write(inVal.curMineStatus) ) { return false; }
		if( !this.Write(inVal.mineID) ) { return false; }
		if( !this.Write(inVal.startTime) ) { return false; }
		if( !this.Write(inVal.mine) ) { return false; }
		if( !this.Write(inVal.coinAndExp) ) { return false; }
		if( !this.Write(inVal.coinAndExpOnFloor) ) { return false; }
		return true;
	}
	public bool Write(ScoopMineSysStruct[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// attrDatas is the only field, so SupplicationInfo takes exactly the bytes of attrDatas.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref SupplicationInfo outVal) {
		this.Read(inByteArray , inLen , ref outVal.attrDatas);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref SupplicationInfo[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(SupplicationInfo inVal) {
		if( !this.Write(inVal.attrDatas) ) { return false; }
		return true;
	}
	public bool Write(SupplicationInfo[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads titleID and then isHave; each takes the width its field type selects.
	/// </summary>
	public bool Read(byte[] inByteArray , int inLen , ref TitleInMsg outVal) {
		this.Read(inByteArray , inLen , ref outVal.titleID);
		this.Read(inByteArray , inLen , ref outVal.isHave);
		return true;
	}
	public bool Read(byte[] inByteArray , int inLen , ref TitleInMsg[] outVal) {
		for ( int i = 0 ; i < outVal.Length ; i++ ) {
			this.Read(inByteArray , inLen , ref outVal[i]);
		}
		return true;
	}
	public bool Write(TitleInMsg inVal) {
		if( !this.Write(inVal.titleID) ) { return false; }
		if( !this.Write(inVal.isHave) ) { return false; }
		return true;
	}
	/// <summary>
	/// Writes the titles back to back with no count ahead of them, matching the array Read above.
	/// </summary>
	public bool Write(TitleInMsg[] inVal) {
		for ( int i = 0 ; i < inVal.Length ; i++ ) {
			if( !this.Write(inVal[i]) ) {
				return false;
			}
		}
		return true;
	}
}
