// Engine stand-in: UnityEngine.Events, of which the game names only the namespace. Not the Unity engine
// itself.
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
