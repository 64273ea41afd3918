/*
 * Reads how many bones the attached SkinnedMeshRenderer has, once at start, and exposes that count
 * as a public field.
 */
using UnityEngine;

public class CheckNumBones : MonoBehaviour
{

    public int m_NumBones;
	// Use this for initialization
	void Start ()
	{
	    SkinnedMeshRenderer renderer = gameObject.GetComponent<SkinnedMeshRenderer>();
	    m_NumBones = renderer.bones.Length;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
