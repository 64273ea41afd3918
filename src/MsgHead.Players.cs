public partial class MsgHead
{
    #region ItemNotiInfo 
    
    // write sequence auto
    public bool Write(
        ItemNotiInfo inVal)
    {
        // Writes itemType and then itemNum, each through the overload chosen by the field's type.
        // Write takes no buffer argument, so the destination and its position are state held
        // outside the arguments, and each call advances it. The first field that fails ends the
        // method with false, and any field written before it stays written.
        if( ! Write( inVal.itemType ) ) { return false; }
        if( ! Write( inVal.itemNum ) ) { return false; }

        return true;
    }

    public bool Write(
        ItemNotiInfo[] inVal)
    {
        // Elements are written in index order and no element count is written here, so the reader
        // must already know how many records follow. An empty array writes nothing and returns
        // true. A null array throws on Length.
        for( int i = 0; i < inVal.Length; ++i )
        {
            // The loop stops at the first element that fails. For example, with three items where
            // the second fails partway, item 0 is fully written, item 1 is partly written, item 2
            // is never touched, and false is returned.
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }
    
    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref MobilePickableItem outVal)
    {
        // The only field decoded is the nested resItemInfo, so this hands off to the overload for
        // that field's type. No offset is passed in, so the read position must be kept outside
        // these arguments and moved forward by each primitive read. The next read on this object
        // continues right after this record.
        Read( inByteArray, inLen, ref outVal.resItemInfo );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref MobilePickableItem[] outVal)
    {
        // The caller sets the count by allocating outVal first. This loop decodes exactly
        // outVal.Length records, one after another, and fills each in place through ref outVal[i].
        // A zero-length array consumes nothing, and a null array throws on Length.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    #endregion

    #region MobilePickableItem 
    
    // write sequence auto
    public bool Write(
        MobilePickableItem inVal)
    {
        // The layout is only the nested resItemInfo, the same as the Read above. A stream made
        // here decodes correctly only if both sides pick the same overload for that field's type.
        if( ! Write( inVal.resItemInfo ) ) { return false; }

        return true;
    }

    public bool Write(
        MobilePickableItem[] inVal)
    {
        // Writes the records back to back in index order with no length prefix, and stops with
        // false at the first record that fails.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region CopyTeamInfo 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref CopyTeamInfoChg outVal)
    {
        // The seven fields are consumed in a fixed order that must match Write(CopyTeamInfoChg)
        // field for field. Swapping any two lines on one side shifts every later field onto data
        // that belongs to another field.
        Read( inByteArray, inLen, ref outVal.infoType );
        Read( inByteArray, inLen, ref outVal.roleUID );
        // The string overload takes a count argument. The 35 here must equal the 35 in the
        // matching Write; otherwise roleName and every field after it are read from the wrong
        // position.
        Read( inByteArray, inLen, 35, ref outVal.roleOpenID );
        // The count 26 must match the Write side's 26 for roleName, for the same reason: it fixes
        // where roleJob starts.
        Read( inByteArray, inLen, 26, ref outVal.roleName );
        Read( inByteArray, inLen, ref outVal.roleJob );
        Read( inByteArray, inLen, ref outVal.roleLevel );
        // The last field is a nested value, decoded by the overload for its type. Its layout
        // therefore sits inline at the end of this record.
        Read( inByteArray, inLen, ref outVal.scoreMatchInfoOfRole );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref CopyTeamInfoChg[] outVal)
    {
        // Decodes outVal.Length consecutive records into the array the caller allocated. The array
        // sets the count because the stream carries none here.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        CopyTeamInfoChg inVal)
    {
        // This order (infoType, roleUID, roleOpenID, roleName, roleJob, roleLevel,
        // scoreMatchInfoOfRole) is the contract with Read(CopyTeamInfoChg) above. Any change here
        // must be made there too.
        if( ! Write( inVal.infoType ) ) { return false; }
        if( ! Write( inVal.roleUID ) ) { return false; }
        // The count 35 passed to the string overload here is matched by the Read side; the two
        // must stay equal.
        if( ! Write( 35, inVal.roleOpenID ) ) { return false; }
        if( ! Write( 26, inVal.roleName ) ) { return false; }
        if( ! Write( inVal.roleJob ) ) { return false; }
        if( ! Write( inVal.roleLevel ) ) { return false; }
        if( ! Write( inVal.scoreMatchInfoOfRole ) ) { return false; }

        return true;
    }

    public bool Write(
        CopyTeamInfoChg[] inVal)
    {
        // Writes each record in turn and returns false at the first record that fails. Records
        // already written stay in the output.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region PlayerLevelInfo 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref PlayerLevelStruct outVal)
    {
        // The seven fields are read in declaration order; this sequence must stay the same as
        // Write(PlayerLevelStruct) below.
        Read( inByteArray, inLen, ref outVal.levelGetStarNumOrComTowerNum ); 
        Read( inByteArray, inLen, ref outVal.historyBestTime ); 
        Read( inByteArray, inLen, ref outVal.challengeNumToday ); 
        Read( inByteArray, inLen, ref outVal.addChallnegeNumToday ); 
        Read( inByteArray, inLen, ref outVal.sweepNumToday ); 
        Read( inByteArray, inLen, ref outVal.resetSweepNumToday ); 
        // levelLock is the last field, so the next record in an array starts right after it.
        Read( inByteArray, inLen, ref outVal.levelLock ); 
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref PlayerLevelStruct[] outVal)
    {
        // The caller's array length decides how many records are pulled from the stream; nothing
        // in the data sets that count here.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        PlayerLevelStruct inVal)
    {
        // Mirrors Read(PlayerLevelStruct) field for field; a field added on one side must be added
        // at the same place on the other.
        if( ! Write( inVal.levelGetStarNumOrComTowerNum ) ) { return false; }
        if( ! Write( inVal.historyBestTime ) ) { return false; }
        if( ! Write( inVal.challengeNumToday ) ) { return false; }
        if( ! Write( inVal.addChallnegeNumToday ) ) { return false; }
        if( ! Write( inVal.sweepNumToday ) ) { return false; }
        if( ! Write( inVal.resetSweepNumToday ) ) { return false; }
        if( ! Write( inVal.levelLock ) ) { return false; }

        return true;
    }

    public bool Write(
        PlayerLevelStruct[] inVal)
    {
        // Writes the records back to back with no separator or length, stopping at the first one
        // that fails.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region PetData 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref PetData outVal)
    {
        // Four fields in a fixed order. Example: decoding a three-element PetData array reads
        // petType, exp, evolutionLevel and petMaxHp for outVal[0], then the same four for
        // outVal[1] and outVal[2], using one shared read position.
        Read( inByteArray, inLen, ref outVal.petType );
        Read( inByteArray, inLen, ref outVal.exp );
        Read( inByteArray, inLen, ref outVal.evolutionLevel );
        Read( inByteArray, inLen, ref outVal.petMaxHp );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref PetData[] outVal)
    {
        // The loop count comes from outVal.Length, so allocating the wrong size misaligns every
        // read that follows this array.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        PetData inVal)
    {
        // Same order as Read(PetData). If exp fails, petType has already been written,
        // evolutionLevel and petMaxHp are skipped, and the caller gets false.
        if( ! Write( inVal.petType ) ) { return false; }
        if( ! Write( inVal.exp ) ) { return false; }
        if( ! Write( inVal.evolutionLevel ) ) { return false; }
        if( ! Write( inVal.petMaxHp ) ) { return false; }

        return true;
    }

    public bool Write(
        PetData[] inVal)
    {
        // Returns true only after every element has written successfully; an empty array counts as
        // success.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region SignetInRemotePlayer 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref SignetInRemotePlayer outVal)
    {
        // Two fields, star and then elementLv; the order must match Write(SignetInRemotePlayer).
        Read( inByteArray, inLen, ref outVal.star );
        Read( inByteArray, inLen, ref outVal.elementLv );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref SignetInRemotePlayer[] outVal)
    {
        // Fills the caller's preallocated array in index order.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        SignetInRemotePlayer inVal)
    {
        // Writes star and then elementLv, matching the Read above.
        if( ! Write( inVal.star ) ) { return false; }
        if( ! Write( inVal.elementLv ) ) { return false; }

        return true;
    }

    public bool Write(
        SignetInRemotePlayer[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region RemotePlayerArtifactSignetList

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerArtifactSignetList outVal)
    {
        // The whole record is the nested signetList, decoded by whatever overload its type
        // resolves to. If that type is an array, its existing length decides how many entries are
        // read, as with the array overloads in this class.
        Read( inByteArray, inLen, ref outVal.signetList );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerArtifactSignetList[] outVal)
    {
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        RemotePlayerArtifactSignetList inVal)
    {
        // Writes only signetList, so the encoded form of this record is exactly the encoded form
        // of that field.
        if( ! Write( inVal.signetList ) ) { return false; }

        return true;
    }

    public bool Write(
        RemotePlayerArtifactSignetList[] inVal)
    {
        // Writes the records in index order and stops at the first one that fails.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region RemotePlayerArtifactData 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerArtifactData outVal)
    {
        // artifactID is followed by artifactRank, the same order Write(RemotePlayerArtifactData)
        // uses.
        Read( inByteArray, inLen, ref outVal.artifactID );
        Read( inByteArray, inLen, ref outVal.artifactRank );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerArtifactData[] outVal)
    {
        // Decodes outVal.Length records in place; the array must be allocated before the call.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        RemotePlayerArtifactData inVal)
    {
        // Matches the Read above: artifactID first, then artifactRank.
        if( ! Write( inVal.artifactID ) ) { return false; }
        if( ! Write( inVal.artifactRank ) ) { return false; }

        return true;
    }

    public bool Write(
        RemotePlayerArtifactData[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region RemotePlayerInfo 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerInfo outVal)
    {
        // playerID comes before roleUID here, which is the reverse of RemotePlayerInfoForMC
        // further down. The two layouts differ, so a record written with one cannot be decoded
        // with the other.
        Read( inByteArray, inLen, ref outVal.playerID ); 
        Read( inByteArray, inLen, ref outVal.roleUID); 
        // The count 26 for playerRoleName must equal the 26 in Write(RemotePlayerInfo). Every
        // later field, from playerRoleLevel to crossBattleGroupType, depends on it.
        Read( inByteArray, inLen, 26, ref outVal.playerRoleName ); 
        Read( inByteArray, inLen, ref outVal.playerRoleLevel ); 
        Read( inByteArray, inLen, ref outVal.playerRoleJob ); 
        Read( inByteArray, inLen, ref outVal.playerTeamNum ); 
        // playerEquipSkill and playerEquip go through the overloads for their own types. If either
        // is an array, its current length decides how many entries are consumed.
        Read( inByteArray, inLen, ref outVal.playerEquipSkill ); 
        Read( inByteArray, inLen, ref outVal.playerEquip ); 
        Read( inByteArray, inLen, ref outVal.wingType );
        Read( inByteArray, inLen, ref outVal.guardianType );
        Read( inByteArray, inLen, ref outVal.unionID );
        Read( inByteArray, inLen, ref outVal.playerMaxHp );
        Read( inByteArray, inLen, ref outVal.playerMaxMp );
        Read( inByteArray, inLen, ref outVal.playerCurHp );
        Read( inByteArray, inLen, ref outVal.playerCurMp );
        Read( inByteArray, inLen, ref outVal.playerFightNum );
        Read( inByteArray, inLen, ref outVal.unionFightMemberIndex );
        // artifactData is decoded inline by its type's overload, so its whole layout sits between
        // playerFightNum/unionFightMemberIndex and wingDressID.
        Read( inByteArray, inLen, ref outVal.artifactData );
        Read( inByteArray, inLen, ref outVal.wingDressID );
        Read( inByteArray, inLen, ref outVal.equipDressID );
        Read( inByteArray, inLen, ref outVal.titleID );
        // crossBattleGroupType is the last field read; the next record or field starts right after
        // it.
        Read( inByteArray, inLen, ref outVal.crossBattleGroupType );                
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerInfo[] outVal)
    {
        // Fills each preallocated element in turn, and each element consumes the full 22-field
        // layout decoded above.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        RemotePlayerInfo inVal)
    {
        // The field order here, playerID before roleUID, is the contract with
        // Read(RemotePlayerInfo) and must not be aligned with the ForMC variant.
        if( ! Write( inVal.playerID ) ) { return false; }
        if( ! Write( inVal.roleUID ) ) { return false; }
        // Writes playerRoleName with the same count 26 that the Read side uses.
        if( ! Write( 26, inVal.playerRoleName ) ) { return false; }
        if( ! Write( inVal.playerRoleLevel ) ) { return false; }
        if( ! Write( inVal.playerRoleJob ) ) { return false; }
        if( ! Write( inVal.playerTeamNum ) ) { return false; }
        if( ! Write( inVal.playerEquipSkill ) ) { return false; }
        if( ! Write( inVal.playerEquip ) ) { return false; }
        if( ! Write( inVal.wingType )) {return false;}
        if( ! Write( inVal.guardianType )) {return false;}
        if( ! Write( inVal.unionID )) {return false;}
        if( ! Write( inVal.playerMaxHp )) {return false;}
        if( ! Write( inVal.playerMaxMp )) {return false;}
        if( ! Write( inVal.playerCurHp )) {return false;}
        if( ! Write( inVal.playerCurMp )) {return false;}
        if( ! Write( inVal.playerFightNum )) {return false;}
        if( ! Write( inVal.unionFightMemberIndex )) {return false;}
        // Nested artifactData is written inline in the same position the Read side expects it.
        if( ! Write( inVal.artifactData )) {return false;}
        if( ! Write( inVal.wingDressID )) {return false;}
        if( ! Write( inVal.equipDressID )) {return false;}
        if( ! Write( inVal.titleID )) {return false;}
        if( ! Write( inVal.crossBattleGroupType ) ) { return false; }

        return true;
    }

    public bool Write(
        RemotePlayerInfo[] inVal)
    {
        // Records are written back to back; the first failure returns false and leaves earlier
        // records in the output.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        return true;
    }

    #endregion

    #region RemotePlayerEquipInfo 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerEquipInfoForMC outVal)
    {
        // Two fields, itemType and then itemLev, in the same order as
        // Write(RemotePlayerEquipInfoForMC).
        Read( inByteArray, inLen, ref outVal.itemType );
        Read( inByteArray, inLen, ref outVal.itemLev );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerEquipInfoForMC[] outVal)
    {
        // The element count comes from the caller's array, not from the stream.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        RemotePlayerEquipInfoForMC inVal)
    {
        // Matches the Read above.
        if( ! Write( inVal.itemType ) ) { return false; }
        if( ! Write( inVal.itemLev ) ) { return false; }

        return true;
    }

    public bool Write(
        RemotePlayerEquipInfoForMC[] inVal)
    {
        // Stops at the first record that fails to write.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region RemotePlayerInfoForMC 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerInfoForMC outVal)
    {
        // roleUID is read before playerID here, the reverse of RemotePlayerInfo. This record also
        // carries vip and playerPetInfo and none of the HP/MP fields, so its layout is separate.
        Read( inByteArray, inLen, ref outVal.roleUID ); 
        Read( inByteArray, inLen, ref outVal.playerID ); 
        // The count 26 must equal the one in Write(RemotePlayerInfoForMC) so that playerRoleLevel
        // and the fields after it line up.
        Read( inByteArray, inLen, 26, ref outVal.playerRoleName ); 
        Read( inByteArray, inLen, ref outVal.playerRoleLevel ); 
        Read( inByteArray, inLen, ref outVal.playerRoleJob ); 
        Read( inByteArray, inLen, ref outVal.playerTeamNum ); 
        Read( inByteArray, inLen, ref outVal.playerEquipSkill ); 
        Read( inByteArray, inLen, ref outVal.playerEquip ); 
        Read( inByteArray, inLen, ref outVal.wingType ); 
        Read( inByteArray, inLen, ref outVal.guardianType );
        Read( inByteArray, inLen, ref outVal.unionID );
        Read( inByteArray, inLen, ref outVal.vip );
        // playerPetInfo is decoded by its type's overload. If it is a PetData array, its allocated
        // length sets how many four-field pet records are read before titleID.
        Read( inByteArray, inLen, ref outVal.playerPetInfo );
        Read( inByteArray, inLen, ref outVal.titleID );
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RemotePlayerInfoForMC[] outVal)
    {
        // Decodes outVal.Length records in place, one after another.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        RemotePlayerInfoForMC inVal)
    {
        // roleUID is written first, matching Read(RemotePlayerInfoForMC). Keep the two methods'
        // orders the same.
        if( ! Write( inVal.roleUID ) ) { return false; }
        if( ! Write( inVal.playerID ) ) { return false; }
        if( ! Write( 26, inVal.playerRoleName ) ) { return false; }
        if( ! Write( inVal.playerRoleLevel ) ) { return false; }
        if( ! Write( inVal.playerRoleJob ) ) { return false; }
        if( ! Write( inVal.playerTeamNum ) ) { return false; }
        if( ! Write( inVal.playerEquipSkill ) ) { return false; }
        if( ! Write( inVal.playerEquip ) ) { return false; }
        if( ! Write( inVal.wingType )) {return false;}
        if( ! Write( inVal.guardianType )) {return false;}
        if( ! Write( inVal.unionID )) {return false;}
        if( ! Write( inVal.vip )) { return false; }
        // playerPetInfo is written through its type's overload, between vip and titleID, the same
        // place the Read side reads it.
        if( ! Write( inVal.playerPetInfo ) ) { return false; }
        if( ! Write( inVal.titleID ) ) { return false; }
        return true;
    }

    public bool Write(
        RemotePlayerInfoForMC[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            // Writes each record in turn and returns false at the first failure.
            if( ! Write( inVal[i] ) ) { return false; }
        }
        return true;
    }

    #endregion

    #region IngroupPvpRankInfoEle

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref IngroupPvpRankInfoEle outVal)
    {
        // winTimes and fightNum come before the nested playerInfo, so the player's full layout
        // ends this record.
        Read( inByteArray, inLen, ref outVal.winTimes );
        Read( inByteArray, inLen, ref outVal.fightNum );
        // playerInfo is decoded inline by the overload for its type. The size of this record
        // therefore follows that type's layout.
        Read( inByteArray, inLen, ref outVal.playerInfo );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref IngroupPvpRankInfoEle[] outVal)
    {
        // Fills the caller's array in index order; the count is set by the allocation.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        IngroupPvpRankInfoEle inVal)
    {
        // Same order as the Read: winTimes, fightNum, then the nested playerInfo.
        if( ! Write( inVal.winTimes ) ) { return false; }
        if( ! Write( inVal.fightNum ) ) { return false; }
        if( ! Write( inVal.playerInfo ) ) { return false; }

        return true;
    }

    public bool Write(
        IngroupPvpRankInfoEle[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region BasicRoleInfo_CSharp 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref BasicRoleInfo_CSharp outVal)
    {
        // roleName comes first in this record, read with count 26. That count must match
        // Write(BasicRoleInfo_CSharp), or roleID and every later field shift.
        Read( inByteArray, inLen, 26, ref outVal.roleName );
        Read( inByteArray, inLen, ref outVal.roleID );
        Read( inByteArray, inLen, ref outVal.roleClass );
        Read( inByteArray, inLen, ref outVal.roleLevel );
        Read( inByteArray, inLen, ref outVal.hasLocked );
        Read( inByteArray, inLen, ref outVal.artifactID );
        Read( inByteArray, inLen, ref outVal.wingDressID );
        Read( inByteArray, inLen, ref outVal.equipDressID );
        // equipDressID is the last field; the next data starts right after it.
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref BasicRoleInfo_CSharp[] outVal)
    {
        // Decodes outVal.Length records; the caller must allocate the array before the call.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        BasicRoleInfo_CSharp inVal)
    {
        // Writes roleName first with count 26, matching the Read side, then the remaining seven
        // fields in the same order.
        if( ! Write( 26, inVal.roleName ) ) { return false; }
        if( ! Write( inVal.roleID ) ) { return false; }
        if( ! Write( inVal.roleClass ) ) { return false; }
        if( ! Write( inVal.roleLevel ) ) { return false; }
        if( ! Write( inVal.hasLocked ) ) { return false; }
        if( ! Write( inVal.artifactID ) ) { return false; }
        if( ! Write( inVal.wingDressID ) ) { return false; }
        if( ! Write( inVal.equipDressID ) ) { return false; }
        return true;
    }

    public bool Write(
        BasicRoleInfo_CSharp[] inVal)
    {
        // Returns false at the first record that fails; records before it stay written.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region DetailRoleInfo_CSharp 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref DetailRoleInfo_CSharp outVal)
    {
        // basicInfo is decoded first, through the overload for its type, so its whole nested
        // layout comes before curStr. The 35 scalar fields after it then follow in a fixed order.
        Read( inByteArray, inLen, ref outVal.basicInfo ); 
        Read( inByteArray, inLen, ref outVal.curStr ); 
        Read( inByteArray, inLen, ref outVal.curInt ); 
        Read( inByteArray, inLen, ref outVal.curAgi ); 
        Read( inByteArray, inLen, ref outVal.curCon ); 
        Read( inByteArray, inLen, ref outVal.curExp ); 
        Read( inByteArray, inLen, ref outVal.curMoney ); 
        Read( inByteArray, inLen, ref outVal.curHp ); 
        Read( inByteArray, inLen, ref outVal.curMp ); 
        Read( inByteArray, inLen, ref outVal.maxHp ); 
        Read( inByteArray, inLen, ref outVal.maxMp ); 
        Read( inByteArray, inLen, ref outVal.glodNum ); 
        Read( inByteArray, inLen, ref outVal.blueCrystal ); 
        Read( inByteArray, inLen, ref outVal.redCrystal ); 
        Read( inByteArray, inLen, ref outVal.prestigeVal ); 
        Read( inByteArray, inLen, ref outVal.honorVal ); 
        Read( inByteArray, inLen, ref outVal.knowledgeVal ); 
        Read( inByteArray, inLen, ref outVal.vipLev ); 
        Read( inByteArray, inLen, ref outVal.vipCharged ); 
        Read( inByteArray, inLen, ref outVal.skillPoint ); 
        Read( inByteArray, inLen, ref outVal.dragonSummonedNum ); 
        // The order from dragonSummonedNum to sacredSeal must match Write(DetailRoleInfo_CSharp)
        // exactly; moving any one field misaligns all the fields after it.
        Read( inByteArray, inLen, ref outVal.dragonPill );
        Read( inByteArray, inLen, ref outVal.dragonSoul ); 
        Read( inByteArray, inLen, ref outVal.dragonSoulPiece ); 
        Read( inByteArray, inLen, ref outVal.bagNum ); 
        Read( inByteArray, inLen, ref outVal.actionPoint ); 
        Read( inByteArray, inLen, ref outVal.validSweepTimes ); 
        Read( inByteArray, inLen, ref outVal.reviveCoinNum );
        Read( inByteArray, inLen, ref outVal.medalNum );
        Read( inByteArray, inLen, ref outVal.leftPvpTimes );
        Read( inByteArray, inLen, ref outVal.unionFightMemerIndex );
        Read( inByteArray, inLen, ref outVal.skillPoint2 ); 
        Read( inByteArray, inLen, ref outVal.crystalGatherLeftTimes ); 
        Read( inByteArray, inLen, ref outVal.curTitleID ); 
        Read( inByteArray, inLen, ref outVal.isFinish5Star );
        // sacredSeal is the final field of this record.
        Read( inByteArray, inLen, ref outVal.sacredSeal );
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref DetailRoleInfo_CSharp[] outVal)
    {
        // Each element consumes the nested basicInfo plus the scalar fields that follow it; the
        // loop count comes from outVal.Length.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        DetailRoleInfo_CSharp inVal)
    {
        // The nested basicInfo goes first, as the Read side expects, and the first failing field
        // returns false.
        if( ! Write( inVal.basicInfo ) ) { return false; }
        if( ! Write( inVal.curStr ) ) { return false; }
        if( ! Write( inVal.curInt ) ) { return false; }
        if( ! Write( inVal.curAgi ) ) { return false; }
        if( ! Write( inVal.curCon ) ) { return false; }
        if( ! Write( inVal.curExp ) ) { return false; }
        if( ! Write( inVal.curMoney ) ) { return false; }
        if( ! Write( inVal.curHp ) ) { return false; }
        if( ! Write( inVal.curMp ) ) { return false; }
        if( ! Write( inVal.maxHp ) ) { return false; }
        if( ! Write( inVal.maxMp ) ) { return false; }
        if( ! Write( inVal.glodNum ) ) { return false; }
        if( ! Write( inVal.blueCrystal ) ) { return false; }
        if( ! Write( inVal.redCrystal ) ) { return false; }
        if( ! Write( inVal.prestigeVal ) ) { return false; }
        if( ! Write( inVal.honorVal ) ) { return false; }
        if( ! Write( inVal.knowledgeVal ) ) { return false; }
        if( ! Write( inVal.vipLev ) ) { return false; }
        if( ! Write( inVal.vipCharged ) ) { return false; }
        if( ! Write( inVal.skillPoint ) ) { return false; }
        if( ! Write( inVal.dragonSummonedNum ) ) { return false; }
        if( ! Write( inVal.dragonPill ) ) { return false; }
        if( ! Write( inVal.dragonSoul ) ) { return false; }
        if( ! Write( inVal.dragonSoulPiece ) ) { return false; }
        if( ! Write( inVal.bagNum ) ) { return false; }
        if( ! Write( inVal.actionPoint ) ) { return false; }
        if( ! Write( inVal.validSweepTimes ) ) { return false; }
        if( ! Write( inVal.reviveCoinNum ) ) { return false; }
        if( ! Write( inVal.medalNum ) ) { return false; }
        if( ! Write( inVal.leftPvpTimes ) ) { return false; }
        if( ! Write( inVal.unionFightMemerIndex ) ) { return false; }
        if( ! Write( inVal.skillPoint2 ) ) { return false; }
        if( ! Write( inVal.crystalGatherLeftTimes ) ) { return false; }
        if( ! Write( inVal.curTitleID ) ) { return false; }
        if( ! Write( inVal.isFinish5Star ) ) { return false; }
        // The last write. True is returned only after all 36 fields have succeeded.
        if( ! Write( inVal.sacredSeal ) ) { return false; }
        return true;
    }

    public bool Write(
        DetailRoleInfo_CSharp[] inVal)
    {
        // Writes the records in index order with no length prefix.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region PosInMsg_CSharp 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref PosInMsg_CSharp outVal)
    {
        // intX, intY and intZ are read in that order, the same order Write(PosInMsg_CSharp) uses.
        Read( inByteArray, inLen, ref outVal.intX );
        Read( inByteArray, inLen, ref outVal.intY );
        Read( inByteArray, inLen, ref outVal.intZ );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref PosInMsg_CSharp[] outVal)
    {
        // Fills the preallocated array in place.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        PosInMsg_CSharp inVal)
    {
        // Matches the Read above, X then Y then Z.
        if( ! Write( inVal.intX ) ) { return false; }
        if( ! Write( inVal.intY ) ) { return false; }
        if( ! Write( inVal.intZ ) ) { return false; }

        return true;
    }

    public bool Write(
        PosInMsg_CSharp[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            // Stops at the first point that fails to write.
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region BroadcastInfo_CSharp 

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref BroadcastInfo_CSharp outVal)
    {
        // Seven fields are read in order, two of them strings with different counts; all of this
        // must match Write(BroadcastInfo_CSharp).
        Read( inByteArray, inLen, ref outVal.nId ); 
        // accountName uses count 60, and the Write side must use 60 too.
        Read( inByteArray, inLen, 60, ref outVal.accountName ); 
        Read( inByteArray, inLen, ref outVal.nBeginTime ); 
        Read( inByteArray, inLen, ref outVal.nEndTime ); 
        Read( inByteArray, inLen, ref outVal.nIntervalTime ); 
        // pszContent uses count 300, matching the Write side; nBroadcastType is read right after
        // it.
        Read( inByteArray, inLen, 300, ref outVal.pszContent ); 
        Read( inByteArray, inLen, ref outVal.nBroadcastType );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref BroadcastInfo_CSharp[] outVal)
    {
        // Decodes outVal.Length consecutive records.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        BroadcastInfo_CSharp inVal)
    {
        if( ! Write( inVal.nId ) ) { return false; }
        // Count 60 for accountName, equal to the Read side's 60.
        if( ! Write( 60, inVal.accountName ) ) { return false; }
        if( ! Write( inVal.nBeginTime ) ) { return false; }
        if( ! Write( inVal.nEndTime ) ) { return false; }
        if( ! Write( inVal.nIntervalTime ) ) { return false; }
        // Count 300 for pszContent, equal to the Read side's 300.
        if( ! Write( 300, inVal.pszContent ) ) { return false; }
        if( ! Write( inVal.nBroadcastType ) ) { return false; }

        return true;
    }

    public bool Write(
        BroadcastInfo_CSharp[] inVal)
    {
        // Returns false at the first record that fails.
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region MobileVec

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref MobileVec outVal)
    {
        // vecX, vecY and vecZ are read in order, matching Write(MobileVec).
        Read( inByteArray, inLen, ref outVal.vecX );
        Read( inByteArray, inLen, ref outVal.vecY );
        Read( inByteArray, inLen, ref outVal.vecZ );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref MobileVec[] outVal)
    {
        // Fills the caller's array element by element.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        MobileVec inVal)
    {
        // Same X, Y, Z order as the Read.
        if( ! Write( inVal.vecX ) ) { return false; }
        if( ! Write( inVal.vecY ) ) { return false; }
        if( ! Write( inVal.vecZ ) ) { return false; }

        return true;
    }

    public bool Write(
        MobileVec[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region MobileMoveInfo

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref MobileMoveInfo outVal)
    {
        // direction and speed are read first, then the nested stPt through its type's overload, so
        // its layout ends the record.
        Read( inByteArray, inLen, ref outVal.direction );
        Read( inByteArray, inLen, ref outVal.speed );
        // stPt is decoded inline, so its size decides where the next record begins.
        Read( inByteArray, inLen, ref outVal.stPt );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref MobileMoveInfo[] outVal)
    {
        // Decodes outVal.Length records in place.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        MobileMoveInfo inVal)
    {
        // Same order as the Read: direction, speed, then stPt through its type's overload.
        if( ! Write( inVal.direction ) ) { return false; }
        if( ! Write( inVal.speed ) ) { return false; }
        if( ! Write( inVal.stPt ) ) { return false; }

        return true;
    }

    public bool Write(
        MobileMoveInfo[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region SkillCDInfo

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref SkillCDInfo outVal)
    {
        // skillTypeID is followed by minSkillInterval, matching Write(SkillCDInfo).
        Read( inByteArray, inLen, ref outVal.skillTypeID );
        Read( inByteArray, inLen, ref outVal.minSkillInterval );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref SkillCDInfo[] outVal)
    {
        // The caller's array length sets how many records are read.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        SkillCDInfo inVal)
    {
        // Matches the Read order.
        if( ! Write( inVal.skillTypeID ) ) { return false; }
        if( ! Write( inVal.minSkillInterval ) ) { return false; }

        return true;
    }

    public bool Write(
        SkillCDInfo[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region KillMonsterInfo

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref KillMonsterInfo outVal)
    {
        // monsterTypeID is followed by monsterNum, the same order Write(KillMonsterInfo) uses.
        Read( inByteArray, inLen, ref outVal.monsterTypeID );
        Read( inByteArray, inLen, ref outVal.monsterNum );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref KillMonsterInfo[] outVal)
    {
        // Fills each preallocated element in turn.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        KillMonsterInfo inVal)
    {
        // Writes in the same order as the Read.
        if( ! Write( inVal.monsterTypeID ) ) { return false; }
        if( ! Write( inVal.monsterNum ) ) { return false; }

        return true;
    }

    public bool Write(
        KillMonsterInfo[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region RgnKillMonsterInfo

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RgnKillMonsterInfo outVal)
    {
        // rgnID is read first, then the nested rgnKillInfo.
        Read( inByteArray, inLen, ref outVal.rgnID );
        // rgnKillInfo is decoded by its type's overload. If it is a KillMonsterInfo array, its
        // existing length decides how many monster/count pairs are read.
        Read( inByteArray, inLen, ref outVal.rgnKillInfo );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref RgnKillMonsterInfo[] outVal)
    {
        // Each region record consumes rgnID plus its nested kill data; the count comes from
        // outVal.Length.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    // write sequence auto
    public bool Write(
        RgnKillMonsterInfo inVal)
    {
        // rgnID is written before rgnKillInfo, the order the Read side expects.
        if( ! Write( inVal.rgnID ) ) { return false; }
        // rgnKillInfo is written through its type's overload with no count in front of it, so the
        // reader must size its side to match.
        if( ! Write( inVal.rgnKillInfo ) ) { return false; }

        return true;
    }

    public bool Write(
        RgnKillMonsterInfo[] inVal)
    {
        for( int i = 0; i < inVal.Length; ++i )
        {
            if( ! Write( inVal[i] ) ) { return false; }
        }
        
        return true;
    }

    #endregion

    #region ReportHurtInfo

    // read sequence auto
    public bool Read(
        byte[] inByteArray, int inLen,
        ref ReportHurtInfo outVal)
    {
        // Seven fields, atkerID through infoFlag, are read in this fixed order; each one starts
        // where the previous one ended.
        Read( inByteArray, inLen, ref outVal.atkerID );
        Read( inByteArray, inLen, ref outVal.defenderID );
        Read( inByteArray, inLen, ref outVal.skillTypeID );
        Read( inByteArray, inLen, ref outVal.isNormalSkill );
        Read( inByteArray, inLen, ref outVal.resMonsterTypeID );
        Read( inByteArray, inLen, ref outVal.damage );
        Read( inByteArray, inLen, ref outVal.infoFlag );
        
        return true;
    }
    
    public bool Read(
        byte[] inByteArray, int inLen,
        ref ReportHurtInfo[] outVal)
    {
        // Decodes outVal.Length records into the caller's array, one after another, from the
        // shared read position.
        for( int i = 0; i < outVal.Length; ++i )
        {
            Read( inByteArray, inLen, ref outVal[i] );
        }
        
        return true;
    }

    #endregion
}
