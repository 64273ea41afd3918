/*
 * Exposes a single constant for code that numbers client messages.
 */
using UnityEngine;

public class CliMsgType
{
    //默认消息开始位置
    public const int MSG_ST = 1000000;
}
