/*
 * Keeps a 64-byte client settings buffer that is uploaded to the server with Save and received
 * back in HandleOnClientSpaceRst. Fixed offsets from EClientSpacePos hold one-byte toggle flags, a
 * two-byte main guide count and an eight-byte branch guide bitmask. Each UI toggle event writes
 * its flag, applies the effect to the running game and uploads the whole buffer. When the server's
 * copy arrives, guide progress is merged from the server bytes, the local buffer and PlayerPrefs,
 * and the server array becomes the local buffer. The buffer is uploaded again only on first
 * initialisation or when the merged data is ahead of the server's.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ClientSpaceInfo : TSingleton<ClientSpaceInfo>
{
    /// <summary>
    /// Indexed directly by EClientSpacePos values: each flag is one byte (1 means on), the guide
    /// count takes two bytes and the branch mask eight. After a server reply this field refers to
    /// the server's array itself, not to a copy.
    /// </summary>
    private byte[] m_arrClientData = new byte[64];

    public ClientSpaceInfo()
    {
        _Init();
    }

    /// <summary>
    /// Hooks the server reply and the five UI toggle requests, then seeds the flags. The seeded
    /// values only last until the server's copy arrives, because HandleOnClientSpaceRst replaces
    /// the whole buffer.
    /// </summary>
    private void _Init()
    {
        GamePlayEvent.Instance().OnClientSpaceRst += HandleOnClientSpaceRst;

        GUIGlobalEventHandler.Instance().RequestSetSound += HandleRequestSetSound;
        GUIGlobalEventHandler.Instance().RequestSetMusic += HandleRequestSetMusic;
        GUIGlobalEventHandler.Instance().RequestSetVoice += HandleRequestSetVoice;
        GUIGlobalEventHandler.Instance().RequestSetQuality += HandleRequestSetQuality;
        GUIGlobalEventHandler.Instance().RequestSetShowPlayer += HandleRequestSetShowPlayer;

        // 默认打开低优先级的声音开关
        m_arrClientData[ (int)EClientSpacePos.SFXEnabled ] = 1;
        m_arrClientData[ (int)EClientSpacePos.VoiceEnabled ] = 1;
        m_arrClientData[ (int)EClientSpacePos.MusicEnabled ] = 1;
        m_arrClientData[ (int)EClientSpacePos.HighQuality ] = 1;
        m_arrClientData[ (int)EClientSpacePos.ShowRemotePlayer ] = 1;
    }

    /// <summary>
    /// Restores defaults in the buffer only: Inited cleared, the five toggles on, guide count and
    /// branch mask zeroed. Nothing is uploaded until Save is called, and no setting is applied to
    /// the game.
    /// </summary>
    public void Reset()
    {
        Set( false, EClientSpacePos.Inited );
        Set( true, EClientSpacePos.SFXEnabled );
        Set( true, EClientSpacePos.VoiceEnabled );
        Set( true, EClientSpacePos.MusicEnabled );
        Set( true, EClientSpacePos.HighQuality );
        Set( true, EClientSpacePos.ShowRemotePlayer );
        Set( 0, EClientSpacePos.GuideAchieved );
        Set( (ulong)0, EClientSpacePos.BranchGuideAchieved );
        Set( false, EClientSpacePos.BranchGuideAchieved );
    }

    /// <summary>
    /// Each toggle handler takes the same three steps in this order: store the flag, apply it to
    /// the running game, then upload the whole buffer.
    /// </summary>
    private void HandleRequestSetShowPlayer(bool on)
    {
        Set( on, EClientSpacePos.ShowRemotePlayer );
        _ApplySetting( EClientSpacePos.ShowRemotePlayer, on );
        Save();
    }

    private void HandleRequestSetQuality(bool on)
    {
        Set( on, EClientSpacePos.HighQuality );
        _ApplySetting( EClientSpacePos.HighQuality, on );
        Save();
    }

    private void HandleRequestSetVoice(bool on)
    {
        Set( on, EClientSpacePos.VoiceEnabled );
        _ApplySetting( EClientSpacePos.VoiceEnabled, on );
        Save();
    }

    private void HandleRequestSetMusic(bool on)
    {
        Set( on, EClientSpacePos.MusicEnabled );
        _ApplySetting( EClientSpacePos.MusicEnabled, on );
        Save();
    }

    private void HandleRequestSetSound(bool on)
    {
        Set( on, EClientSpacePos.SFXEnabled );
        _ApplySetting( EClientSpacePos.SFXEnabled, on );
        Save();
    }

    /// <summary>
    /// Sends the buffer back only when needed. Reading the server's values first and the local ones
    /// before the buffer is replaced keeps both sources available for the merge.
    /// </summary>
    private void HandleOnClientSpaceRst( ClientSpace cliData )
    {
        short serverAchieved = 0;
        // story
        Get(EClientSpacePos.GuideAchieved, out serverAchieved, cliData.cliSpace );
        Logger.Log("[Guide] 收到 ClientSpaceRst, 已完成引导：" + serverAchieved);

        short clientAchieved = 0;
        // Must be read before the buffer is swapped for the server array further down; after that
        // the local value is gone.
        Get( EClientSpacePos.GuideAchieved, out clientAchieved );
        Logger.Log("[Guide] 本地 ClientSpace, 已完成引导：" + clientAchieved);

        // PlayerPrefs keys are per role ID, so roles on the same device keep separate progress; a
        // missing key counts as 0.
        string prefs_ga_key = string.Format("{0}_guide", MyPlayerInfo.Instance().RoleID );
        int prefs_ga = 0;
        if( PlayerPrefs.HasKey(prefs_ga_key ) )
        {
            prefs_ga = PlayerPrefs.GetInt(prefs_ga_key);
            Logger.Log("[Guide] 本地 PlayerPrefs, 已完成引导：" + prefs_ga);
        }

        // The largest of the three sources wins, e.g. server 5, local buffer 3 and PlayerPrefs 7
        // give 7.
        clientAchieved = (short)Mathf.Max(clientAchieved, prefs_ga);
        clientAchieved = (short)Mathf.Max(clientAchieved, serverAchieved);

        bool bHasError = false;
        int maxGuide = GetMaxGuideByLevel( MyPlayerInfo.Instance().Level );
        // Caps progress at what the player's level allows, e.g. a merged 7 with a cap of 6 becomes
        // 6, and bHasError forces an upload below.
        if(clientAchieved > maxGuide)
        {
            Logger.LogError("引导数据出现异常. achieved is :" + clientAchieved);
            clientAchieved = (short)maxGuide;
            bHasError = true;
        }


        // branch guide
        ulong serverAchieved_branch = 0;
        Get(EClientSpacePos.BranchGuideAchieved, out serverAchieved_branch, cliData.cliSpace );
        Logger.Log("[Guide] 收到 ClientSpaceRst, 已完成分支引导：" + serverAchieved_branch);
        
        ulong clientAchieved_branch = 0;
        Get( EClientSpacePos.BranchGuideAchieved, out clientAchieved_branch );
        Logger.Log("[Guide] 本地 ClientSpace, 已完成分支引导：" + clientAchieved_branch);
        
        string prefs_ga_key_branch = string.Format("{0}_branchGuide", MyPlayerInfo.Instance().RoleID);
        ulong prefs_ga_branch = 0;
        if( PlayerPrefs.HasKey(prefs_ga_key_branch) )
        {
            // The mask is kept in PlayerPrefs as an int; the uint cast keeps its 32 bits without
            // sign extension, so a stored -1 reads back as 4294967295.
            prefs_ga_branch = (uint)PlayerPrefs.GetInt(prefs_ga_key_branch);
            Logger.Log("[Guide] 本地 PlayerPrefs, 已完成分支引导：" + prefs_ga_branch);
        }

        // The bitmasks are combined with a bitwise OR, so every branch guide completed in any copy
        // is kept.
        clientAchieved_branch = clientAchieved_branch | prefs_ga_branch;
        clientAchieved_branch = clientAchieved_branch | serverAchieved_branch;

        // From here on Get and Set work on the server's array, so the merged values are written
        // into it below, and IsCompletedLocalPvp and Inited are read from the server's copy.
        m_arrClientData = cliData.cliSpace ;
        PlayerPrefs.SetInt( prefs_ga_key, clientAchieved );
        // The int cast keeps the low 32 bits of the mask; SetBranchGuideAchieved only ever sets
        // bits 0 to 31.
        PlayerPrefs.SetInt( prefs_ga_key_branch, (int)clientAchieved_branch );

        bool isCompletedLocalPvp = false;
        Get(EClientSpacePos.IsCompletedLocalPvp, out isCompletedLocalPvp);
        MyPlayerInfo.Instance().IsCompletedLocalPvp = isCompletedLocalPvp; 
        Set( clientAchieved, EClientSpacePos.GuideAchieved );
        Set(clientAchieved_branch, EClientSpacePos.BranchGuideAchieved);

        // GuideHandler receives the merged and capped count, not the raw server value.
        TSingleton<GuideHandler>.Instance().HandleOnLoadGuideAchieved(clientAchieved);

        bool inited = false;
        Get(EClientSpacePos.Inited, out inited);
        // Data that was never initialised gets all toggles on, is marked Inited and is uploaded.
        if (!inited)
        {
            Set( true, EClientSpacePos.Inited );
            Set( true, EClientSpacePos.SFXEnabled );
            Set( true, EClientSpacePos.VoiceEnabled );
            Set( true, EClientSpacePos.MusicEnabled );
            Set( true, EClientSpacePos.HighQuality );
            Set( true, EClientSpacePos.ShowRemotePlayer );

            Save();
        }
        else
        {
            // Otherwise it uploads only when the server lacks something: a cap was applied or
            // merged progress exceeds the server's, e.g. a server mask of 1 merged with a local 2
            // gives 3, which is larger, so the data is saved.
            if (bHasError || clientAchieved_branch > serverAchieved_branch || clientAchieved > serverAchieved)
            {
                Save();
            }
        }
    }

    /// <summary>
    /// Writes the two BitConverter bytes at pos and pos + 1 in machine byte order, the order the
    /// ToInt16 reads expect. Returns false without writing when the buffer is null or the second
    /// byte would fall past the end.
    /// </summary>
    public bool Set( short value, EClientSpacePos pos )
    {
        if ( m_arrClientData == null )
            return false;

        int posIndex = (int)pos;
        if ( posIndex + 1 >= m_arrClientData.Length )
            return false;

        byte[] valueArray = BitConverter.GetBytes( value );
        m_arrClientData[ posIndex ] = valueArray[ 0 ];
        m_arrClientData[ posIndex + 1 ] = valueArray[ 1 ];

        return true;
    }

    /// <summary>
    /// Stores 1 or 0 in a single byte; returns false when the buffer is null or pos is past the
    /// end.
    /// </summary>
    public bool Set( bool bValue, EClientSpacePos pos )
    {
        if ( m_arrClientData == null )
            return false;

        int posIndex = (int)pos;
        if ( posIndex >= m_arrClientData.Length )
            return false;

        m_arrClientData[ posIndex ] = ( bValue ? (byte)1 : (byte)0 );
        return true;
    }

    /// <summary>
    /// Reads from a caller-supplied array so the server's bytes can be inspected before they are
    /// adopted; a null array yields 0.
    /// </summary>
    public void Get( EClientSpacePos pos, out short value, byte[] arrData )
    {
        if(arrData != null)
        {
            value = BitConverter.ToInt16( arrData, (int)pos );
        }
        else
        {
            value = 0;
        }
    }

    public void Get( EClientSpacePos pos, out short value )
    {
        if(m_arrClientData != null)
        {
            value = BitConverter.ToInt16( m_arrClientData, (int)pos );
        }
        else
        {
            value = 0;
        }
    }

    /// <summary>
    /// Only a byte equal to 1 reads as true; any other value, including 2, reads as false.
    /// </summary>
    public void Get( EClientSpacePos pos, out bool value )
    {
        if(m_arrClientData != null)
        {
            value = m_arrClientData[ (int)pos ] == 1;
        }
        else
        {
            value = false;
        }
    }

    /// <summary>
    /// Copies all eight bytes of the value starting at pos; returns false without writing when the
    /// buffer is null or the range check fails.
    /// </summary>
    public bool Set( ulong value, EClientSpacePos pos )
    {
        if ( m_arrClientData == null )
            return false;

        int posIndex = (int)pos;
        if ( posIndex + 8 >= m_arrClientData.Length )
            return false;

        byte[] valueArray = BitConverter.GetBytes( value );
        for ( int i = 0; i < valueArray.Length; ++i )
        {
            m_arrClientData[ posIndex + i ] = valueArray[ i ];
        }
        
        return true;
    }

    /// <summary>
    /// Reads eight bytes from pos in machine byte order, matching the layout Set(ulong) writes.
    /// </summary>
    public void Get( EClientSpacePos pos, out ulong value )
    {
        if(m_arrClientData != null)
        {
            value = BitConverter.ToUInt64( m_arrClientData, (int)pos );
        }
        else
        {
            value = 0;
        }
    }
    
    public void Get( EClientSpacePos pos, out ulong value, byte[] arrData )
    {
        if(arrData != null)
        {
            value = BitConverter.ToUInt64( arrData, (int)pos );  
        }
        else
        {
            value = 0;
        }
    }
    /// <summary>
    /// Stores the local PvP completion flag and uploads the buffer immediately.
    /// </summary>
    public void ResetLocalPvp(bool isComplated)
    {
        Set(isComplated, EClientSpacePos.IsCompletedLocalPvp);
        Save();
    }

    /// <summary>
    /// The ClientSpace wraps the same array reference as the buffer, not a snapshot of it.
    /// </summary>
    public void Save() {
        ClientSpace clientSpace = new ClientSpace();
        clientSpace.cliSpace = m_arrClientData;
        NetworkProxy.SendClientSpaceSaveReq( clientSpace );
    }

    /// <summary>
    /// Reads the five toggles, syncs the GUI toggles to them, applies each one to the game and
    /// copies the local PvP flag into MyPlayerInfo. The initial true values are overwritten by Get
    /// unless the buffer is null.
    /// </summary>
    public void ApplyAllSetting()
    {
        bool bSFX = true;
        bool bMusic = true;
        bool bVoice = true;
        bool bArt = true;
        bool bPlayer = true;

        Get(EClientSpacePos.SFXEnabled, out bSFX);
        Get(EClientSpacePos.MusicEnabled, out bMusic);
        Get(EClientSpacePos.VoiceEnabled, out bVoice);
        Get(EClientSpacePos.HighQuality, out bArt);
        Get(EClientSpacePos.ShowRemotePlayer, out bPlayer);

        GUIGlobalEvent.Instance().SetSoundToggle( bSFX );
        GUIGlobalEvent.Instance().SetMusicToggle( bMusic );
        GUIGlobalEvent.Instance().SetVoiceToggle( bVoice );
        GUIGlobalEvent.Instance().SetArtQualityToggle( bArt );
        GUIGlobalEvent.Instance().SetShowPlayerToggle( bPlayer );

        _ApplySetting( EClientSpacePos.SFXEnabled, bSFX );
        _ApplySetting( EClientSpacePos.MusicEnabled, bMusic );
        _ApplySetting( EClientSpacePos.VoiceEnabled, bVoice );
        _ApplySetting( EClientSpacePos.HighQuality, bArt );
        _ApplySetting( EClientSpacePos.ShowRemotePlayer, bPlayer );
        
        bool isCompletedLocalPvp = false;
        Get(EClientSpacePos.IsCompletedLocalPvp, out isCompletedLocalPvp);
        MyPlayerInfo.Instance().IsCompletedLocalPvp = isCompletedLocalPvp; 
    }

    /// <summary>
    /// These accessors index the buffer with no null or range check and, like Get(bool), count only
    /// 1 as on.
    /// </summary>
    public bool IsInited()
    {
        return m_arrClientData[ (int)EClientSpacePos.Inited ] == 1;
    }

    public bool IsSFXEnabled()
    {
        return m_arrClientData[ (int)EClientSpacePos.SFXEnabled ] == 1;
    }

    public bool IsVoiceEnabled()
    {
        return m_arrClientData[ (int)EClientSpacePos.VoiceEnabled ] == 1;
    }

    public bool IsMusicEnabled()
    {
        return m_arrClientData[ (int)EClientSpacePos.MusicEnabled ] == 1;
    }

    public bool IsShowRemotePlayer()
    {
        return m_arrClientData[ (int)EClientSpacePos.ShowRemotePlayer ] == 1;
    }

    public bool IsHighQuality()
    {
        return m_arrClientData[ (int)EClientSpacePos.HighQuality ] == 1;
    }
    /// <summary>
    /// Applies one toggle to the running game. VoiceEnabled and any other position have no branch
    /// here, so for them only the stored byte changes.
    /// </summary>
    private void _ApplySetting( EClientSpacePos ePos, bool bValue )
    {
        if ( ePos == EClientSpacePos.HighQuality )
        {
            if ( bValue == false )
            {
                // Low quality halves the resolution only on screens wider than 1280, e.g.
                // 1920x1080 becomes 960x540. Particle systems are switched off globally and every
                // existing NcParticleSystem object is deactivated.
                if ( GameInfo.Instance().ScreenWidth > 1280 ) {
                    Screen.SetResolution( 
                        GameInfo.Instance().ScreenWidth / 2,
                        GameInfo.Instance().ScreenHeight / 2, true );
                }
                NcParticleSystem.ms_EnablePS = false;
                
                NcParticleSystem[] parts = GameObject.FindObjectsOfType<NcParticleSystem>();
                if (parts != null)
                {
                    foreach (NcParticleSystem p in parts)
                    {
                        p.gameObject.SetActive(false);
                    }
                }
            }
            else
            {
                // High quality sets the full stored ScreenWidth and ScreenHeight again and
                // re-enables ms_EnablePS.
                Screen.SetResolution( GameInfo.Instance().ScreenWidth,  GameInfo.Instance().ScreenHeight, true );
                NcParticleSystem.ms_EnablePS = true;
            }
        }
        else if ( ePos == EClientSpacePos.MusicEnabled )
        {
            if ( bValue )
            {
                // Music starts only when a level, its config and its day track exist. At night a
                // non-empty night track is played; otherwise the day track plays.
                if (_Level.Instance() != null && _Level.Instance().LevelCfg != null && _Level.Instance().LevelCfg.BGMusic != null)
                {
                    if (!Helper.IsDay() && !string.IsNullOrEmpty(_Level.Instance().LevelCfg.BGMusicNight))
                    {
                        AudioController.PlayMusic(_Level.Instance().LevelCfg.BGMusicNight);
                    }
                    else
                    {
                        AudioController.PlayMusic(_Level.Instance().LevelCfg.BGMusic);                        
                    }
                }
            }
            else
            {
                AudioController.StopMusic();
            }
        }
        else if ( ePos == EClientSpacePos.SFXEnabled )
        {
            // Turning SFX off stops each playing audio object not played as music; turning it on
            // starts nothing here.
            if ( bValue == false )
            {
                List<AudioObject> audioObjects = AudioController.GetPlayingAudioObjects(false);
                foreach ( AudioObject obj in audioObjects )
                {
                    if ( obj.isPlayedAsMusic == false )
                        obj.Stop();
                }
            }
        }
        else if (ePos == EClientSpacePos.ShowRemotePlayer)
        {
            ApplyOtherPlayerVisible(bValue);
        }
    }

    /// <summary>
    /// Shows or hides meshes of other actors: every city remote player, battle remote players
    /// except clones of the local player, and pets whose master is set and is not local. Pets with
    /// no master are left unchanged.
    /// </summary>
    public static void ApplyOtherPlayerVisible(bool bVisible)
    {
        foreach (CityRemotePlayer cityPlayer in CityRemoteActorManager.Instance().RemotePlayers.Values)
        {
            cityPlayer.HideMeshes(!bVisible);
        }

        foreach (RemotePlayer player in ActorManager.Instance().RemotePlayers.Values)
        {
            if (player.CloneMaster == null || player.CloneMaster.PlayerType != EPlayerType.Local)
            {
                player.HideMeshes(!bVisible);
            }
        }

        foreach (Pet remotePetPrefab in ActorManager.Instance().Pets.Values)
        {
            if (remotePetPrefab.Master != null && remotePetPrefab.Master.PlayerType != EPlayerType.Local)
                remotePetPrefab.HideMeshes(!bVisible);
        } 
    }

    /// <summary>
    /// Branch IDs above 10000 map to bits: 10001 is bit 0 and 10032 is bit 31, so 10004 sets bit 3
    /// (value 8). IDs up to 10000 are ignored, and higher indexes are logged and dropped. The bit
    /// is ORed into the buffer, mirrored to PlayerPrefs and uploaded.
    /// </summary>
    public void SetBranchGuideAchieved(int iGuideID)
    {
        if (iGuideID <= 10000)
            return;

        iGuideID -= 10001;

        if (iGuideID > 31)
        {
            Logger.LogError("Branch Guide ID too large:" + iGuideID);
            return;
        }

        ulong serverAchieved_branch = 0;
        Get(EClientSpacePos.BranchGuideAchieved, out serverAchieved_branch);
        serverAchieved_branch |= (uint)(1 << iGuideID);
        
        Set(serverAchieved_branch, EClientSpacePos.BranchGuideAchieved);
        string prefs_ga_key_branch = string.Format("{0}_branchGuide", MyPlayerInfo.Instance().RoleID);
        PlayerPrefs.SetInt(prefs_ga_key_branch, (int)serverAchieved_branch);
        
        Save();
    }

    /// <summary>
    /// Uses the same ID-to-bit mapping as SetBranchGuideAchieved; IDs up to 10000 always give
    /// false.
    /// </summary>
    public bool IsBranchGuideAchieved(int iGuideID)
    {
        if (iGuideID <= 10000)
            return false;

        iGuideID -= 10001;

        ulong serverAchieved_branch = 0;
        Get(EClientSpacePos.BranchGuideAchieved, out serverAchieved_branch);

        return (((long)serverAchieved_branch & (1 << iGuideID)) != 0);
    }

    /// <summary>
    /// Returns the highest main guide allowed at a level. Guides are walked in ID order from 1, and
    /// the walk stops at the first missing config or the first one whose first step needs a higher
    /// level. With guides at levels 1, 5 and 10, level 7 gives 2. The result is at least 1, and
    /// above level 50 there is no cap.
    /// </summary>
    public static int GetMaxGuideByLevel( int iLevel )
    {
        if ( iLevel > 50 )
            return int.MaxValue;

        int val = 1;
        for ( int i = 1; i < 256; ++i )
        {
            GuideConfig gc = TSingleton<GuideConfigManager>.Instance().GetGuideConfig( i );
            if ( gc == null )
                break;

            if ( gc.GetFirstStep().Level <= iLevel )
            {
                val = i;
            }
            else
            {
                break;
            }

        }

        return val;
    }
}
