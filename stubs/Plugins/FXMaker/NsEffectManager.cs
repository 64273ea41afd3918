// FXMaker stand-in: NsEffectManager, which makes effect objects that can be replayed. Effects stay blank:
// a replay effect is an inactive copy of its prefab, and running it turns it on.
using UnityEngine;

public class NsEffectManager
{
    public static GameObject CreateReplayEffect(GameObject prefab)
    {
        GameObject go = Object.Instantiate(prefab);
        go.SetActive(false);
        return go;
    }

    // Loads the effect's art ahead of its first play; the stand-in has none.
    public static void PreloadResource(GameObject go)
    {
    }

    public static void RunReplayEffect(GameObject go, bool bClearOldParticle)
    {
        go.SetActive(true);
    }
}
