using UnityEngine;

/// <summary>
/// The pet shown on the ranking screen.
/// </summary>
public class ForceRankPetPress : MonoBehaviour
{
}
