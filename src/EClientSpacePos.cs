/// <summary>
/// Byte offsets into the 64-byte client space block that the server keeps for the player: one
/// byte for each switch, two for GuideAchieved and eight for BranchGuideAchieved.
/// </summary>
public enum EClientSpacePos
{
    Inited = 0,
    SFXEnabled = 1,
    VoiceEnabled = 2,
    MusicEnabled = 3,
    HighQuality = 4,
    ShowRemotePlayer = 5,
    GuideAchieved = 6,
    BranchGuideAchieved = 8,
    IsCompletedLocalPvp = 16,
}
