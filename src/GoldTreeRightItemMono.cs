/*
 * One record row of the gold tree panel; GoldTreeUI clears and fills its three labels.
 */
using UnityEngine;

public class GoldTreeRightItemMono : MonoBehaviour 
{
    public UILabel NameLabel;
    public UILabel TextLabel;
    public UILabel GemLabel;
}
