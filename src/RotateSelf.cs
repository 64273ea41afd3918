/*
 * Spins an object around its local z axis at a set speed in degrees per second.
 */
using UnityEngine;

public class RotateSelf : MonoBehaviour {

	public float m_rotationSpeed = 30f;

	/// <summary>
	/// Returns the existing component, or adds one, so repeated calls never stack duplicates.
	/// </summary>
	public static RotateSelf Get(GameObject go)
	{
		if(go.GetComponent<RotateSelf>() == null)
		{
			return go.AddComponent<RotateSelf>();
		}

		return go.GetComponent<RotateSelf>();
	}

	void FixedUpdate()
	{
		if(m_rotationSpeed == 0)
		{
			return;
		}

		// Degrees per second times the step; at 30 and a 0.02 s step, about 0.6 degrees per tick.
		transform.Rotate(Vector3.forward, m_rotationSpeed * Time.deltaTime, Space.Self);
	}
}
