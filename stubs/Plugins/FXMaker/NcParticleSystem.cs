// FXMaker stand-in: NcParticleSystem, an effect's particle emitter. Particles stay blank. While the game's
// switch ms_EnablePS is off, an emitter that comes into the scene turns its object off.
using UnityEngine;

public class NcParticleSystem : MonoBehaviour
{
    public static bool ms_EnablePS = true;

    void OnEnable()
    {
        if (!ms_EnablePS)
        {
            gameObject.SetActive(false);
        }
    }
}
