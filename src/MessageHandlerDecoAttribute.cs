using System;

/// <summary>
/// Tags a message handler with the id and description of the message it decodes
/// (MapMessageType.Map_*).
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class MessageHandlerDecoAttribute : Attribute
{
    public readonly ushort MsgID;
    public readonly string Desc;

    public MessageHandlerDecoAttribute(ushort msgID, string desc)
    {
        MsgID = msgID;
        Desc = desc;
    }
}
