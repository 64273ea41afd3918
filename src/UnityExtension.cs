using UnityEngine;

/// <summary>
/// The game's extensions of the engine's types.
/// </summary>
public static class UnityExtension
{
    /// <summary>
    /// The object's component of the type, or null.
    /// </summary>
    public static T MUGetComponent<T>(this GameObject go) where T : Component
    {
        return go.GetComponent<T>();
    }
}
