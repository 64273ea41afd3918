/// <summary>
/// Abstract message contract: subclasses serialize to bytes, parse from a buffer slice, and prepare
/// resends.
/// </summary>
public abstract class MsgBase
{
    public abstract bool IsTcp();

    public abstract ushort GetMsgLen();

    public abstract byte[] GetBytes();

    public abstract bool FromByteArray(byte[] inByteArray, int arrOffset, int inLen);

    public abstract void PrepareForResend();
}
