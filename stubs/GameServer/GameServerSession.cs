// Game server stand-in: one client connection of the game server's plain stand-in.
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Net.Sockets;
using System.Threading;

internal class GameServerSession
{
    // The 6-byte StEncDec packet: its length, then the four check bytes.
    private static readonly byte[] ENC_SWITCH = { 0x06, 0x00, 0x11, 0x5B, 0x1B, 0xED };

    // The unlocked slots of a role's normal bag, as the offline levels' bag (LevelTester) has them.
    private const int BAG_GRIDS = 64;

    private readonly GameServer m_server;
    private readonly Socket m_socket;
    private readonly object m_sendLock = new object();
    private byte[] m_rcvBuf = new byte[40 * 1024];
    private int m_rcvLen;
    private byte[] m_sessionKey;
    private DsBfCipher m_cipher;
    private bool m_isSendEncrypt;
    private bool m_isRcvEncrypt;
    private string m_account = string.Empty;
    private uint m_playerID;
    // The role this client plays, once selected.
    private BasicRoleInfo_CSharp m_role;

    public GameServerSession(GameServer server, Socket socket)
    {
        m_server = server;
        m_socket = socket;
        m_socket.NoDelay = true;
    }

    public void Start()
    {
        new Thread(_RcvLoop) { IsBackground = true }.Start();
    }

    public void Close()
    {
        m_socket.Close();
    }

    public void Send(MsgBase msg)
    {
        byte[] bytes = msg.GetBytes();
        ushort len = msg.GetMsgLen();
        lock (m_sendLock)
        {
            if (m_isSendEncrypt)
            {
                byte[] pkg = new byte[len + 2];
                uint pkgLen;
                m_cipher.EncryptPkg(bytes, len, pkg, (uint)pkg.Length, out pkgLen);
                _SendRaw(pkg, (int)pkgLen);
            }
            else
            {
                _SendRaw(bytes, len);
            }
        }
    }

    public void SwitchToEncrypted()
    {
        lock (m_sendLock)
        {
            _SendRaw(ENC_SWITCH, ENC_SWITCH.Length);
            m_cipher = new DsBfCipher(m_sessionKey, false);
            m_isSendEncrypt = true;
        }
    }

    private void _SendRaw(byte[] bytes, int len)
    {
        try
        {
            m_socket.Send(bytes, 0, len, SocketFlags.None);
        }
        catch (Exception)
        {
            // A send to a closed client is dropped; its receive loop ends the session.
        }
    }

    private void _RcvLoop()
    {
        try
        {
            while (true)
            {
                int got = m_socket.Receive(m_rcvBuf, m_rcvLen, m_rcvBuf.Length - m_rcvLen, SocketFlags.None);
                if (got <= 0)
                {
                    break;
                }
                m_rcvLen += got;
                int used = 0;
                while (_TryHandleOne(ref used))
                {
                }
                Buffer.BlockCopy(m_rcvBuf, used, m_rcvBuf, 0, m_rcvLen - used);
                m_rcvLen -= used;
            }
        }
        catch (Exception)
        {
            // The client went away or the server stopped.
        }
        m_server.Remove(this);
        m_socket.Close();
    }

    /// <summary>
    /// Takes one whole packet from the receive buffer at offset pos, if there is one.
    /// </summary>
    private bool _TryHandleOne(ref int pos)
    {
        if (m_rcvLen - pos < 2)
        {
            return false;
        }
        int pkgLen = BitConverter.ToUInt16(m_rcvBuf, pos);
        if (pkgLen < 2 || m_rcvLen - pos < pkgLen)
        {
            return false;
        }
        byte[] msg;
        if (m_isRcvEncrypt)
        {
            msg = new byte[pkgLen - 2];
            uint msgLen = 0;
            byte[] pkg = new byte[pkgLen];
            Buffer.BlockCopy(m_rcvBuf, pos, pkg, 0, pkgLen);
            m_cipher.DecryptPkg(pkg, (ushort)pkgLen, msg, (uint)msg.Length, ref msgLen);
        }
        else if (pkgLen == ENC_SWITCH.Length)
        {
            // The client's StEncDec: what it sends from now on is encrypted.
            pos += pkgLen;
            m_isRcvEncrypt = true;
            return true;
        }
        else
        {
            msg = new byte[pkgLen];
            Buffer.BlockCopy(m_rcvBuf, pos, msg, 0, pkgLen);
        }
        pos += pkgLen;
        m_server.Record(msg);
        _Handle(BitConverter.ToUInt16(msg, 2), msg);
        return true;
    }

