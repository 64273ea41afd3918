public partial class MsgHead
{
	/// <summary>
	/// Fills outVal one field at a time. No offset is passed to the field reads, so the order of
	/// these six calls is the byte order of the record, and it must match the Write overload for
	/// this type field for field.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightJoinedMember outVal)
	{
		Read( inByteArray, inLen, ref outVal.roleUID );
		// The string reads take a length argument. The 26 here and the 35 for roleOpenID must be
		// the same values the matching Write passes; if either pair differs, every field read
		// after it starts at the wrong place.
		Read( inByteArray, inLen, 26, ref outVal.roleName );
		Read( inByteArray, inLen, ref outVal.roleJob );
		Read( inByteArray, inLen, ref outVal.roleLevel );
		Read( inByteArray, inLen, ref outVal.roleFighting );
		Read( inByteArray, inLen, 35, ref outVal.roleOpenID );
		// The result of each field read is not checked, so this overload returns true in every
		// case and a short buffer is not reported here.
		return true;
	}
	/// <summary>
	/// Reads exactly outVal.Length elements. The count is not taken from the buffer, so the caller
	/// must size the array before the call. An empty array reads nothing and returns true, and a
	/// null array throws when .Length is read.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightJoinedMember[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			// Passing outVal[i] by ref refers to the array slot itself, so if the element type is
			// a struct it is filled in place rather than in a copy.
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the fields in the same order the Read overload consumes them. It returns false at the
	/// first Write that fails, and no field after that one is attempted.
	/// </summary>
	public bool Write(MobileUnionFightJoinedMember inVal)
	{
		if(!Write(inVal.roleUID))
		{
			return false;
		}
		// This length must equal the 26 passed when reading roleName, or the reader and writer
		// disagree on where roleJob begins.
		if(!Write(26,inVal.roleName))
		{
			return false;
		}
		if(!Write(inVal.roleJob))
		{
			return false;
		}
		if(!Write(inVal.roleLevel))
		{
			return false;
		}
		if(!Write(inVal.roleFighting))
		{
			return false;
		}
		if(!Write(35,inVal.roleOpenID))
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// No element count is written before the elements, so the reader has to know the length by
	/// other means. It stops at the first failing element. For example, with three elements where
	/// the second fails, the first has already gone through Write, the third is never tried, and
	/// false is returned. An empty array writes nothing and returns true.
	/// </summary>
	public bool Write(MobileUnionFightJoinedMember[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads unionId, then partiList through whichever overload matches partiList's declared type.
	/// If that is an array overload, the element count comes from the array already stored in
	/// partiList, not from the buffer.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightJoinedInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.unionId );
		Read( inByteArray, inLen, ref outVal.partiList );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightJoinedInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The order unionId then partiList must stay the same as in the Read overload above. A failure
	/// in either field returns false at once.
	/// </summary>
	public bool Write(MobileUnionFightJoinedInfo inVal)
	{
		if(!Write(inVal.unionId))
		{
			return false;
		}
		if(!Write(inVal.partiList))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionFightJoinedInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Three fields: unionID, unionName read with length argument 26, and totalScore. The Write
	/// overload below passes the same 26 for unionName.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightScoreInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.unionID );
		Read( inByteArray, inLen, 26, ref outVal.unionName );
		Read( inByteArray, inLen, ref outVal.totalScore );
		return true;
	}
	/// <summary>
	/// The caller presizes outVal. Each slot is filled by the single-record overload above, in
	/// index order.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightScoreInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Returns false at the first field that fails. Otherwise all three fields are written in the
	/// same order the Read overload reads them.
	/// </summary>
	public bool Write(MobileUnionFightScoreInfo inVal)
	{
		if(!Write(inVal.unionID))
		{
			return false;
		}
		if(!Write(26,inVal.unionName))
		{
			return false;
		}
		if(!Write(inVal.totalScore))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionFightScoreInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Six fields in fixed order, with no strings and so no length arguments. Moving one line here
	/// without the same change in Write misaligns every field after it.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightPKInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.fightCountdown );
		Read( inByteArray, inLen, ref outVal.endFlag );
		Read( inByteArray, inLen, ref outVal.firstUnionWin );
		Read( inByteArray, inLen, ref outVal.secondUnionWin );
		Read( inByteArray, inLen, ref outVal.score );
		Read( inByteArray, inLen, ref outVal.joinedMemberNum );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightPKInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the six reads above one for one. The first failing field ends the method with false.
	/// </summary>
	public bool Write(MobileUnionFightPKInfo inVal)
	{
		if(!Write(inVal.fightCountdown))
		{
			return false;
		}
		if(!Write(inVal.endFlag))
		{
			return false;
		}
		if(!Write(inVal.firstUnionWin))
		{
			return false;
		}
		if(!Write(inVal.secondUnionWin))
		{
			return false;
		}
		if(!Write(inVal.score))
		{
			return false;
		}
		if(!Write(inVal.joinedMemberNum))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionFightPKInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads scoreInfo and then pkInfo back to back, each through the overload for its own type.
	/// The two parts have no separator, so only the order tells them apart.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.scoreInfo );
		Read( inByteArray, inLen, ref outVal.pkInfo );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// scoreInfo must be written before pkInfo to match the Read overload. If scoreInfo fails,
	/// pkInfo is not written.
	/// </summary>
	public bool Write(MobileUnionFightInfo inVal)
	{
		if(!Write(inVal.scoreInfo))
		{
			return false;
		}
		if(!Write(inVal.pkInfo))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionFightInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Two fields read in order: unionId, then unionMemberDiedTotalCount.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightDieData outVal)
	{
		Read( inByteArray, inLen, ref outVal.unionId );
		Read( inByteArray, inLen, ref outVal.unionMemberDiedTotalCount );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionFightDieData[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes unionId and then the died count, returning false on the first failure.
	/// </summary>
	public bool Write(MobileUnionFightDieData inVal)
	{
		if(!Write(inVal.unionId))
		{
			return false;
		}
		if(!Write(inVal.unionMemberDiedTotalCount))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionFightDieData[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Reads roleUID and then roleName with length argument 26. The Write overload below uses the
	/// same pair in the same order.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileFightRoleInfoBasic outVal)
	{
		Read( inByteArray, inLen, ref outVal.roleUID );
		Read( inByteArray, inLen, 26, ref outVal.roleName );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileFightRoleInfoBasic[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Returns false if roleUID fails, and roleName is then not attempted.
	/// </summary>
	public bool Write(MobileFightRoleInfoBasic inVal)
	{
		if(!Write(inVal.roleUID))
		{
			return false;
		}
		if(!Write(26,inVal.roleName))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileFightRoleInfoBasic[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Seven fields read in the order listed. The boss index fields and the two time fields have no
	/// length arguments, so each takes whatever width its overload reads.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionBossInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.passedBossIndex );
		Read( inByteArray, inLen, ref outVal.lastFightEndTime );
		Read( inByteArray, inLen, ref outVal.usedFightTimes );
		Read( inByteArray, inLen, ref outVal.leftFightTimes );
		Read( inByteArray, inLen, ref outVal.currentFightingBossIndex );
		Read( inByteArray, inLen, ref outVal.currentBossFightingPastTime );
		Read( inByteArray, inLen, ref outVal.currentBossFightingLeftTime );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionBossInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The same seven fields as the Read overload, in the same order. Any failing field returns
	/// false and skips the rest.
	/// </summary>
	public bool Write(MobileUnionBossInfo inVal)
	{
		if(!Write(inVal.passedBossIndex))
		{
			return false;
		}
		if(!Write(inVal.lastFightEndTime))
		{
			return false;
		}
		if(!Write(inVal.usedFightTimes))
		{
			return false;
		}
		if(!Write(inVal.leftFightTimes))
		{
			return false;
		}
		if(!Write(inVal.currentFightingBossIndex))
		{
			return false;
		}
		if(!Write(inVal.currentBossFightingPastTime))
		{
			return false;
		}
		if(!Write(inVal.currentBossFightingLeftTime))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionBossInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Twelve fields. ownerUnionName is the only string and uses length argument 26. It sits
	/// between ownerUnionID and currentFightingBossIndex, so a change to its length shifts the last
	/// five fields.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileKindomBossInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.currentBossIndex );
		Read( inByteArray, inLen, ref outVal.lastFightEndTime );
		Read( inByteArray, inLen, ref outVal.leftHpPercent );
		Read( inByteArray, inLen, ref outVal.fightConsum );
		Read( inByteArray, inLen, ref outVal.fightNum );
		Read( inByteArray, inLen, ref outVal.ownerUnionID );
		Read( inByteArray, inLen, 26, ref outVal.ownerUnionName );
		Read( inByteArray, inLen, ref outVal.currentFightingBossIndex );
		Read( inByteArray, inLen, ref outVal.currentBossFightingPastTime );
		Read( inByteArray, inLen, ref outVal.currentBossFightingLeftTime );
		Read( inByteArray, inLen, ref outVal.resetWeekID );
		Read( inByteArray, inLen, ref outVal.resetFightID );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileKindomBossInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the twelve reads exactly, including the 26 for ownerUnionName. The first false stops
	/// the method.
	/// </summary>
	public bool Write(MobileKindomBossInfo inVal)
	{
		if(!Write(inVal.currentBossIndex))
		{
			return false;
		}
		if(!Write(inVal.lastFightEndTime))
		{
			return false;
		}
		if(!Write(inVal.leftHpPercent))
		{
			return false;
		}
		if(!Write(inVal.fightConsum))
		{
			return false;
		}
		if(!Write(inVal.fightNum))
		{
			return false;
		}
		if(!Write(inVal.ownerUnionID))
		{
			return false;
		}
		if(!Write(26,inVal.ownerUnionName))
		{
			return false;
		}
		if(!Write(inVal.currentFightingBossIndex))
		{
			return false;
		}
		if(!Write(inVal.currentBossFightingPastTime))
		{
			return false;
		}
		if(!Write(inVal.currentBossFightingLeftTime))
		{
			return false;
		}
		if(!Write(inVal.resetWeekID))
		{
			return false;
		}
		if(!Write(inVal.resetFightID))
		{
			return false;
		}
		return true;
	}
	/// <summary>
	/// Writes each record in index order without a leading count. An empty array returns true
	/// without writing.
	/// </summary>
	public bool Write(MobileKindomBossInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// roleUID, roleName with length 26, playerRank, then dmgValue.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileFightingRankInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.roleUID );
		Read( inByteArray, inLen, 26, ref outVal.roleName );
		Read( inByteArray, inLen, ref outVal.playerRank );
		Read( inByteArray, inLen, ref outVal.dmgValue );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileFightingRankInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Returns false at the first failing field. Otherwise all four fields are written in Read
	/// order.
	/// </summary>
	public bool Write(MobileFightingRankInfo inVal)
	{
		if(!Write(inVal.roleUID))
		{
			return false;
		}
		if(!Write(26,inVal.roleName))
		{
			return false;
		}
		if(!Write(inVal.playerRank))
		{
			return false;
		}
		if(!Write(inVal.dmgValue))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileFightingRankInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Two strings with different length arguments: 26 for unionName and 91 for unionDesc. Each
	/// must pair with the same value in Write, and voiceGroupID sits between them.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionSimpleInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.unionID );
		Read( inByteArray, inLen, 26, ref outVal.unionName );
		Read( inByteArray, inLen, ref outVal.voiceGroupID );
		Read( inByteArray, inLen, 91, ref outVal.unionDesc );
		Read( inByteArray, inLen, ref outVal.displayMemberNum );
		Read( inByteArray, inLen, ref outVal.unionFightNum );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionSimpleInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The 26 and 91 here must match the Read overload. Swapping them would misplace every field
	/// after unionName.
	/// </summary>
	public bool Write(MobileUnionSimpleInfo inVal)
	{
		if(!Write(inVal.unionID))
		{
			return false;
		}
		if(!Write(26,inVal.unionName))
		{
			return false;
		}
		if(!Write(inVal.voiceGroupID))
		{
			return false;
		}
		if(!Write(91,inVal.unionDesc))
		{
			return false;
		}
		if(!Write(inVal.displayMemberNum))
		{
			return false;
		}
		if(!Write(inVal.unionFightNum))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionSimpleInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// simpleInfo comes first and is read through the overload matching its type. The three scalar
	/// fields follow it.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionDetailInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.simpleInfo );
		Read( inByteArray, inLen, ref outVal.ownerRoleUID );
		Read( inByteArray, inLen, ref outVal.applyCond );
		Read( inByteArray, inLen, ref outVal.unionMoney );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionDetailInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// simpleInfo is written first through its own Write overload. If that returns false, nothing
	/// else in this record is attempted.
	/// </summary>
	public bool Write(MobileUnionDetailInfo inVal)
	{
		if(!Write(inVal.simpleInfo))
		{
			return false;
		}
		if(!Write(inVal.ownerRoleUID))
		{
			return false;
		}
		if(!Write(inVal.applyCond))
		{
			return false;
		}
		if(!Write(inVal.unionMoney))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionDetailInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Seven fields. roleName is the only string and uses length 26, and infoFlag is last.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberSimpleInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.roleUID );
		Read( inByteArray, inLen, 26, ref outVal.roleName );
		Read( inByteArray, inLen, ref outVal.roleJob );
		Read( inByteArray, inLen, ref outVal.roleLevel );
		Read( inByteArray, inLen, ref outVal.roleFightCapacity );
		Read( inByteArray, inLen, ref outVal.roleDonateTimes );
		Read( inByteArray, inLen, ref outVal.infoFlag );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberSimpleInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Same seven fields, same order, same 26. The first failure returns false.
	/// </summary>
	public bool Write(MobileUnionMemberSimpleInfo inVal)
	{
		if(!Write(inVal.roleUID))
		{
			return false;
		}
		if(!Write(26,inVal.roleName))
		{
			return false;
		}
		if(!Write(inVal.roleJob))
		{
			return false;
		}
		if(!Write(inVal.roleLevel))
		{
			return false;
		}
		if(!Write(inVal.roleFightCapacity))
		{
			return false;
		}
		if(!Write(inVal.roleDonateTimes))
		{
			return false;
		}
		if(!Write(inVal.infoFlag))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionMemberSimpleInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Two fields: roleUID, then lastOfflineTime.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberSimpleInfoExt outVal)
	{
		Read( inByteArray, inLen, ref outVal.roleUID );
		Read( inByteArray, inLen, ref outVal.lastOfflineTime );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberSimpleInfoExt[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes roleUID and then lastOfflineTime, returning false if either fails.
	/// </summary>
	public bool Write(MobileUnionMemberSimpleInfoExt inVal)
	{
		if(!Write(inVal.roleUID))
		{
			return false;
		}
		if(!Write(inVal.lastOfflineTime))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionMemberSimpleInfoExt[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// applyerInfo sits between applyRequestID and applyTime and is read through the overload for
	/// its own type. Its size therefore decides where applyTime starts.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionApplyInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.applyRequestID );
		Read( inByteArray, inLen, ref outVal.applyerInfo );
		Read( inByteArray, inLen, ref outVal.applyTime );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionApplyInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Keeps the Read order: request id, applyerInfo, then applyTime.
	/// </summary>
	public bool Write(MobileUnionApplyInfo inVal)
	{
		if(!Write(inVal.applyRequestID))
		{
			return false;
		}
		if(!Write(inVal.applyerInfo))
		{
			return false;
		}
		if(!Write(inVal.applyTime))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionApplyInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// simpleInfo first, through its type's overload, then four scalar fields in fixed order.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberDetailInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.simpleInfo );
		Read( inByteArray, inLen, ref outVal.roleContribution );
		Read( inByteArray, inLen, ref outVal.roleOfflineTime );
		Read( inByteArray, inLen, ref outVal.donateTimeOfToday );
		Read( inByteArray, inLen, ref outVal.lastPickRewardTimeOfOccupy );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberDetailInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Mirrors the five reads. If simpleInfo fails, none of the scalar fields is written.
	/// </summary>
	public bool Write(MobileUnionMemberDetailInfo inVal)
	{
		if(!Write(inVal.simpleInfo))
		{
			return false;
		}
		if(!Write(inVal.roleContribution))
		{
			return false;
		}
		if(!Write(inVal.roleOfflineTime))
		{
			return false;
		}
		if(!Write(inVal.donateTimeOfToday))
		{
			return false;
		}
		if(!Write(inVal.lastPickRewardTimeOfOccupy))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionMemberDetailInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// bossIndex, unionID, unionName with length 26, usedTime, then killTime.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionBossFastestKillInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.bossIndex );
		Read( inByteArray, inLen, ref outVal.unionID );
		Read( inByteArray, inLen, 26, ref outVal.unionName );
		Read( inByteArray, inLen, ref outVal.usedTime );
		Read( inByteArray, inLen, ref outVal.killTime );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionBossFastestKillInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The same five fields in Read order, with 26 for unionName. Returns false on the first
	/// failure.
	/// </summary>
	public bool Write(MobileUnionBossFastestKillInfo inVal)
	{
		if(!Write(inVal.bossIndex))
		{
			return false;
		}
		if(!Write(inVal.unionID))
		{
			return false;
		}
		if(!Write(26,inVal.unionName))
		{
			return false;
		}
		if(!Write(inVal.usedTime))
		{
			return false;
		}
		if(!Write(inVal.killTime))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobileUnionBossFastestKillInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Four task fields read in the order listed.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobilePlayerTaskInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.lastFinishedTaskID );
		Read( inByteArray, inLen, ref outVal.currentTaskID );
		Read( inByteArray, inLen, ref outVal.currentTaskStatus );
		Read( inByteArray, inLen, ref outVal.currentTaskProgress );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref MobilePlayerTaskInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes the four task fields in Read order and stops at the first false.
	/// </summary>
	public bool Write(MobilePlayerTaskInfo inVal)
	{
		if(!Write(inVal.lastFinishedTaskID))
		{
			return false;
		}
		if(!Write(inVal.currentTaskID))
		{
			return false;
		}
		if(!Write(inVal.currentTaskStatus))
		{
			return false;
		}
		if(!Write(inVal.currentTaskProgress))
		{
			return false;
		}
		return true;
	}
	public bool Write(MobilePlayerTaskInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// skillLevel comes before skillID here, and Write keeps the same order. Reordering either side
	/// alone swaps their values.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref SkillForMobile outVal)
	{
		Read( inByteArray, inLen, ref outVal.skillLevel );
		Read( inByteArray, inLen, ref outVal.attachSkillPoint );
		Read( inByteArray, inLen, ref outVal.skillID );
		Read( inByteArray, inLen, ref outVal.isLock );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref SkillForMobile[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Four fields in Read order. A failing Write ends the method with false.
	/// </summary>
	public bool Write(SkillForMobile inVal)
	{
		if(!Write(inVal.skillLevel))
		{
			return false;
		}
		if(!Write(inVal.attachSkillPoint))
		{
			return false;
		}
		if(!Write(inVal.skillID))
		{
			return false;
		}
		if(!Write(inVal.isLock))
		{
			return false;
		}
		return true;
	}
	public bool Write(SkillForMobile[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Nine fields. playerName, with length 26, is second after floor, and playerJob is last.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref OccupantInfoInTower outVal)
	{
		Read( inByteArray, inLen, ref outVal.floor );
		Read( inByteArray, inLen, 26, ref outVal.playerName );
		Read( inByteArray, inLen, ref outVal.playerUID );
		Read( inByteArray, inLen, ref outVal.playerLevel );
		Read( inByteArray, inLen, ref outVal.playerFight );
		Read( inByteArray, inLen, ref outVal.remainTime );
		Read( inByteArray, inLen, ref outVal.protectEndTime );
		Read( inByteArray, inLen, ref outVal.pvpEnergyNum );
		Read( inByteArray, inLen, ref outVal.playerJob );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref OccupantInfoInTower[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Same nine fields and the same 26 for playerName. The first failing field returns false.
	/// </summary>
	public bool Write(OccupantInfoInTower inVal)
	{
		if(!Write(inVal.floor))
		{
			return false;
		}
		if(!Write(26,inVal.playerName))
		{
			return false;
		}
		if(!Write(inVal.playerUID))
		{
			return false;
		}
		if(!Write(inVal.playerLevel))
		{
			return false;
		}
		if(!Write(inVal.playerFight))
		{
			return false;
		}
		if(!Write(inVal.remainTime))
		{
			return false;
		}
		if(!Write(inVal.protectEndTime))
		{
			return false;
		}
		if(!Write(inVal.pvpEnergyNum))
		{
			return false;
		}
		if(!Write(inVal.playerJob))
		{
			return false;
		}
		return true;
	}
	public bool Write(OccupantInfoInTower[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// A single field, excelVal, read through the overload for its type.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref ItemExcelInfo_CSharp outVal)
	{
		Read( inByteArray, inLen, ref outVal.excelVal );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref ItemExcelInfo_CSharp[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Returns whatever excelVal's Write reports, as true or false.
	/// </summary>
	public bool Write(ItemExcelInfo_CSharp inVal)
	{
		if(!Write(inVal.excelVal))
		{
			return false;
		}
		return true;
	}
	public bool Write(ItemExcelInfo_CSharp[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// itemID, then itemNum.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref PlayerQteReward outVal)
	{
		Read( inByteArray, inLen, ref outVal.itemID );
		Read( inByteArray, inLen, ref outVal.itemNum );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref PlayerQteReward[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Writes itemID and then itemNum. A failure on itemID skips itemNum.
	/// </summary>
	public bool Write(PlayerQteReward inVal)
	{
		if(!Write(inVal.itemID))
		{
			return false;
		}
		if(!Write(inVal.itemNum))
		{
			return false;
		}
		return true;
	}
	public bool Write(PlayerQteReward[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// bigMapID, inviteType, then teamID, with no strings.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref CliChatInfo_JoinCopy outVal)
	{
		Read( inByteArray, inLen, ref outVal.bigMapID );
		Read( inByteArray, inLen, ref outVal.inviteType );
		Read( inByteArray, inLen, ref outVal.teamID );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref CliChatInfo_JoinCopy[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// The same three fields in the same order. The first false is returned.
	/// </summary>
	public bool Write(CliChatInfo_JoinCopy inVal)
	{
		if(!Write(inVal.bigMapID))
		{
			return false;
		}
		if(!Write(inVal.inviteType))
		{
			return false;
		}
		if(!Write(inVal.teamID))
		{
			return false;
		}
		return true;
	}
	public bool Write(CliChatInfo_JoinCopy[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// itemDB1 and then additionInfo1, each read through the overload for its own type.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref CliChatInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.itemDB1 );
		Read( inByteArray, inLen, ref outVal.additionInfo1 );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref CliChatInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// itemDB1 must be written before additionInfo1 to match the Read overload.
	/// </summary>
	public bool Write(CliChatInfo inVal)
	{
		if(!Write(inVal.itemDB1))
		{
			return false;
		}
		if(!Write(inVal.additionInfo1))
		{
			return false;
		}
		return true;
	}
	public bool Write(CliChatInfo[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Seven fields. stones and itemAttach go through the overloads for their declared types, and
	/// if those are array overloads, their element counts come from the arrays already in outVal.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref ItemInMsg_CSharp outVal)
	{
		Read( inByteArray, inLen, ref outVal.itemUID );
		Read( inByteArray, inLen, ref outVal.itemType );
		Read( inByteArray, inLen, ref outVal.itemLev );
		Read( inByteArray, inLen, ref outVal.stones );
		Read( inByteArray, inLen, ref outVal.itemAttach );
		Read( inByteArray, inLen, ref outVal.itemDurableOrNum );
		Read( inByteArray, inLen, ref outVal.itemFlags );
		return true;
	}
	public bool Read(byte[] inByteArray, int inLen, ref ItemInMsg_CSharp[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
	/// <summary>
	/// Same seven fields in Read order. Returns false at the first failing field, and the later
	/// fields are then not attempted.
	/// </summary>
	public bool Write(ItemInMsg_CSharp inVal)
	{
		if(!Write(inVal.itemUID))
		{
			return false;
		}
		if(!Write(inVal.itemType))
		{
			return false;
		}
		if(!Write(inVal.itemLev))
		{
			return false;
		}
		if(!Write(inVal.stones))
		{
			return false;
		}
		if(!Write(inVal.itemAttach))
		{
			return false;
		}
		if(!Write(inVal.itemDurableOrNum))
		{
			return false;
		}
		if(!Write(inVal.itemFlags))
		{
			return false;
		}
		return true;
	}
	public bool Write(ItemInMsg_CSharp[] inVal)
	{
		for(int i=0;i<inVal.Length;i++)
		{
			if(!Write(inVal[i]))
			{
			return false;
			}
		}
		return true;
	}
	/// <summary>
	/// Two fields: itemType, then itemNum.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref ItemNotiInfo outVal)
	{
		Read( inByteArray, inLen, ref outVal.itemType );
		Read( inByteArray, inLen, ref outVal.itemNum );
		return true;
	}
	/// <summary>
	/// Fills every presized slot in index order. The return is true even for an empty array.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref ItemNotiInfo[] outVal)
	{
		for(int i=0;i<outVal.Length;i++)
		{
			Read(inByteArray,inLen,ref outVal[i]);
		}
		return true;
	}
}
