/*
 * Converts a set of game records to and from the message byte stream. Each record type below gets
 * a Read overload that fills its fields in place from the buffer and a Write overload that emits
 * the same fields in the same order, plus array overloads that loop over the element overloads.
 * The per-field Read and Write calls go to other overloads of this class, chosen by each field's
 * type, so a field that is itself a record or an array goes through the matching overload. Reading
 * and writing agree on the layout only while the field order and the fixed string lengths match on
 * both sides. Write returns false at the first field that fails, while Read returns true once
 * every field read has run.
 */
using System.Net.Sockets;

public partial class MsgHead 
{
	
	#region struct QualifyingChallengeRecord
	
	/// <summary>
	/// Fills outVal in place through ref, one field at a time, in the same order that
	/// Write(QualifyingChallengeRecord) emits them. No offset is passed, so each call picks up
	/// where the one before it stopped, and the calls must stay in this order. The results of the
	/// field reads are not checked; the method returns true after all ten have run.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref QualifyingChallengeRecord outVal)
	{
		Read(inByteArray, inLen, ref outVal.challengeSuccess);
		Read(inByteArray, inLen, ref outVal.challengeChangedRank);
		Read(inByteArray, inLen, ref outVal.challengeTime);
		Read(inByteArray, inLen, ref outVal.targetRoleId);
		// 26 is the fixed length passed to the string reader for targetName. It has to equal the
		// 26 given to Write so that targetClass and the fields after it line up.
		Read(inByteArray, inLen, 26, ref outVal.targetName);
		Read(inByteArray, inLen, ref outVal.targetClass);
		Read(inByteArray, inLen, ref outVal.targetLevel);
		Read(inByteArray, inLen, ref outVal.targetType);
		Read(inByteArray, inLen, ref outVal.activeChallenge);
		Read(inByteArray, inLen, ref outVal.targetVipLev);
		return true;
	}
	
	/// <summary>
	/// Reads exactly outVal.Length records, so the caller must allocate the array at the size the
	/// message carries. A zero-length array reads nothing and returns true, and a null array throws
	/// on the Length access. Passing ref outVal[i] fills each element in place instead of filling a
	/// copy.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref QualifyingChallengeRecord []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}
	
