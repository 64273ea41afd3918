// Audio Toolkit stand-in: AudioObject, one sound being played. A sound ends after its item's length (music
// goes on until stopped), a fade-out ends it after the fade, and an ended or stopped sound's object is
// destroyed.
using UnityEngine;

public class AudioObject : MonoBehaviour
{
    public AudioItem audioItem;
    public bool isPlayedAsMusic;

    float m_fPlayed;
    float m_fFadeOutLeft = -1f;
    bool m_bPaused;
    bool m_bStopped;

    public bool IsPlaying()
    {
        return !m_bStopped && !m_bPaused;
    }

    public bool IsPaused()
    {
        return !m_bStopped && m_bPaused;
    }

    public void Pause()
    {
        m_bPaused = true;
    }

    public void Unpause()
    {
        m_bPaused = false;
    }

    public void FadeOut(float fadeOutLength)
    {
        m_fFadeOutLeft = fadeOutLength;
    }

    public void Stop()
    {
        if (!m_bStopped)
        {
            m_bStopped = true;
            Destroy(gameObject);
        }
    }

    void Update()
    {
        if (!IsPlaying())
        {
            return;
        }
        m_fPlayed += Time.deltaTime;
        if (m_fFadeOutLeft >= 0f)
        {
            m_fFadeOutLeft -= Time.deltaTime;
            if (m_fFadeOutLeft <= 0f)
            {
                Stop();
            }
        }
        else if (!isPlayedAsMusic && m_fPlayed >= audioItem.ClipLength)
        {
            Stop();
        }
    }
}
