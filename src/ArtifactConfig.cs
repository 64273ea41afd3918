/// <summary>
/// One artifact of the artifact table (ArtifactSystemConfigManager): the effect that circles its
/// owner.
/// </summary>
public class ArtifactConfig
{
    public uint ID;
    public string artifactPrefabs;
}
