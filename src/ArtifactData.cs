using UnityEngine;
using Protocol;

/// <summary>
/// Artifact that you have.
/// </summary>
public class ArtifactData : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

	// Update is called once per frame
	void Update () {
	}
}
