/*
 * Keeps one controller alive across scene loads and turns the Escape key, which Unity also raises
 * for the Android back button, into navigation. It steps back one UI screen when it can. When
 * there is no previous screen, or a guide is running, it asks the player to confirm quitting. The
 * key is ignored while the loading screen shows.
 */
using UnityEngine;

public class BackFunctionCrtl : MonoBehaviour {
	
	private static BackFunctionCrtl instance;
	
	void Start()
	{
		// A second copy destroys its whole GameObject at once, taking any other components on that
		// object with it.
		if (instance != null && instance != this)
		{
			DestroyImmediate(this.gameObject);
			return;
		}
		DontDestroyOnLoad(this);
		instance = this;
	}
	
	void Update () 
	{
		OnUpdate();
	}
	
	void OnUpdate()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
        {
            if(ComponentSingleton<LoadingUI>.Ins.IsShowAndActive())
            {
                return;
            }

            if (TSingleton<GuideHandler>.Instance().InGuide)
            {
                // During the guide, back always prompts to quit, and the UI flow is cleared right
                // away rather than only after the player confirms.
                Helper.ShowOpMsgWithOkAndCancel(1000016, delegate { Quit(); }, null, new object[0]);
                UIFlowManager.Clear();
                return;
            }

            Logger.Log("Click Android Back!!!!! : hashCode" + gameObject.GetHashCode());
            // A false result means there was no earlier UI to return to, so the local player's
            // pathfinding is reset before the quit prompt.
            if (!UIFlowManager.ToPreviousUI())
            {
                if(ActorManager.Instance().LocalPlayer)
                {
                    TSingleton<TaskHandler>.Instance().ResetPathFinding();
                }
                Helper.ShowOpMsgWithOkAndCancel(1000016, delegate { Quit(); }, null, new object[0]);
            }
        }
    }

    void Quit()
    {
        Application.Quit();
    }
}
