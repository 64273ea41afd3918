// React stand-in: Reactor, the AI plug-in's component that runs an actor's behaviour tree (a reactable
// asset). No trees come with the stand-in, so it keeps only the run state the game switches: logicPause
// holds the tree, Stop ends its run.
using UnityEngine;

public class Reactor : MonoBehaviour
{
    public bool logicPause;

    public void Stop()
    {
        enabled = false;
    }
}
