/*
 * Builds and parses a fixed binary message format: a 20-byte header (length, command, sequence,
 * check value, target ID, key sequence) followed by fields packed back to back in BitConverter's
 * native byte order. To send, a caller runs SetHead, which takes a buffer from the shared pool and
 * writes the header. It then calls the Write overloads, each of which appends at _curBufPos and
 * refuses to reach INNER_BUFF_SIZE, and may pad with FillTail. To receive, TryGetMsgHead or
 * TryGetMsgHeadDecrypt first inspect a raw packet, then HeadFromByte loads the header and leaves
 * _curBufPos past it, and the Read overloads consume the body in the order the matching Writes
 * produced it. Sequence counters are static, so all instances share them, and static helpers build
 * truncated MD5 digests for password hashing.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using System.Security.Cryptography;


public partial class MsgHead
{
 
	/// <summary>
	/// Size of every pooled send buffer; the scalar and string Write overloads use it as their
	/// upper bound.
	/// </summary>
	public const ushort INNER_BUFF_SIZE = 1024;
	/// <summary>
	/// Matches the bytes SetHead writes, 2+2+4+4+4+4 = 20; the receive paths reject shorter input
	/// with it.
	/// </summary>
	public const ushort MSG_HEAD_SIZE = 20;
	
	/// <summary>
	/// SetHead always writes this constant into header bytes 8 to 11.
	/// </summary>
	public const uint FIX_CHECK_MAGIC_NUMBER = 0x6666EEEE;
	
	private ushort _msgLen;
	private ushort _msgCmd;
	private uint _msgSeq;
	private uint _checkMagicNumber;
	private uint _tgtID;
	
	/// <summary>
	/// Changes only through IncKeyMsgSeq or HeadFromByte; SetHead serializes whatever value it
	/// holds at that moment.
	/// </summary>
	private uint _keyMsgSeq;
	
	
	/// <summary>
	/// Cursor into _innerBuf when writing, or into the caller's array when reading; both directions
	/// move this same field.
	/// </summary>
	private int _curBufPos;
	private Byte[] _innerBuf;
	
	
	/// <summary>
	/// One pool shared by all instances: SetHead takes a buffer from it and the finalizer hands the
	/// buffer back.
	/// </summary>
	static private MemoryPool _memPool = new MemoryPool(INNER_BUFF_SIZE, 16);
	
	
	/// <summary>
	/// Shared by every instance and pre-incremented before use, so after ResetMseSeq the next
	/// message gets sequence 1.
	/// </summary>
	private static uint msgSeqBase = 0; 
	
	
	/// <summary>
	/// Counter behind IncKeyMsgSeq; ResetMseSeq leaves it untouched.
	/// </summary>
	private static uint keyMsgSeqBase = 0;
	
	/// <summary>
	/// Holds a single '\0', so string reads trim trailing NUL padding.
	/// </summary>
	char[] spliter = new char[1];
	
	
	
	/// <summary>
	/// Only resets the shared counter; headers already built keep their numbers.
	/// </summary>
	static public bool ResetMseSeq()
	{
		msgSeqBase = 0;
		return true;
	}
	
	/// <summary>
	/// Gives this message a fresh number from the shared counter; only the field changes, and the
	/// header bytes SetHead already wrote into _innerBuf are not touched here.
	/// </summary>
	public bool PrepareResendSeqID()
	{
		
		//key msg，会有消息序号的变化
		this._msgSeq = ++msgSeqBase;
		return true;	
	}
	
	
	/// <summary>
	/// Must run before SetHead for the new key sequence to land in header bytes 16 to 19, because
	/// SetHead serializes _keyMsgSeq as it stands.
	/// </summary>
	public bool IncKeyMsgSeq()
	{
		//key msg，会有消息序号的变化
		++keyMsgSeqBase;
		this._keyMsgSeq = keyMsgSeqBase;
		return true;
		
	}
	
	/// <summary>
	/// Field order is fixed and mirrors HeadFromByte: length at 0, command at 2, sequence at 4,
	/// check value at 8, target ID at 12, key sequence at 16. Afterwards _curBufPos is 20, where
	/// the body Writes begin.
	/// </summary>
	public bool SetHead( ushort inMsgLen, ushort inMsgCmd)
	{


		//回收者释放后，获取缓存
		this._innerBuf = _memPool.Allocate(); 


		this._msgLen = inMsgLen;
		this._msgCmd = inMsgCmd;
		// Each call consumes a number from the shared counter: if msgSeqBase is 41, this message
		// gets 42.
		this._msgSeq = ++msgSeqBase;

		this._checkMagicNumber = FIX_CHECK_MAGIC_NUMBER;
		
		this._tgtID = MComm.CommIns.m_udpTgtID;
		
		this._curBufPos = 0;

		
		// Every header field goes through BitConverter.GetBytes, so byte order is the platform's
		// native order and the receiver must read it the same way.
		Buffer.BlockCopy(BitConverter.GetBytes(this._msgLen), 0, this._innerBuf, this._curBufPos, sizeof(ushort));
		this._curBufPos += sizeof(ushort);
		
		Buffer.BlockCopy(BitConverter.GetBytes(this._msgCmd), 0, this._innerBuf, this._curBufPos, sizeof(ushort));
		this._curBufPos += sizeof(ushort);
		
		Buffer.BlockCopy(BitConverter.GetBytes(this._msgSeq), 0, this._innerBuf, this._curBufPos, sizeof(uint));
		this._curBufPos += sizeof(uint);
		
		Buffer.BlockCopy(BitConverter.GetBytes(this._checkMagicNumber), 0, this._innerBuf, this._curBufPos, sizeof(uint));
		this._curBufPos += sizeof(uint);
		
		Buffer.BlockCopy(BitConverter.GetBytes(this._tgtID), 0, this._innerBuf, this._curBufPos, sizeof(uint));
		this._curBufPos += sizeof(uint);
		
		Buffer.BlockCopy(BitConverter.GetBytes(this._keyMsgSeq), 0, this._innerBuf, this._curBufPos, sizeof(uint));
		this._curBufPos += sizeof(uint);
		
		return true;
	}
	
	/// <summary>
	/// Returns the pooled buffer when the garbage collector finalizes the object, so a buffer goes
	/// back to the pool only after the instance is unreachable.
	/// </summary>
	~MsgHead()
	{
		if( this._innerBuf != null )
		{
			//归还
			_memPool.Release(this._innerBuf);
			
			this._innerBuf = null;
		}
	
	}
	
	#region 收取数据字节流解包函数
	
	
	
	
	/// <summary>
	/// The Read overloads read from the caller's array at _curBufPos and advance it by the value's
	/// size. inLen is not consulted, so a read past the end of inByteArray throws from the indexer
	/// or BitConverter instead of returning false.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref sbyte outVal)
	{
		
		outVal = (sbyte)inByteArray[this._curBufPos];
		
		_curBufPos += sizeof(sbyte);
		
		return true;
	} 
	
	public bool Read(byte[] inByteArray, int inLen, ref byte outVal)
	{
		
		outVal = inByteArray[this._curBufPos];
		
		_curBufPos += sizeof(byte);
		
		return true;
	} 
	
	
	/// <summary>
	/// Any nonzero byte reads as true.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref bool outVal)
	{
		
		outVal = BitConverter.ToBoolean(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(byte);
		
		return true;
	} 
	
	
	/// <summary>
	/// One byte widened to char, so only values 0 to 255 come back; this pairs with the one-byte
	/// Write(char).
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref char outVal)
	{
		
		outVal = (char)inByteArray[this._curBufPos];
		
		_curBufPos += sizeof(byte);
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref short outVal)
	{
		
		outVal = BitConverter.ToInt16(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(short);
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref ushort outVal)
	{
		
		outVal = BitConverter.ToUInt16(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(ushort);
		
		return true;
	} 
	public bool Read(byte[] inByteArray, int inLen, ref int outVal)
	{
		
		outVal = BitConverter.ToInt32(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(int);
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref uint outVal)
	{
		
		outVal = BitConverter.ToUInt32(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(uint);
		
		return true;
	} 
	public bool Read(byte[] inByteArray, int inLen, ref long outVal)
	{
		
		outVal = BitConverter.ToInt64(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(long);
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref ulong outVal)
	{
		
		outVal = BitConverter.ToUInt64(inByteArray, this._curBufPos);
		
		_curBufPos += sizeof(ulong);
		
		return true;
	} 
	
	
	/// <summary>
	/// Consumes exactly inStrLen bytes whatever the text is: with inStrLen 26 and "abc" followed by
	/// 23 zero bytes, outString is "abc" and _curBufPos moves by 26.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, int inStrLen, ref string outString)
	{
				
 
		
		outString = Encoding.UTF8.GetString(inByteArray, this._curBufPos, inStrLen).TrimEnd(spliter);

		
		//内存偏移
		this._curBufPos += inStrLen;
		
		return true;
	} 
	
	
	/// <summary>
	/// Array Reads fill an array the caller already sized: the element count comes from
	/// outVal.Length, not from the stream, and a zero-length array reads nothing.
	/// </summary>
	public bool Read(byte[] inByteArray, int inLen, ref sbyte[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 
	
	public bool Read(byte[] inByteArray, int inLen, ref byte[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
		
		
	public bool Read(byte[] inByteArray, int inLen, ref bool[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref char[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref short[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref ushort[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	public bool Read(byte[] inByteArray, int inLen, ref int[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref uint[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	public bool Read(byte[] inByteArray, int inLen, ref long[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 
	
	
	public bool Read(byte[] inByteArray, int inLen, ref ulong[] outVal)
	{
		
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
		
		return true;
	} 

	#endregion
	#region 封送数据拼装函数
	
	/// <summary>
	/// Only moves forward: if _curBufPos is already at or past finalSize, it logs and returns
	/// false. Otherwise it writes one zero byte at the cursor and jumps the cursor to finalSize.
	/// For example, at 30 with finalSize 64, byte 30 becomes 0 and the next Write starts at 64.
	/// </summary>
	public bool FillTail(ushort finalSize)
	{
		if( this._curBufPos >= finalSize )
		{
			Logger.Log("FillTail( ushort finalSize ), need not fill");
			return false;
		}
		
		Buffer.SetByte(this._innerBuf,  this._curBufPos,  0);
		
		this._curBufPos = finalSize;
		return true;
	
	}
	public bool Write( sbyte inVal)
	{
		
		// The bound uses >=, so a value must end strictly before INNER_BUFF_SIZE: at 1023 a
		// one-byte write fails, and at 1020 a four-byte write ending at 1024 also fails. Every
		// scalar Write repeats this test with its own size.
		if( this._curBufPos + sizeof(sbyte) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( sbyte inVal ), not enough write buff");
			return false;
		}
	
		this._innerBuf[this._curBufPos] = (byte)inVal;
	
		this._curBufPos += sizeof(sbyte);
		return true;
	}

	public bool Write( byte inVal)
	{
		
		if( this._curBufPos + sizeof(byte) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( byte inVal ), not enough write buff");
			return false;			
		}
		
		this._innerBuf[this._curBufPos] =  inVal;
		
		this._curBufPos += sizeof(byte);
		return true;
	}
	
	public bool Write( bool inVal)
	{
		
		if( this._curBufPos + sizeof(byte) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( bool inVal ), not enough write buff");
			return false;			
		}
		
		// GetBytes(bool) yields a single byte, 1 or 0.
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(byte) );
		
		this._curBufPos += sizeof(byte);
		return true;
	}
	
	public bool Write( char inVal)
	{
		
		if( this._curBufPos + sizeof(byte) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( char inVal ), not enough write buff");
			return false;			
		}
	
		// GetBytes(char) yields two bytes; only the first is copied, matching the one-byte
		// Read(char).
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(byte) );
		
		this._curBufPos += sizeof(byte);
		return true;
	}
	
	public bool Write( short inVal)
	{
		
		if( this._curBufPos + sizeof(short) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( short inVal ), not enough write buff");
			return false;			
		}
		
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(short) );
		
		this._curBufPos += sizeof(short);
		return true;
	}
	
	public bool Write( ushort inVal)
	{
		
		if( this._curBufPos + sizeof(ushort) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( ushort inVal ), not enough write buff");
			return false;			
		}
		
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(ushort) );
		
		this._curBufPos += sizeof(ushort);
		return true;
	}
	
	public bool Write( int inVal)
	{
		
		if( this._curBufPos + sizeof(int) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( int inVal ), not enough write buff");
			return false;			
		}
		
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(int) );
		
		this._curBufPos += sizeof(int);
		return true;
	}
	
	public bool Write( uint inVal)
	{
		
		if( this._curBufPos + sizeof(uint) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( uint inVal ), not enough write buff");
			return false;			
		}
		
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(uint) );
		
		this._curBufPos += sizeof(uint);
		return true;
	}
	
	public bool Write( long inVal)
	{
		
		if( this._curBufPos + sizeof(long) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( long inVal ), not enough write buff");
			return false;			
		}
		
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(long) );
		
		this._curBufPos += sizeof(long);
		return true;
	}
	
	public bool Write( ulong inVal)
	{
		
		if( this._curBufPos + sizeof(ulong) >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log("Write( ulong inVal ), not enough write buff");
			return false;			
		}
		
		Buffer.BlockCopy(BitConverter.GetBytes(inVal), 0, this._innerBuf, this._curBufPos, sizeof(ulong) );
		
		this._curBufPos += sizeof(ulong);
		return true;
	}
	
	
	/// <summary>
	/// Writes a fixed-width field of inStrLen bytes; the capacity check uses inStrLen, not the
	/// encoded length of the string.
	/// </summary>
	public bool Write(int inStrLen, string inString)
	{
		if( this._curBufPos + inStrLen >= INNER_BUFF_SIZE)
		{
			//OVER
			Logger.Log( "Write( int inStrLen, string inString ), not enough write buff");
			return false;	
		}
		
		
		byte[] tempByteArr = Encoding.UTF8.GetBytes(inString);
		
		// Longer UTF-8 output is cut at inStrLen bytes, so 30 encoded bytes into a 26-byte field
		// copies the first 26.
		int tempCopyCount = tempByteArr.Length;
		if(tempCopyCount > inStrLen)
			tempCopyCount = inStrLen; //拷贝长度取最小
						
		Buffer.BlockCopy(tempByteArr, 0, this._innerBuf, this._curBufPos, tempCopyCount );		

		
		// Both branches advance by inStrLen, since tempCopyCount never exceeds it: with "abc" in a
		// 26-byte field, 3 bytes are copied and the cursor moves 26.
		if( tempCopyCount < inStrLen)
		{
			this._curBufPos += inStrLen;
		}
		else
		{
			this._curBufPos += tempCopyCount;
		}
		
		return true;
	}
	
	
	
	
	//------------
	public bool Write( sbyte[] inVal)
	{
		// Array Writes append element by element and stop at the first failure; elements already
		// written stay in the buffer with _curBufPos past them. No element count is written, so
		// the reader must already know the length.
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;
	}
	
	public bool Write( byte[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;
		
	}

	public bool Write( bool[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;		
	}


	public bool Write( char[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;	
	}

	public bool Write( short[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;			


	}



	public bool Write( ushort[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;			

	}


	public bool Write( int[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;			

	}

		
	public bool Write( uint[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;			
	}


	
	public bool Write( long[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;			
	}


	public bool Write( ulong[] inVal)
	{
		for( int _i=0; _i<inVal.Length; ++_i)
		{	
			if( !this.Write(inVal[_i]) ) 
			{
				return false;
			}
		}
		return true;			
	}
	#endregion

	#region 其他工具函数
	/// <summary>
	/// Loads the six header fields from any offset in the caller's array, in SetHead's order. It
	/// leaves _curBufPos at arrOffset + 20, so body Reads on the same array follow straight on. The
	/// length check compares inLen with the header size and does not involve arrOffset.
	/// </summary>
	public bool HeadFromByte(Byte[] inByteArray, int arrOffset, int inLen) 
	{
		if(inLen < MSG_HEAD_SIZE){
			return false;
		}
		
		this._curBufPos = arrOffset;
			
				
		this._msgLen = BitConverter.ToUInt16(inByteArray, this._curBufPos );
		this._curBufPos += sizeof(ushort);
		
		this._msgCmd = BitConverter.ToUInt16(inByteArray, this._curBufPos );
		this._curBufPos += sizeof(ushort);
		
		this._msgSeq = BitConverter.ToUInt32(inByteArray, this._curBufPos );
		this._curBufPos += sizeof(uint);
		
		this._checkMagicNumber = BitConverter.ToUInt32(inByteArray, this._curBufPos );
		this._curBufPos += sizeof(uint);
		
		this._tgtID = BitConverter.ToUInt32(inByteArray, this._curBufPos );
		this._curBufPos += sizeof(uint);
		
		
		this._keyMsgSeq = BitConverter.ToUInt32(inByteArray, this._curBufPos );
		this._curBufPos += sizeof(uint);
		
		return true;
		
	}
	
	public ushort msgLen
	{
		get
		{
			return this._msgLen;
		}
		set
		{
			this._msgLen = value;
		}
	}
	
	public uint msgSeq
	{
		get
		{
			return this._msgSeq;
		}
		set
		{
			this._msgSeq = value;
		}
	}
	
		
	public ushort msgCmd
	{
		get
		{
			return this._msgCmd;
		}
		set
		{
			this._msgCmd = value;
		}
	}
	

	public uint checkMagicNumber
	{
		get
		{
			return this._checkMagicNumber;
		}
		set
		{
			this._checkMagicNumber = value;
		}
	}
	
	public uint tgtID
	{
		get
		{
			return this._tgtID;
		}
		set
		{
			this._tgtID = value;
		}
	}
	
	/// <summary>
	/// The public setter lets callers reposition the shared cursor, for example to re-read or skip
	/// fields.
	/// </summary>
	public int curBufPos
	{
		get
		{
			return this._curBufPos;
		}
		set
		{
			this._curBufPos = value;
		}
	}	
	
	/// <summary>
	/// Whatever this holds when the object is finalized is handed to the pool's Release.
	/// </summary>
	public byte[] innerBuf
	{
		get
		{
			return this._innerBuf;
		}
		set
		{
			this._innerBuf = value;
		}
	}	

	
	
	/// <summary>
	/// Inspects a received packet without touching any instance, and returns true in two cases. For
	/// an StEncDec record it sets isEncryptSt, zeroes seq and cmd and copies nothing. For an
	/// ordinary packet it returns length, command and sequence and copies the first outMsgLen bytes
	/// to decryptedMsg. It returns false for input that is too short or whose declared length
	/// exceeds inLen.
	/// </summary>
	static public bool TryGetMsgHead(byte[] inByteArray, int arrOffset, int inLen, byte[] decryptedMsg, ref ushort outMsgLen, ref uint outMsgSeq, ref ushort outMsgCmd, ref bool isEncryptSt) 
	{
		if(inLen < MSG_HEAD_SIZE)
		{
			if(!isEncryptSt)
			{				
				// While isEncryptSt is still false, a packet shorter than a full header can still
				// be accepted as an StEncDec record, identified from its own length field and
				// check bytes.
				if(inLen >= 2)
				{
					// 不依赖StEncDec::IsStMsg, 不稳定
					int tmp_arrOffset = arrOffset;
					outMsgLen = BitConverter.ToUInt16(inByteArray, tmp_arrOffset);
					if (outMsgLen > inLen) {
						return false;
					}					
					
					// Recognition takes two steps: the length field must equal
					// StEncDec.ValidPkgLen(), then the four bytes after it are loaded into a fresh
					// StEncDec and IsValidStEncDec must accept them.
					if(outMsgLen == StEncDec.ValidPkgLen()) {
						StEncDec encDec = new StEncDec();
						encDec.SetToInvalidStruct();
						int buffpos = tmp_arrOffset;
						encDec.pkgLen = outMsgLen;
						encDec.checkbt1 = inByteArray[buffpos + 2];
						encDec.checkbt2 = inByteArray[buffpos + 3];
						encDec.checkbt3 = inByteArray[buffpos + 4];
						encDec.checkbt4 = inByteArray[buffpos + 5];
						if (encDec.IsValidStEncDec()) {
							isEncryptSt = true;
							outMsgSeq = 0;
							outMsgCmd = 0;
							return true;
						}
					}
				}
			}
				
			// Reached for every short packet that is not such a record; zero-length input returns
			// false without logging.
			if(inLen >0)
				Logger.LogError("comm debugpart pkg, len:"+inLen);
			
			return false;
		}
		
		
		// The full-header path repeats the StEncDec test whatever isEncryptSt holds, before
		// treating the bytes as an ordinary header.
		int curOffset = arrOffset;
		
		outMsgLen = BitConverter.ToUInt16(inByteArray, curOffset );
		if (outMsgLen > inLen) {
			return false;
		}
			
		if (outMsgLen == StEncDec.ValidPkgLen()) {
			StEncDec encDec = new StEncDec();
			encDec.SetToInvalidStruct();
			
			int buffpos = curOffset;
			encDec.pkgLen = outMsgLen;			
			encDec.checkbt1 = inByteArray[buffpos + 2];
			encDec.checkbt2 = inByteArray[buffpos + 3];
			encDec.checkbt3 = inByteArray[buffpos + 4];
			encDec.checkbt4 = inByteArray[buffpos + 5];
			if (encDec.IsValidStEncDec()) {
				isEncryptSt = true;
				outMsgSeq = 0;
				outMsgCmd = 0;
				return true;
			}			
		}
		
		// Only the first eight header bytes are parsed here: length at 0, command at 2, sequence
		// at 4.
		curOffset += sizeof(ushort);
        	
		outMsgCmd = BitConverter.ToUInt16(inByteArray, curOffset );
		curOffset += sizeof(ushort);
		
		outMsgSeq = BitConverter.ToUInt32(inByteArray, curOffset );
		curOffset += sizeof(uint);
					
					
		// Copies the whole declared message, header included, to the start of decryptedMsg;
		// outMsgLen <= inLen was checked above, and decryptedMsg must hold at least that many
		// bytes.
		System.Buffer.BlockCopy(inByteArray, arrOffset, decryptedMsg, 0, outMsgLen);
		
		return true;
		
	}
	
	
	/// <summary>
	/// Copies the declared message into outByteArray, then passes it to
	/// DsBfPluginImport.DecryptRcvPkg as both input and output. Afterwards it parses length,
	/// command and sequence from offset 0 of that array. It returns false under 20 bytes, when the
	/// declared length exceeds inLen, or when DecryptRcvPkg returns false.
	/// </summary>
	static public bool TryGetMsgHeadDecrypt(byte[] inByteArray, int arrOffset, int inLen, byte[] outByteArray, ref ushort outMsgLen, ref uint outMsgSeq, ref ushort outMsgCmd) 
	{
		if(inLen < MSG_HEAD_SIZE){
			return false;
		}
		
		int curOffset = arrOffset;
		
		outMsgLen = BitConverter.ToUInt16(inByteArray, curOffset );

		
		if (outMsgLen > inLen) {
			return false;
		}
		
		
		
		
		
		System.Buffer.BlockCopy(inByteArray, arrOffset, outByteArray, 0, outMsgLen);
		
		uint outMsgLen1 = 0;
		
		bool bRet = DsBfPluginImport.DecryptRcvPkg(outByteArray, outMsgLen, outByteArray, (uint)outByteArray.Length, ref outMsgLen1 );
		if(!bRet){
			return false;
		}
		
		// The length the call reports is stored first, then replaced by the length field read from
		// the array at offset 0.
		outMsgLen = (ushort)outMsgLen1;
		
		curOffset = 0;
		
		outMsgLen = BitConverter.ToUInt16(outByteArray, curOffset );
		curOffset += sizeof(ushort);
		
		outMsgCmd = BitConverter.ToUInt16(outByteArray, curOffset );
		curOffset += sizeof(ushort);
		
		outMsgSeq = BitConverter.ToUInt32(outByteArray, curOffset );
		curOffset += sizeof(uint);
		
		return true;
		
	}
	
		
	
	
	//md5校验
	static public bool build_md5(byte[] id, byte[] passwrd, byte[] randomString, ref byte[] dst)
	{
	
		// Concatenates id, password and random bytes in that order, hashes them with MD5 and
		// replaces dst with the 16-byte digest. Totals of 256 bytes or more are logged and
		// refused: 100 + 100 + 56 = 256 fails, while 255 passes.
		int something =  id.Length +  passwrd.Length  + randomString.Length;
		
		if( something >= 256 )
		{
			Logger.LogError("build_md5, to hash len too long : "+something);
			return false;
		}
		
		byte[] hashIt = new byte[something];
		
		int hashPos = 0;
		
		//------------------------	
		System.Array.Copy(id, 0, hashIt, hashPos, id.Length );
		hashPos += id.Length;
	
		//------------
		System.Array.Copy(passwrd, 0, hashIt, hashPos, passwrd.Length );
		hashPos += passwrd.Length;
	
		//------------
		System.Array.Copy(randomString, 0, hashIt, hashPos, randomString.Length );
	
		MD5 md5 = new MD5CryptoServiceProvider();
		dst = md5.ComputeHash(hashIt);
		
		return true;
	}
	
	/// <summary>
	/// Keeps the first 10 hex digits in lower case. BitConverter.ToString gives "AB-01-…", dropping
	/// dashes gives "AB01…", Remove(10) cuts from index 10, and ToLower gives "ab01…". Fewer than 5
	/// input bytes makes Remove(10) throw.
	/// </summary>
	static public bool md5_trans_unchar(byte[] md5Rst, ref string outRst)
	{
		outRst = System.BitConverter.ToString(md5Rst).Replace("-",string.Empty);
	
		outRst = outRst.Remove(10);
		
		outRst = outRst.ToLower();
		
		return true;
	}	
	
	
	/// <summary>
	/// Account and password become bytes through ASCII, so characters outside ASCII turn into '?'
	/// before hashing; the output is a 10-character lowercase hex string.
	/// </summary>
	static public bool hash_passwd(string inAccountName, string inPasswd, ref string outRst)
	{		
		// Fixed ASCII bytes placed after the account and password as the last part of the hashed
		// input.
		byte[] SIM_RAND = Encoding.ASCII.GetBytes("PASSWD_SALT_PLACEHOLDER");
		byte[] id  = Encoding.ASCII.GetBytes(inAccountName);
		byte[] psw = Encoding.ASCII.GetBytes(inPasswd);
		
		byte[] hashRst = new byte[16];//md5 16个字节
		
		// A failure here is only logged; the method carries on and still returns true.
		if( !build_md5(id, psw, SIM_RAND, ref hashRst) ) //sim
		{
			Logger.LogError("hash_passwd, build_md5 failed ");
		}
		
		md5_trans_unchar(hashRst, ref outRst);		
		
		
		return true;
	}
	#endregion
	#region 加密工具函数
	/// <summary>
	/// Sets outRst to the MD5 of a fixed ASCII string, then inPwd, then inRand1, through build_md5,
	/// whose boolean result is not passed back.
	/// </summary>
	static public void SimpleCrypt(byte[] inPwd, byte[] inRand1, byte[] inRand2, ref byte[] outRst)
	{
			
		byte[] SIM_RAND =  Encoding.ASCII.GetBytes("CRYPT_SALT_PLACEHOLDER");
		build_md5(SIM_RAND, inPwd, inRand1, ref outRst);
		
	}
	#endregion

	#region 自定义结构体消息序列化写操作

	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref TransSkillInfoDB outVal)
	{
		 
				// Each struct Read consumes fields in the same order its Write produces them;
				// changing the order or a field's type on one side alone shifts every later field.
				Read(inByteArray, inLen, ref outVal.transSkillLevel ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref TransSkillInfoDB[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	/// <summary>
	/// A failed field Write stops the struct Write, leaving the earlier fields already in the
	/// buffer.
	/// </summary>
	public bool Write(TransSkillInfoDB inVal)
	{
		
				if( !Write( inVal.transSkillLevel ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(TransSkillInfoDB[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref TransSkillInfo outVal)
	{
		 
				Read(inByteArray, inLen, ref outVal.transSkillTypeID ); 
		
				Read(inByteArray, inLen, ref outVal.transSkillLevel ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref TransSkillInfo[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(TransSkillInfo inVal)
	{
		
				if( !Write( inVal.transSkillTypeID ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.transSkillLevel ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(TransSkillInfo[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref TransTgtInfoDB outVal)
	{
		 
				Read(inByteArray, inLen, ref outVal.tgtMonsterStarNum ); 
		
				// transSkillInfos is read as an array whose length is whatever the struct already
				// holds, so it must be allocated to the right size before this call.
				Read(inByteArray, inLen, ref outVal.transSkillInfos ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref TransTgtInfoDB[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(TransTgtInfoDB inVal)
	{
		
				if( !Write( inVal.tgtMonsterStarNum ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.transSkillInfos ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(TransTgtInfoDB[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref TransTgtInfo outVal)
	{
		 
				Read(inByteArray, inLen, ref outVal.tgtMonsterTypeID ); 
		
				Read(inByteArray, inLen, ref outVal.tgtMonsterStarNum ); 
		
				Read(inByteArray, inLen, ref outVal.transSkillInfos ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref TransTgtInfo[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(TransTgtInfo inVal)
	{
		
				if( !Write( inVal.tgtMonsterTypeID ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.tgtMonsterStarNum ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.transSkillInfos ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(TransTgtInfo[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref PlayerTransInfoDB outVal)
	{
		 
				// The index is followed inline by the transTgtInfos array, with no count between
				// them.
				Read(inByteArray, inLen, ref outVal.equipedTransIndex ); 
		
				Read(inByteArray, inLen, ref outVal.transTgtInfos ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref PlayerTransInfoDB[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(PlayerTransInfoDB inVal)
	{
		
				if( !Write( inVal.equipedTransIndex ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.transTgtInfos ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(PlayerTransInfoDB[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref PlayerTransInfo outVal)
	{
		 
				Read(inByteArray, inLen, ref outVal.equipedTransIndex ); 
		
				Read(inByteArray, inLen, ref outVal.transTgtInfos ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref PlayerTransInfo[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(PlayerTransInfo inVal)
	{
		
				if( !Write( inVal.equipedTransIndex ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.transTgtInfos ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(PlayerTransInfo[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	

	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref RoleInGroupPvpInfo outVal)
	{
		 
				// Each of these five fields takes the byte width of its declared type, in this
				// exact order.
				Read(inByteArray, inLen, ref outVal.lastResetTime ); 
		
				Read(inByteArray, inLen, ref outVal.ingroupPvpWinTimes ); 
		
				Read(inByteArray, inLen, ref outVal.ingroupPvpLeftTimes ); 
		
				Read(inByteArray, inLen, ref outVal.ingroupPvpWinPercent ); 
		
				Read(inByteArray, inLen, ref outVal.prizeProgess ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref RoleInGroupPvpInfo[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(RoleInGroupPvpInfo inVal)
	{
		
				if( !Write( inVal.lastResetTime ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.ingroupPvpWinTimes ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.ingroupPvpLeftTimes ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.ingroupPvpWinPercent ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.prizeProgess ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(RoleInGroupPvpInfo[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref PvpScoreInfoOfRole outVal)
	{
		 
				Read(inByteArray, inLen, ref outVal.fightNum ); 
		
				Read(inByteArray, inLen, ref outVal.winNum ); 
		
				Read(inByteArray, inLen, ref outVal.lostNum ); 
		
				Read(inByteArray, inLen, ref outVal.curScore ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref PvpScoreInfoOfRole[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(PvpScoreInfoOfRole inVal)
	{
		
				if( !Write( inVal.fightNum ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.winNum ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.lostNum ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.curScore ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(PvpScoreInfoOfRole[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref PvpRankInfoEle outVal)
	{
		 
				// The width of each field here is set by its declared type, so srvGroupID and the
				// fields after the name must match the sender's types exactly.
				Read(inByteArray, inLen, ref outVal.srvGroupID ); 
		
				// The role name occupies a fixed 26-byte field, matching Write(26, …) below;
				// trailing NULs are trimmed.
				Read(inByteArray, inLen, 26, ref outVal.roleName ); 
		
				Read(inByteArray, inLen, ref outVal.roleUID ); 
		
				Read(inByteArray, inLen, ref outVal.roleClass ); 
		
				Read(inByteArray, inLen, ref outVal.roleLev ); 
		
				Read(inByteArray, inLen, ref outVal.scoreRank ); 
		
				// A nested struct read through the PvpScoreInfoOfRole overload: four fields
				// inline, no length prefix.
				Read(inByteArray, inLen, ref outVal.pvpScoreInfo ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref PvpRankInfoEle[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(PvpRankInfoEle inVal)
	{
		
				if( !Write( inVal.srvGroupID ) ) 
		{
			return false;
		}
				
				// Same 26-byte width as the read side; longer encoded names are cut to 26 bytes.
				if( !Write( 26, inVal.roleName ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.roleUID ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.roleClass ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.roleLev ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.scoreRank ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.pvpScoreInfo ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(PvpRankInfoEle[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref BuffInfo outVal)
	{
		 
				// BuffInfo fields are read in the same order BuffInfo's Write emits them: instance
				// ID, type, issuer, remaining ticks.
				Read(inByteArray, inLen, ref outVal.buffInsID ); 
		
				Read(inByteArray, inLen, ref outVal.buffType ); 
		
				Read(inByteArray, inLen, ref outVal.buffIssuerID ); 
		
				Read(inByteArray, inLen, ref outVal.leftTick ); 
		
		return true;
	}
	
	
	public bool Read(byte[] inByteArray, int inLen, ref BuffInfo[] outVal)
	{
	
		for(int i=0; i< outVal.Length ; ++i )
		{
			this.Read(inByteArray, inLen, ref outVal[i]);
		}
	
		return true;
	} 

	
	public bool Write(BuffInfo inVal)
	{
		
				if( !Write( inVal.buffInsID ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.buffType ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.buffIssuerID ) ) 
		{
			return false;
		}
				
				if( !Write( inVal.leftTick ) ) 
		{
			return false;
		}
				
		return true;
	}
	
	
	
	public bool Write(BuffInfo[] inVal)
	{
		for(int i=0; i < inVal.Length ; ++i )
		{
			if( !this.Write(inVal[i]) )
			{
				return false;
			}
		}
		return true;
	} 
	
	//========================
	//set attribute
	public bool Read(byte[] inByteArray, int inLen, ref FindUnionNameByUnionIDResStruct outVal)
	{
		 
				// The union name is a fixed 26-byte field, read before the ID.
				Read(inByteArray, inLen, 26, ref outVal.unionName ); 
		
				Read(inByteArray, inLen, ref outVal.unionID ); 
		
		return true;
	}
	
	#endregion
	
}
