using UnityEngine;

/// <summary>
/// The artifact tip of the ranking screen.
/// </summary>
public class ArtifactTipUI : MonoBehaviour
{
}
