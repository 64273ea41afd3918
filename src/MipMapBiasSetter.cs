/*
 * On start, applies m_MipmapBias to the material's _MainTex, or, when that slot is empty, to
 * whichever of _MainTex0 and _MainTex1 are set.
 */
using UnityEngine;

public class MipMapBiasSetter : MonoBehaviour 
{
	public float m_MipmapBias = 0.5f;
	void Start () 
	{
		Texture texure = this.renderer.material.GetTexture("_MainTex");
		if( texure!=null )
		{
			texure.mipMapBias = m_MipmapBias;
		}
		else
		{
			texure = this.renderer.material.GetTexture("_MainTex0");
			if( texure!=null )
			{
				texure.mipMapBias = m_MipmapBias;
			}
			texure = this.renderer.material.GetTexture("_MainTex1");
			if( texure!=null )
			{
				texure.mipMapBias = m_MipmapBias;
			}
		}
	}
}
