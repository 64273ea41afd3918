using UnityEngine;

/// <summary>
/// A text drawn as a mesh over the battle (names over heads): its text, font size and colour.
/// </summary>
public class CustomFontMesh : MonoBehaviour
{
    public int fontSize = 16;
    public Color color = Color.white;

    public string Text { get; set; }
}
