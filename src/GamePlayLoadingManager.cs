using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// The loading screen shown inside a level while it changes its stage (the tower's next floor): the
/// screen covers the change, which runs on the next frame, and closes after it.
/// </summary>
public class GamePlayLoadingManager
{
    static GamePlayLoadingManager ms_instance;

    public static GamePlayLoadingManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new GamePlayLoadingManager();
        }
        return ms_instance;
    }

    public void OnEnter(GAME_PLAY_LOADING_TYPE type, Action onLoad)
    {
        ComponentSingleton<LoadingUI>.Ins.Show();
        ComponentSingleton<LoadingUI>.Ins.LoadingType = LoadingUI.E_LOADING_TYPE.UI;
        GameDirector.Instance().StartCoroutine(Load(onLoad));
    }

    IEnumerator Load(Action onLoad)
    {
        yield return null;
        if (onLoad != null)
        {
            onLoad();
        }
        ComponentSingleton<LoadingUI>.Ins.Hide(true);
    }
}
