/*
 * Recycles fixed-size byte arrays. The constructor preallocates iChunkCount chunks, Allocate hands
 * out the oldest one and makes a new chunk when the list is empty, and Release zeroes a chunk
 * before putting it back.
 */
using System;
using System.Collections.Generic;

public class MemoryPool
{
    List<byte[]> m_listPool = new List<byte[]>();
    int m_iChunkSize = 1024;
    public MemoryPool(int iChunkSize = 1024, int iChunkCount = 16)
    {
        m_iChunkSize = iChunkSize;
        for (int i = 0; i < iChunkCount; i++)
        {
            byte[] bytes = new byte[iChunkSize];
            m_listPool.Add(bytes);
        }
    }
    /// <summary>
    /// MsgHead's finalizers release chunks on the finalizer thread, so the list is used under a lock.
    /// </summary>
    public byte[] Allocate()
    {
        lock (m_listPool)
        {
            return _Allocate();
        }
    }

    private byte[] _Allocate()
    {
        if (m_listPool.Count > 0)
        {
            byte[] bytes = m_listPool[0];
            m_listPool.RemoveAt(0);
            // A null entry is replaced rather than returned, so callers never get null.
            if (null == bytes)
            {
                bytes = new byte[m_iChunkSize];
            }
            return bytes;
        }
        else
        {
            return new byte[m_iChunkSize];
        }
    }

    public void Release(byte[] chunk)
    {
        if (null != chunk)
        {
            // Zeroing happens before the lock, since the caller still owns the chunk until it is
            // added back.
            Array.Clear(chunk, 0, chunk.Length);
            lock (m_listPool)
            {
                m_listPool.Add(chunk);
            }
        }
    }
}
