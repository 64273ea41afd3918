/*
 * Holds a static callback field, initially null, and an empty public constructor.
 */
using System;
using UnityEngine;

public partial class MsgHandlers
{
    /// <summary>
    /// Static, so one value is shared by every instance.
    /// </summary>
    private static Action ms_callback = null;
    public MsgHandlers() { }
}
