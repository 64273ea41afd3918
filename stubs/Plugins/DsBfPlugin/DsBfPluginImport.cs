// DsBf cipher plug-in stand-in: DsBfPluginImport, the native RSA and session cipher library
// that MComm and MsgHead call. The cryptography is .NET's: an RSA key pair whose public half goes
// to the server, the 32-byte session key the server returns RSA-encrypted in commInfo, and an
// AES-CTR stream over the encrypted framing [u16 length = inner + 2][cipher of the inner message].
using System;
using System.Security.Cryptography;

public static class DsBfPluginImport
{
    public const int PUBLIC_KEY_SIZE = 84;

    // The RSA key pair outlives Uninit: MComm resets the plug-in on every connect but makes the
    // key pair only once, and the server's session key is encrypted with that pair.
    private static RSA ms_rsa;
    private static byte[] ms_key;
    private static DsBfCipher ms_cipher;

    /// <summary>
    /// Makes a new RSA key pair and writes its public half into pubKey (84 bytes:
    /// [u16 modulus length][modulus][u16 exponent length][exponent], zero-padded).
    /// </summary>
    public static void CSharpRSASrvInit(byte[] pubKey)
    {
        ms_rsa = RSA.Create(512);
        RSAParameters p = ms_rsa.ExportParameters(false);
        Array.Clear(pubKey, 0, pubKey.Length);
        int pos = 0;
        foreach (byte[] part in new[] { p.Modulus, p.Exponent })
        {
            BitConverter.GetBytes((ushort)part.Length).CopyTo(pubKey, pos);
            part.CopyTo(pubKey, pos + 2);
            pos += 2 + part.Length;
        }
    }

    /// <summary>
    /// Decrypts the session key that the server encrypted with the public key into sessionKey.
    /// </summary>
    public static void CSharpRSASrvGetSessionKey(byte[] commInfo, byte[] sessionKey)
    {
        byte[] key = ms_rsa.Decrypt(commInfo, RSAEncryptionPadding.Pkcs1);
        Array.Copy(key, sessionKey, Math.Min(key.Length, sessionKey.Length));
    }

    public static void Init()
    {
        ms_cipher = ms_key == null ? null : new DsBfCipher(ms_key, true);
    }

    public static void Uninit()
    {
        ms_key = null;
        ms_cipher = null;
    }

    /// <summary>
    /// Takes the first 32 bytes of the 34-byte key MComm builds and starts both streams.
    /// </summary>
    public static void SetCipher(byte[] key)
    {
        ms_key = new byte[32];
        Array.Copy(key, ms_key, 32);
        ms_cipher = new DsBfCipher(ms_key, true);
    }

    public static void EncryptSendPkg(byte[] src, ushort srcLen, byte[] dst, uint dstSize, out uint dstLen)
    {
        ms_cipher.EncryptPkg(src, srcLen, dst, dstSize, out dstLen);
    }

    public static bool DecryptRcvPkg(byte[] src, ushort srcLen, byte[] dst, uint dstSize, ref uint dstLen)
    {
        return ms_cipher.DecryptPkg(src, srcLen, dst, dstSize, ref dstLen);
    }
}

/// <summary>
/// One end of an encrypted session: AES-256 in counter mode, one keystream per direction, each
/// carried on from packet to packet in order.
/// </summary>
public class DsBfCipher
{
    private readonly Aes m_aes = Aes.Create();
    private readonly Stream m_send;
    private readonly Stream m_rcv;

    public DsBfCipher(byte[] key, bool isClient)
    {
        m_aes.Key = key;
        m_send = new Stream(m_aes, isClient ? (byte)1 : (byte)2);
        m_rcv = new Stream(m_aes, isClient ? (byte)2 : (byte)1);
    }

    public void EncryptPkg(byte[] src, ushort srcLen, byte[] dst, uint dstSize, out uint dstLen)
    {
        dstLen = 0;
        if (srcLen + 2 > dstSize)
        {
            return;
        }
        BitConverter.GetBytes((ushort)(srcLen + 2)).CopyTo(dst, 0);
        m_send.Xor(src, 0, dst, 2, srcLen);
        dstLen = (uint)(srcLen + 2);
    }

    /// <summary>
    /// src holds one packet as framed by EncryptPkg; the plain message goes to the start of dst
    /// (which may be src itself).
    /// </summary>
    public bool DecryptPkg(byte[] src, ushort srcLen, byte[] dst, uint dstSize, ref uint dstLen)
    {
        int pkgLen = BitConverter.ToUInt16(src, 0);
        if (pkgLen != srcLen || pkgLen < 2 || pkgLen - 2 > dstSize)
        {
            return false;
        }
        byte[] plain = new byte[pkgLen - 2];
        m_rcv.Xor(src, 2, plain, 0, plain.Length);
        plain.CopyTo(dst, 0);
        dstLen = (uint)plain.Length;
        return true;
    }

    private class Stream
    {
        private readonly Aes m_aes;
        private readonly byte[] m_counter = new byte[16];
        private readonly byte[] m_block = new byte[16];
        private ulong m_blockNo;
        private int m_used = 16;

        public Stream(Aes aes, byte direction)
        {
            m_aes = aes;
            m_counter[0] = direction;
        }

        public void Xor(byte[] src, int srcOffset, byte[] dst, int dstOffset, int len)
        {
            for (int i = 0; i < len; ++i)
            {
                if (m_used == 16)
                {
                    BitConverter.GetBytes(m_blockNo++).CopyTo(m_counter, 8);
                    m_aes.EncryptEcb(m_counter, m_block, PaddingMode.None);
                    m_used = 0;
                }
                dst[dstOffset + i] = (byte)(src[srcOffset + i] ^ m_block[m_used++]);
            }
        }
    }
}
