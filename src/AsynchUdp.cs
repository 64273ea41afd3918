/*
 * Exchanges datagrams with one remote endpoint over a UdpClient, buffering both directions in
 * CircleBuffers. Receiving is a self-rearming loop: StartAsynchRecv posts BeginReceive, and
 * ReceiveCallback stores each datagram in m_recvBuffer and posts the next receive. SendMsg queues
 * data in m_sendBuffer. HandleSendData starts one chunk from m_oneSendBuffer only while
 * m_pendingSend is false, and SendCallback clears the flag when that chunk is done. Update must be
 * called regularly to dispatch received messages and start queued sends, and StartAsynchRecv must
 * be called once to begin receiving.
 */
using UnityEngine;
using System;
using System.Net;
using System.Net.Sockets;


public class AsynchUdp
{
    /// <summary>
    /// Local port 0 lets the OS pick a free port. remoteHost must be a numeric IP address, because
    /// IPAddress.Parse does not resolve host names.
    /// </summary>
    public AsynchUdp(string remoteHost, int remotePort)
	{
		m_remoteHost = remoteHost;
		m_localPort = 0;
		m_remotePort = remotePort;
		m_localEP = new IPEndPoint(IPAddress.Any, m_localPort);
		m_remoteEd = new IPEndPoint( IPAddress.Parse(remoteHost) , remotePort);
		m_udpClient = new UdpClient(m_localEP);

		m_recvBuffer = new CircleBuffer(16384);
		m_sendBuffer = new CircleBuffer(16384);
		m_oneSendBuffer = new byte[16384];
		m_oneSendOffset = 0;
		m_oneSendTotal = 0;
		m_pendingSend = false;
		m_tempRecvBuffer = new byte[16384];
	}


    public static void ReceiveCallback(IAsyncResult ar) 
	{
		AsynchUdp theClass = (AsynchUdp)ar.AsyncState;
		byte[] _data;
		try
		{
			// EndReceive overwrites m_remoteEd with the sender of this datagram, and later sends
			// go to that endpoint.
			_data = theClass.m_udpClient.EndReceive(ar, ref theClass.m_remoteEd);
		}
		catch (ObjectDisposedException)
		{
			// A disposed client ends the receive loop because no further BeginReceive is posted.
			return;
		}
		catch (SocketException e)
		{
			Logger.LogWarning("AsynchUdp::ReceiveCallback(), EndReceive error: " + e.Message);
			theClass.StartAsynchRecv();
			return;
		}

        if (_data.Length > 0)
        {
			// If the buffer accepts nothing, the datagram is dropped after logging.
			if( theClass.m_recvBuffer.Write(_data, (ushort)_data.Length) == 0 )
			{
                Logger.Log("AsynchUdp::ReceiveCallback(), write buffer return 0");
			}
        }
        else
        {
			Logger.LogWarning("AsynchUdp::ReceiveCallback(), EndReceive return empty datagram");
        }
		//recall this function to receive again.
		theClass.StartAsynchRecv();
    }


	public int StartAsynchRecv()
	{
		m_udpClient.BeginReceive(new AsyncCallback(ReceiveCallback), this);
		return 0;
	}


	public static void SendCallback(IAsyncResult ar)
	{
		AsynchUdp theClass = (AsynchUdp)ar.AsyncState;
		int length = theClass.m_udpClient.EndSend(ar);
		if( length > 0 )
		{
			// Example: with a total of 1000 and 600 sent, the offset becomes 600, so the else
			// branch copies bytes 600 to 999 into a new 400-byte array and sends it.
			theClass.m_oneSendOffset += (ushort)length;
			if( theClass.m_oneSendOffset >= theClass.m_oneSendTotal )
			{
				//one send process is finished thus reset the send parameters.
				theClass.m_oneSendTotal = 0;
				theClass.m_oneSendOffset = 0;
				theClass.m_pendingSend = false;
			}
			else
			{
				//still remain some data to be sent.
				ushort toSend = (ushort)(theClass.m_oneSendTotal - theClass.m_oneSendOffset);
				byte[] remData = new byte[toSend];
				Array.Copy(theClass.m_oneSendBuffer, theClass.m_oneSendOffset, remData, 0, toSend);
				theClass.StartAsynchSend(remData, toSend);
			}
		}
		else
		{
			//error

			Logger.LogWarning("AsynchUdp::ReceiveCallback(), EndSend return error");
			theClass.m_pendingSend = false;
		}
	}


	public int StartAsynchSend(byte[] data, ushort len) 
	{
		m_udpClient.BeginSend(data, len, m_remoteEd, new AsyncCallback(SendCallback), this);
		return 0;
	}


	public void Update()
	{
		HandleRecvData();
		HandleSendData();
	}

	public bool SendMsg(byte[] msg, ushort msgLen) 
	{
		if( msgLen == 0 ) 
		{
			return false;
		}

		ushort errLen = m_sendBuffer.Write(msg, msgLen);
		if( errLen == 0 )
		{
			Logger.Log("AsynchUdp::SendMsg(), this write len is 0");
			return false;
		}

		HandleSendData();
		return true;
	}


	public void HandleRecvData() 
	{
		ushort _opcode = 0;
		uint _protocolFlag = 0;
		ushort _dataLen = 0;

		// Every message TryReadOneMsg can extract is dispatched with its data read from offset 0
		// of m_tempRecvBuffer, and the loop ends when it returns false.
		while(m_recvBuffer.TryReadOneMsg(m_tempRecvBuffer, 16384, ref _opcode, ref _protocolFlag,ref _dataLen)) 
		{
			MsgHandlers.HandleMsg(MComm.CommIns, _opcode, _dataLen, m_tempRecvBuffer, 0);
		}
	}


	public int HandleSendData()
	{
		// Only one send is in flight at a time. Queued data waits in m_sendBuffer until
		// SendCallback clears the flag and a later call picks it up.
		if( m_pendingSend )
		{
			return 0;
		}

		ushort readlen = m_sendBuffer.Read(m_oneSendBuffer, (ushort)m_oneSendBuffer.Length, false);
		if( readlen == 0 )
			return 0;
		//wholePack m_sendBuffer -> oneSendBuffer

		m_oneSendOffset = 0;
		m_oneSendTotal = readlen;
		// Set before BeginSend so a callback finishing early can reset it.
		m_pendingSend = true;
		StartAsynchSend(m_oneSendBuffer, readlen);
		return 0;
	}


	private string m_remoteHost = String.Empty;
	private int m_localPort;
	private int m_remotePort;
	private IPEndPoint m_localEP;
	private IPEndPoint m_remoteEd;
	private UdpClient m_udpClient;

	private CircleBuffer m_recvBuffer;
	private CircleBuffer m_sendBuffer;

    private byte[] m_oneSendBuffer;      //发送msg一端；
    private ushort m_oneSendOffset;      //当前发送的偏移；
    private ushort m_oneSendTotal;       //一段需要发送的总的字节数；
	private volatile bool m_pendingSend;

	private byte[] m_tempRecvBuffer;
}
