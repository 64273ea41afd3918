/*
 * Keeps references for NPC billboards and hides the player-name template at start, so only its
 * copies are seen.
 */
using UnityEngine;

public class NPCBillboardAccessor : UIAccessorBase 
{
    public Transform m_ViewRoot;
    public Transform m_NPCBillboardPrototype;

    public GameObject playerNameTemplate;
    public GameObject playersTfParent;
    public GameObject NpcTagTemplate;

    void Start()
    {
        // Null-guarded, because scenes without a name template are allowed.
        if (playerNameTemplate != null)
        {
            playerNameTemplate.SetActive(false);
        }
    }
}
