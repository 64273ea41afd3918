/*
 * Checks small engine-side components on their own, outside any level: the login camera across
 * scene loads, mipmap bias on textures, bone counts, the BlackBoard store and the battery state.
 * Each test builds its objects, runs a frame so their start-up code runs, and reads the result.
 * Battery levels are delivered with SendMessage, as text.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class WorldTests : EngineTest
{
    [Fact]
    public void LoginCameraOutlivesTheLoginScenesAndGoesWithTheFirstOther()
    {
        Application.LoadLevel("Preload");
        GameObject cam = new GameObject("LoginCamera");
        cam.AddComponent<LoginCameraCtrl>();
        EngineLoop.RunFrame();

        Application.LoadLevel("SelectRole");
        EngineLoop.RunFrame();
        // SelectRole still keeps the camera.
        Assert.True(cam);

        Application.LoadLevel("City");
        EngineLoop.RunFrame();
        // City is the first other scene, and the camera is gone after it loads.
        Assert.False(cam);
    }

    [Fact]
    public void MipMapBiasGoesOnTheMainTextureOrElseOnBothLayerTextures()
    {
        Texture single = new Texture();
        Texture layer0 = new Texture();
        Texture layer1 = new Texture();
        GameObject one = new GameObject("Ground");
        one.AddComponent<MeshRenderer>().material.SetTexture("_MainTex", single);
        // The setter's default bias of 0.5 goes on _MainTex.
        one.AddComponent<MipMapBiasSetter>();
        GameObject two = new GameObject("Terrain");
        Material blend = two.AddComponent<MeshRenderer>().material;
        blend.SetTexture("_MainTex0", layer0);
        blend.SetTexture("_MainTex1", layer1);
        // With no _MainTex, a bias of 1.5 goes on both _MainTex0 and _MainTex1.
        two.AddComponent<MipMapBiasSetter>().m_MipmapBias = 1.5f;

        EngineLoop.RunFrame();

        Assert.Equal(0.5f, single.mipMapBias);
        Assert.Equal(1.5f, layer0.mipMapBias);
        Assert.Equal(1.5f, layer1.mipMapBias);
    }

    [Fact]
    public void BoneCountIsTakenFromTheSkinnedMesh()
    {
        GameObject body = new GameObject("Body");
        // The same transform three times still counts as 3, the array's length.
        body.AddComponent<SkinnedMeshRenderer>().bones = new Transform[] { body.transform, body.transform, body.transform };
        CheckNumBones check = body.AddComponent<CheckNumBones>();

        EngineLoop.RunFrame();

        Assert.Equal(3, check.m_NumBones);
    }

    [Fact]
    public void BlackBoardKeepsEachKindApartAndTheFirstValueOfAName()
    {
        BlackBoard board = new BlackBoard();
        Assert.True(board.AddIntValue("Wave", 1));
        // A second Add of the same name returns false and keeps the first value, so 1 incremented
        // gives 2.
        Assert.False(board.AddIntValue("Wave", 5));
        board.IncIntValue("Wave");
        // Int and bool values are stored apart, so a bool named Wave is new.
        Assert.True(board.AddBoolValue("Wave", true));
        Assert.False(board.AddBoolValue("Wave", false));
        // Set stores a float without any Add.
        board.SetFloatValue("Wave", 0.5f);

        Assert.Equal(2, board.GetIntValue("Wave"));
        Assert.True(board.GetBoolValue("Wave"));
        Assert.Equal(0.5f, board.GetFloatValue("Wave"));
        Assert.False(board.HaveStringValue("Wave"));
        // No string was stored, so Have is false and Get returns null.
        Assert.Null(board.GetStringValue("Wave"));

        board.Clear();
        Assert.False(board.HaveIntValue("Wave"));
        // After Clear, incrementing a missing name throws.
        Assert.Throws<KeyNotFoundException>(() => board.IncIntValue("Wave"));
    }

    [Fact]
    public void BatteryLevelFromNativeCodeIsClampedAndTheFirstStateIsTheInstance()
    {
        GameObject first = new GameObject("AndroidDevState");
        AndroidDevState state = first.AddComponent<AndroidDevState>();
        GameObject second = new GameObject("AndroidDevState");
        second.AddComponent<AndroidDevState>();
        EngineLoop.RunFrame();
        // Of two instances, the first one created is Instance.
        Assert.Same(state, AndroidDevState.Instance());

        first.SendMessage("setBattery", "57");
        Assert.Equal(57, state.CurrBatteryLevel);
        // The level is clamped to 0 to 100: 150 gives 100 and -3 gives 0.
        first.SendMessage("setBattery", "150");
        Assert.Equal(100, state.CurrBatteryLevel);
        first.SendMessage("setBattery", "-3");
        Assert.Equal(0, state.CurrBatteryLevel);
    }
}
