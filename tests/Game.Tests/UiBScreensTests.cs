using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The screens of group B: each opened the way its code opens it, fed by its events, its buttons
// clicked as NGUI clicks them.
public abstract class UiBTest : EngineTest
{
    protected static GameObject Find(GameObject root, string name)
    {
        foreach (Transform t in root.GetComponentsInChildren<Transform>(true))
        {
            if (t.name == name)
            {
                return t.gameObject;
            }
        }
        return null;
    }

    protected static void Click(GameObject root, string name)
    {
        Find(root, name).SendMessage("OnClick");
    }
}

public class UiBScreensTests : UiBTest
{
    [Fact]
    public void SmashGlassShowsTheGlassAndBloodThenHidesAfterItsTime()
    {
        ComponentSingleton<SmashGlassUI>.Ins.SmashGlass(2f);
        GameObject view = ComponentSingleton<SmashGlassUI>.Ins.GetWinObj();
        Assert.NotNull(Find(view, "ui_glass_01(Clone)"));
        EngineLoop.RunFrame();
        Assert.True(Find(view, "BloodVFX").activeSelf);
        EngineLoop.RunFrames(40);
        Assert.True(ComponentSingleton<SmashGlassUI>.Ins.IsShow);
        EngineLoop.RunFrames(30);
        Assert.False(ComponentSingleton<SmashGlassUI>.Ins.IsShow);
    }

    [Fact]
    public void PlayGuideOpensWithTheTopicsOfThePlayersLevelAndJumpsOrExits()
    {
        MyPlayerInfo.Instance().Level = 10;
        TSingleton<PlayGuideManager>.Instance().OnEnter();
        GUIGlobalEventHandler.Instance().PlayGuideOpen();
        GameObject view = ComponentSingleton<PlayGuideUI>.Ins.GetWinObj();
        PlayGuideElement[] topics = view.GetComponentsInChildren<PlayGuideElement>();
        Assert.Single(topics);
        GameObject topic = topics[0].gameObject;
        Assert.Single(topic.GetComponentsInChildren<SubPlayGuideElement>());
        PlayGuideBtn[] links = topic.GetComponentsInChildren<PlayGuideBtn>();
        Assert.Equal("Tower", Assert.Single(links).m_text.text);

        List<int> jumps = new List<int>();
        GlobalEvent.Instance().OnJumpSystem += (id, exit) => { jumps.Add(id); exit(); };
        links[0].gameObject.SendMessage("OnClick");
        Find(topic, "IconBtn").SendMessage("OnClick");
        Assert.Equal(new[] { 1, 5 }, jumps.ToArray());
        Assert.False(ComponentSingleton<PlayGuideUI>.Ins.IsActive);

        GUIGlobalEventHandler.Instance().PlayGuideOpen();
        Click(view, "ExitBtn");
        Assert.False(ComponentSingleton<PlayGuideUI>.Ins.IsActive);
    }
}
