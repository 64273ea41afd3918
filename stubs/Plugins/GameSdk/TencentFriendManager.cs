// SDK stand-in: TencentFriendManager, the Tencent (QQ / WeChat) friends SDK behind the hero challenge,
// which ranks the player among the friends of the Tencent account. Not the SDK: no Tencent account is
// signed in in this build, so the friends' challenge has no friends and opens nothing; the request is
// logged.
using UnityEngine;

public class TencentFriendManager
{
    static TencentFriendManager ms_instance;

    public static TencentFriendManager Instance()
    {
        if (ms_instance == null)
        {
            ms_instance = new TencentFriendManager();
        }
        return ms_instance;
    }

    public void OnEnter()
    {
        Debug.Log("[SDK Tencent] no Tencent account: no friends to challenge");
    }
}
