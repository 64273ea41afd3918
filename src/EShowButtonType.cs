/// <summary>
/// How the guide shows a button it hands back to the player; the first commit names no value.
/// </summary>
public enum EShowButtonType
{
}
