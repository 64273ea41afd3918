/// <summary>
/// One rank of the artifacts (ArtifactSystemConfigManager): how many copies of the artifact circle
/// its owner.
/// </summary>
public class ArtifactRankUpConfig
{
    public int Rank;
    public int ArtifactNum;
}
