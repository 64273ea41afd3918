using UnityEngine;

/// <summary>
/// A scroll list's content that keeps its rows wrapped around as it scrolls.
/// </summary>
public class UIWrapContentAssist : MonoBehaviour
{
}
