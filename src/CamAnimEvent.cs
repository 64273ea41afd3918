/*
 * Receives an integer event id and passes it unchanged to GamePlayEvent's CamAnimEvent handler.
 */
using UnityEngine;

public class CamAnimEvent : MonoBehaviour
{
    private Animator m_Animator;

    private void Start()
    {
        m_Animator = this.gameObject.GetComponent("Animator") as Animator;
    }

    public void OnAnimEvent(int iEventID)
    {
        GamePlayEvent.Instance().CamAnimEvent(iEventID);
    }
}
