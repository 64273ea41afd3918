public partial class MsgHead
{
    /// <summary>
    /// Fills an array the caller has already allocated. The element count comes from outVal.Length
    /// and not from the bytes, so the caller must know how many entries to expect before calling. A
    /// three-element array, for example, causes three single-element reads in index order. An empty
    /// array reads nothing and returns true. A null array throws when .Length is evaluated.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref FindUnionNameByUnionIDResStruct[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            // Passing ref outVal[index] lets the single-element overload fill the array slot
            // directly, so no copy has to be stored back afterwards.
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        // The results of the element reads are not inspected, so this returns true for any input
        // that gets this far without throwing.
        return true;
    }
    
    /// <summary>
    /// Serializes the union name first and the union ID second. The fields carry no markers of
    /// their own here, so this order alone ties each value to its field, and any reader of this
    /// layout has to consume them in the same sequence.
    /// </summary>
    public bool Write( FindUnionNameByUnionIDResStruct inVal )
    {		
    	// The leading 26 selects the Write overload that takes a number along with the string.
    	// Every name field in this class passes 26 on both its read side and its write side, and
    	// the two sides must keep using the same value.
    	if ( !Write( 26, inVal.unionName ) )
    	{
    		// Returning at the first failed field means later fields are never attempted. Nothing
    		// here undoes what the earlier Write calls already did.
    		return false;
    	}
    	if ( !Write( inVal.unionID ) )
    	{
    		return false;
    	}
    	// Reached only when both field writes reported success.
    	return true;
    }
    /// <summary>
    /// Writes elements in index order and stops at the first failure. With four elements and
    /// element 2 failing, elements 0 and 1 are fully written, element 2 is partly written, element
    /// 3 is not attempted, and the method returns false. No element count is written before the
    /// elements, so the reading side must get the length some other way.
    /// </summary>
    public bool Write( FindUnionNameByUnionIDResStruct[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        // An empty array falls straight through to here, so it counts as a successful write of
        // zero elements.
        return true;
    }
    /// <summary>
    /// Reads the three fields in exactly the order Write(CrystalGatherCrystalInfo) emits them.
    /// Reordering either side alone would put each value into the wrong field.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref CrystalGatherCrystalInfo outVal )
    {
    	// Every call receives the same buffer and length but no offset. Progress through the
    	// buffer must therefore be kept by the class between calls, and that shared position is
    	// why the order of these calls matters.
    	Read(inByteArray, inLen, ref outVal.crystalTypeID );
    	Read(inByteArray, inLen, ref outVal.crystalInsID );
    	Read(inByteArray, inLen, ref outVal.dropPos );
        // The return values of the field reads are discarded, so running past inLen does not show
        // up in this method's result.
        return true;
    }
    /// <summary>
    /// Follows the same sizing rule as the other array readers: the caller decides the count
    /// through outVal.Length.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref CrystalGatherCrystalInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Emits crystalTypeID, crystalInsID and dropPos in the order Read(CrystalGatherCrystalInfo)
    /// consumes them.
    /// </summary>
    public bool Write( CrystalGatherCrystalInfo inVal )
    {		
    	// If this first field fails, neither crystalInsID nor dropPos is attempted, and false goes
    	// back to the caller.
    	if ( !Write( inVal.crystalTypeID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalInsID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.dropPos ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// If any element fails, the whole array write reports false, even though earlier elements have
    /// already been handed to Write.
    /// </summary>
    public bool Write( CrystalGatherCrystalInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads six fields in a fixed sequence from lineID to crystalGatherLeftTick, each one
    /// continuing from where the previous read stopped.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref PlayerCrystalGatherInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.lineID );
    	Read(inByteArray, inLen, ref outVal.playerID );
    	Read(inByteArray, inLen, ref outVal.gatherMode );
    	Read(inByteArray, inLen, ref outVal.crystalGatherLeftTimes );
    	Read(inByteArray, inLen, ref outVal.crystalGatherTgtID );
    	Read(inByteArray, inLen, ref outVal.crystalGatherLeftTick );
        return true;
    }
    /// <summary>
    /// The elements must already exist in outVal, because only outVal.Length decides how many
    /// structs are read.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref PlayerCrystalGatherInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Mirrors the six-field order of Read(PlayerCrystalGatherInfo). If gatherMode fails, for
    /// example, lineID and playerID have already been passed to Write, the last three fields are
    /// skipped, and the method returns false.
    /// </summary>
    public bool Write( PlayerCrystalGatherInfo inVal )
    {		
    	if ( !Write( inVal.lineID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.playerID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.gatherMode ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalGatherLeftTimes ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalGatherTgtID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalGatherLeftTick ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Stops at the first element that fails and returns false, so any later elements are never
    /// written.
    /// </summary>
    public bool Write( PlayerCrystalGatherInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Mixes numeric fields with one name. The name read takes 26 before the ref argument, while
    /// the write side passes 26 as its first argument, and both numbers must stay equal.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ActivityFightInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.resInsUID );
    	// resInsName sits between resInsUID and resValue in both directions. Moving it on one side
    	// only would misalign resValue and resPercent.
    	Read(inByteArray, inLen, 26, ref outVal.resInsName );
    	Read(inByteArray, inLen, ref outVal.resValue );
    	Read(inByteArray, inLen, ref outVal.resPercent );
        return true;
    }
    /// <summary>
    /// Same caller-sized loop as the other array readers; an empty array performs no reads.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ActivityFightInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the four fields in the same order Read(ActivityFightInfo) uses, leaving on the first
    /// failure.
    /// </summary>
    public bool Write( ActivityFightInfo inVal )
    {		
    	if ( !Write( inVal.resInsUID ) )
    	{
    		return false;
    	}
    	// Uses the same 26 as the read side for resInsName.
    	if ( !Write( 26, inVal.resInsName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.resValue ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.resPercent ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Element writes happen in index order, so a failure partway leaves a prefix of the array
    /// already written.
    /// </summary>
    public bool Write( ActivityFightInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads sixteen fields in a fixed order. The last three are passed by ref to whichever
    /// overload matches their declared types. If those types are arrays, the array readers here
    /// loop over their existing Length, so those fields need the right sizes before this call.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref GoldenHallInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.guardUnionID );
    	// guardUnionName is the only length-qualified field in this struct and uses the same 26 as
    	// the write side.
    	Read(inByteArray, inLen, 26, ref outVal.guardUnionName );
    	Read(inByteArray, inLen, ref outVal.occupyStTime );
    	Read(inByteArray, inLen, ref outVal.stateEndTime );
    	Read(inByteArray, inLen, ref outVal.curState );
    	Read(inByteArray, inLen, ref outVal.crystalHPMax );
    	Read(inByteArray, inLen, ref outVal.goldenGuardAtkNum );
    	Read(inByteArray, inLen, ref outVal.guardUnionLevel );
    	Read(inByteArray, inLen, ref outVal.inFightingGuardNum );
    	Read(inByteArray, inLen, ref outVal.inFightingAtkerNum );
    	Read(inByteArray, inLen, ref outVal.inFightUnionNum );
    	Read(inByteArray, inLen, ref outVal.crystalHP );
    	Read(inByteArray, inLen, ref outVal.crystalAngry );
    	// The three rank-info fields come last, after all scalar state, in the same order
    	// Write(GoldenHallInfo) sends them.
    	Read(inByteArray, inLen, ref outVal.guardPlayerRankInfo );
    	Read(inByteArray, inLen, ref outVal.atkPlayerRankInfo );
    	Read(inByteArray, inLen, ref outVal.unionRankInfo );
        return true;
    }
    /// <summary>
    /// Each GoldenHallInfo element is read in turn. If its nested rank-info fields are arrays,
    /// their sizes must be set before this loop runs.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref GoldenHallInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the sixteen fields in read order. A failure at crystalHP, the twelfth field, means
    /// the first eleven have already been passed to Write and the remaining four are skipped.
    /// </summary>
    public bool Write( GoldenHallInfo inVal )
    {		
    	if ( !Write( inVal.guardUnionID ) )
    	{
    		return false;
    	}
    	if ( !Write( 26, inVal.guardUnionName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.occupyStTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.stateEndTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.curState ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalHPMax ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.goldenGuardAtkNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.guardUnionLevel ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.inFightingGuardNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.inFightingAtkerNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.inFightUnionNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalHP ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.crystalAngry ) )
    	{
    		return false;
    	}
    	// The nested fields use the same early exit, so a failure inside one of their writes
    	// returns false here before the next field is attempted.
    	if ( !Write( inVal.guardPlayerRankInfo ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.atkPlayerRankInfo ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.unionRankInfo ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Returns false at the first GoldenHallInfo that fails to write.
    /// </summary>
    public bool Write( GoldenHallInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads four fields, from getCoinNum to result, in the order Write(GoldenHandResStruct)
    /// produces them.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref GoldenHandResStruct outVal )
    {
    	Read(inByteArray, inLen, ref outVal.getCoinNum );
    	Read(inByteArray, inLen, ref outVal.costCrystal );
    	Read(inByteArray, inLen, ref outVal.critRate );
    	Read(inByteArray, inLen, ref outVal.result );
        return true;
    }
    /// <summary>
    /// The caller sizes outVal; one struct is read per existing slot.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref GoldenHandResStruct[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Stops at the first failing field, so a failure on costCrystal leaves critRate and result
    /// unwritten.
    /// </summary>
    public bool Write( GoldenHandResStruct inVal )
    {		
    	if ( !Write( inVal.getCoinNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.costCrystal ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.critRate ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.result ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// An empty array writes nothing and reports success.
    /// </summary>
    public bool Write( GoldenHandResStruct[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Shares its first three fields and their order with ActivityFightInfo but ends with isCrit
    /// instead of resPercent. The two types have separate overloads, so either one can change
    /// without affecting the other.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref GoldenHallThunderDmgInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.resInsUID );
    	// The name is read with 26, matching the write side.
    	Read(inByteArray, inLen, 26, ref outVal.resInsName );
    	Read(inByteArray, inLen, ref outVal.resValue );
    	Read(inByteArray, inLen, ref outVal.isCrit );
        return true;
    }
    /// <summary>
    /// Reads as many GoldenHallThunderDmgInfo entries as outVal already holds.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref GoldenHallThunderDmgInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes resInsUID, resInsName, resValue and isCrit in that order, matching the read side.
    /// </summary>
    public bool Write( GoldenHallThunderDmgInfo inVal )
    {		
    	if ( !Write( inVal.resInsUID ) )
    	{
    		return false;
    	}
    	// The length argument must stay 26 to match Read(GoldenHallThunderDmgInfo).
    	if ( !Write( 26, inVal.resInsName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.resValue ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.isCrit ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Early exit on the first failed element, as in the other array writers.
    /// </summary>
    public bool Write( GoldenHallThunderDmgInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads seven fields, three of them strings with different length arguments: 60 for
    /// accountName, 26 for roleName and 64 for clientIP. Each number must match the one used on the
    /// write side for the same field.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MuxLogBase outVal )
    {
    	Read(inByteArray, inLen, ref outVal.id );
    	Read(inByteArray, inLen, ref outVal.accountUid );
    	// accountName takes 60 rather than the 26 used for the role name, so the two name fields
    	// cannot share a length argument.
    	Read(inByteArray, inLen, 60, ref outVal.accountName );
    	Read(inByteArray, inLen, ref outVal.roleUid );
    	Read(inByteArray, inLen, 26, ref outVal.roleName );
    	// clientIP uses 64, the largest length argument in this struct.
    	Read(inByteArray, inLen, 64, ref outVal.clientIP );
    	Read(inByteArray, inLen, ref outVal.actionTime );
        return true;
    }
    /// <summary>
    /// Used wherever several base log records are read in a row; the count comes from
    /// outVal.Length.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MuxLogBase[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the seven fields in read order. Each string passes the same length argument its Read
    /// uses.
    /// </summary>
    public bool Write( MuxLogBase inVal )
    {		
    	if ( !Write( inVal.id ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.accountUid ) )
    	{
    		return false;
    	}
    	// 60 here pairs with the 60 in Read(MuxLogBase) for accountName.
    	if ( !Write( 60, inVal.accountName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.roleUid ) )
    	{
    		return false;
    	}
    	if ( !Write( 26, inVal.roleName ) )
    	{
    		return false;
    	}
    	// 64 here pairs with the 64 used when clientIP is read.
    	if ( !Write( 64, inVal.clientIP ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.actionTime ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// A failure on any element returns false immediately.
    /// </summary>
    public bool Write( MuxLogBase[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// logbase is read first through its own overload, so every one of its fields comes before
    /// changeType in the byte order.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MuxLogAccountChangeRecord outVal )
    {
    	Read(inByteArray, inLen, ref outVal.logbase );
    	Read(inByteArray, inLen, ref outVal.changeType );
        return true;
    }
    /// <summary>
    /// The caller must preallocate outVal; the loop reads one record per slot.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MuxLogAccountChangeRecord[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// logbase goes through its own Write overload first. If any field inside it fails, false is
    /// returned before changeType is attempted.
    /// </summary>
    public bool Write( MuxLogAccountChangeRecord inVal )
    {		
    	if ( !Write( inVal.logbase ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.changeType ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Writes records in index order and stops at the first that fails.
    /// </summary>
    public bool Write( MuxLogAccountChangeRecord[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Begins with the nested logbase, whose fields come first, then reads six bag-change fields in
    /// the order the write side emits them.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MuxLogRoleBagChangeRecord outVal )
    {
    	Read(inByteArray, inLen, ref outVal.logbase );
    	Read(inByteArray, inLen, ref outVal.propType );
    	Read(inByteArray, inLen, ref outVal.incDecFlag );
    	Read(inByteArray, inLen, ref outVal.changeNum );
    	Read(inByteArray, inLen, ref outVal.triggerType );
    	Read(inByteArray, inLen, ref outVal.finalNum );
    	Read(inByteArray, inLen, ref outVal.extParam );
        return true;
    }
    /// <summary>
    /// Reads one bag-change record per existing element of outVal.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MuxLogRoleBagChangeRecord[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Same order as Read(MuxLogRoleBagChangeRecord): logbase, then propType through extParam. The
    /// first failure skips everything after it.
    /// </summary>
    public bool Write( MuxLogRoleBagChangeRecord inVal )
    {		
    	if ( !Write( inVal.logbase ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.propType ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.incDecFlag ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.changeNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.triggerType ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.finalNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.extParam ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// A failing record returns false, and later records are not attempted.
    /// </summary>
    public bool Write( MuxLogRoleBagChangeRecord[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads five fields. content takes 210, the largest length argument in this file, and the
    /// write side must use the same 210.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref PlayerFeedBackMsg outVal )
    {
    	Read(inByteArray, inLen, ref outVal.id );
    	Read(inByteArray, inLen, 60, ref outVal.accountName );
    	Read(inByteArray, inLen, 26, ref outVal.roleName );
    	Read(inByteArray, inLen, ref outVal.sendTime );
    	Read(inByteArray, inLen, 210, ref outVal.content );
        return true;
    }
    /// <summary>
    /// Array length sets the number of feedback messages read.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref PlayerFeedBackMsg[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the fields in read order. accountName uses 60 and roleName uses 26, the same values
    /// MuxLogBase uses for its fields with those names.
    /// </summary>
    public bool Write( PlayerFeedBackMsg inVal )
    {		
    	if ( !Write( inVal.id ) )
    	{
    		return false;
    	}
    	if ( !Write( 60, inVal.accountName ) )
    	{
    		return false;
    	}
    	if ( !Write( 26, inVal.roleName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.sendTime ) )
    	{
    		return false;
    	}
    	// 210 pairs with the read-side value for content.
    	if ( !Write( 210, inVal.content ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Stops at the first feedback message that fails to write.
    /// </summary>
    public bool Write( PlayerFeedBackMsg[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Unlike most structs here, this one starts with a string: activeCode is read with 16,
    /// followed by generatedTime, usedAccount with 60, and usedTime.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ActiveCodeData outVal )
    {
    	Read(inByteArray, inLen, 16, ref outVal.activeCode );
    	Read(inByteArray, inLen, ref outVal.generatedTime );
    	Read(inByteArray, inLen, 60, ref outVal.usedAccount );
    	Read(inByteArray, inLen, ref outVal.usedTime );
        return true;
    }
    /// <summary>
    /// Reads one ActiveCodeData per preallocated slot.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ActiveCodeData[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes activeCode with 16 and usedAccount with 60, matching Read(ActiveCodeData) in both
    /// order and length arguments.
    /// </summary>
    public bool Write( ActiveCodeData inVal )
    {		
    	if ( !Write( 16, inVal.activeCode ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.generatedTime ) )
    	{
    		return false;
    	}
    	if ( !Write( 60, inVal.usedAccount ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.usedTime ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Returns false at the first element whose write fails.
    /// </summary>
    public bool Write( ActiveCodeData[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads eight fields, from lastComTowerNum to oneButton_TowerNum, in the order
    /// Write(PlayerTowerInfo) uses.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref PlayerTowerInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.lastComTowerNum );
    	Read(inByteArray, inLen, ref outVal.nextOneButtonTime );
    	Read(inByteArray, inLen, ref outVal.totalOfOccupyTowerTime );
    	Read(inByteArray, inLen, ref outVal.lastOccTowerNum );
    	Read(inByteArray, inLen, ref outVal.nextChallengeTime );
    	Read(inByteArray, inLen, ref outVal.nextResetChallengeTime );
    	Read(inByteArray, inLen, ref outVal.firstTimeLoginTime );
    	Read(inByteArray, inLen, ref outVal.oneButton_TowerNum );
        return true;
    }
    /// <summary>
    /// The loop count comes from outVal.Length only.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref PlayerTowerInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the eight tower fields in read order. If nextChallengeTime fails, for example, the
    /// four fields before it have been written and the three after it are skipped.
    /// </summary>
    public bool Write( PlayerTowerInfo inVal )
    {		
    	if ( !Write( inVal.lastComTowerNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.nextOneButtonTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.totalOfOccupyTowerTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.lastOccTowerNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.nextChallengeTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.nextResetChallengeTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.firstTimeLoginTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.oneButton_TowerNum ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Stops at the first failing element.
    /// </summary>
    public bool Write( PlayerTowerInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads five fields, starting with curActionPoint, in the order the write side emits them.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ActionPoint_CSharp outVal )
    {
    	Read(inByteArray, inLen, ref outVal.curActionPoint );
    	Read(inByteArray, inLen, ref outVal.nextAddOnePointTime );
    	Read(inByteArray, inLen, ref outVal.nextAddSixtyPointTime );
    	Read(inByteArray, inLen, ref outVal.addActionPointUseTimes );
    	Read(inByteArray, inLen, ref outVal.nextResetAddAPNumTime );
        return true;
    }
    /// <summary>
    /// Reads one ActionPoint_CSharp per existing element.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ActionPoint_CSharp[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the five fields in read order and leaves at the first failure.
    /// </summary>
    public bool Write( ActionPoint_CSharp inVal )
    {		
    	if ( !Write( inVal.curActionPoint ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.nextAddOnePointTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.nextAddSixtyPointTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.addActionPointUseTimes ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.nextResetAddAPNumTime ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// An empty array returns true without any writes.
    /// </summary>
    public bool Write( ActionPoint_CSharp[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Holds a single field, so the read makes just one call and still returns true without
    /// checking its result.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ClientSpace outVal )
    {
    	Read(inByteArray, inLen, ref outVal.cliSpace );
        return true;
    }
    /// <summary>
    /// One ClientSpace is read per slot in outVal.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref ClientSpace[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// With a single field, the result here is exactly the result of writing cliSpace.
    /// </summary>
    public bool Write( ClientSpace inVal )
    {		
    	if ( !Write( inVal.cliSpace ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Writes each ClientSpace in turn and returns false on the first failure.
    /// </summary>
    public bool Write( ClientSpace[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads nine fields. The position is read as X, then Y, then Z, and isToBorn comes last,
    /// matching Write(BasicMonsterInfo).
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref BasicMonsterInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.monsterTypeID );
    	Read(inByteArray, inLen, ref outVal.monsterRegion );
    	Read(inByteArray, inLen, ref outVal.monsterInsID );
    	Read(inByteArray, inLen, ref outVal.monsterHp );
    	Read(inByteArray, inLen, ref outVal.maxMonsterHp );
    	Read(inByteArray, inLen, ref outVal.monsterPosX );
    	Read(inByteArray, inLen, ref outVal.monsterPosY );
    	Read(inByteArray, inLen, ref outVal.monsterPosZ );
    	Read(inByteArray, inLen, ref outVal.isToBorn );
        return true;
    }
    /// <summary>
    /// Fills the caller-sized array one monster at a time.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref BasicMonsterInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the nine fields in read order. A failure on monsterPosY leaves monsterPosZ and
    /// isToBorn unwritten.
    /// </summary>
    public bool Write( BasicMonsterInfo inVal )
    {		
    	if ( !Write( inVal.monsterTypeID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterRegion ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterInsID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterHp ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.maxMonsterHp ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterPosX ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterPosY ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterPosZ ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.isToBorn ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Stops at the first monster that fails to write.
    /// </summary>
    public bool Write( BasicMonsterInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// basicMonsterInfo is read first, so all nine of its fields come before monsterMark.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MonsterInfoCliExt outVal )
    {
    	Read(inByteArray, inLen, ref outVal.basicMonsterInfo );
    	Read(inByteArray, inLen, ref outVal.monsterMark );
        return true;
    }
    /// <summary>
    /// Reads as many MonsterInfoCliExt entries as outVal holds.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MonsterInfoCliExt[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the nested basicMonsterInfo first. A failure in any of its nine fields returns false
    /// before monsterMark is written.
    /// </summary>
    public bool Write( MonsterInfoCliExt inVal )
    {		
    	if ( !Write( inVal.basicMonsterInfo ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.monsterMark ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Returns false at the first element that fails.
    /// </summary>
    public bool Write( MonsterInfoCliExt[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    /// <summary>
    /// Reads four fields, from attackerID to infoFlag, in write order.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref AttackInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.attackerID );
    	Read(inByteArray, inLen, ref outVal.attackTick );
    	Read(inByteArray, inLen, ref outVal.dmgVal );
    	Read(inByteArray, inLen, ref outVal.infoFlag );
        return true;
    }
    /// <summary>
    /// The element count is taken from the caller's array, not from the data.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref AttackInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes attackerID, attackTick, dmgVal and infoFlag in read order, stopping at the first
    /// failure.
    /// </summary>
    public bool Write( AttackInfo inVal )
    {		
    	if ( !Write( inVal.attackerID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.attackTick ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.dmgVal ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.infoFlag ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Writes in index order with early exit.
    /// </summary>
    public bool Write( AttackInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
	
	/// <summary>
	/// Reads three fields, from itemTypeID to needContribution, in the order the write side uses.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref MobileUnionShopItemInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.itemTypeID );
    	Read(inByteArray, inLen, ref outVal.itemNum );
    	Read(inByteArray, inLen, ref outVal.needContribution );
        return true;
    }
    /// <summary>
    /// Reads one shop item per preallocated slot.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionShopItemInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the three shop-item fields in read order, stopping at the first failure.
    /// </summary>
    public bool Write( MobileUnionShopItemInfo inVal )
    {		
    	if ( !Write( inVal.itemTypeID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.itemNum ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.needContribution ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Returns false at the first item that fails.
    /// </summary>
    public bool Write( MobileUnionShopItemInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// The union name comes first and is read with 26, followed by voiceGroupID.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionCreateInfo outVal )
    {
    	Read(inByteArray, inLen, 26, ref outVal.unionName );
    	Read(inByteArray, inLen, ref outVal.voiceGroupID );
        return true;
    }
    /// <summary>
    /// outVal.Length decides how many entries are read.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionCreateInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the name with the same 26 used on the read side, then voiceGroupID.
    /// </summary>
    public bool Write( MobileUnionCreateInfo inVal )
    {		
    	if ( !Write( 26, inVal.unionName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.voiceGroupID ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Stops at the first element that fails.
    /// </summary>
    public bool Write( MobileUnionCreateInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// lastUpdateTime comes before the item list. unionShopItems is passed by ref to the overload
    /// for its type; if that is the MobileUnionShopItemInfo[] reader, the list must already have
    /// its final length.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionShopInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.lastUpdateTime );
    	Read(inByteArray, inLen, ref outVal.unionShopItems );
        return true;
    }
    /// <summary>
    /// The outer count comes from this array, and any inner item counts come from each element's
    /// own preallocated list.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionShopInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes lastUpdateTime and then the whole unionShopItems field. A failure partway through the
    /// items returns false after the earlier items have been written.
    /// </summary>
    public bool Write( MobileUnionShopInfo inVal )
    {		
    	if ( !Write( inVal.lastUpdateTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.unionShopItems ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Returns false at the first shop that fails.
    /// </summary>
    public bool Write( MobileUnionShopInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// The fight flag comes first here, ahead of roleUID, and isBuffBuyed comes last. Both
    /// directions must keep this order.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberBossFightInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.isInFighting );
    	Read(inByteArray, inLen, ref outVal.roleUID );
    	Read(inByteArray, inLen, ref outVal.isBuffBuyed );
        return true;
    }
    /// <summary>
    /// Reads one member record per existing slot.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionMemberBossFightInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes isInFighting, roleUID and isBuffBuyed in read order.
    /// </summary>
    public bool Write( MobileUnionMemberBossFightInfo inVal )
    {		
    	if ( !Write( inVal.isInFighting ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.roleUID ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.isBuffBuyed ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Early exit at the first failing member.
    /// </summary>
    public bool Write( MobileUnionMemberBossFightInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Reads fourteen fields, three of them union names read with 26. Each name directly follows
    /// its ID: firstUnionID then firstUnionName, secondUnionID then secondUnionName, occupyUnionID
    /// then occupyUnionName.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionSingleManorInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.manorId );
    	Read(inByteArray, inLen, ref outVal.manorState );
    	Read(inByteArray, inLen, ref outVal.firstUnionID );
    	Read(inByteArray, inLen, 26, ref outVal.firstUnionName );
    	Read(inByteArray, inLen, ref outVal.secondUnionID );
    	Read(inByteArray, inLen, 26, ref outVal.secondUnionName );
    	Read(inByteArray, inLen, ref outVal.firstUnionTotalScore );
    	Read(inByteArray, inLen, ref outVal.secondUnionTotalScore );
    	Read(inByteArray, inLen, ref outVal.fightStateCountdownTime );
    	Read(inByteArray, inLen, ref outVal.occupyUnionID );
    	Read(inByteArray, inLen, 26, ref outVal.occupyUnionName );
    	Read(inByteArray, inLen, ref outVal.occupyLeftTime );
    	Read(inByteArray, inLen, ref outVal.openState );
    	Read(inByteArray, inLen, ref outVal.currentBidUnionCount );
        return true;
    }
    /// <summary>
    /// Reads one manor per preallocated slot.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionSingleManorInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the fourteen manor fields in read order. If secondUnionName fails, the first five
    /// have already been written and the remaining nine are skipped.
    /// </summary>
    public bool Write( MobileUnionSingleManorInfo inVal )
    {		
    	if ( !Write( inVal.manorId ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.manorState ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.firstUnionID ) )
    	{
    		return false;
    	}
    	if ( !Write( 26, inVal.firstUnionName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.secondUnionID ) )
    	{
    		return false;
    	}
    	if ( !Write( 26, inVal.secondUnionName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.firstUnionTotalScore ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.secondUnionTotalScore ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.fightStateCountdownTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.occupyUnionID ) )
    	{
    		return false;
    	}
    	// The third name field uses the same 26 as the other two.
    	if ( !Write( 26, inVal.occupyUnionName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.occupyLeftTime ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.openState ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.currentBidUnionCount ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Stops at the first manor that fails.
    /// </summary>
    public bool Write( MobileUnionSingleManorInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        return true;
    }
    
    /// <summary>
    /// Reads unionID, unionName with 26, bidUnionMoney and bidTime in write order.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionBidInfo outVal )
    {
    	Read(inByteArray, inLen, ref outVal.unionID );
    	Read(inByteArray, inLen, 26, ref outVal.unionName );
    	Read(inByteArray, inLen, ref outVal.bidUnionMoney );
    	Read(inByteArray, inLen, ref outVal.bidTime );
        return true;
    }
    /// <summary>
    /// outVal.Length decides how many bids are read.
    /// </summary>
    public bool Read(byte[] inByteArray, int inLen, ref MobileUnionBidInfo[] outVal )
    {
        for( int index = 0; index < outVal.Length; index++ )
        {
            Read( inByteArray, inLen, ref outVal[index] );
        }
            
        return true;
    }
    
    /// <summary>
    /// Writes the four bid fields in read order. The name uses 26, as it does on the read side.
    /// </summary>
    public bool Write( MobileUnionBidInfo inVal )
    {		
    	if ( !Write( inVal.unionID ) )
    	{
    		return false;
    	}
    	if ( !Write( 26, inVal.unionName ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.bidUnionMoney ) )
    	{
    		return false;
    	}
    	if ( !Write( inVal.bidTime ) )
    	{
    		return false;
    	}
    	return true;
    }
    /// <summary>
    /// Writes bids in index order and returns false at the first failure.
    /// </summary>
    public bool Write( MobileUnionBidInfo[] inVal )
    {
        for( int index = 0; index < inVal.Length; index++ )
        {
            if( false == Write( inVal[index] ) )
            {
                return false;
            }
        }
        // Reached only when every bid has written successfully, including the case of an empty
        // array.
        return true;
    }
}
