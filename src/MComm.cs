/*
 * Runs a single TCP client connection to a game server and frames, encrypts and dispatches its
 * messages. NetUpdate is meant to run once per frame and drives the steps in order: a watchdog and
 * a connect state machine (MCommUpdate and TryConnect), parsing of received bytes (HandleRcvedMsg
 * and PreHandleMsg, then MsgHandlers), and restarting of queued sends (HandleSendMsg). Connect,
 * receive and send finish in socket callbacks on other threads. Those callbacks share the receive
 * and send buffers and their begin/end indices with the frame code, guarded by two static locks.
 * The RSA public key must exist (BeginInitRsa or InitComm) before the first connect, because the
 * key is sent once the connection is up, and the server's reply sets the session cipher.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Text;
using System.IO;
using System.Collections.Generic;



/// <summary>
/// MComm,负责网络通讯。
/// </summary>
public class MComm
{
    #region Comm Public Interface

    /// <summary>
    /// Instances come only from CommIns. The assignment goes through the UseSimServer setter, and
    /// with false it does not touch SimServer.
    /// </summary>
    private MComm()
    {  
        UseSimServer = false;
    }

    /// <summary>
    /// m_rcvMonitor guards m_rcvBuf and its indices between HandleRcvedMsg on the frame thread and
    /// ReceivedDataCallback. m_sendMonitor does the same for m_sendBuf between SendMsg,
    /// HandleSendMsg and SendDataCallback.
    /// </summary>
    private static object m_rcvMonitor = new object();
    private static object m_sendMonitor = new object();
	
	private static MComm s_staticIns = null;
	
    public enum EConnStatus
    {
        DisConnected,
        Connecting,
        Connected
    };

    /// <summary>
    /// TryConnect raises this once per connect attempt, on the thread calling NetUpdate: true when
    /// the attempt ended Connected, false when it ended DisConnected.
    /// </summary>
    public delegate void OnConnected(bool isConnSucceed);

    /// <summary>
    /// 增加连接状态回调
    /// </summary>
    public event OnConnected ConnectedHandler;

    #region IOS IPV6 DEBUG

    private string m_iosDebugString = "unset string";
    public string GetIosDebugString()
    {
        return m_iosDebugString;
    }
    #endregion
    /// <summary>
    /// 需要自动重连的话，传入true，需手工重连的话，传入false
    /// </summary>
    public bool AutoReconnect
    {
        get { return m_isAutoReconnect; }
        set { m_isAutoReconnect = value; }
    }

    #region IOS IPV6 DEBUG
    public bool IosIpv6Debug
    {
        get { return m_isIosIpv6Debug;}
        set { m_isIosIpv6Debug = value;}
    }
    #endregion

    /// <summary>
    /// Resolves the name synchronously, so the caller blocks for the DNS lookup, and keeps the
    /// first IPv6 address found, or null if there is none. TryConnect uses that address only on an
    /// attempt where m_tryIpv6 is set. The method always returns true; a failed lookup surfaces as
    /// an exception from Dns.GetHostEntry.
    /// </summary>
    public bool SetSrvDnsName(string srvDnsName)
    {
        Logger.Log("SetSrvDnsName called, srvDnsName:"+srvDnsName);
        m_srvIpV6Addr = null;

        DateTime startTime = DateTime.Now;
        IPHostEntry dnsResult = Dns.GetHostEntry(srvDnsName);

        bool isIpv6 = false;

        foreach(IPAddress ipAddr in dnsResult.AddressList )
        {
            if( ipAddr.AddressFamily == AddressFamily.InterNetworkV6 )
            {
                isIpv6 = true;
                m_srvIpV6Addr = ipAddr;
                Logger.Log("SetSrvDnsName ipv6 address parsed:" + m_srvIpV6Addr);
                break;
            }
        }

        TimeSpan timeUsed = (DateTime.Now - startTime);
        Logger.Log("SetSrvDnsName,isipv6addr:" + isIpv6 + ",timeused:" + timeUsed);

        return true;
    }

    /// <summary>
    /// The reported ping is the larger of the last keep-alive round trip and the age of a
    /// keep-alive still waiting for its echo. Example: last echo 80 ms, an unanswered keep-alive
    /// sent 2000 ms ago, so pingVal = 2000. Tick differences are taken in uint, so a wrap of
    /// Environment.TickCount still gives the elapsed time.
    /// </summary>
    public EConnStatus GetConnStatus( ref uint pingVal, ref uint connTimes )
    {
        uint keepAlivePingVal = 0;
        if ( m_isWaitKeepAliveEcho  )
        {
            keepAlivePingVal = (uint)Environment.TickCount - m_lastKeepAliveSendTick;;
        }
        
        pingVal = ( keepAlivePingVal > m_lastEchoInterval ) ? keepAlivePingVal : m_lastEchoInterval;
        connTimes = m_reconnTimes;
        return m_connStatus;
    }

    public System.DateTime GetSrvTime()
    {
        // Falls back to local time until the time adjustment has both a valid bias and the
        // server's bias info.
        if( m_timeAdjustment==null || !m_timeAdjustment.m_isTimeBiasValid || !m_timeAdjustment.m_isSrvBiasInfoGotten )
        {
            return System.DateTime.Now;
        }

        return m_timeAdjustment.GetCommTime();
    }

    public bool GetSrvTick(ref uint commTick)
    {
        // m_timeAdjustment exists only after InitComm. Before that the tick is 0 and the result is
        // false.
        if (m_timeAdjustment == null)
        {
            commTick = 0;
            return false;
        }
        return m_timeAdjustment.GetCommTick(ref commTick);
    }

    #endregion

    #region logging

    private void WriteToLogFile(string logMsg)
    {
    }

    private void CloseLogFile()
    {
    }

    #endregion

    /// <summary>
    /// Ping in milliseconds at or above which NetUpdate treats a Connected link as dead and resets
    /// it.
    /// </summary>
    static uint RECONN_DETECT_BIAS = 30000;

    static readonly int RCV_BUF_SIZE = 1024*40;
    static readonly int SEND_BUF_SIZE = 1024*40;
    /// <summary>
    /// m_maxMsgSize is a const, so this reads 512 regardless of declaration order. It sizes the
    /// per-message scratch buffers m_decryptedMsg and m_encryptedMsg.
    /// </summary>
    static readonly int MAX_MSG_SIZE = m_maxMsgSize;

    byte[] m_rcvBuf = new byte[RCV_BUF_SIZE];
    byte[] m_sendBuf = new byte[SEND_BUF_SIZE];

    private const UInt16 m_maxMsgSize = 512;

    //服务器地址
    private string m_srvAddr;

    //服务器端口
    private int m_srvPort;

    /// <summary>
    /// Text form of the endpoint being dialled, used only in debug text.
    /// </summary>
    private string m_serverAndPort;

    // 连接状态
    private EConnStatus m_connStatus;

    // 是否正在通讯过程中
    private bool m_isInRcving;

    // 接收缓冲
    private int m_rcvBufBegin;
    /// <summary>
    /// Unparsed received bytes are m_rcvBuf[m_rcvBufBegin, m_rcvBufEnd). New data is appended at
    /// m_rcvBufEnd.
    /// </summary>
    private int m_rcvBufEnd;

    // 是否正在通讯过程中
    private bool m_isInSending;

    //发送缓冲
    private int m_sendBufBegin;
    /// <summary>
    /// Queued unsent bytes are m_sendBuf[m_sendBufBegin, m_sendBufEnd). The begin index moves
    /// forward as sends complete.
    /// </summary>
    private int m_sendBufEnd;

    //自动重新连接
    private bool m_isAutoReconnect;

    // 强行重连
    private bool m_isForceReconnect;

    /// <summary>
    /// Sent in CGInitCommRsa on every new connection. It is set from the player ID in SCB_RAND_STR.
    /// </summary>
    private uint m_reconnPrePlayerID;

    private bool m_isInitCommRsaRcved = false;
    
    private string m_userName;

    private string m_hashedPwd;

    private byte[] m_publicKey = null;
    private byte[] m_commKey = null;

    /// <summary>
    /// Receive decryption turns on when the plain header parser reports it. Send encryption turns
    /// on in OnRcvEncryptSt; ResetCommStat turns both off.
    /// </summary>
    private bool m_isRcvEncrypt = false;
    private bool m_isSendEncrypt = false; 

    private GUIText m_guiText;

    private uint m_reconnTimes = 0;

    private bool m_tryIpv6 = false;
    private System.Net.IPAddress m_srvIpV6Addr = null;

    /// <summary>
    /// Keep-alive state: whether an echo is outstanding, the tick when the last one was sent, and
    /// the last measured round trip in ms.
    /// </summary>
    private bool m_isWaitKeepAliveEcho;
    private uint m_lastKeepAliveSendTick;
    private uint m_lastEchoInterval;

    private TimeAdjustment m_timeAdjustment;

    private UInt16 m_adjustID;

    private IPHostEntry m_ipHost = null;
    private Socket m_testSocket = null;

    private TcpClient m_tcpClient= null;

    /// <summary>
    /// Tick when a connect or send was issued, 0 when none is pending. After ASYNC_OP_TIME_BIAS ms
    /// it sets m_isAsyncTooLong. m_connNotified is false while a started attempt's outcome has not
    /// yet been reported.
    /// </summary>
    private uint m_asyncOpStTime = 0;
    private bool m_isAsyncTooLong = false;
    private static uint ASYNC_OP_TIME_BIAS = 3000;
    private bool m_connNotified = true;

    // 解密的临时缓冲
    private byte[] m_decryptedMsg = new byte[MAX_MSG_SIZE];
    private byte[] m_encryptedMsg = new byte[MAX_MSG_SIZE];

    public bool m_isIosIpv6Debug = false;
    public AsynchUdp m_asynchUdp = null;
    public uint m_udpTgtID = 0;

	private static bool isFirst = false;
	
	
	public static int ms_iMsgCount = 0;
	public static float ms_fCheckTime = 0.0f;
	private static Dictionary<uint, int> ms_dictMsgCount = new Dictionary<uint, int>();
	
    /// <summary>
    /// Created lazily on first access and kept for the process lifetime.
    /// </summary>
    public static MComm CommIns
    {
        get
        {
            if (s_staticIns == null)
            {
                s_staticIns = new MComm();
            }
            return s_staticIns;
        }
    }
    
    /// <summary>
    /// Writes to the shared debug text and log, and appends the socket's local endpoint once
    /// connected. Connect, receive and send callbacks also call it, so it can run off the frame
    /// thread.
    /// </summary>
    public void TmpSetGuiText(string _inText)
    {
        Statistics.CommDebugText = _inText;
        Logger.Log(_inText);
        if ( m_testSocket != null )
        {
            if (m_testSocket.Connected)
            {
                try
                {
                    Statistics.CommDebugText = Statistics.CommDebugText + "\nselfip:" + m_testSocket.LocalEndPoint;
                }
                catch (SocketException scktExcptn)
                {
                    Statistics.CommDebugText += "\nselfip:can not got local address";
                    Logger.Log("recv: tmp set gui text, exception: " + scktExcptn.Message);
                }

            }
            else
            {
                Statistics.CommDebugText += "\nselfip: still not connected";
            }
        }
    }

    private void DisturbPublicKey()
    {
        for (int i = 0; i < m_publicKey.Length; i++)
        {
        }
    }

    public bool IsRSAInited
    {
        set;
        get;
    }
    /// <summary>
    /// Generates the key pair on a new thread so the 1 s delay and plugin work do not block the
    /// caller. It returns at once when IsRSAInited is already set.
    /// </summary>
    public void BeginInitRsa()
    {
        if ( IsRSAInited )
        {
            return;
        }
        Thread initRsaThrd = new Thread( new ThreadStart(_InitRSATask) );
        initRsaThrd.Start();
    }
    
    /// <summary>
    /// Waits 1 s, uninitialises the plugin, has it fill a fresh 84-byte public key buffer, and
    /// drops any previous session key. This runs either on the thread from BeginInitRsa or
    /// synchronously inside InitComm.
    /// </summary>
    private void _InitRSATask()
    {
        Thread.Sleep(1000);
        DsBfPluginImport.Uninit();
        m_publicKey = new byte[84];
        m_commKey = null;
        
        DsBfPluginImport.CSharpRSASrvInit(m_publicKey);
        IsRSAInited = true;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="_srvAddr">服务器地址</param>
    /// <param name="_srvPort">服务器端口</param>
    /// <param name="_deubgText"></param>
    /// <returns></returns>
    public bool InitComm(string _srvAddr, int _srvPort, GUIText _deubgText)
    {
        // If no key exists yet, it is generated here on the calling thread, including the 1 s
        // sleep.
        if (m_publicKey == null)
		{
            Logger.LogWarning("MComm.InitComm, _InitRSATask has not been called yet");
			_InitRSATask();			
			if (m_publicKey == null)
			{
				Logger.LogError("MComm, _InitRSATask failed");
			    return false;
			}
		}

        DisturbPublicKey();

        m_reconnTimes = 0;

        // A new TimeAdjustment is created before ResetCommStat, which then initialises it.
        m_timeAdjustment = new TimeAdjustment();

        ResetCommStat();

        m_guiText = _deubgText;

        m_srvAddr = _srvAddr;
        m_srvPort = _srvPort;

        m_isAutoReconnect = true;
        m_isForceReconnect = false;

        // _srvAddr must be a literal IP, since TryConnect parses it with IPAddress.Parse. The
        // result is true once a connect is issued, false when the socket cannot be created.
        return TryConnect();
    }

    /// <summary>
    /// Stored for the next CGInitCommRsa, so the server receives this ID when the connection is
    /// re-established.
    /// </summary>
    public void SetPlayerInsID( uint playerInsID )
    {
        m_reconnPrePlayerID = playerInsID;
    }

    public void Reconnect( uint reconnPrePlayerID )
    {
        m_isAutoReconnect = true;
    }
    /// <summary>
    /// 有时候网络阻塞，调用接口会一直没有返回，这通常为网络错误导致，需要强行断开重连
    /// </summary>
    public bool IsAsnycOpTooLongNoReturn()
    {
        return m_isAsyncTooLong;
    }

    /// <summary>
    /// 执行强制重新连接
    /// </summary>
    public void ForceReconnect( uint reconnPrePlayerID )
    {
        if ( m_connStatus == EConnStatus.Connecting )
        {
            return;
        }
        Logger.LogWarning("MComm, ForceReconnect...");
        m_isForceReconnect = true;
        m_isAutoReconnect = true;

    }

    /// <summary>
    /// The hashed password is kept for answering the later SCB_RAND_STR challenge. CGAccount is
    /// forced past the simulated server. The result is true even when SendMsg fails because no
    /// socket is connected.
    /// </summary>
    public bool StartLoginProcedure(string userName, string userPassword, EPlatformType platform, string token)
    {
        Logger.Log("StartLoginProcedure: " + userName);
        m_userName = userName;
        MsgHead.hash_passwd(m_userName, userPassword, ref m_hashedPwd);

        CGAccount cgAccount = new CGAccount();
        cgAccount.platformId = "0";
        cgAccount.playerAccount = m_userName;
        cgAccount.platformType = (int)platform;
        cgAccount.token = token;

        cgAccount.clientVersion = string.Empty;
        cgAccount.systemHardware = string.Empty;
        cgAccount.telecomoper = 0;
        cgAccount.network = string.Empty;
        cgAccount.loginChannelId = string.Empty;
        cgAccount.registerChannelId = string.Empty;
        cgAccount.paymentPlatformType = 0;
        NetworkProxy.AddAccountNetworkStatus(cgAccount);
        //信息统计
        SendMsg(cgAccount, true);
        return true;
    }

    /// <summary>
    /// Same as the overload above, with a caller-supplied platformId.
    /// </summary>
    public bool StartLoginProcedure(string userName, string userPassword, EPlatformType platform, string token, string platformId)
    {
        m_userName = userName;
        MsgHead.hash_passwd(m_userName, userPassword, ref m_hashedPwd);

        CGAccount cgAccount = new CGAccount();
        cgAccount.platformId = platformId;
        cgAccount.playerAccount = m_userName;
        cgAccount.platformType = (int)platform;
        cgAccount.token = token;

        cgAccount.clientVersion = string.Empty;
        cgAccount.systemHardware = string.Empty;
        cgAccount.telecomoper = 0;
        cgAccount.network = string.Empty;
        cgAccount.loginChannelId = string.Empty;
        cgAccount.registerChannelId = string.Empty;
        cgAccount.paymentPlatformType = 0;
        NetworkProxy.AddAccountNetworkStatus(cgAccount);
        //信息统计
        SendMsg(cgAccount, true);
        return true;
    }

    /// <summary>
    /// Same login with platform type 0 and an empty token. When logging is enabled, it also logs
    /// the calling stack.
    /// </summary>
    public bool StartLoginProcedure( string userName, string userPassword )
    {
        m_userName = userName;
        MsgHead.hash_passwd(m_userName, userPassword, ref m_hashedPwd);

        CGAccount cgAccount = new CGAccount();
        cgAccount.platformId = "0";
        cgAccount.playerAccount = m_userName;
        cgAccount.platformType = 0;
        cgAccount.token = string.Empty;

        cgAccount.clientVersion = string.Empty;
        cgAccount.systemHardware = string.Empty;
        cgAccount.telecomoper = 0;
        cgAccount.network = string.Empty;
        cgAccount.loginChannelId = string.Empty;
        cgAccount.registerChannelId = string.Empty;
        cgAccount.paymentPlatformType = 0;
        NetworkProxy.AddAccountNetworkStatus(cgAccount);
        //信息统计
        SendMsg(cgAccount, true);

        if (Logger.ms_bEnabled)
        {
            string stackTrace = StackTraceUtility.ExtractStackTrace();
            Logger.Log("### StartLoginProcedure:");
            Logger.Log(stackTrace);
        }
        return true;
    }

    /// <summary>
    /// 更新网络,这个函数需要在每个逻辑桢中执行,最好用协程来执行
    /// </summary>
    public bool NetUpdate()
    {
        uint pingVal = 0;
        uint connTimes = 0;

        EConnStatus connSt = GetConnStatus(ref pingVal, ref connTimes);
        if ( connSt == EConnStatus.Connected && pingVal >= RECONN_DETECT_BIAS )
        {
            ResetCommStat();
            return true;
        }
                
        MCommUpdate();

        HandleRcvedMsg();

        HandleSendMsg();

        if (m_asynchUdp != null)
        {
             m_asynchUdp.Update();
        }

        return true;
    }
    /// <summary>
    /// IsConnected 是否已经连接
    /// </summary>
    /// <returns></returns>
    public bool IsConnected()
    {
        // In simulated-server mode this is true whatever the socket state.
        return (m_connStatus == EConnStatus.Connected || m_bUseSimServer);
    }

	public bool UseSimServer
	{
		set
		{
			m_bUseSimServer = value;
			// Turning simulation on resets SimServer; turning it off leaves it as it is.
			if (m_bUseSimServer)
			{
				SimServer.Instance().Reset();
			}
		}
		get { return m_bUseSimServer; }
	}

	private bool m_bUseSimServer;
	
    /// <summary>
    /// SendMsg 发送反馈消息
    /// </summary>
    /// <param name="_msgBase">反馈的消息体</param>
	public bool SendMsg(MsgBase _msgBase, bool bForce = false)
	{
		if (UseSimServer && !bForce)
		{
			SimServer.Instance().HandleMsg(_msgBase);
			return true;
		}
		
		uint encriptDatLen = 0;

		if ( m_isSendEncrypt )
		{
			DsBfPluginImport.EncryptSendPkg(_msgBase.GetBytes(), _msgBase.GetMsgLen(), m_encryptedMsg, (uint)m_encryptedMsg.Length, out encriptDatLen);
		}
		else
		{
			Buffer.BlockCopy(_msgBase.GetBytes(), 0, m_encryptedMsg, 0, _msgBase.GetMsgLen());       
			encriptDatLen = _msgBase.GetMsgLen();
		}

		lock ( m_sendMonitor )
		{
			if ( m_testSocket == null || !m_testSocket.Connected )
			{
				Logger.LogWarning("SendMsg, socket not conned");
				return false;
			}

			if ( _msgBase.IsTcp() )
			{
				int copyLen = (int)encriptDatLen;
				// The bound keeps the end one byte short of capacity. Example: end 40900 plus 60
				// bytes gives 40960 >= 40959, so the socket is closed and the message dropped.
				if (m_sendBufEnd + copyLen >= SEND_BUF_SIZE - 1)
				{
					Logger.LogError("发送缓冲越过末尾!!!");
					m_testSocket.Close();
					return false;
				}
				
				Buffer.BlockCopy(m_encryptedMsg, 0, m_sendBuf, m_sendBufEnd, copyLen);

				m_sendBufEnd += copyLen;

				// Only one BeginSend is in flight at a time. When none is, this starts one;
				// otherwise SendDataCallback picks up the new bytes.
				if ( !m_isInSending )
				{
					NewSendSt();
				}
			}
			else
			{
				if (m_asynchUdp == null)
				{
					return false;
				}

				// The UDP path takes the length as UInt16.
				UInt16 msgLen2 = (UInt16)encriptDatLen;

				if ( !m_asynchUdp.SendMsg(m_encryptedMsg, msgLen2))
				{
					Logger.LogError("udp 发送缓冲不足!!!");
				}
			}
		}
        
        return true;
    }
      
    /// <summary>
    /// ResetCommStat 重置通讯状态
    /// </summary>
    /// <returns></returns>
    public bool ResetCommStat()
    {
        if ( m_testSocket != null )
        {
            try
            {
                m_testSocket.Close();
            }
            catch( System.Exception exc)
            {
                Logger.LogError(exc.StackTrace);
            }
            finally
            {
                m_testSocket = null;
            }
        }

        m_connStatus = EConnStatus.DisConnected;
        if ( m_timeAdjustment != null )
        {
            m_timeAdjustment.InitTimeAdjust();
        }

        m_isInRcving = false;
        m_rcvBufBegin = 0;
        m_rcvBufEnd = 0;

        m_isInSending = false;
        m_sendBufBegin = 0;
        m_sendBufEnd = 0;

        m_isWaitKeepAliveEcho = false;
        m_lastKeepAliveSendTick = 0;
        m_adjustID = 0;

        MsgHead.ResetMseSeq();

        m_asyncOpStTime = 0;
        m_isAsyncTooLong = false;
        m_connNotified = true;

        m_isRcvEncrypt = false;
        m_isSendEncrypt = false;

        DsBfPluginImport.Uninit();
        
        return true;
    }

    /// <summary>
    /// TryConnect 客户端连接服务器,当m_autoReconnect 为false时将跳过网络连接
    /// </summary>
    /// <returns></returns>
    private bool TryConnect()
    {
        if ( !m_connNotified )
        {
            // An attempt counts as finished once ConnectCallback has moved the status out of
            // Connecting.
            if (m_connStatus == EConnStatus.Connected || m_connStatus == EConnStatus.DisConnected )
            {       
                m_connNotified = true;

                if ( m_connStatus == EConnStatus.Connected )
                {
                    Logger.Log(DateTime.Now + " connection detected, send CGInitCommRsa...");
                    CGInitCommRsa cgInitCommRsa = new CGInitCommRsa();
                    // On success the public key goes out first, forced past the simulated server,
                    // and the RSA-received flag is cleared until SCB_INIT_COMM_RSA arrives.
                    m_publicKey.CopyTo( cgInitCommRsa.publicKey, 0 );
                    cgInitCommRsa.protoVersion = 2016061601u;

                    cgInitCommRsa.reconnPrePlayerID = m_reconnPrePlayerID;
                    SendMsg(cgInitCommRsa, true);
                    m_isInitCommRsaRcved = false;
                }

                if(ConnectedHandler != null)
                {
                    ConnectedHandler(EConnStatus.Connected == m_connStatus);
                }
            }
        }

        if ( !m_isForceReconnect )
        {
            // Without a forced reconnect, an existing or pending connection ends here. A socket
            // already connected whose status was not yet updated is promoted to Connected.
            if ( m_connStatus == EConnStatus.Connected )
            {
                return true;
            }

            if (m_testSocket != null && m_testSocket.Connected )
            {
                m_connStatus = EConnStatus.Connected;
                return true;
            }

            if (m_connStatus == EConnStatus.Connecting )
            {
                //正在连接中
                return true;
            }
        }

        if(m_isAutoReconnect == false)
        {
            return true;
        }

        // Each attempt resets state and increments the counter. It also disarms both flags, so a
        // failed attempt is not retried unless something re-arms auto-reconnect.
        ResetCommStat();
        m_reconnTimes++;
        m_connNotified = false;

        m_isAutoReconnect = false;
        m_isForceReconnect = false;

        TmpSetGuiText("try connect, istry ipv6: " + m_tryIpv6);
        
        IPEndPoint ipEnd = null;
        IPAddress srvAddr = null;
        if ( m_tryIpv6 )
        {
            if (m_srvIpV6Addr != null)
            {
                srvAddr = m_srvIpV6Addr;
            }
            else
            {
                // Without a resolved IPv6 address, the IPv4 text of m_srvAddr is appended to the
                // prefix 64:ff9b:: to form an IPv6 address.
                srvAddr = IPAddress.Parse("64:ff9b::" + m_srvAddr);
            }
            
            m_tryIpv6 = false;
            // An IPv6 attempt re-arms auto-reconnect and clears m_tryIpv6. If it fails, the next
            // frame's TryConnect dials the IPv4 address. If it succeeds, ConnectCallback disarms
            // the flag again.
            m_isAutoReconnect = true;
        }
        else
        {
            srvAddr = IPAddress.Parse(m_srvAddr);
        }

        ipEnd = new IPEndPoint(srvAddr, m_srvPort);

        if ( ipEnd.AddressFamily == AddressFamily.InterNetwork)
        {
            m_serverAndPort = "IPv4 - [" + srvAddr.ToString() + "]:" + m_srvPort.ToString();
        }
        else if ( ipEnd.AddressFamily == AddressFamily.InterNetworkV6)
        {
            m_serverAndPort = "IPv6 - [" + srvAddr.ToString() + "]:" + m_srvPort.ToString();
        }
        else
        {
            m_serverAndPort = "unknown - [" + srvAddr.ToString() + "]:" + m_srvPort.ToString();
        }
        
        TmpSetGuiText("try connect to " + m_serverAndPort);
        
        bool createSockSucceed = false;
        try
        {
            // The socket family must match the endpoint, which is IPv4 or IPv6 depending on the
            // path above.
            m_testSocket = new Socket(ipEnd.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
            createSockSucceed = true;
        }
        catch( SocketException sckExc )
        {
            TmpSetGuiText("connect step 1, new Socket op failed with " + sckExc.Message);
        }

        if ( !createSockSucceed )
        {
            m_connStatus = EConnStatus.DisConnected;
            TmpSetGuiText("connect step 1, create socket failed, cancel connecting!");
            return false;
        }
        
        try
        {
            m_testSocket.NoDelay = true;

            m_connStatus = EConnStatus.Connecting;
            // The status is set to Connecting before BeginConnect, because the callback runs on
            // another thread and may overwrite it at any time. The start tick arms the 3000 ms
            // watchdog.
            m_testSocket.BeginConnect(ipEnd, new AsyncCallback(ConnectCallback), m_testSocket);
            m_asyncOpStTime = (uint)Environment.TickCount;
        }
        catch (SocketException scktExcptn)
        {
            TmpSetGuiText("conn failed with " + scktExcptn.Message);
            
            m_connStatus = EConnStatus.DisConnected;
        }
        
        TmpSetGuiText("connect " + m_serverAndPort + " issued...");
        
        if (m_testSocket == null)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Update 通讯更新。每桢都应更新通讯状态。
    /// </summary>
    private void MCommUpdate()
    {
        if ( m_asyncOpStTime != 0 )
        {
            if ( (uint)Environment.TickCount - m_asyncOpStTime > ASYNC_OP_TIME_BIAS )
            {
                m_isAsyncTooLong = true;
            }
        }

        TryConnect();

        if ( m_connStatus != EConnStatus.Connected )
        {
            return;
        }

        m_timeAdjustment.TimeAdjustUpdate();
            uint timeBias = (uint)Environment.TickCount - m_lastKeepAliveSendTick;
            if ( !m_isWaitKeepAliveEcho && timeBias > 1500 )
            {
                m_isWaitKeepAliveEcho = true;
            
                m_lastKeepAliveSendTick = (uint)Environment.TickCount;

                CGKeepAlive keepAlive = new CGKeepAlive();
                // The keep-alive carries the current synchronised tick.
                m_timeAdjustment.GetCommTick(ref keepAlive.keepAliveInfo);
                SendMsg(keepAlive, true);
            }
    }
    
    /// <summary>
    /// Sends StEncDec forced past the simulated server while send encryption is still off, so this
    /// reply goes out in the clear. Every later send is encrypted.
    /// </summary>
    private void OnRcvEncryptSt()
    {
        StEncDec stEnDec = new StEncDec();
        stEnDec.SetToValidStruct();
        SendMsg(stEnDec, true);
        
        m_isSendEncrypt = true;
    }
        
    /// <summary>
    /// HandleRcvedMsg 处理已读取到的网络消息
    /// </summary>
    private bool HandleRcvedMsg()
    {
        lock (m_rcvMonitor)
        {
            if (m_testSocket == null || !m_testSocket.Connected)
            {
                return false;
            }

            UInt16 msgLen = 0;
            ushort packageCmd = 0;
            UInt32 seqID = 0;

            int helpLen = m_rcvBufEnd - m_rcvBufBegin;
            int logBegin = m_rcvBufBegin;
            int logEnd = m_rcvBufEnd;
            // Holds the encryption state from before the current message, so the message that
            // switches encryption on can be recognised.
            bool rcvedSt = m_isRcvEncrypt;
            while (true)
            {
                bool msgGotten = false;
                if ( !m_isRcvEncrypt )
                {
                    msgGotten = MsgHead.TryGetMsgHead
                    						(
                                                m_rcvBuf, m_rcvBufBegin /*byte* ptrMsgbuf*/, m_rcvBufEnd - m_rcvBufBegin /*UInt16 msgLen*/, 
                              					m_decryptedMsg,
                                                ref msgLen /*out UInt16 _pkgLen*/, ref seqID /*out UInt32 seqID*/, ref packageCmd /*out UInt16 msgId*/,     
                                                ref m_isRcvEncrypt /*out bool _isEncrypt*/
                                            );
                }
                else
                {
                    msgGotten = MsgHead.TryGetMsgHeadDecrypt
                                (
                                    m_rcvBuf, m_rcvBufBegin /*byte* ptrMsgbuf*/, m_rcvBufEnd - m_rcvBufBegin /*UInt16 msgLen*/,
                                    m_decryptedMsg,  
                                    ref msgLen /*out UInt16 _pkgLen*/, ref seqID /*out UInt32 seqID*/, ref packageCmd /*out UInt16 msgId*/
                                );
                }

                if ( !msgGotten )
                {
                    break;
                }

                if ( m_isIosIpv6Debug )
                {
                    m_iosDebugString = "msg to be parsed, len:" + msgLen;
                }
                
                // The message that switched encryption on is not dispatched; it only triggers the
                // StEncDec reply.
                if ( !rcvedSt && m_isRcvEncrypt )
                {
                    OnRcvEncryptSt();
                }
                else if (!PreHandleMsg(packageCmd, msgLen, m_decryptedMsg, 0))
                {
                    MsgHandlers.HandleMsg(this, packageCmd, msgLen, m_decryptedMsg, 0);
                }
                
                m_rcvBufBegin = m_rcvBufBegin + msgLen;

                // Once encryption was on both before and after a message, 2 bytes beyond msgLen
                // are skipped. Example: begin 0 and msgLen 30 leave begin at 32.
                if (rcvedSt && m_isRcvEncrypt)
                {
                    m_rcvBufBegin = m_rcvBufBegin + 2; // sizeof(short);
                }
                
                rcvedSt = m_isRcvEncrypt;
            
                // A zero length would not advance the index and would loop forever, so parsing
                // stops for this frame.
                if ( msgLen <= 0 )
                {
                    Logger.LogError("" + Time.frameCount +", begin = " + logBegin + ",end = " + logEnd + ", helpLen = " + helpLen + ",msglen =" + msgLen + ",msgCmd = " + packageCmd);
                    CloseLogFile();
                    break;
                }
            
                helpLen = m_rcvBufEnd - m_rcvBufBegin;
                logBegin = m_rcvBufBegin;
                logEnd = m_rcvBufEnd;
            }

            // A receive that a full buffer held back is posted again once its messages are read.
            if (!m_isInRcving && m_connStatus == EConnStatus.Connected && RCV_BUF_SIZE - m_rcvBufEnd < 20)
            {
                helpLen = m_rcvBufEnd - m_rcvBufBegin;
                // Example: begin 40000 and end 40950, so 950 bytes move to the front, begin
                // becomes 0, end 950, and a receive into the remaining 40010 bytes is posted.
                Buffer.BlockCopy(m_rcvBuf, m_rcvBufBegin, m_rcvBuf, 0, helpLen);
                m_rcvBufBegin = 0;
                m_rcvBufEnd = helpLen;
                NewRcvSt();
            }
        } // m_monitor
		return true;
	}

    /// <summary>
    /// Handles messages that belong to the connection itself. A true result means the message is
    /// consumed and MsgHandlers is skipped. That covers the RSA reply, the random-string challenge,
    /// keep-alive and both time messages; any other ID returns false.
    /// </summary>
    private bool PreHandleMsg(ushort msgCmd, ushort msgLen, byte[] msgBuf, int msgBufOffset)
    {
        if ( m_isIosIpv6Debug )
        {
            m_iosDebugString = "msg rcved:" + msgCmd;
        }
        
        switch ((SC_MSG_ID)msgCmd)
        {
            case SC_MSG_ID.SCB_INIT_COMM_RSA:
            {
                m_isInitCommRsaRcved = true;

                GCInitCommRsa gcInitCommRsa = new GCInitCommRsa();
                gcInitCommRsa.FromByteArray(msgBuf, msgBufOffset, msgLen);
                m_commKey = new byte[32];
                // The server's comm info is turned into a 32-byte session key. The plugin's cipher
                // is given a 34-byte buffer of that key followed by two zero bytes.
                DsBfPluginImport.CSharpRSASrvGetSessionKey(gcInitCommRsa.commInfo, m_commKey);
                DsBfPluginImport.Init();

                byte[] m_uintInitKey = new byte[34];
                m_commKey.CopyTo(m_uintInitKey, 0);
                m_uintInitKey[32] = 0;
                m_uintInitKey[33] = 0;

                DsBfPluginImport.SetCipher(m_uintInitKey);

                GlobalEvent.Instance().InitCommRsa( gcInitCommRsa.commInfo , gcInitCommRsa.srvVersion, gcInitCommRsa.protoVersion );// 主动初始化

            }
            break;
            
            case SC_MSG_ID.SCB_RAND_STR:
            {
                GCRandStr gCRandStr = new GCRandStr();
                gCRandStr.FromByteArray(msgBuf, msgBufOffset, msgLen);

                //save your player instance ID to memory, then call
                MyPlayerInfo.Instance().ID = gCRandStr.playerID;
                // Storing the ID here means a later reconnect's CGInitCommRsa carries it.
                CommIns.SetPlayerInsID( MyPlayerInfo.Instance().ID );
                CGChkStr cgChkStr = new CGChkStr();
                cgChkStr.visitorAccountToBind = new VisitorInfo();
                int bindMsgSended = PlayerPrefs.GetInt(E_LOCAL_DATA.bind_msg_sended.ToString(), 0);
                
                // A saved guest account is bound when a bind was sent before, or when binding is
                // enabled and a guest account is stored. Once bound, the persisted flag keeps
                // later logins binding too.
                if (bindMsgSended == 1 || (GameInfo.ENABLE_BIND_ACCOUNT &&
                                          PlayerPrefs.HasKey(E_LOCAL_DATA.guest_account.ToString())))
                {
                    cgChkStr.visitorAccountToBind.visitorAccount = PlayerPrefs.GetString(E_LOCAL_DATA.guest_account.ToString());
                    cgChkStr.visitorAccountToBind.visitorPasswd = PlayerPrefs.GetString(E_LOCAL_DATA.guest_password.ToString());
                    cgChkStr.visitorAccountToBind.bindFlag = true;
                } else
                {
                    cgChkStr.visitorAccountToBind.bindFlag = false;
                    cgChkStr.visitorAccountToBind.visitorAccount = string.Empty;
                    cgChkStr.visitorAccountToBind.visitorPasswd = string.Empty;
                }

                // m_hashedPwd comes from StartLoginProcedure, which must have run before the
                // challenge arrives. The check string is derived from it and both random strings.
                byte[] bytHashPasswd = System.Text.Encoding.ASCII.GetBytes(m_hashedPwd);
                MsgHead.SimpleCrypt(bytHashPasswd, gCRandStr.randStr1, gCRandStr.randStr2,ref cgChkStr.chkStr);

                byte[] bytAreaName = new byte[34];
                Array.Clear(bytAreaName,0,bytAreaName.Length);
                MsgHead.SimpleCrypt(bytHashPasswd, gCRandStr.randStr2, gCRandStr.randStr1, ref bytAreaName);

                if (cgChkStr.visitorAccountToBind.bindFlag)
                {
                    PlayerPrefs.SetInt(E_LOCAL_DATA.bind_msg_sended.ToString(), 1);
                }

                SendMsg(cgChkStr, true);
            }
            break;
            
            case SC_MSG_ID.SCB_KEEP_ALIVE:
            {
                // This round trip is what GetConnStatus reports while no keep-alive is
                // outstanding.
                m_lastEchoInterval = (uint)Environment.TickCount - m_lastKeepAliveSendTick;
                m_isWaitKeepAliveEcho = false;
            }
            break;
            
            case SC_MSG_ID.SCB_TIME_ADJUST:
            {
              GCTimeAdjust timeAdjust = new GCTimeAdjust();
              timeAdjust.FromByteArray( msgBuf, msgBufOffset, msgLen );
              
              m_timeAdjustment.OnGCTimeAdjust(timeAdjust);
              
                return true;
            }

            case SC_MSG_ID.SCB_TIME_BIAS_INFO:
            {
                GCTimeBiasInfo timeBiasInfo = new GCTimeBiasInfo();
                timeBiasInfo.FromByteArray(msgBuf, msgBufOffset, msgLen);
                m_timeAdjustment.OnGCTimeBiasInfo(timeBiasInfo);
                return true;
            }

            default:
                return false;
        }
        return true;
    }

    /// <summary>
    /// HandleSendMsg 处理待发送的消息
    /// </summary>
    private bool HandleSendMsg() 
    {
        lock (m_sendMonitor)
        {
            if ( m_testSocket == null || !m_testSocket.Connected )
            {
                return false;
            }
    
            if ( !m_isInSending )
            {
                // send
                int sndLen = m_sendBufEnd - m_sendBufBegin;
                if ( sndLen > 0 )
                {
                    Buffer.BlockCopy(m_sendBuf, m_sendBufBegin, m_sendBuf, 0, sndLen);
                }    
                m_sendBufBegin = 0;
                m_sendBufEnd = sndLen;
                
                NewSendSt();
            }
        }
        return true;
    }
    
    /// <summary>
    /// Runs on a socket callback thread without the locks. The status is decided from the socket's
    /// Connected flag, and EndConnect errors are only logged. On success it disarms auto-reconnect,
    /// so a later drop is not redialled until a caller re-arms it, and it starts the receive loop.
    /// TryConnect reports the result on the next frame.
    /// </summary>
    private void ConnectCallback( IAsyncResult _iar )
    {
        m_asyncOpStTime = 0;

        m_connStatus = EConnStatus.DisConnected;
                
        if ( m_testSocket == null )
        {
            Logger.Log("ConnectCallback, null == m_testSocket!");
            return;
        }

        m_connStatus = (m_testSocket.Connected)? EConnStatus.Connected : EConnStatus.DisConnected;
        if ( m_connStatus == EConnStatus.DisConnected )
        {
            TmpSetGuiText("connect " + m_serverAndPort + " failed");
        }

        try
        {
            m_testSocket.EndConnect(_iar);
        }
        catch( System.Exception exc)
        {
            Logger.LogError(exc.StackTrace);
        }

        if ( m_connStatus == EConnStatus.DisConnected )
        {
            return;
        }

        m_testSocket.NoDelay = true;        
        TmpSetGuiText("connect " + m_serverAndPort + " succeed");
        m_isAutoReconnect = false;
        NewRcvSt();
    }

    /// <summary>
    /// Posts a receive into the free tail of m_rcvBuf. The result is true even when BeginReceive
    /// throws; in that case the status drops to DisConnected.
    /// </summary>
    private bool NewRcvSt()
    {
        if ( m_testSocket == null )
        {
            Logger.Log("NewRcvSt, null == m_testSocket");
            return false;
        }

        // With fewer than 20 free bytes no new receive is posted, so reading stalls until
        // HandleRcvedMsg consumes data, compacts the buffer and posts it again.
        if ( RCV_BUF_SIZE - m_rcvBufEnd < 20 )
		{
            Logger.Log("NewRcvSt, left rcv buff too small, stop rcv now!");
			return 	false;
		}

        m_isInRcving = true;

        try
        {
            m_testSocket.BeginReceive(m_rcvBuf, m_rcvBufEnd, RCV_BUF_SIZE - m_rcvBufEnd, 
                                      SocketFlags.None, new AsyncCallback(ReceivedDataCallback), m_testSocket);
        }
        catch (SocketException scktExcptn)
        {
            TmpSetGuiText("recv failed with " + scktExcptn.Message);

            m_isInRcving = false;
            m_connStatus = EConnStatus.DisConnected;
        }

        return true;
    }

    /// <summary>
    /// Completes a receive under the receive lock, appends the bytes, compacts the buffer and posts
    /// the next receive. Parsing is left to HandleRcvedMsg on the frame thread.
    /// </summary>
    private void ReceivedDataCallback( IAsyncResult _iar )
    {
        if ( m_isIosIpv6Debug )
        {
            m_iosDebugString = "ReceivedDataCallback be called";
        }
        lock (m_rcvMonitor)
        {
            m_isInRcving = false;

            if (m_testSocket == null)
            {
                Logger.Log("ReceivedDataCallback, null == m_testSocket!");
                return;
            }
            // The receive of a socket that a reconnect has replaced ends here.
            if (_iar.AsyncState != m_testSocket)
            {
                return;
            }

            // A reset or closed socket fails the receive; that is a drop like a zero-byte read.
            int rcvedLen = 0;
            try
            {
                rcvedLen = m_testSocket.EndReceive(_iar);
            }
            catch (System.Exception exc)
            {
                TmpSetGuiText("recv failed with " + exc.Message);
            }

            // Zero bytes means the peer closed the connection; the status drops so the next
            // TryConnect can reconnect when auto-reconnect is on. No receive is posted on the
            // closed socket.
            if (rcvedLen == 0)
            {
                TmpSetGuiText("srv disconnected");
                m_connStatus = EConnStatus.DisConnected;
                return;
            }

            // Example: begin 100 and end 900 with 200 new bytes, so end becomes 1100, the 1000
            // unparsed bytes move to the front, and begin becomes 0 with end 1000, leaving the
            // largest free tail for the next receive.
            m_rcvBufEnd += rcvedLen;
                
            int helpLen = m_rcvBufEnd - m_rcvBufBegin;
            if ( helpLen > 0 )
            {
                Buffer.BlockCopy(m_rcvBuf, m_rcvBufBegin, m_rcvBuf, 0, helpLen);
            }
        
            m_rcvBufBegin = 0;
            m_rcvBufEnd = helpLen;

            NewRcvSt();
        }
    }

    /// <summary>
    /// Sends all queued bytes in one BeginSend and arms the watchdog. With nothing queued it
    /// returns false and leaves m_isInSending false, so the next SendMsg or HandleSendMsg starts
    /// sending again.
    /// </summary>
    private bool NewSendSt()
    {
        if ( m_testSocket == null )
        {
            Logger.Log("NewSendSt, null == m_testSocket");
            return false;
        }

        if ( m_sendBufEnd - m_sendBufBegin<= 0 )
        {
            return false;
        }

        m_isInSending = true;
        try
        {
            m_testSocket.BeginSend(m_sendBuf, m_sendBufBegin, m_sendBufEnd - m_sendBufBegin, SocketFlags.None, new AsyncCallback(SendDataCallback), m_testSocket);
            m_asyncOpStTime = (uint)Environment.TickCount;
        }
        catch (SocketException scktExcptn)
        {
            TmpSetGuiText("send failed with " + scktExcptn.Message);
            m_asyncOpStTime = 0;
            m_isInSending = false;
            m_connStatus = EConnStatus.DisConnected;
        }

        return true;
    }

    /// <summary>
    /// Under the send lock it advances the begin index by the bytes actually sent. It then calls
    /// NewSendSt, which sends any remainder of a partial send plus bytes queued meanwhile. A failed
    /// EndSend drops the status to DisConnected without posting another send.
    /// </summary>
    private void SendDataCallback( IAsyncResult _iar  )
    {
        m_asyncOpStTime = 0;
        
        lock (m_sendMonitor)
        {
            m_isInSending = false;
            
            if ( m_testSocket == null || !m_testSocket.Connected )
            {
                Logger.Log("SendDataCallback, null == m_testSocket!");
                return;
            }

            int sndLen = 0;
            try
            {
                sndLen = m_testSocket.EndSend(_iar);
            }
            catch (System.Exception exc)
            {
                TmpSetGuiText("send failed with " + exc.Message);
                m_connStatus = EConnStatus.DisConnected;
                return;
            }
            m_sendBufBegin += sndLen;

            NewSendSt();
        }
    }
}
