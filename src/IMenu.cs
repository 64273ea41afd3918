using System;
using UnityEngine;

/// <summary>
/// What MenuPlatform and the back-key handling ask of a screen's logic (UILogicBase implements it).
/// </summary>
public interface IMenu
{
    GameObject GetWinObj();

    GameObject GetLogicCtrObj();

    string GetComponentName();

    string GetWinObjName();

    void Show();

    void Hide();

    void Hide(bool destroy);

    bool IsShowAndActive();

    void ShowGuideButton(string name, bool show, EShowButtonType showType, Action ac);

    void ActiveGuideButtons(string[] names, bool active);
}
