// uSequencer stand-in: the cut-scene sequencer's namespace. The game imports it and uses none of it; the
// sequence component stands here so that the namespace exists.
using UnityEngine;

namespace uSequencer
{
    public class USSequencer : MonoBehaviour
    {
    }
}
