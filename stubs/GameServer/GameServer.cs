// Game server stand-in: the game server's plain stand-in, with no game rules. It listens on
// 127.0.0.1, frames messages with the 20-byte header through the game's own message classes,
// answers the handshake, the login challenge, role creation and selection and keep-alives, can
// switch a session to the encrypted framing, can push any message to its clients and keeps what
// they sent. Its UDP side (UdpPort, the port a pushed SCUdpInfo names) sends every datagram back to
// where it came from.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class GameServer
{
    public const int DEFAULT_PORT = 27001;

    /// <summary>
    /// The login's result that GCOnlineRst carries (0 ok, 1 timeout, 2 failed); a refused login
    /// gets no role list.
    /// </summary>
    public int OnlineRst = 0;

    /// <summary>
    /// The level a selected role is switched to (the town).
    /// </summary>
    public int TownLevelID = 1401;

    /// <summary>
    /// The level a new role starts at.
    /// </summary>
    public uint RoleLevel = 1;

    /// <summary>
    /// Every message the clients sent, decrypted, in the order it came.
    /// </summary>
    public readonly ConcurrentQueue<byte[]> AllReceived = new ConcurrentQueue<byte[]>();

    private TcpListener m_listener;
    private UdpClient m_udp;
    private Thread m_acceptThread;
    private readonly List<GameServerSession> m_sessions = new List<GameServerSession>();
    private readonly Dictionary<string, List<BasicRoleInfo_CSharp>> m_roles = new Dictionary<string, List<BasicRoleInfo_CSharp>>();
    private uint m_nextID = 10000;
    // A role's max HP and MP by its job kind and level: the rows of the game's job level table.
    private readonly Dictionary<string, uint[]> m_hpMp = new Dictionary<string, uint[]>();

    public GameServer(int port = DEFAULT_PORT)
    {
        m_listener = new TcpListener(IPAddress.Loopback, port);
        Dictionary<string, string> jobKinds = new Dictionary<string, string>();
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV("job_mobile"))
        {
            jobKinds[sc["JobID"]] = sc["JobType"];
        }
        foreach (SingleContent sc in CSVHelper.ReadConfigFromCSV(JobConfigManager.LEVEL_CSV_PATH))
        {
            string kind;
            if (jobKinds.TryGetValue(sc["JobID"], out kind))
            {
                m_hpMp[kind + "/" + sc["Level"]] = new uint[] { (uint)float.Parse(sc["MaxHP"]), (uint)float.Parse(sc["MaxMP"]) };
            }
        }
    }

    public int Port
    {
        get { return ((IPEndPoint)m_listener.LocalEndpoint).Port; }
    }

    public int UdpPort
    {
        get { return ((IPEndPoint)m_udp.Client.LocalEndPoint).Port; }
    }

    /// <summary>
    /// A port that another server of this machine holds is waited for (up to two minutes), so that
    /// test runs of several checkouts take turns.
    /// </summary>
    public void Start()
    {
        for (int i = 0; ; i++)
        {
            try
            {
                m_listener.Start();
                break;
            }
            catch (SocketException e)
            {
                if (e.SocketErrorCode != SocketError.AddressAlreadyInUse || i >= 1200)
                {
                    throw;
                }
                Thread.Sleep(100);
            }
        }
        m_acceptThread = new Thread(_AcceptLoop) { IsBackground = true };
        m_acceptThread.Start();
        m_udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 0));
        new Thread(_UdpEchoLoop) { IsBackground = true }.Start(m_udp);
    }

    public void Stop()
    {
        m_listener.Stop();
        m_udp.Close();
        Drop();
    }

    /// <summary>
    /// Closes every client's connection, as a dropped link does; new ones are still taken.
    /// </summary>
    public void Drop()
    {
        foreach (GameServerSession session in _Sessions())
        {
            session.Close();
        }
    }

    /// <summary>
    /// Sends msg to every connected client.
    /// </summary>
    public void Push(MsgBase msg)
    {
        foreach (GameServerSession session in _Sessions())
        {
            session.Send(msg);
        }
    }

    /// <summary>
    /// Sends the StEncDec switch to every connected client; from then on the session encrypts what
    /// it sends, and decrypts once the client's own StEncDec has come back.
    /// </summary>
    public void SwitchToEncrypted()
    {
        foreach (GameServerSession session in _Sessions())
        {
            session.SwitchToEncrypted();
        }
    }

    /// <summary>
    /// The last message of type T that a client sent, or null.
    /// </summary>
    public T Received<T>() where T : MsgBase, new()
    {
        ushort cmd = (ushort)typeof(T).GetField("wCmd").GetValue(null);
        T found = null;
        foreach (byte[] bytes in AllReceived)
        {
            if (BitConverter.ToUInt16(bytes, 2) == cmd)
            {
                found = new T();
                found.FromByteArray(bytes, 0, bytes.Length);
            }
        }
        return found;
    }

    internal void Record(byte[] msg)
    {
        AllReceived.Enqueue(msg);
    }

    internal uint NewID()
    {
        return Interlocked.Increment(ref m_nextID);
    }

    /// <summary>
    /// The role's max HP and MP (0 for a level the table does not hold).
    /// </summary>
    internal uint[] HpMpOf(BasicRoleInfo_CSharp role)
    {
        uint[] hpMp;
        return m_hpMp.TryGetValue(role.roleClass + "/" + role.roleLevel, out hpMp) ? hpMp : new uint[2];
    }

    internal List<BasicRoleInfo_CSharp> RolesOf(string account)
    {
        lock (m_roles)
        {
            List<BasicRoleInfo_CSharp> roles;
            if (!m_roles.TryGetValue(account, out roles))
            {
                roles = new List<BasicRoleInfo_CSharp>();
                m_roles[account] = roles;
            }
            return roles;
        }
    }

    internal void Remove(GameServerSession session)
    {
        lock (m_sessions)
        {
            m_sessions.Remove(session);
        }
    }

    internal List<GameServerSession> _Sessions()
    {
        lock (m_sessions)
        {
            return new List<GameServerSession>(m_sessions);
        }
    }

    private void _UdpEchoLoop(object udpClient)
    {
        UdpClient udp = (UdpClient)udpClient;
        IPEndPoint from = new IPEndPoint(IPAddress.Any, 0);
        try
        {
            while (true)
            {
                byte[] datagram = udp.Receive(ref from);
                udp.Send(datagram, datagram.Length, from);
            }
        }
        catch (SocketException)
        {
            // The server stopped.
        }
        catch (ObjectDisposedException)
        {
        }
        catch (NullReferenceException) when (udp.Client == null)
        {
            // The server stopped between two calls: a closed UdpClient has no socket left.
        }
    }

    private void _AcceptLoop()
    {
        try
        {
            while (true)
            {
                Socket socket = m_listener.AcceptSocket();
                GameServerSession session = new GameServerSession(this, socket);
                lock (m_sessions)
                {
                    m_sessions.Add(session);
                }
                session.Start();
            }
        }
        catch (SocketException)
        {
            // The listener was stopped.
        }
        catch (ObjectDisposedException)
        {
        }
    }
}
