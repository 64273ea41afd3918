// Engine stand-in: the immediate-mode GUI, which draws nothing here. Not the Unity engine itself.
namespace UnityEngine
{
    public class GUIStyle
    {
        public int fontSize;
        public bool wordWrap;
    }

    public class GUIContent
    {
        public string text;

        public GUIContent(string text)
        {
            this.text = text;
        }
    }

    public static class GUI
    {
        public static Color color = Color.white;
        public static int depth;

        public static void Box(Rect position, string text) { }
        public static void Box(Rect position, string text, GUIStyle style) { }
        public static void Label(Rect position, string text) { }
        public static void Label(Rect position, string text, GUIStyle style) { }
        /// <summary>
        /// This always returns false, so no click ever registers here, while Unity returns true on
        /// the frame the button is clicked.
        /// </summary>
        public static bool Button(Rect position, string text) { return false; }
    }

    public static class GUILayout
    {
        public static void Label(string text, params object[] options) { }
        public static bool Button(string text, params object[] options) { return false; }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        public static void BeginHorizontal(params object[] options) { }
        public static void EndHorizontal() { }
        public static void BeginVertical(params object[] options) { }
        public static void EndVertical() { }
    }
}
