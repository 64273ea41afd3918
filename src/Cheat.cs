using UnityEngine;

/// <summary>
/// The level tester's debug component (LevelTester adds it to its object).
/// </summary>
public class Cheat : MonoBehaviour
{
}
