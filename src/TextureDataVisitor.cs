/*
 * Attaches one popup texture entry to a carousel item for click handlers.
 */
using UnityEngine;

public class TextureDataVisitor : UnityEngine.MonoBehaviour {

    public PopupDataTexture m_textData;
}
