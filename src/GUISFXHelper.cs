using UnityEngine;

/// <summary>
/// Plays the UI's sounds (when the player has sound effects on).
/// </summary>
public static class GUISFXHelper
{
    public static AudioObject PlaySFX(E_SfxType sfx)
    {
        return PlaySFX(sfx.ToString());
    }

    public static AudioObject PlaySFX(string sfx)
    {
        return BattleHelper.PlaySFX(sfx);
    }

    /// <summary>
    /// The jingle of a won fight.
    /// </summary>
    public static void PlaySFXVectory()
    {
        PlaySFX(E_SfxType.jiesuan_shengli);
    }

    /// <summary>
    /// The jingle of a lost fight.
    /// </summary>
    public static void PlaySFXFailure()
    {
        PlaySFX(E_SfxType.jiesuan_shibai);
    }

    /// <summary>
    /// The sound of a dialog popping up.
    /// </summary>
    public static void DialogPopCommonSfx()
    {
        PlaySFX(E_SfxType.tanchuang);
    }

    public static void Pause(AudioObject sfx)
    {
        if (sfx != null)
        {
            sfx.Pause();
        }
    }

    public static void DestroyAudioObject(AudioObject sfx)
    {
        if (sfx != null)
        {
            sfx.Stop();
        }
    }

    /// <summary>
    /// A click on the item's icon sounds like its kind: equipment or other items. The icon's other
    /// click handlers stay, and a new item replaces the sound of the one before.
    /// </summary>
    public static void SetUIItemSfx(GameObject go, UIItem item)
    {
        UIEventListener listener = UIEventListener.Get(go);
        listener.onClick -= PlayEquipSfx;
        listener.onClick -= PlayItemSfx;
        listener.onClick += item.isEquip() ? PlayEquipSfx : PlayItemSfx;
    }

    static void PlayEquipSfx(GameObject go)
    {
        PlaySFX(E_SfxType.zhuangbei);
    }

    static void PlayItemSfx(GameObject go)
    {
        PlaySFX(E_SfxType.daoju);
    }
}
