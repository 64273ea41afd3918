/*
 * Plain data holder for a target actor and a viewport rectangle; it is not a MonoBehaviour.
 */
using UnityEngine;

public class PortraitCamera {

    public Actor m_Target;
    public Rect m_ViewPort;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
