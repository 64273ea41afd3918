// Audio Toolkit stand-in: AudioController, the scene's sound player. Its categories of audio items are
// set on the component (in the game, on its prefab); playing an item makes an AudioObject under the
// controller. Sound stays blank.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps the first AudioController to wake as a static singleton and clears it when that one is
/// destroyed. Item lookup and playback both go through this singleton. Lookup searches every
/// category in order for the first item whose name matches, and sets that item's category as it
/// goes. Playing an item adds an AudioObject on a new child GameObject. PlayMusic stops the current
/// music before starting a new one.
/// </summary>
public class AudioController : MonoBehaviour
{
    static AudioController ms_Instance;

    public AudioCategory[] AudioCategories = new AudioCategory[0];

    AudioObject m_CurrentMusic;

    void Awake()
    {
        if (ms_Instance == null)
        {
            ms_Instance = this;
        }
    }

    void OnDestroy()
    {
        if (ms_Instance == this)
        {
            ms_Instance = null;
        }
    }

    public static AudioController GetSingleton(bool throwErrorIfNotFound)
    {
        if (ms_Instance == null && throwErrorIfNotFound)
        {
            Debug.LogError("No AudioController found in the scene.");
        }
        return ms_Instance;
    }

    public static AudioItem GetAudioItem(string audioID)
    {
        if (ms_Instance == null)
        {
            return null;
        }
        foreach (AudioCategory category in ms_Instance.AudioCategories)
        {
            foreach (AudioItem item in category.AudioItems)
            {
                if (item.Name == audioID)
                {
                    item.category = category;
                    return item;
                }
            }
        }
        return null;
    }

    static AudioObject _Play(string audioID, Vector3 worldPosition, Transform parentObj, bool music)
    {
        AudioItem item = GetAudioItem(audioID);
        if (item == null)
        {
            Debug.LogWarning("Audio item not found: " + audioID);
            return null;
        }
        GameObject go = new GameObject("AudioObject:" + audioID);
        go.transform.parent = parentObj != null ? parentObj : ms_Instance.transform;
        go.transform.position = worldPosition;
        AudioObject obj = go.AddComponent<AudioObject>();
        obj.audioItem = item;
        obj.isPlayedAsMusic = music;
        return obj;
    }

    public static AudioObject Play(string audioID)
    {
        return Play(audioID, ms_Instance == null ? Vector3.zero : ms_Instance.transform.position, null);
    }

    public static AudioObject Play(string audioID, Vector3 worldPosition, Transform parentObj)
    {
        return _Play(audioID, worldPosition, parentObj, false);
    }

    // One music plays at a time, looping until it is stopped.
    public static AudioObject PlayMusic(string audioID)
    {
        StopMusic();
        if (ms_Instance == null)
        {
            return null;
        }
        ms_Instance.m_CurrentMusic = _Play(audioID, ms_Instance.transform.position, null, true);
        return ms_Instance.m_CurrentMusic;
    }

    public static void StopMusic()
    {
        AudioObject music = GetCurrentMusic();
        if (music != null)
        {
            music.Stop();
        }
    }

    public static AudioObject GetCurrentMusic()
    {
        return ms_Instance == null ? null : ms_Instance.m_CurrentMusic;
    }

    public static void StopAll()
    {
        foreach (AudioObject obj in GetPlayingAudioObjects(true))
        {
            obj.Stop();
        }
    }

    public static List<AudioObject> GetPlayingAudioObjects(bool includePausedAudio)
    {
        List<AudioObject> list = new List<AudioObject>();
        foreach (AudioObject obj in Object.FindObjectsOfType<AudioObject>())
        {
            if (obj.IsPlaying() || (includePausedAudio && obj.IsPaused()))
            {
                list.Add(obj);
            }
        }
        return list;
    }
}
