using System;

public static partial class Helper
{
    /// <summary>
    /// Shows the text as it is in a message box with an OK button; onOK runs when it is pressed.
    /// </summary>
    public static void ShowMsgBoxDirectly(string strMsg, Action onOK = null)
    {
        ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, strMsg);
        ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = onOK;
    }

    /// <summary>
    /// Shows the text as it is in a message box with OK and Cancel buttons and their callbacks.
    /// </summary>
    public static void ShowMsgWithOkAndCancelDirect(string strMsg, Action onOK, Action onCancel)
    {
        ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.OK_AND_CANCEL, strMsg);
        ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = onOK;
        ComponentSingleton<MSGBoxUI>.Ins.delegateOnCancel = onCancel;
    }
}
