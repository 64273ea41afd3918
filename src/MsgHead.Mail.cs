public partial class MsgHead
{
    // -----------------------------------
    // struct ReportHurtInfo
    
    public bool Write(ReportHurtInfo inVal)
    {
        // Fields are written one at a time in a fixed order, and that order is the byte layout of
        // the record. Reordering, inserting or removing a field here changes what any reader of
        // these bytes sees. The first field Write that returns false ends the method with false.
        // Fields before it have already been written.
        if(! Write(inVal.atkerID ) ) { return false; }
        if(! Write(inVal.defenderID ) ) { return false; }
        if(! Write(inVal.skillTypeID ) ) { return false; }
        if(! Write(inVal.isNormalSkill ) ) { return false; }
        if(! Write(inVal.resMonsterTypeID ) ) { return false; }
        if(! Write(inVal.damage ) ) { return false; }
        if(! Write(inVal.infoFlag ) ) { return false; }

        // Reached only when all seven field writes succeeded.
        return true;
    }
    
    public bool Write(ReportHurtInfo[] inVal)
    {
        // Elements are written back to back in index order with no count in front of them, so the
        // receiver must learn the element count some other way. An empty array writes nothing and
        // returns true. A null array throws when Length is read.
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops at the first element whose Write fails. Elements before it are already in the
            // output, so a false result can leave part of the array written.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }
    
    
    // -----------------------------------
    // struct MobileHurtInfo

    public bool Read(byte[] inByteArray, int inLen, ref MobileHurtInfo outVal)
    {
        // Reads the six fields in the same order that Write(MobileHurtInfo) emits them. Every call
        // gets the same buffer and length and no offset, so this sequence alone decides which
        // bytes land in which field. Each call goes to the Read overload that matches the field's
        // declared type.
        Read(inByteArray, inLen, ref outVal.defenderID  );
        Read(inByteArray, inLen, ref outVal.damage  );
        Read(inByteArray, inLen, ref outVal.leftHp  );
        Read(inByteArray, inLen, ref outVal.hitState  );
        Read(inByteArray, inLen, ref outVal.hitDirection  );
        Read(inByteArray, inLen, ref outVal.infoFlag  );

        // Returns true whatever the individual field reads returned. A caller cannot tell from
        // this result whether the buffer held enough bytes for the record.
        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref MobileHurtInfo[] outVal)
    {
        // The element count comes from outVal.Length, not from the buffer, so the caller must
        // allocate the array at the expected size first. For example, a three-element array reads
        // exactly three records in sequence, and a zero-length array reads nothing.
        for(int i = 0; i != outVal.Length; ++i)
        {
            // outVal[i] is passed by ref so the element overload fills the array slot itself. If
            // the element type is a struct, reading into a local copy instead would leave the
            // array unchanged.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        // As in the element read, true comes back regardless of how the per-element reads went.
        return true;
    }

    public bool Write(MobileHurtInfo inVal)
    {
        // Mirror of Read(MobileHurtInfo): the same six fields in the same order, so a value
        // written here reads back field for field. A change to one method has to be made in the
        // other at the same time.
        if(! Write(inVal.defenderID ) ) { return false; }
        if(! Write(inVal.damage ) ) { return false; }
        if(! Write(inVal.leftHp ) ) { return false; }
        if(! Write(inVal.hitState ) ) { return false; }
        if(! Write(inVal.hitDirection ) ) { return false; }
        if(! Write(inVal.infoFlag ) ) { return false; }

        return true;
    }

    public bool Write(MobileHurtInfo[] inVal)
    {
        // Same pattern as the ReportHurtInfo array write: no length prefix, elements in index
        // order, and an early false on the first failing element.
        for(int i = 0; i != inVal.Length; ++i)
        {
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct FightEffectInfo

    public bool Read(byte[] inByteArray, int inLen, ref FightEffectInfo outVal)
    {
        // Eight fields, in the same order as Write(FightEffectInfo) below. skillUserID is first
        // and hitDirection is last on both sides.
        Read(inByteArray, inLen, ref outVal.skillUserID  );
        Read(inByteArray, inLen, ref outVal.skillTypeID  );
        Read(inByteArray, inLen, ref outVal.isSkillUserShadow  );
        Read(inByteArray, inLen, ref outVal.isNormalSkill  );
        Read(inByteArray, inLen, ref outVal.targeterID  );
        Read(inByteArray, inLen, ref outVal.petTypeID  );
        Read(inByteArray, inLen, ref outVal.hitState  );
        Read(inByteArray, inLen, ref outVal.hitDirection  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref FightEffectInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Fills exactly outVal.Length records, so the array's size must be set before the
            // call.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(FightEffectInfo inVal)
    {
        // The field order must stay identical to Read(FightEffectInfo). One swapped pair would
        // make every later field decode from the wrong bytes.
        if(! Write(inVal.skillUserID ) ) { return false; }
        if(! Write(inVal.skillTypeID ) ) { return false; }
        if(! Write(inVal.isSkillUserShadow ) ) { return false; }
        if(! Write(inVal.isNormalSkill ) ) { return false; }
        if(! Write(inVal.targeterID ) ) { return false; }
        if(! Write(inVal.petTypeID ) ) { return false; }
        if(! Write(inVal.hitState ) ) { return false; }
        if(! Write(inVal.hitDirection ) ) { return false; }

        return true;
    }

    public bool Write(FightEffectInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Returns false as soon as one record fails. The earlier records stay written.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct MuxMailBriefInfo

    public bool Read(byte[] inByteArray, int inLen, ref MuxMailBriefInfo outVal)
    {
        // Six fields for the brief form of a mail record. The order nId, reason, haveRead,
        // haveAttachment, sendTime, leftTime is shared with Write(MuxMailBriefInfo).
        Read(inByteArray, inLen, ref outVal.nId  );
        Read(inByteArray, inLen, ref outVal.reason  );
        Read(inByteArray, inLen, ref outVal.haveRead  );
        Read(inByteArray, inLen, ref outVal.haveAttachment  );
        Read(inByteArray, inLen, ref outVal.sendTime  );
        Read(inByteArray, inLen, ref outVal.leftTime  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref MuxMailBriefInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Each slot is filled in place through the ref overload above. Slots beyond the
            // array's current length are never read.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(MuxMailBriefInfo inVal)
    {
        // Same six fields and order as the Read. Any field written here with a different overload
        // than the one used to read it would shift every later field.
        if(! Write(inVal.nId ) ) { return false; }
        if(! Write(inVal.reason ) ) { return false; }
        if(! Write(inVal.haveRead ) ) { return false; }
        if(! Write(inVal.haveAttachment ) ) { return false; }
        if(! Write(inVal.sendTime ) ) { return false; }
        if(! Write(inVal.leftTime ) ) { return false; }

        return true;
    }

    public bool Write(MuxMailBriefInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // A false from any brief record stops the loop and is passed back to the caller
            // unchanged.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct MuxMailAttachmentBlob

    public bool Read(byte[] inByteArray, int inLen, ref MuxMailAttachmentBlob_CSharp outVal)
    {
        // Twelve fields, with gold first and sacredSeal last. arrItem goes to whichever overload
        // matches its declared type. The array overloads in this class take their element count
        // from the array already present, so any array field must be allocated at its expected
        // size in outVal before this call.
        Read(inByteArray, inLen, ref outVal.gold  );
        Read(inByteArray, inLen, ref outVal.redCrystal  );
        Read(inByteArray, inLen, ref outVal.blueCrystal  );
        Read(inByteArray, inLen, ref outVal.seen  );
        Read(inByteArray, inLen, ref outVal.honour  );
        Read(inByteArray, inLen, ref outVal.exp  );
        Read(inByteArray, inLen, ref outVal.medal  );
        Read(inByteArray, inLen, ref outVal.unionContribution  );
        Read(inByteArray, inLen, ref outVal.constellationFragment  );
        Read(inByteArray, inLen, ref outVal.petSoul  );
        // arrItem is read between constellationFragment/petSoul and sacredSeal on both sides. The
        // bytes it takes depend entirely on its own overload.
        Read(inByteArray, inLen, ref outVal.arrItem  );
        Read(inByteArray, inLen, ref outVal.sacredSeal  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref MuxMailAttachmentBlob_CSharp[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(MuxMailAttachmentBlob_CSharp inVal)
    {
        // Twelve writes in the same order as the Read. arrItem is emitted with no length of its
        // own from this method, so the reader relies on its pre-sized container to consume the
        // same amount.
        if(! Write(inVal.gold ) ) { return false; }
        if(! Write(inVal.redCrystal ) ) { return false; }
        if(! Write(inVal.blueCrystal ) ) { return false; }
        if(! Write(inVal.seen ) ) { return false; }
        if(! Write(inVal.honour ) ) { return false; }
        if(! Write(inVal.exp ) ) { return false; }
        if(! Write(inVal.medal ) ) { return false; }
        if(! Write(inVal.unionContribution ) ) { return false; }
        if(! Write(inVal.constellationFragment ) ) { return false; }
        if(! Write(inVal.petSoul ) ) { return false; }
        if(! Write(inVal.arrItem ) ) { return false; }
        if(! Write(inVal.sacredSeal ) ) { return false; }

        return true;
    }

    public bool Write(MuxMailAttachmentBlob_CSharp[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Record-by-record write that stops at the first failure.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct MuxMail

    public bool Read(byte[] inByteArray, int inLen, ref MuxMail_CSharp outVal)
    {
        // Mixes fixed-width string reads, which carry the extra 26 argument, with plain fields.
        // stAttachment is handed to the overload for its own type, so a nested record's fields are
        // read in the middle of this one, between sendTime and nReadStatus.
        Read(inByteArray, inLen, ref outVal.nId  );
        Read(inByteArray, inLen, ref outVal.nGId  );
        Read(inByteArray, inLen, ref outVal.reason  );
        // The 26 is the width argument of the string overload. The matching Write call passes the
        // same value, and the two must stay equal or every later field decodes from the wrong
        // position.
        Read(inByteArray, inLen, 26, ref outVal.pszSenderName  );
        Read(inByteArray, inLen, ref outVal.nSenderUid  );
        Read(inByteArray, inLen, 26, ref outVal.pszReceiverName  );
        Read(inByteArray, inLen, ref outVal.nReceiverUid  );
        Read(inByteArray, inLen, ref outVal.sendTime  );
        Read(inByteArray, inLen, ref outVal.stAttachment  );
        Read(inByteArray, inLen, ref outVal.nReadStatus  );
        Read(inByteArray, inLen, ref outVal.nAttachmentStatus  );
        Read(inByteArray, inLen, ref outVal.nMailType  );
        Read(inByteArray, inLen, ref outVal.nLeftTime  );
        // The three reasonArg strings come last, each read with the same width, 26, that
        // Write(MuxMail_CSharp) uses for them.
        Read(inByteArray, inLen, 26, ref outVal.reasonArg0  );
        Read(inByteArray, inLen, 26, ref outVal.reasonArg1  );
        Read(inByteArray, inLen, 26, ref outVal.reasonArg2  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref MuxMail_CSharp[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Reads as many whole mail records as outVal already holds. A record includes its
            // nested attachment and five fixed-width strings.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(MuxMail_CSharp inVal)
    {
        if(! Write(inVal.nId ) ) { return false; }
        if(! Write(inVal.nGId ) ) { return false; }
        if(! Write(inVal.reason ) ) { return false; }
        // Each of the five string fields is written with width 26, mirroring the Read calls.
        // Changing the width on one side only would shift everything after that field.
        if(! Write(26, inVal.pszSenderName ) ) { return false; }
        if(! Write(inVal.nSenderUid ) ) { return false; }
        if(! Write(26, inVal.pszReceiverName ) ) { return false; }
        if(! Write(inVal.nReceiverUid ) ) { return false; }
        if(! Write(inVal.sendTime ) ) { return false; }
        // The nested attachment is written in place, between sendTime and nReadStatus. Its own
        // Write can fail and end this method early.
        if(! Write(inVal.stAttachment ) ) { return false; }
        if(! Write(inVal.nReadStatus ) ) { return false; }
        if(! Write(inVal.nAttachmentStatus ) ) { return false; }
        if(! Write(inVal.nMailType ) ) { return false; }
        if(! Write(inVal.nLeftTime ) ) { return false; }
        if(! Write(26, inVal.reasonArg0 ) ) { return false; }
        if(! Write(26, inVal.reasonArg1 ) ) { return false; }
        if(! Write(26, inVal.reasonArg2 ) ) { return false; }

        return true;
    }

    public bool Write(MuxMail_CSharp[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops and returns false on the first mail record that fails to write.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct GMRoleNameInAccountInfoRst

    public bool Read(byte[] inByteArray, int inLen, ref GMRoleNameInAccountInfoRst outVal)
    {
        // The record has one field, a string read with width 26, so a record in either direction
        // is just that one fixed-width string.
        Read(inByteArray, inLen, 26, ref outVal.roleName  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref GMRoleNameInAccountInfoRst[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // An array of these is a run of fixed-width names with no count. The array's existing
            // length decides how many are read.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(GMRoleNameInAccountInfoRst inVal)
    {
        // Writes the single role name with width 26, the same width the Read uses.
        if(! Write(26, inVal.roleName ) ) { return false; }

        return true;
    }

    public bool Write(GMRoleNameInAccountInfoRst[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Names are written back to back. A failure on any name ends the loop with false.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct GMQryAccountInfoRst

    public bool Read(byte[] inByteArray, int inLen, ref GMQryAccountInfoRst outVal)
    {
        // Three widths appear here: 60 for accountName and 20 for each of createDate, inGameTime
        // and outGameTime. Each width must equal the one used for the same field in
        // Write(GMQryAccountInfoRst).
        Read(inByteArray, inLen, ref outVal.srvGrpId  );
        Read(inByteArray, inLen, 60, ref outVal.accountName  );
        Read(inByteArray, inLen, 20, ref outVal.createDate  );
        Read(inByteArray, inLen, 20, ref outVal.inGameTime  );
        Read(inByteArray, inLen, 20, ref outVal.outGameTime  );
        Read(inByteArray, inLen, ref outVal.accountUid  );
        // arrayRoleUid and roleNameList go to the overloads for their declared types. If
        // roleNameList is an array of GMRoleNameInAccountInfoRst, the array Read above fills
        // exactly as many entries as it already holds.
        Read(inByteArray, inLen, ref outVal.arrayRoleUid  );
        Read(inByteArray, inLen, ref outVal.roleNameList  );
        Read(inByteArray, inLen, ref outVal.lockChatEndTime  );
        Read(inByteArray, inLen, ref outVal.lockLoginEndTime  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref GMQryAccountInfoRst[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Each account record is read in full, including its role lists, before the next
            // record starts.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(GMQryAccountInfoRst inVal)
    {
        if(! Write(inVal.srvGrpId ) ) { return false; }
        // Widths 60, 20, 20 and 20 mirror the Read. The two list fields that follow are written
        // with no count from this method.
        if(! Write(60, inVal.accountName ) ) { return false; }
        if(! Write(20, inVal.createDate ) ) { return false; }
        if(! Write(20, inVal.inGameTime ) ) { return false; }
        if(! Write(20, inVal.outGameTime ) ) { return false; }
        if(! Write(inVal.accountUid ) ) { return false; }
        if(! Write(inVal.arrayRoleUid ) ) { return false; }
        if(! Write(inVal.roleNameList ) ) { return false; }
        if(! Write(inVal.lockChatEndTime ) ) { return false; }
        if(! Write(inVal.lockLoginEndTime ) ) { return false; }

        return true;
    }

    public bool Write(GMQryAccountInfoRst[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops at the first failing account record.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct ConsignmentShopBriefInfo

    public bool Read(byte[] inByteArray, int inLen, ref ConsignmentShopBriefInfo outVal)
    {
        // Two fields: nId, then shopName as a 26-wide string.
        Read(inByteArray, inLen, ref outVal.nId  );
        Read(inByteArray, inLen, 26, ref outVal.shopName  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref ConsignmentShopBriefInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // The number of shop entries read equals the array's current length.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(ConsignmentShopBriefInfo inVal)
    {
        // Same order and the same 26 width as the Read, so a brief record round-trips.
        if(! Write(inVal.nId ) ) { return false; }
        if(! Write(26, inVal.shopName ) ) { return false; }

        return true;
    }

    public bool Write(ConsignmentShopBriefInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct ConsignmentShopDetailInfo

    public bool Read(byte[] inByteArray, int inLen, ref ConsignmentShopDetailInfo outVal)
    {
        // item is a nested value decoded by its own overload before itemPrice and itemOnTime. How
        // many bytes it takes comes from that overload, not from this one.
        Read(inByteArray, inLen, ref outVal.item  );
        Read(inByteArray, inLen, ref outVal.itemPrice  );
        Read(inByteArray, inLen, ref outVal.itemOnTime  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref ConsignmentShopDetailInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Each detail record includes its nested item, so the records are read one after
            // another with item first in each.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(ConsignmentShopDetailInfo inVal)
    {
        // item is written first. If its Write fails, neither itemPrice nor itemOnTime is written.
        if(! Write(inVal.item ) ) { return false; }
        if(! Write(inVal.itemPrice ) ) { return false; }
        if(! Write(inVal.itemOnTime ) ) { return false; }

        return true;
    }

    public bool Write(ConsignmentShopDetailInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Returns false as soon as one detail record fails.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct RobotRoleExtraAttr

    public bool Read(byte[] inByteArray, int inLen, ref RobotRoleExtraAttr outVal)
    {
        // Nine fields, from attack through blockRate, in the order shared with
        // Write(RobotRoleExtraAttr).
        Read(inByteArray, inLen, ref outVal.attack  );
        Read(inByteArray, inLen, ref outVal.defense  );
        Read(inByteArray, inLen, ref outVal.maxHp  );
        Read(inByteArray, inLen, ref outVal.maxMp  );
        Read(inByteArray, inLen, ref outVal.hitRate  );
        Read(inByteArray, inLen, ref outVal.dodgeRate  );
        Read(inByteArray, inLen, ref outVal.critRate  );
        Read(inByteArray, inLen, ref outVal.critAddRate  );
        Read(inByteArray, inLen, ref outVal.blockRate  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref RobotRoleExtraAttr[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // The array is filled slot by slot through the single-record overload.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(RobotRoleExtraAttr inVal)
    {
        // Writes the nine attributes in the same order the Read consumes them.
        if(! Write(inVal.attack ) ) { return false; }
        if(! Write(inVal.defense ) ) { return false; }
        if(! Write(inVal.maxHp ) ) { return false; }
        if(! Write(inVal.maxMp ) ) { return false; }
        if(! Write(inVal.hitRate ) ) { return false; }
        if(! Write(inVal.dodgeRate ) ) { return false; }
        if(! Write(inVal.critRate ) ) { return false; }
        if(! Write(inVal.critAddRate ) ) { return false; }
        if(! Write(inVal.blockRate ) ) { return false; }

        return true;
    }

    public bool Write(RobotRoleExtraAttr[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops at the first attribute record that fails.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct DBPetInfo

    public bool Read(byte[] inByteArray, int inLen, ref DBPetInfo outVal)
    {
        // pets and PetSoulFragments go to the overloads matching their types. If either is an
        // array, its element count is taken from the instance already in outVal, so it must be
        // sized before the call. Note the capitalised PetSoulFragments field name, which must
        // match on both sides.
        Read(inByteArray, inLen, ref outVal.roleUID  );
        Read(inByteArray, inLen, ref outVal.pets  );
        Read(inByteArray, inLen, ref outVal.fightingPet  );
        Read(inByteArray, inLen, ref outVal.isSoulStart  );
        Read(inByteArray, inLen, ref outVal.petSoul  );
        Read(inByteArray, inLen, ref outVal.PetSoulFragments  );
        Read(inByteArray, inLen, ref outVal.leftDrawCount  );
        Read(inByteArray, inLen, ref outVal.plunderCount  );
        Read(inByteArray, inLen, ref outVal.lastResetCountTime  );
        Read(inByteArray, inLen, ref outVal.plunderFlag  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref DBPetInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Reads as many pet records as outVal holds.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(DBPetInfo inVal)
    {
        // Ten writes that mirror the Read, from roleUID through plunderFlag.
        if(! Write(inVal.roleUID ) ) { return false; }
        if(! Write(inVal.pets ) ) { return false; }
        if(! Write(inVal.fightingPet ) ) { return false; }
        if(! Write(inVal.isSoulStart ) ) { return false; }
        if(! Write(inVal.petSoul ) ) { return false; }
        if(! Write(inVal.PetSoulFragments ) ) { return false; }
        if(! Write(inVal.leftDrawCount ) ) { return false; }
        if(! Write(inVal.plunderCount ) ) { return false; }
        if(! Write(inVal.lastResetCountTime ) ) { return false; }
        if(! Write(inVal.plunderFlag ) ) { return false; }

        return true;
    }

    public bool Write(DBPetInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Early exit with false on the first failed pet record.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct PlayerAstrologySys

    public bool Read(byte[] inByteArray, int inLen, ref PlayerAstrologySys outVal)
    {
        // The three list fields come first, followed by the counters and nextUpdateTime. Each list
        // is handled by its own overload, so its size is fixed by what outVal already contains.
        Read(inByteArray, inLen, ref outVal.getAstrologyList  );
        Read(inByteArray, inLen, ref outVal.cacheAstrologyList  );
        Read(inByteArray, inLen, ref outVal.equipAstrologyList  );
        Read(inByteArray, inLen, ref outVal.equipAstrologyLimitGridNum  );
        Read(inByteArray, inLen, ref outVal.decNum  );
        Read(inByteArray, inLen, ref outVal.curFloor  );
        Read(inByteArray, inLen, ref outVal.getAstrologyInCurFloor  );
        Read(inByteArray, inLen, ref outVal.toSixFloorFirst  );
        Read(inByteArray, inLen, ref outVal.nextUpdateTime  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref PlayerAstrologySys[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // The caller decides how many astrology records are read by the array's length.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(PlayerAstrologySys inVal)
    {
        // Lists are written first and in the same order as the Read.
        if(! Write(inVal.getAstrologyList ) ) { return false; }
        if(! Write(inVal.cacheAstrologyList ) ) { return false; }
        if(! Write(inVal.equipAstrologyList ) ) { return false; }
        if(! Write(inVal.equipAstrologyLimitGridNum ) ) { return false; }
        if(! Write(inVal.decNum ) ) { return false; }
        if(! Write(inVal.curFloor ) ) { return false; }
        if(! Write(inVal.getAstrologyInCurFloor ) ) { return false; }
        if(! Write(inVal.toSixFloorFirst ) ) { return false; }
        if(! Write(inVal.nextUpdateTime ) ) { return false; }

        return true;
    }

    public bool Write(PlayerAstrologySys[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Returns false on the first failing record.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct PetSoulPlunderTargetInfo

    public bool Read(byte[] inByteArray, int inLen, ref PetSoulPlunderTargetInfo outVal)
    {
        // roleName is the only fixed-width field (26). It sits between roleId and roleClass on
        // both sides.
        Read(inByteArray, inLen, ref outVal.roleId  );
        Read(inByteArray, inLen, 26, ref outVal.roleName  );
        Read(inByteArray, inLen, ref outVal.roleClass  );
        Read(inByteArray, inLen, ref outVal.roleLevel  );
        Read(inByteArray, inLen, ref outVal.soulFragmentId  );
        Read(inByteArray, inLen, ref outVal.isRobot  );
        Read(inByteArray, inLen, ref outVal.fightingPet  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref PetSoulPlunderTargetInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Fills exactly outVal.Length plunder targets.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(PetSoulPlunderTargetInfo inVal)
    {
        // Seven writes mirroring the Read, with the 26 width for roleName.
        if(! Write(inVal.roleId ) ) { return false; }
        if(! Write(26, inVal.roleName ) ) { return false; }
        if(! Write(inVal.roleClass ) ) { return false; }
        if(! Write(inVal.roleLevel ) ) { return false; }
        if(! Write(inVal.soulFragmentId ) ) { return false; }
        if(! Write(inVal.isRobot ) ) { return false; }
        if(! Write(inVal.fightingPet ) ) { return false; }

        return true;
    }

    public bool Write(PetSoulPlunderTargetInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops at the first target that fails to write.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct PetRevengeInfo

    public bool Read(byte[] inByteArray, int inLen, ref PetRevengeInfo outVal)
    {
        // Twelve fields, seqId first and plunderTime last. roleName is read at width 26 between
        // roleId and roleClass.
        Read(inByteArray, inLen, ref outVal.seqId  );
        Read(inByteArray, inLen, ref outVal.roleId  );
        Read(inByteArray, inLen, 26, ref outVal.roleName  );
        Read(inByteArray, inLen, ref outVal.roleClass  );
        Read(inByteArray, inLen, ref outVal.roleLevel  );
        Read(inByteArray, inLen, ref outVal.rolePetType  );
        Read(inByteArray, inLen, ref outVal.rolePetEvoLevel  );
        Read(inByteArray, inLen, ref outVal.plunderSoulFragmentId  );
        Read(inByteArray, inLen, ref outVal.soulFragmentNum  );
        Read(inByteArray, inLen, ref outVal.isNormalPlunder  );
        Read(inByteArray, inLen, ref outVal.revengeFlag  );
        Read(inByteArray, inLen, ref outVal.plunderTime  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref PetRevengeInfo[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Reads whole revenge records in sequence, as many as the array holds.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(PetRevengeInfo inVal)
    {
        // Same field order and string width as the Read.
        if(! Write(inVal.seqId ) ) { return false; }
        if(! Write(inVal.roleId ) ) { return false; }
        if(! Write(26, inVal.roleName ) ) { return false; }
        if(! Write(inVal.roleClass ) ) { return false; }
        if(! Write(inVal.roleLevel ) ) { return false; }
        if(! Write(inVal.rolePetType ) ) { return false; }
        if(! Write(inVal.rolePetEvoLevel ) ) { return false; }
        if(! Write(inVal.plunderSoulFragmentId ) ) { return false; }
        if(! Write(inVal.soulFragmentNum ) ) { return false; }
        if(! Write(inVal.isNormalPlunder ) ) { return false; }
        if(! Write(inVal.revengeFlag ) ) { return false; }
        if(! Write(inVal.plunderTime ) ) { return false; }

        return true;
    }

    public bool Write(PetRevengeInfo[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // False from any record ends the loop.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct WingData

    public bool Read(byte[] inByteArray, int inLen, ref WingData outVal)
    {
        // Seven fields, starting with isActivate and isShow and ending with wingOpenTime.
        Read(inByteArray, inLen, ref outVal.isActivate  );
        Read(inByteArray, inLen, ref outVal.isShow  );
        Read(inByteArray, inLen, ref outVal.wingType  );
        Read(inByteArray, inLen, ref outVal.costSoul  );
        Read(inByteArray, inLen, ref outVal.currentLevelFailReturnSoul  );
        Read(inByteArray, inLen, ref outVal.currentLevelFailCount  );
        Read(inByteArray, inLen, ref outVal.wingOpenTime  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref WingData[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Reads outVal.Length wing records.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(WingData inVal)
    {
        // Mirror of the WingData read.
        if(! Write(inVal.isActivate ) ) { return false; }
        if(! Write(inVal.isShow ) ) { return false; }
        if(! Write(inVal.wingType ) ) { return false; }
        if(! Write(inVal.costSoul ) ) { return false; }
        if(! Write(inVal.currentLevelFailReturnSoul ) ) { return false; }
        if(! Write(inVal.currentLevelFailCount ) ) { return false; }
        if(! Write(inVal.wingOpenTime ) ) { return false; }

        return true;
    }

    public bool Write(WingData[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops on the first failed wing record.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct GuardianData

    public bool Read(byte[] inByteArray, int inLen, ref GuardianData outVal)
    {
        // Three fields: guardianType, endAbsoluteTime, isAutoResume.
        Read(inByteArray, inLen, ref outVal.guardianType  );
        Read(inByteArray, inLen, ref outVal.endAbsoluteTime  );
        Read(inByteArray, inLen, ref outVal.isAutoResume  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref GuardianData[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Fills the pre-sized array record by record.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(GuardianData inVal)
    {
        // Writes the same three fields in the same order.
        if(! Write(inVal.guardianType ) ) { return false; }
        if(! Write(inVal.endAbsoluteTime ) ) { return false; }
        if(! Write(inVal.isAutoResume ) ) { return false; }

        return true;
    }

    public bool Write(GuardianData[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Returns false on the first failing guardian record.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct QualifyingData

    public bool Read(byte[] inByteArray, int inLen, ref QualifyingData outVal)
    {
        // Seventeen fields, with worshipTargets last. Because worshipTargets goes to the overload
        // for its own type, a pre-sized container in outVal decides how much is read for it.
        Read(inByteArray, inLen, ref outVal.selfHighestRank  );
        Read(inByteArray, inLen, ref outVal.currentRank  );
        Read(inByteArray, inLen, ref outVal.prayedBuffId  );
        Read(inByteArray, inLen, ref outVal.prayedBuffEndTime  );
        Read(inByteArray, inLen, ref outVal.prayCount  );
        Read(inByteArray, inLen, ref outVal.challengeFlag  );
        Read(inByteArray, inLen, ref outVal.resetChallengeLeftCountTimes  );
        Read(inByteArray, inLen, ref outVal.lastChallengeCdTime  );
        Read(inByteArray, inLen, ref outVal.challengeLeftCount  );
        Read(inByteArray, inLen, ref outVal.lastResetChallAndPrayTime  );
        Read(inByteArray, inLen, ref outVal.rankOfLastRefresh  );
        Read(inByteArray, inLen, ref outVal.lastDailyRewardPickTime  );
        Read(inByteArray, inLen, ref outVal.openTime  );
        Read(inByteArray, inLen, ref outVal.rankLastModifyTime  );
        Read(inByteArray, inLen, ref outVal.lastRefreshTime  );
        Read(inByteArray, inLen, ref outVal.beWorshipedCount  );
        Read(inByteArray, inLen, ref outVal.worshipTargets  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref QualifyingData[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // Reads as many qualifying records as the array holds.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(QualifyingData inVal)
    {
        // Seventeen writes in the Read's order. A failure part-way leaves the earlier fields
        // already written.
        if(! Write(inVal.selfHighestRank ) ) { return false; }
        if(! Write(inVal.currentRank ) ) { return false; }
        if(! Write(inVal.prayedBuffId ) ) { return false; }
        if(! Write(inVal.prayedBuffEndTime ) ) { return false; }
        if(! Write(inVal.prayCount ) ) { return false; }
        if(! Write(inVal.challengeFlag ) ) { return false; }
        if(! Write(inVal.resetChallengeLeftCountTimes ) ) { return false; }
        if(! Write(inVal.lastChallengeCdTime ) ) { return false; }
        if(! Write(inVal.challengeLeftCount ) ) { return false; }
        if(! Write(inVal.lastResetChallAndPrayTime ) ) { return false; }
        if(! Write(inVal.rankOfLastRefresh ) ) { return false; }
        if(! Write(inVal.lastDailyRewardPickTime ) ) { return false; }
        if(! Write(inVal.openTime ) ) { return false; }
        if(! Write(inVal.rankLastModifyTime ) ) { return false; }
        if(! Write(inVal.lastRefreshTime ) ) { return false; }
        if(! Write(inVal.beWorshipedCount ) ) { return false; }
        if(! Write(inVal.worshipTargets ) ) { return false; }

        return true;
    }

    public bool Write(QualifyingData[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Stops at the first failing record.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }

    
    
    // -----------------------------------
    // struct QualifyingRankListItem

    public bool Read(byte[] inByteArray, int inLen, ref QualifyingRankListItem outVal)
    {
        // Seven fields: roleName at width 26, then class, level, rank and the robot pair isRobot
        // and robotDataId.
        Read(inByteArray, inLen, ref outVal.roleId  );
        Read(inByteArray, inLen, 26, ref outVal.roleName  );
        Read(inByteArray, inLen, ref outVal.roleClass  );
        Read(inByteArray, inLen, ref outVal.roleLevel  );
        Read(inByteArray, inLen, ref outVal.roleRank  );
        Read(inByteArray, inLen, ref outVal.isRobot  );
        Read(inByteArray, inLen, ref outVal.robotDataId  );

        return true;
    }

    public bool Read(byte[] inByteArray, int inLen, ref QualifyingRankListItem[] outVal)
    {
        for(int i = 0; i != outVal.Length; ++i)
        {
            // The entry count comes from the array's length, not from the data.
            Read(inByteArray, inLen, ref outVal[i]);
        } 

        return true;
    }

    public bool Write(QualifyingRankListItem inVal)
    {
        // Same order and width as the Read, so entries round-trip.
        if(! Write(inVal.roleId ) ) { return false; }
        if(! Write(26, inVal.roleName ) ) { return false; }
        if(! Write(inVal.roleClass ) ) { return false; }
        if(! Write(inVal.roleLevel ) ) { return false; }
        if(! Write(inVal.roleRank ) ) { return false; }
        if(! Write(inVal.isRobot ) ) { return false; }
        if(! Write(inVal.robotDataId ) ) { return false; }

        return true;
    }

    public bool Write(QualifyingRankListItem[] inVal)
    {
        for(int i = 0; i != inVal.Length; ++i)
        {
            // Returns false as soon as one rank entry fails to write.
            if(! Write(inVal[i])) { return false; }
        } 

        return true;
    }


}
