/*
 * Holds inspector-assigned references to a label and a mesh renderer.
 */
using UnityEngine;

public class UILoadingAccessor : UIAccessorBase {
	public UILabel m_lableInfo;
	public UnityEngine.MeshRenderer m_vfxMR;
}