	/// <summary>
	/// inVal is passed by value, so the method works on a copy. Fields are written in wire order,
	/// and the first failing Write ends the method with false. Fields after that point are not
	/// attempted; the ones before it have already been written.
	/// </summary>
	public bool Write(QualifyingChallengeRecord inVal)	
	{
		if( !Write(inVal.challengeSuccess) )
		{
			return false;
		}
		
		if( !Write(inVal.challengeChangedRank) )
		{
			return false;
		}
		
		if( !Write(inVal.challengeTime) )
		{
			return false;
		}
		
		if( !Write(inVal.targetRoleId) )
		{
			return false;
		}
		
		// The name is written with the same 26 the reader uses. Changing the width on one side
		// alone shifts every later field.
		if( !Write(26, inVal.targetName) )
		{
			return false;
		}
		
		if( !Write(inVal.targetClass) )
		{
			return false;
		}
		
		if( !Write(inVal.targetLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.targetType) )
		{
			return false;
		}
		
		if( !Write(inVal.activeChallenge) )
		{
			return false;
		}
		
		if( !Write(inVal.targetVipLev) )
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Stops at the first element whose Write fails. For example, with three records where the
	/// second one fails on its name, record 0 is fully written, record 1 is written up to
	/// targetRoleId, the method returns false, and record 2 is never touched. An empty array writes
	/// nothing and returns true.
	/// </summary>
	public bool Write(QualifyingChallengeRecord []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion
	#region struct QualifyingChallengeTarget
	
	/// <summary>
	/// Uses the same 26-wide name as the record above, but the fields around it differ: targetId
	/// leads, and rank, fighting power, type, VIP level and targetRobotDataId follow the name. This
	/// read order is the wire order.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref QualifyingChallengeTarget outVal)
	{
		Read(inByteArray, inLen, ref outVal.targetId);
		Read(inByteArray, inLen, 26, ref outVal.targetName);
		Read(inByteArray, inLen, ref outVal.targetClass);
		Read(inByteArray, inLen, ref outVal.targetLevel);
		Read(inByteArray, inLen, ref outVal.targetRank);
		Read(inByteArray, inLen, ref outVal.targetFightingCapable);
		Read(inByteArray, inLen, ref outVal.targetType);
		Read(inByteArray, inLen, ref outVal.targetVipLev);
		Read(inByteArray, inLen, ref outVal.targetRobotDataId);
		return true;
	}
	
	/// <summary>
	/// Follows the same contract as the other array readers: the element count is the length the
	/// caller gave the array, not a count read from the buffer.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref QualifyingChallengeTarget []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}
	
	/// <summary>
	/// Mirrors the read order of the target fields. Any reordering must be made in this method and
	/// in the reader together.
	/// </summary>
	public bool Write(QualifyingChallengeTarget inVal)	
	{
		if( !Write(inVal.targetId) )
		{
			return false;
		}
		
		if( !Write(26, inVal.targetName) )
		{
			return false;
		}
		
		if( !Write(inVal.targetClass) )
		{
			return false;
		}
		
		if( !Write(inVal.targetLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.targetRank) )
		{
			return false;
		}
		
		if( !Write(inVal.targetFightingCapable) )
		{
			return false;
		}
		
		if( !Write(inVal.targetType) )
		{
			return false;
		}
		
		if( !Write(inVal.targetVipLev) )
		{
			return false;
		}
		
		if( !Write(inVal.targetRobotDataId) )
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Writes targets in index order and returns false as soon as one of them fails.
	/// </summary>
	public bool Write(QualifyingChallengeTarget []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion
	#region struct FightingRankListItem
	
	/// <summary>
	/// The field sequence and the 26-wide roleName are the same as in the LevelRankListItem reader
	/// below. The two are separate overloads, so a layout change to one does not carry over to the
	/// other.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref FightingRankListItem outVal)
	{
		Read(inByteArray, inLen, ref outVal.roleId);
		Read(inByteArray, inLen, 26, ref outVal.roleName);
		Read(inByteArray, inLen, ref outVal.roleClass);
		Read(inByteArray, inLen, ref outVal.roleLevel);
		Read(inByteArray, inLen, ref outVal.roleRank);
		Read(inByteArray, inLen, ref outVal.FightingCapable);
		return true;
	}
	
	public bool Read(byte []inByteArray, int inLen, ref FightingRankListItem []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}
	
	/// <summary>
	/// Writes the six ranking fields in read order. FightingCapable comes last, so any earlier
	/// failure returns false before it is written.
	/// </summary>
	public bool Write(FightingRankListItem inVal)	
	{
		if( !Write(inVal.roleId) )
		{
			return false;
		}
		
		if( !Write(26, inVal.roleName) )
		{
			return false;
		}
		
		if( !Write(inVal.roleClass) )
		{
			return false;
		}
		
		if( !Write(inVal.roleLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.roleRank) )
		{
			return false;
		}
		
		if( !Write(inVal.FightingCapable) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(FightingRankListItem []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion
	#region struct LevelRankListItem
	
	/// <summary>
	/// Has the same field sequence as the FightingRankListItem reader. If the layout changes, each
	/// of the two must be edited on its own.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref LevelRankListItem outVal)
	{
		Read(inByteArray, inLen, ref outVal.roleId);
		Read(inByteArray, inLen, 26, ref outVal.roleName);
		Read(inByteArray, inLen, ref outVal.roleClass);
		Read(inByteArray, inLen, ref outVal.roleLevel);
		Read(inByteArray, inLen, ref outVal.roleRank);
		Read(inByteArray, inLen, ref outVal.FightingCapable);
		return true;
	}
	
	public bool Read(byte []inByteArray, int inLen, ref LevelRankListItem []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}
	
	/// <summary>
	/// Writes in the order the reader above consumes: id, 26-wide name, class, level, rank, then
	/// FightingCapable.
	/// </summary>
	public bool Write(LevelRankListItem inVal)	
	{
		if( !Write(inVal.roleId) )
		{
			return false;
		}
		
		if( !Write(26, inVal.roleName) )
		{
			return false;
		}
		
		if( !Write(inVal.roleClass) )
		{
			return false;
		}
		
		if( !Write(inVal.roleLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.roleRank) )
		{
			return false;
		}
		
		if( !Write(inVal.FightingCapable) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(LevelRankListItem []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion
	#region struct UnionRankListItem
	
	/// <summary>
	/// Union entries put unionRank before unionID, whereas the role lists start with the id. The
	/// writer below follows the same order, and 26 is the width of unionName.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref UnionRankListItem outVal)
	{
		Read(inByteArray, inLen, ref outVal.unionRank);
		Read(inByteArray, inLen, ref outVal.unionID);
		Read(inByteArray, inLen, 26, ref outVal.unionName);
		Read(inByteArray, inLen, ref outVal.fightingCapable);
		Read(inByteArray, inLen, ref outVal.memberNum);
		return true;
	}
	
	public bool Read(byte []inByteArray, int inLen, ref UnionRankListItem []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}
	
	/// <summary>
	/// Returns false at the first of the five fields that fails to write.
	/// </summary>
	public bool Write(UnionRankListItem inVal)	
	{
		if( !Write(inVal.unionRank) )
		{
			return false;
		}
		
		if( !Write(inVal.unionID) )
		{
			return false;
		}
		
		if( !Write(26, inVal.unionName) )
		{
			return false;
		}
		
		if( !Write(inVal.fightingCapable) )
		{
			return false;
		}
		
		if( !Write(inVal.memberNum) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(UnionRankListItem []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion
	#region struct NewRankListItemStruct
	
	/// <summary>
	/// id2 sits between id and the 26-wide name on the wire. It must be read even when a caller
	/// does not use it; otherwise name and every field after it would be taken from the wrong
	/// bytes.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref NewRankListItemStruct outVal)
	{
		Read(inByteArray, inLen, ref outVal.rank);
		Read(inByteArray, inLen, ref outVal.id);
		Read(inByteArray, inLen, ref outVal.id2);
		Read(inByteArray, inLen, 26, ref outVal.name);
		Read(inByteArray, inLen, ref outVal.job);
		Read(inByteArray, inLen, ref outVal.level);
		Read(inByteArray, inLen, ref outVal.fighting);
		Read(inByteArray, inLen, ref outVal.rankValue);
		Read(inByteArray, inLen, ref outVal.otherValue);
		return true;
	}
	
	public bool Read(byte []inByteArray, int inLen, ref NewRankListItemStruct []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}
	
	/// <summary>
	/// Emits the nine fields in the reader's order. rankValue and otherValue come last, after
	/// fighting.
	/// </summary>
	public bool Write(NewRankListItemStruct inVal)	
	{
		if( !Write(inVal.rank) )
		{
			return false;
		}
		
		if( !Write(inVal.id) )
		{
			return false;
		}
		
		if( !Write(inVal.id2) )
		{
			return false;
		}
		
		if( !Write(26, inVal.name) )
		{
			return false;
		}
		
		if( !Write(inVal.job) )
		{
			return false;
		}
		
		if( !Write(inVal.level) )
		{
			return false;
		}
		
		if( !Write(inVal.fighting) )
		{
			return false;
		}
		
		if( !Write(inVal.rankValue) )
		{
			return false;
		}
		
		if( !Write(inVal.otherValue) )
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// A false from any element stops the loop, so later entries in the list are not written.
	/// </summary>
	public bool Write(NewRankListItemStruct []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}
	
	#endregion

	#region struct VipData

	/// <summary>
	/// VipData has no fixed-width strings. Each field is read by the overload for its own type, so
	/// the number of bytes taken per field follows from the field types.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref VipData outVal)
	{
		Read(inByteArray, inLen, ref outVal.totalRecharge);
		Read(inByteArray, inLen, ref outVal.vipLevel);
		Read(inByteArray, inLen, ref outVal.vipLevelLastModifyTime);
		Read(inByteArray, inLen, ref outVal.getRewards);
		Read(inByteArray, inLen, ref outVal.getDailyRewards);
		Read(inByteArray, inLen, ref outVal.startVipLevelOfDailyRewards);
		Read(inByteArray, inLen, ref outVal.lastResetTime);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref VipData []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes seven fields and returns false on the first failure. startVipLevelOfDailyRewards and
	/// lastResetTime come last, so an earlier failure leaves them unwritten.
	/// </summary>
	public bool Write(VipData inVal)	
	{
		if( !Write(inVal.totalRecharge) )
		{
			return false;
		}
		
		if( !Write(inVal.vipLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.vipLevelLastModifyTime) )
		{
			return false;
		}
		
		if( !Write(inVal.getRewards) )
		{
			return false;
		}
		
		if( !Write(inVal.getDailyRewards) )
		{
			return false;
		}

		if( !Write(inVal.startVipLevelOfDailyRewards) )
		{
			return false;
		}
		
		if( !Write(inVal.lastResetTime) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(VipData []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct EscortData

	/// <summary>
	/// Reads fifteen fields in order, including unuseArg and unuseArg2. These two still occupy
	/// their place in the layout, so removing them here without the matching change in Write would
	/// misalign any data that follows this record.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref EscortData outVal)
	{
		Read(inByteArray, inLen, ref outVal.currentProgress);
		Read(inByteArray, inLen, ref outVal.currentEscortId);
		Read(inByteArray, inLen, ref outVal.successTotalCount);
		Read(inByteArray, inLen, ref outVal.failTotalCount);
		Read(inByteArray, inLen, ref outVal.cancelTotalCount);
		Read(inByteArray, inLen, ref outVal.crystalTotalCount);
		Read(inByteArray, inLen, ref outVal.plunderCount);
		Read(inByteArray, inLen, ref outVal.countLastResetTime);
		Read(inByteArray, inLen, ref outVal.progressLastResetTime);
		Read(inByteArray, inLen, ref outVal.progressRewardPickedInfos);
		Read(inByteArray, inLen, ref outVal.progressRewardId);
		Read(inByteArray, inLen, ref outVal.getEscortLevel);
		Read(inByteArray, inLen, ref outVal.isCrystalEscort);
		Read(inByteArray, inLen, ref outVal.unuseArg);
		Read(inByteArray, inLen, ref outVal.unuseArg2);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref EscortData []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// The write order matches the fifteen reads above one for one, ending with unuseArg and
	/// unuseArg2.
	/// </summary>
	public bool Write(EscortData inVal)	
	{
		if( !Write(inVal.currentProgress) )
		{
			return false;
		}
		
		if( !Write(inVal.currentEscortId) )
		{
			return false;
		}
		
		if( !Write(inVal.successTotalCount) )
		{
			return false;
		}
		
		if( !Write(inVal.failTotalCount) )
		{
			return false;
		}
		
		if( !Write(inVal.cancelTotalCount) )
		{
			return false;
		}

		if( !Write(inVal.crystalTotalCount) )
		{
			return false;
		}
		
		if( !Write(inVal.plunderCount) )
		{
			return false;
		}
		
		if( !Write(inVal.countLastResetTime) )
		{
			return false;
		}
		
		if( !Write(inVal.progressLastResetTime) )
		{
			return false;
		}
		
		if( !Write(inVal.progressRewardPickedInfos) )
		{
			return false;
		}
		
		if( !Write(inVal.progressRewardId) )
		{
			return false;
		}
		
		if( !Write(inVal.getEscortLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.isCrystalEscort) )
		{
			return false;
		}
		
		if( !Write(inVal.unuseArg) )
		{
			return false;
		}
		
		if( !Write(inVal.unuseArg2) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(EscortData []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct AbyssLevel

	/// <summary>
	/// Reads seven fields. abyssLevelID sits after the lock, pass and sweep fields rather than
	/// first, and isAddBuff closes the record.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref AbyssLevel outVal)
	{
		Read(inByteArray, inLen, ref outVal.isLock);
		Read(inByteArray, inLen, ref outVal.passLevelFightNum);
		Read(inByteArray, inLen, ref outVal.passLevelPlayerLevel);
		Read(inByteArray, inLen, ref outVal.canGetAward);
		Read(inByteArray, inLen, ref outVal.canSweep);
		Read(inByteArray, inLen, ref outVal.abyssLevelID);
		Read(inByteArray, inLen, ref outVal.isAddBuff);
		return true;
	}

	/// <summary>
	/// Fills as many AbyssLevel records as the caller's array already holds.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref AbyssLevel []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	public bool Write(AbyssLevel inVal)	
	{
		if( !Write(inVal.isLock) )
		{
			return false;
		}
		
		if( !Write(inVal.passLevelFightNum) )
		{
			return false;
		}
		
		if( !Write(inVal.passLevelPlayerLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.canGetAward) )
		{
			return false;
		}
		
		if( !Write(inVal.canSweep) )
		{
			return false;
		}

		if( !Write(inVal.abyssLevelID) )
		{
			return false;
		}
		
		if( !Write(inVal.isAddBuff) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(AbyssLevel []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct AbyssSys

	/// <summary>
	/// abyssLevel is read first, by the overload for its type. nextResetLevelTime, refreshLevelNum
	/// and isFirst are taken only after all of abyssLevel has been consumed.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref AbyssSys outVal)
	{
		Read(inByteArray, inLen, ref outVal.abyssLevel);
		Read(inByteArray, inLen, ref outVal.nextResetLevelTime);
		Read(inByteArray, inLen, ref outVal.refreshLevelNum);
		Read(inByteArray, inLen, ref outVal.isFirst);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref AbyssSys []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes abyssLevel through its own overload before the three scalar fields. A failure inside
	/// abyssLevel returns false before nextResetLevelTime is written.
	/// </summary>
	public bool Write(AbyssSys inVal)	
	{
		if( !Write(inVal.abyssLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.nextResetLevelTime) )
		{
			return false;
		}
		
		if( !Write(inVal.refreshLevelNum) )
		{
			return false;
		}
		
		if( !Write(inVal.isFirst) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(AbyssSys []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct HoleAttInMayaSys

	/// <summary>
	/// Reads a two-field pair: attribute, then attributeVal.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref HoleAttInMayaSys outVal)
	{
		Read(inByteArray, inLen, ref outVal.attribute);
		Read(inByteArray, inLen, ref outVal.attributeVal);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref HoleAttInMayaSys []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// The pair is written in the same order it is read. A failure on attribute skips attributeVal.
	/// </summary>
	public bool Write(HoleAttInMayaSys inVal)	
	{
		if( !Write(inVal.attribute) )
		{
			return false;
		}
		
		if( !Write(inVal.attributeVal) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(HoleAttInMayaSys []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct HoleInMayaSys

	/// <summary>
	/// Reads three fields in order: isLock, quality, attribute. attribute is read by the overload
	/// for its type.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref HoleInMayaSys outVal)
	{
		Read(inByteArray, inLen, ref outVal.isLock);
		Read(inByteArray, inLen, ref outVal.quality);
		Read(inByteArray, inLen, ref outVal.attribute);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref HoleInMayaSys []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Mirrors the three reads above.
	/// </summary>
	public bool Write(HoleInMayaSys inVal)	
	{
		if( !Write(inVal.isLock) )
		{
			return false;
		}
		
		if( !Write(inVal.quality) )
		{
			return false;
		}
		
		if( !Write(inVal.attribute) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(HoleInMayaSys []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct CacheAddMayaAtt

	/// <summary>
	/// Reads three fields in order: limbGroup, holeIdx, attribute. This record holds no strings, so
	/// its size follows from the three field types alone.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref CacheAddMayaAtt outVal)
	{
		Read(inByteArray, inLen, ref outVal.limbGroup);
		Read(inByteArray, inLen, ref outVal.holeIdx);
		Read(inByteArray, inLen, ref outVal.attribute);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref CacheAddMayaAtt []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes the same three fields in the same order and stops at the first failure.
	/// </summary>
	public bool Write(CacheAddMayaAtt inVal)	
	{
		if( !Write(inVal.limbGroup) )
		{
			return false;
		}
		
		if( !Write(inVal.holeIdx) )
		{
			return false;
		}
		
		if( !Write(inVal.attribute) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(CacheAddMayaAtt []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct LimbGroupInMayaSys

	/// <summary>
	/// The record consists only of holeList, so its layout is whatever the overload for holeList's
	/// type reads.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref LimbGroupInMayaSys outVal)
	{
		Read(inByteArray, inLen, ref outVal.holeList);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref LimbGroupInMayaSys []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Returns whatever the holeList write reports, as true or false.
	/// </summary>
	public bool Write(LimbGroupInMayaSys inVal)	
	{
		if( !Write(inVal.holeList) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(LimbGroupInMayaSys []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct MayaSys

	/// <summary>
	/// Reads the two nested parts first and the two free-quality counters after them. If limbGroup
	/// or cacheAddMayaAtt are arrays read by array overloads like the ones in this class, they must
	/// already be allocated at their wire length before this call, because those readers only fill
	/// existing elements.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref MayaSys outVal)
	{
		Read(inByteArray, inLen, ref outVal.limbGroup);
		Read(inByteArray, inLen, ref outVal.cacheAddMayaAtt);
		Read(inByteArray, inLen, ref outVal.alreadyUse_freeUpdateQualityNum);
		Read(inByteArray, inLen, ref outVal.nextUpdateTime_freeUpdateQualityNum);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref MayaSys []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes limbGroup and cacheAddMayaAtt before the two counters. A false from either nested
	/// part skips both counters.
	/// </summary>
	public bool Write(MayaSys inVal)	
	{
		if( !Write(inVal.limbGroup) )
		{
			return false;
		}
		
		if( !Write(inVal.cacheAddMayaAtt) )
		{
			return false;
		}
		
		if( !Write(inVal.alreadyUse_freeUpdateQualityNum) )
		{
			return false;
		}
		
		if( !Write(inVal.nextUpdateTime_freeUpdateQualityNum) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(MayaSys []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct RewardToReachLevel

	/// <summary>
	/// Holds one hasReceiveGift value per record. The number of records comes from the array the
	/// caller passes to the array overload below.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref RewardToReachLevel outVal)
	{
		Read(inByteArray, inLen, ref outVal.hasReceiveGift);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref RewardToReachLevel []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Passes the single flag through and returns false if its Write fails.
	/// </summary>
	public bool Write(RewardToReachLevel inVal)	
	{
		if( !Write(inVal.hasReceiveGift) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(RewardToReachLevel []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct SignDailySys

	/// <summary>
	/// Reads five fields: the receive count, the base-gift and VIP-gift fields, and the two reset
	/// times, in that order.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref SignDailySys outVal)
	{
		Read(inByteArray, inLen, ref outVal.alreadyReceiveNum);
		Read(inByteArray, inLen, ref outVal.alreadyReceiveBaseGift);
		Read(inByteArray, inLen, ref outVal.alreadyReceiveVipGift);
		Read(inByteArray, inLen, ref outVal.nextResetSignTime);
		Read(inByteArray, inLen, ref outVal.resetReceiveNumTime);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref SignDailySys []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes in the reader's order. resetReceiveNumTime is last, so any earlier failure leaves it
	/// unwritten.
	/// </summary>
	public bool Write(SignDailySys inVal)	
	{
		if( !Write(inVal.alreadyReceiveNum) )
		{
			return false;
		}
		
		if( !Write(inVal.alreadyReceiveBaseGift) )
		{
			return false;
		}
		
		if( !Write(inVal.alreadyReceiveVipGift) )
		{
			return false;
		}
		
		if( !Write(inVal.nextResetSignTime) )
		{
			return false;
		}
		
		if( !Write(inVal.resetReceiveNumTime) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(SignDailySys []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct GMQryRoleInfoRst_BasicInfo

	/// <summary>
	/// Reads roleName with width 26 and accountName with width 60. Both widths must match Write, or
	/// every field from job onward is misread. wingData and guardianData are read by the overloads
	/// for their own types, between union_enterleave_time and playerSeen.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref GMQryRoleInfoRst_BasicInfo outVal)
	{
		Read(inByteArray, inLen, ref outVal.srvGrpId);
		Read(inByteArray, inLen, ref outVal.roleUid);
		Read(inByteArray, inLen, 26, ref outVal.roleName);
		Read(inByteArray, inLen, 60, ref outVal.accountName);
		Read(inByteArray, inLen, ref outVal.job);
		Read(inByteArray, inLen, ref outVal.level);
		Read(inByteArray, inLen, ref outVal.exp);
		Read(inByteArray, inLen, ref outVal.goldNum);
		Read(inByteArray, inLen, ref outVal.redCrystal);
		Read(inByteArray, inLen, ref outVal.blueCrystal);
		Read(inByteArray, inLen, ref outVal.honoursNum);
		Read(inByteArray, inLen, ref outVal.knowledgeVal);
		Read(inByteArray, inLen, ref outVal.unionID);
		Read(inByteArray, inLen, ref outVal.union_enterleave_time);
		Read(inByteArray, inLen, ref outVal.wingData);
		Read(inByteArray, inLen, ref outVal.guardianData);
		Read(inByteArray, inLen, ref outVal.playerSeen);
		Read(inByteArray, inLen, ref outVal.totalOfLoginTime);
		Read(inByteArray, inLen, ref outVal.lastLogoutTime);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref GMQryRoleInfoRst_BasicInfo []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes nineteen fields in the reader's order, using the same widths of 26 and 60 for the two
	/// strings. A false from any field ends the method without writing the ones after it.
	/// </summary>
	public bool Write(GMQryRoleInfoRst_BasicInfo inVal)	
	{
		if( !Write(inVal.srvGrpId) )
		{
			return false;
		}
		
		if( !Write(inVal.roleUid) )
		{
			return false;
		}
		
		if( !Write(26, inVal.roleName) )
		{
			return false;
		}
		
		if( !Write(60, inVal.accountName) )
		{
			return false;
		}
		
		if( !Write(inVal.job) )
		{
			return false;
		}
		
		if( !Write(inVal.level) )
		{
			return false;
		}
		
		if( !Write(inVal.exp) )
		{
			return false;
		}
		
		if( !Write(inVal.goldNum) )
		{
			return false;
		}
		
		if( !Write(inVal.redCrystal) )
		{
			return false;
		}
		
		if( !Write(inVal.blueCrystal) )
		{
			return false;
		}
		
		if( !Write(inVal.honoursNum) )
		{
			return false;
		}
		
		if( !Write(inVal.knowledgeVal) )
		{
			return false;
		}
		
		if( !Write(inVal.unionID) )
		{
			return false;
		}
		
		if( !Write(inVal.union_enterleave_time) )
		{
			return false;
		}
		
		if( !Write(inVal.wingData) )
		{
			return false;
		}
		
		if( !Write(inVal.guardianData) )
		{
			return false;
		}
		
		if( !Write(inVal.playerSeen) )
		{
			return false;
		}
		
		if( !Write(inVal.totalOfLoginTime) )
		{
			return false;
		}
		
		if( !Write(inVal.lastLogoutTime) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(GMQryRoleInfoRst_BasicInfo []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct SingleEquipGatherData

	/// <summary>
	/// Reads currentLevel first, then angerSkills, attrs and pickRewardFlags, each through the
	/// overload for its type.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref SingleEquipGatherData outVal)
	{
		Read(inByteArray, inLen, ref outVal.currentLevel);
		Read(inByteArray, inLen, ref outVal.angerSkills);
		Read(inByteArray, inLen, ref outVal.attrs);
		Read(inByteArray, inLen, ref outVal.pickRewardFlags);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref SingleEquipGatherData []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes the four fields in read order and returns false at the first failure.
	/// </summary>
	public bool Write(SingleEquipGatherData inVal)	
	{
		if( !Write(inVal.currentLevel) )
		{
			return false;
		}
		
		if( !Write(inVal.angerSkills) )
		{
			return false;
		}
		
		if( !Write(inVal.attrs) )
		{
			return false;
		}
		
		if( !Write(inVal.pickRewardFlags) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(SingleEquipGatherData []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct DBEquipGatherInfo

	/// <summary>
	/// Reads nRoleUid, then the default, set-index and selected-skill fields, and finally
	/// gatherSet. gatherSet is read by the overload for its type, which may be one of the record or
	/// array overloads in this class.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref DBEquipGatherInfo outVal)
	{
		Read(inByteArray, inLen, ref outVal.nRoleUid);
		Read(inByteArray, inLen, ref outVal.defaultSkillId);
		Read(inByteArray, inLen, ref outVal.selectSetIndex);
		Read(inByteArray, inLen, ref outVal.selectedSkillId);
		Read(inByteArray, inLen, ref outVal.gatherSet);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref DBEquipGatherInfo []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes gatherSet last, after the three skill and index fields.
	/// </summary>
	public bool Write(DBEquipGatherInfo inVal)	
	{
		if( !Write(inVal.nRoleUid) )
		{
			return false;
		}
		
		if( !Write(inVal.defaultSkillId) )
		{
			return false;
		}
		
		if( !Write(inVal.selectSetIndex) )
		{
			return false;
		}
		
		if( !Write(inVal.selectedSkillId) )
		{
			return false;
		}
		
		if( !Write(inVal.gatherSet) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(DBEquipGatherInfo []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct RoundValuableBoxForDailyTask

	/// <summary>
	/// Holds one canRev value per record. As with the other single-field records, a list of them
	/// gets its count from the caller's array.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref RoundValuableBoxForDailyTask outVal)
	{
		Read(inByteArray, inLen, ref outVal.canRev);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref RoundValuableBoxForDailyTask []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Returns false only if the canRev write fails.
	/// </summary>
	public bool Write(RoundValuableBoxForDailyTask inVal)	
	{
		if( !Write(inVal.canRev) )
		{
			return false;
		}
		return true;
	}
	
	public bool Write(RoundValuableBoxForDailyTask []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion

	#region struct DailyTaskStruct

	/// <summary>
	/// Reads taskID, challengeNum and curTaskStatus, in that order.
	/// </summary>
	public bool Read(byte []inByteArray, int inLen, ref DailyTaskStruct outVal)
	{
		Read(inByteArray, inLen, ref outVal.taskID);
		Read(inByteArray, inLen, ref outVal.challengeNum);
		Read(inByteArray, inLen, ref outVal.curTaskStatus);
		return true;
	}

	public bool Read(byte []inByteArray, int inLen, ref DailyTaskStruct []outVal)
	{
		for( int i = 0; i < outVal.Length; ++i )
		{
			Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	}

	/// <summary>
	/// Writes the three task fields in the same order as the reader.
	/// </summary>
	public bool Write(DailyTaskStruct inVal)	
	{
		if( !Write(inVal.taskID) )
		{
			return false;
		}
		
		if( !Write(inVal.challengeNum) )
		{
			return false;
		}
		
		if( !Write(inVal.curTaskStatus) )
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Writes tasks in index order. An empty array returns true without writing anything.
	/// </summary>
	public bool Write(DailyTaskStruct []inVal)	
	{
		for( int i = 0; i < inVal.Length; ++i )
		{
			if( !Write(inVal[i]) )
			{
				return false;
			}
		}
		
		return true;
	}

	#endregion
}
