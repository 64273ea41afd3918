/// <summary>
/// The parts of the localized string table (StringTable): each is its own table of texts by ID.
/// </summary>
public enum EStrCategory
{
    // Words shared by the screens.
    Common,
    // Hints and questions shown inside levels.
    LevelHint,
    // Messages, hints and labels answering the player's operations and the screens' texts.
    OperationFeedback,
}
