/// <summary>
/// A world-boss quiz question and its two options.
/// </summary>
public class Question
{
    public string question;
    public string optionO;
    public string optionX;
}
