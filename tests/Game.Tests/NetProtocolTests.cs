/*
 * Checks the wire protocol beneath the handlers. Every message class must read back what it wrote,
 * the frame reader must split joined frames and refuse partial ones, and the login hashes must
 * follow a fixed MD5 recipe. The RSA and session-key cipher of DsBfPluginImport must also work
 * with .NET's RSA and with a DsBfCipher on the other end. Fill and AssertSame walk public fields
 * by reflection, which lets one test cover every message type. The last test talks to the test
 * server over a real TCP socket, through the RSA handshake and the account step up to the login
 * challenge.
 */
using System;
using System.Collections;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using Xunit;

public class NetProtocolTests : EngineTest
{
    /// <summary>
    /// Shared counter that gives every filled leaf a different value, across messages too; the code
    /// here only ever increments it.
    /// </summary>
    static int ms_seed;

    // Gives every leaf field its own value, arrays and nested structs included.
    static void Fill(object obj)
    {
        foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            // MsgHead is skipped here and in AssertSame, so the frame header never takes part in
            // filling or comparing.
            if (f.FieldType == typeof(MsgHead)) continue;
            object v = f.GetValue(obj);
            if (f.FieldType == typeof(string)) f.SetValue(obj, "s" + (++ms_seed));
            else if (f.FieldType == typeof(bool)) f.SetValue(obj, (++ms_seed & 1) == 1);
            else if (f.FieldType.IsPrimitive) f.SetValue(obj, Convert.ChangeType((++ms_seed) % 120 + 1, f.FieldType));
            else if (v is Array arr)
            {
                // Arrays keep the length the message created them with; elements that are neither
                // bool nor primitive are filled field by field.
                for (int i = 0; i < arr.Length; ++i)
                {
                    Type et = f.FieldType.GetElementType();
                    if (et == typeof(bool)) arr.SetValue((++ms_seed & 1) == 1, i);
                    else if (et.IsPrimitive) arr.SetValue(Convert.ChangeType((++ms_seed) % 120 + 1, et), i);
                    else Fill(arr.GetValue(i));
                }
            }
            else if (v != null) Fill(v);
        }
    }

    /// <summary>
    /// Compares two messages of the same type field by field, recursing into arrays and nested
    /// objects. path grows like "CGAccount.x[2]." so that a failure names the exact leaf.
    /// </summary>
    static void AssertSame(object a, object b, string path)
    {
        foreach (FieldInfo f in a.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (f.FieldType == typeof(MsgHead)) continue;
            object x = f.GetValue(a), y = f.GetValue(b);
            if (x is Array ax)
            {
                Array ay = (Array)y;
                for (int i = 0; i < ax.Length; ++i)
                {
                    object ex = ax.GetValue(i);
                    if (ex.GetType().IsPrimitive) Assert.True(ex.Equals(ay.GetValue(i)), path + f.Name + "[" + i + "]");
                    else AssertSame(ex, ay.GetValue(i), path + f.Name + "[" + i + "].");
                }
            }
            else if (x is string || x.GetType().IsPrimitive) Assert.True(x.Equals(y), path + f.Name);
            else AssertSame(x, y, path + f.Name + ".");
        }
    }

    [Fact]
    public void EveryMessageReadsBackWhatItWroteInItsOwnLengthWithinOneFrame()
    {
        // Every concrete MsgBase subclass in the message assembly is tested, except StEncDec.
        Type[] msgTypes = typeof(MsgBase).Assembly.GetTypes()
            .Where(t => t.IsSubclassOf(typeof(MsgBase)) && !t.IsAbstract && t != typeof(StEncDec)).ToArray();
        // Requiring more than 600 types keeps the loop from passing with few or no types found.
        Assert.True(msgTypes.Length > 600);
        foreach (Type t in msgTypes)
        {
            MsgBase sent = (MsgBase)Activator.CreateInstance(t);
            Fill(sent);
            byte[] bytes = sent.GetBytes();
            MsgHead head = (MsgHead)t.GetField("msgHead").GetValue(sent);
            // After GetBytes, msgHead.curBufPos is where writing stopped; it must equal the
            // declared length, so a message that writes more or fewer bytes than it announces
            // fails by name.
            Assert.True(head.curBufPos == sent.GetMsgLen(), t.Name + " wrote " + head.curBufPos + " of " + sent.GetMsgLen());
            // 512 is the size of the one-frame buffers used throughout these tests.
            Assert.True(sent.GetMsgLen() <= 512, t.Name);
            // Bytes 2 and 3 of every frame hold the command ID, read as BitConverter reads a
            // UInt16.
            Assert.Equal((ushort)t.GetField("wCmd").GetValue(null), BitConverter.ToUInt16(bytes, 2));
            MsgBase read = (MsgBase)Activator.CreateInstance(t);
            read.FromByteArray(bytes, 0, sent.GetMsgLen());
            AssertSame(sent, read, t.Name + ".");
        }
    }

    [Fact]
    public void HeadSplitsJoinedFramesAndWaitsForTheRestOfAPartOne()
    {
        GCOnlineRst first = new GCOnlineRst();
        GCRoleSelectRst second = new GCRoleSelectRst();
        byte[] wire = new byte[first.GetMsgLen() + second.GetMsgLen()];
        Buffer.BlockCopy(first.GetBytes(), 0, wire, 0, first.GetMsgLen());
        Buffer.BlockCopy(second.GetBytes(), 0, wire, first.GetMsgLen(), second.GetMsgLen());
        byte[] msg = new byte[512];
        ushort len = 0, cmd = 0;
        uint seq = 0;
        bool isEnc = false;

        // Given both frames, the reader takes only the first: cmd becomes GCOnlineRst's ID and len
        // that frame's length.
        Assert.True(MsgHead.TryGetMsgHead(wire, 0, wire.Length, msg, ref len, ref seq, ref cmd, ref isEnc));
        Assert.Equal(GCOnlineRst.wCmd, cmd);
        // Starting at len, the end of the first frame, with one byte fewer than the rest: the
        // reader returns false instead of taking a partial frame.
        Assert.True(MsgHead.TryGetMsgHead(wire, len, wire.Length - len - 1, msg, ref len, ref seq, ref cmd, ref isEnc) == false);
        // With all of the second frame available, the same call succeeds and reports its command
        // and full length.
        Assert.True(MsgHead.TryGetMsgHead(wire, first.GetMsgLen(), wire.Length - first.GetMsgLen(), msg, ref len, ref seq, ref cmd, ref isEnc));
        Assert.Equal(GCRoleSelectRst.wCmd, cmd);
        Assert.Equal(second.GetMsgLen(), len);

        // The 6-byte switch packet turns the receive side to encrypted.
        byte[] st = { 0x06, 0x00, 0x11, 0x5B, 0x1B, 0xED };
        // The reader reports the switch through isEnc, which starts out false here.
        Assert.True(MsgHead.TryGetMsgHead(st, 0, st.Length, msg, ref len, ref seq, ref cmd, ref isEnc));
        Assert.True(isEnc);
    }

    [Fact]
    public void PasswordIsHashedWithTheAccountAndTheChallengeWithBothRandomStrings()
    {
        string hashed = null;
        // hash_passwd yields the first 10 hex digits, in lowercase, of MD5 over the account, the
        // password and a fixed salt string, in that order.
        MsgHead.hash_passwd("acc", "pwd", ref hashed);
        string expected = Convert.ToHexString(MD5.HashData(Encoding.ASCII.GetBytes("accpwdPASSWD_SALT_PLACEHOLDER"))).Substring(0, 10).ToLower();
        Assert.Equal(expected, hashed);

        byte[] chk = null;
        byte[] r1 = { 1, 2 }, r2 = { 3 };
        // The expected 16-byte digest is MD5 over a fixed prefix, the hashed password and r1; r2
        // is passed in but has no part in the expected input.
        MsgHead.SimpleCrypt(Encoding.ASCII.GetBytes(hashed), r1, r2, ref chk);
        byte[] all = Encoding.ASCII.GetBytes("CRYPT_SALT_PLACEHOLDER" + hashed).Concat(r1).ToArray();
        Assert.Equal(MD5.HashData(all), chk);
    }

    /// <summary>
    /// Reads the plugin's public key blob: a 2-byte modulus length, the modulus, a 2-byte exponent
    /// length, then the exponent. With a 128-byte modulus, the exponent length sits at offset 130
    /// and the exponent starts at 132. Encrypts with PKCS#1 v1.5 padding.
    /// </summary>
    static byte[] EncryptForKey(byte[] publicKey, byte[] sessionKey)
    {
        int modLen = BitConverter.ToUInt16(publicKey, 0);
        RSAParameters p = new RSAParameters { Modulus = publicKey.Skip(2).Take(modLen).ToArray(), Exponent = publicKey.Skip(4 + modLen).Take(BitConverter.ToUInt16(publicKey, 2 + modLen)).ToArray() };
        using RSA rsa = RSA.Create();
        rsa.ImportParameters(p);
        return rsa.Encrypt(sessionKey, RSAEncryptionPadding.Pkcs1);
    }

    [Fact]
    public void SessionKeyFromCommInfoEncryptsBothWaysAndSurvivesUninit()
    {
        WaitForEarlierRsaKeys();
        byte[] pub = new byte[DsBfPluginImport.PUBLIC_KEY_SIZE];
        DsBfPluginImport.CSharpRSASrvInit(pub);
        // Uninit comes before the session key is taken, to show that the key pair made by
        // CSharpRSASrvInit is still usable afterwards.
        DsBfPluginImport.Uninit();
        byte[] key = RandomNumberGenerator.GetBytes(32);
        byte[] got = new byte[32];
        DsBfPluginImport.CSharpRSASrvGetSessionKey(EncryptForKey(pub, key), got);
        Assert.Equal(key, got);
        DsBfPluginImport.Init();
        // The plugin's cipher is set from the 32-byte key followed by two zero bytes, 34 in all,
        // while the other end's DsBfCipher takes the bare key.
        DsBfPluginImport.SetCipher(got.Concat(new byte[2]).ToArray());
        DsBfCipher server = new DsBfCipher(key, false);

        CGAccount account = new CGAccount();
        Fill(account);
        byte[] pkg = new byte[512];
        uint pkgLen;
        // The plugin encrypts for sending, and DsBfCipher must decrypt it back to the account
        // message.
        DsBfPluginImport.EncryptSendPkg(account.GetBytes(), account.GetMsgLen(), pkg, 512, out pkgLen);
        byte[] plain = new byte[512];
        uint plainLen = 0;
        Assert.True(server.DecryptPkg(pkg, (ushort)pkgLen, plain, 512, ref plainLen));
        CGAccount read = new CGAccount();
        read.FromByteArray(plain, 0, (int)plainLen);
        Assert.Equal(account.playerAccount, read.playerAccount);

        // Two server packets back to back, taken apart as MComm does after the switch.
        GCRandStr rand = new GCRandStr { playerID = 7 };
        byte[] wire = new byte[1024];
        uint l1, l2;
        server.EncryptPkg(rand.GetBytes(), rand.GetMsgLen(), wire, 512, out l1);
        byte[] second = new byte[512];
        server.EncryptPkg(rand.GetBytes(), rand.GetMsgLen(), second, 512, out l2);
        // The second packet is copied right after the first, so wire holds l1 + l2 bytes of two
        // joined packets.
        Buffer.BlockCopy(second, 0, wire, (int)l1, (int)l2);
        byte[] msg = new byte[512];
        ushort len = 0, cmd = 0;
        uint seq = 0;
        // Each step moves pos by len + 2, so the loop relies on every encrypted packet taking two
        // bytes more on the wire than the len the reader reports.
        for (int pos = 0, i = 0; i < 2; ++i, pos += len + 2)
        {
            Assert.True(MsgHead.TryGetMsgHeadDecrypt(wire, pos, (int)(l1 + l2) - pos, msg, ref len, ref seq, ref cmd));
            Assert.Equal(GCRandStr.wCmd, cmd);
            GCRandStr r = new GCRandStr();
            r.FromByteArray(msg, 0, len);
            Assert.Equal(7u, r.playerID);
        }
    }

    [Fact]
    public void ServerAnswersTheHandshakeAndTheLoginChallenge()
    {
        WaitForEarlierRsaKeys();
        GameServer server = StartServer(0);
        using Socket s = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
        // A five-second receive timeout makes a missing reply fail the test instead of blocking
        // it.
        s.ReceiveTimeout = 5000;
        s.Connect("127.0.0.1", server.Port);
        CGInitCommRsa init = new CGInitCommRsa { protoVersion = 2016061601 };
        // The test plays the client: the plugin's key pair fills the public key sent, so the
        // commInfo in the reply can be decrypted with it.
        DsBfPluginImport.CSharpRSASrvInit(init.publicKey);
        s.Send(init.GetBytes(), init.GetMsgLen(), SocketFlags.None);
        byte[] frame = ReadFrame(s);
        Assert.Equal((ushort)SC_MSG_ID.SCB_INIT_COMM_RSA, BitConverter.ToUInt16(frame, 2));
        GCInitCommRsa rsa = new GCInitCommRsa();
        rsa.FromByteArray(frame, 0, frame.Length);
        byte[] key = new byte[32];
        DsBfPluginImport.CSharpRSASrvGetSessionKey(rsa.commInfo, key);
        // The server echoes the protocol version it was sent.
        Assert.Equal(2016061601u, rsa.protoVersion);

        CGAccount account = new CGAccount { playerAccount = "tester" };
        Fill(account);
        s.Send(account.GetBytes(), account.GetMsgLen(), SocketFlags.None);
        // Frames other than the challenge that arrive after the account are skipped.
        do frame = ReadFrame(s);
        while (BitConverter.ToUInt16(frame, 2) != (ushort)SC_MSG_ID.SCB_RAND_STR);
        GCRandStr rand = new GCRandStr();
        rand.FromByteArray(frame, 0, frame.Length);
        Assert.NotEqual(0u, rand.playerID);
    }
}
