using System;

/// <summary>
/// Byte ring buffer between a socket thread and the main thread (AsynchUdp). Writes are all or
/// nothing; TryReadOneMsg takes out one whole message framed by the 20-byte MsgHead header.
/// </summary>
public class CircleBuffer
{
    private byte[] m_buf;
    private int m_head;
    private int m_count;

    public CircleBuffer(int size)
    {
        m_buf = new byte[size];
    }

    /// <summary>
    /// Appends len bytes; returns len, or 0 when they do not fit.
    /// </summary>
    public ushort Write(byte[] data, ushort len)
    {
        lock (this)
        {
            if (len > m_buf.Length - m_count)
            {
                return 0;
            }
            int tail = (m_head + m_count) % m_buf.Length;
            int first = Math.Min(len, m_buf.Length - tail);
            Buffer.BlockCopy(data, 0, m_buf, tail, first);
            Buffer.BlockCopy(data, first, m_buf, 0, len - first);
            m_count += len;
            return len;
        }
    }

    /// <summary>
    /// Copies up to maxLen buffered bytes into dst; a peek leaves them in the buffer.
    /// </summary>
    public ushort Read(byte[] dst, ushort maxLen, bool isPeek)
    {
        lock (this)
        {
            int len = Math.Min(maxLen, m_count);
            int first = Math.Min(len, m_buf.Length - m_head);
            Buffer.BlockCopy(m_buf, m_head, dst, 0, first);
            Buffer.BlockCopy(m_buf, 0, dst, first, len - first);
            if (!isPeek)
            {
                m_head = (m_head + len) % m_buf.Length;
                m_count -= len;
            }
            return (ushort)len;
        }
    }

    /// <summary>
    /// Takes out one message when the whole of it is buffered: opcode is its command, flag the
    /// header's check field and len its length (header included).
    /// </summary>
    public bool TryReadOneMsg(byte[] dst, int dstLen, ref ushort opcode, ref uint flag, ref ushort len)
    {
        lock (this)
        {
            if (m_count < MsgHead.MSG_HEAD_SIZE)
            {
                return false;
            }
            Read(dst, MsgHead.MSG_HEAD_SIZE, true);
            ushort msgLen = BitConverter.ToUInt16(dst, 0);
            if (msgLen < MsgHead.MSG_HEAD_SIZE || msgLen > m_count || msgLen > dstLen)
            {
                return false;
            }
            Read(dst, msgLen, false);
            len = msgLen;
            opcode = BitConverter.ToUInt16(dst, 2);
            flag = BitConverter.ToUInt32(dst, 8);
            return true;
        }
    }
}
