/*
 * Inspector references for the gold tree panel, which GoldTreeUI fills. rightItems are the record
 * rows and animation plays the success clips.
 */
using UnityEngine;
using System.Collections.Generic;


public class GoldTreeAccessor : UIAccessorBase
{
    public UISprite CostSprite;//花费资源精灵
    public UILabel CostLabel;//花费资源消耗的数量
    public UILabel GetLabel;//获得的资源数量
    public UIButton GetButton;//获得的资源按钮
    public UILabel LeftTimeLabel;//活动结束时间
    public GameObject Canbe;//可用展示
    public GameObject NotCanbe;//不可用展示
    public UILabel TestLabel;
    public List<GoldTreeRightItemMono> rightItems;//右边的item
    public Animation animation;//动画
}
