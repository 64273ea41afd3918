using System;

/// <summary>
/// Marks the method that a control of a screen's view calls (UILogicBase binds XOnClick to the control
/// X): the control's name, the screen and the method.
/// </summary>
[AttributeUsage(AttributeTargets.Method)]
public class UIControlAttrAttribute : Attribute
{
    public readonly string control;
    public readonly string ui;
    public readonly string method;

    public UIControlAttrAttribute(object owner, string control, string ui, string method)
    {
        this.control = control;
        this.ui = ui;
        this.method = method;
    }
}
