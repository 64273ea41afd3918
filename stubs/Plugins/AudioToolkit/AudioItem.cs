// Audio Toolkit stand-in: AudioItem, one playable sound of a category. The toolkit reads its length from
// its clips; the stand-in's items have no clips, so it is given (in seconds).
public class AudioItem
{
    public string Name;
    public float ClipLength;
    public AudioCategory category;
}
