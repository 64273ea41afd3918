// Audio Toolkit stand-in: AudioCategory, a named group of audio items on the AudioController.
public class AudioCategory
{
    public string Name;
    public AudioItem[] AudioItems = new AudioItem[0];
}
