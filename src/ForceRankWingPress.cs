/*
 * Shows a wing tip panel while this object is pressed and hides it on release; on press it writes
 * the config's name, "Lv" and level into one label and its rank into another.
 */
using UnityEngine;

public class ForceRankWingPress : MonoBehaviour {
    //玩家战斗力数值
    public UILabel wingRank;
    public UILabel wingName;
    //玩家翅膀配置文件
    public WingConfig wc;
   //玩家次元翅膀信息
    public GameObject wingTipRoot;

    void Start()
    {
        if (wingTipRoot != null)
        {
            wingTipRoot.SetActive(false);
        }
    }

    /// <summary>
    /// 翅膀信息提示需要设置的显示内容
    /// </summary>
    /// <param name="isPress"></param>
    void OnPress(bool isPress)
    {
        // If any reference is missing, presses are ignored and the tip keeps its current state.
        if(wingTipRoot == null || wingRank == null || wingName == null || wc == null)
        {
            return;
        }
        if (isPress)
        {
            wingTipRoot.SetActive(true);
            wingName.text = wc.name + "Lv" + wc.level.ToString();
            wingRank.text = wc.rank.ToString();
        }
        else
        {
            wingTipRoot.SetActive(false);
        }
    }
}