    private void _Handle(ushort cmd, byte[] buf)
    {
        switch (cmd)
        {
            case CGInitCommRsa.wCmd:
                _OnInitCommRsa(buf);
                break;
            case CGAccount.wCmd:
                CGAccount account = new CGAccount();
                account.FromByteArray(buf, 0, buf.Length);
                m_account = account.playerAccount;
                m_playerID = m_server.NewID();
                GCRandStr randStr = new GCRandStr();
                randStr.playerID = m_playerID;
                RandomNumberGenerator.Fill(randStr.randStr1);
                RandomNumberGenerator.Fill(randStr.randStr2);
                Send(randStr);
                break;
            case CGRegisterAccountReq.wCmd:
                // A new guest account, as a client without one asks for.
                CGRegisterAccountReq register = new CGRegisterAccountReq();
                register.FromByteArray(buf, 0, buf.Length);
                GCRegisterAccountRst registerRst = new GCRegisterAccountRst();
                registerRst.regType = register.regType;
                registerRst.registerSucc = true;
                registerRst.account = "guest" + m_server.NewID();
                registerRst.passwd = Convert.ToHexString(RandomNumberGenerator.GetBytes(6));
                Send(registerRst);
                break;
            case CGChkStr.wCmd:
                GCOnlineRst onlineRst = new GCOnlineRst();
                onlineRst.onlineRst = m_server.OnlineRst;
                onlineRst.timeZone = (int)TimeZoneInfo.Local.BaseUtcOffset.TotalHours;
                Send(onlineRst);
                if (onlineRst.onlineRst == 0)
                {
                    _SendRoleList();
                }
                break;
            case CGCreateRole.wCmd:
                _OnCreateRole(buf);
                break;
            case CGSelectRole.wCmd:
                _OnSelectRole(buf);
                break;
            case CGGetOtherPlayerInfoInMC.wCmd:
                _SendOthersInTown();
                break;
            case CGMobileCopyLoadingComplete.wCmd:
                // The client has its level loaded: the server takes note, which ends the loading.
                Send(new GCPlayerSceneLoadedAck());
                break;
            case CGMobileCopyBossDie.wCmd:
                // A boss the client saw die: the server takes its death and answers with the death
                // result, which the client waits for (it sends the death again every 3 s until then).
                CGMobileCopyBossDie bossDie = new CGMobileCopyBossDie();
                bossDie.FromByteArray(buf, 0, buf.Length);
                Send(new GCMobileCopyObjDieRst { rst = true, beKilledInsID = bossDie.bossInsID, beKilledTypeID = bossDie.bossTypeID, killerInsID = bossDie.killerInsID, killerTypeID = bossDie.killerTypeID });
                break;
            case CGKeepAlive.wCmd:
                // SC_MSG_ID.SCB_KEEP_ALIVE is the keep-alive itself: it goes back as it came.
                lock (m_sendLock)
                {
                    if (m_isSendEncrypt)
                    {
                        byte[] pkg = new byte[buf.Length + 2];
                        uint pkgLen;
                        m_cipher.EncryptPkg(buf, (ushort)buf.Length, pkg, (uint)pkg.Length, out pkgLen);
                        _SendRaw(pkg, (int)pkgLen);
                    }
                    else
                    {
                        _SendRaw(buf, buf.Length);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Makes the session key, returns it encrypted with the client's public key in commInfo and
    /// gives the client the server clock.
    /// </summary>
    private void _OnInitCommRsa(byte[] buf)
    {
        CGInitCommRsa req = new CGInitCommRsa();
        req.FromByteArray(buf, 0, buf.Length);
        int modLen = BitConverter.ToUInt16(req.publicKey, 0);
        int expLen = BitConverter.ToUInt16(req.publicKey, 2 + modLen);
        RSAParameters pub = new RSAParameters();
        pub.Modulus = new byte[modLen];
        pub.Exponent = new byte[expLen];
        Array.Copy(req.publicKey, 2, pub.Modulus, 0, modLen);
        Array.Copy(req.publicKey, 4 + modLen, pub.Exponent, 0, expLen);
        m_sessionKey = RandomNumberGenerator.GetBytes(32);
        using (RSA rsa = RSA.Create())
        {
            rsa.ImportParameters(pub);
            GCInitCommRsa rst = new GCInitCommRsa();
            rsa.Encrypt(m_sessionKey, RSAEncryptionPadding.Pkcs1).CopyTo(rst.commInfo, 0);
            rst.protoVersion = req.protoVersion;
            rst.srvVersion = 1;
            Send(rst);
        }
        GCTimeAdjust timeAdjust = new GCTimeAdjust();
        timeAdjust.srvTick = (uint)Environment.TickCount;
        Send(timeAdjust);
        GCTimeBiasInfo timeBias = new GCTimeBiasInfo();
        timeBias.srvTick = (uint)Environment.TickCount;
        timeBias.srvTime = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        Send(timeBias);
    }

    private void _SendRoleList()
    {
        GCRoleList list = new GCRoleList();
        List<BasicRoleInfo_CSharp> roles = m_server.RolesOf(m_account);
        lock (roles)
        {
            list.roleNum = roles.Count;
            for (int i = 0; i < roles.Count && i < list.roleList.Length; ++i)
            {
                list.roleList[i] = roles[i];
            }
        }
        Send(list);
    }

    private void _OnCreateRole(byte[] buf)
    {
        CGCreateRole req = new CGCreateRole();
        req.FromByteArray(buf, 0, buf.Length);
        GCCreateRoleRst rst = new GCCreateRoleRst();
        rst.createRoleName = req.createRoleName;
        rst.createJob = req.createJob;
        List<BasicRoleInfo_CSharp> roles = m_server.RolesOf(m_account);
        lock (roles)
        {
            if (roles.Count < 5)
            {
                BasicRoleInfo_CSharp role = new BasicRoleInfo_CSharp();
                role.roleName = req.createRoleName;
                role.roleClass = req.createJob;
                role.roleID = m_server.NewID();
                role.roleLevel = m_server.RoleLevel;
                roles.Add(role);
                rst.roleDBID = role.roleID;
            }
            else
            {
                rst.createRst = 1;
            }
        }
        Send(rst);
        _SendRoleList();
    }

    /// <summary>
    /// Sends what the client needs to enter the town: the selection result, the role's detail (full
    /// HP and MP of its job at its level),
    /// its bags (the equipment's list lets the town spawn the hero), the map entry and the switch
    /// to the town level.
    /// </summary>
    private void _OnSelectRole(byte[] buf)
    {
        CGSelectRole req = new CGSelectRole();
        req.FromByteArray(buf, 0, buf.Length);
        BasicRoleInfo_CSharp role = m_server.RolesOf(m_account).Find(r => r.roleID == req.roleID);
        GCRoleSelectRst selectRst = new GCRoleSelectRst();
        selectRst.roleID = m_playerID;
        selectRst.selectRst = role != null ? 0u : 1u;
        Send(selectRst);
        if (role == null)
        {
            return;
        }
        m_role = role;
        GCRoleDetailInfo detail = new GCRoleDetailInfo();
        detail.roleID = m_playerID;
        detail.detailRoleInfo.basicInfo = role;
        uint[] hpMp = m_server.HpMpOf(role);
        detail.detailRoleInfo.curHp = detail.detailRoleInfo.maxHp = hpMp[0];
        detail.detailRoleInfo.curMp = detail.detailRoleInfo.maxMp = hpMp[1];
        Send(detail);
        _SendBag(BagType.EquipBlob);
        _SendBag(BagType.Bag_Normal);
        GCEnterMap enterMap = new GCEnterMap();
        enterMap.playerID = m_playerID;
        enterMap.mapID = (uint)m_server.TownLevelID;
        Send(enterMap);
        GCMobileSwitchMap switchMap = new GCMobileSwitchMap();
        switchMap.switchRst = 30000;
        switchMap.tgtMapID = (uint)m_server.TownLevelID;
        Send(switchMap);
    }

    /// <summary>
    /// Lists a bag as the server does, its mark (with the normal bag's unlocked slots) and then its
    /// first page; a new role's bags are empty.
    /// </summary>
    private void _SendBag(BagType bagType)
    {
        GCReceiveBagMark mark = new GCReceiveBagMark();
        mark.bagType = (int)bagType;
        mark.unlockEndGrid_Normal = BAG_GRIDS;
        Send(mark);
        GCReceiveBagItemList list = new GCReceiveBagItemList();
        list.bagType = (uint)bagType;
        Send(list);
    }

    /// <summary>
    /// The players around in the town: every other client's selected role, two to a page, then the
    /// end of the list.
    /// </summary>
    private void _SendOthersInTown()
    {
        GCGetOtherPlayerInfoInMC page = new GCGetOtherPlayerInfoInMC();
        int count = 0;
        foreach (GameServerSession other in m_server._Sessions())
        {
            BasicRoleInfo_CSharp role = other.m_role;
            if (other == this || role == null)
            {
                continue;
            }
            RemotePlayerInfoForMC info = page.remotePlayerInfoList[count++];
            info.playerID = other.m_playerID;
            info.roleUID = role.roleID;
            info.playerRoleName = role.roleName;
            info.playerRoleLevel = role.roleLevel;
            info.playerRoleJob = (uint)role.roleClass;
            if (count == page.remotePlayerInfoList.Length)
            {
                Send(page);
                page = new GCGetOtherPlayerInfoInMC();
                count = 0;
            }
        }
        if (count > 0)
        {
            Send(page);
        }
        Send(new GCGetOtherPlayerInfoInMCEnd { end = true });
    }
}
