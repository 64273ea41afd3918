using UnityEngine;


public class TimerManager : MonoBehaviour
{
	/// <summary>
	/// This constant is not used by the component's methods.
	/// </summary>
	private const uint TIMER_SPAN = 1000;
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

}
