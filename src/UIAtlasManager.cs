/*
 * Lazily created singleton that loads NGUI atlases and fonts from Resources and caches them by
 * name. The four atlas getters differ only in the folder prefix passed to GetAtlasAddFolder; fonts
 * load from the base atlas folder. Both caches are keyed by name alone, so the same name requested
 * through two atlas getters returns whichever was loaded first. Failed loads are not cached and
 * are retried on the next request, and clearAtlasCache forces every later request to load again.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIAtlasManager {
	private const string ATLASPATH = "GUIPrefabs/AtlasRef/";
	private const string MAPATLASPATH = "GUIPrefabs/AtlasRef/Maps/";
	private const string NPCPATH = "GUIPrefabs/AtlasRef/NPCs/";
	private const string SharePATH = "GUIPrefabs/AtlasRef/ShareInfo/";
	
	private static UIAtlasManager m_instance;
	/// <summary>
	/// Keyed by atlas name only, shared by all four atlas folders.
	/// </summary>
	private Dictionary<string, UIAtlas> m_UIAtlasDict = new Dictionary<string, UIAtlas>();
	private Dictionary<string, UIFont> m_fontDect = new Dictionary<string, UIFont>();
		
	public static UIAtlasManager Ins
	{
		get
		{
			if(m_instance == null)
			{
				m_instance = new UIAtlasManager();
			}
			return m_instance;
		}
	}
		
	public UIAtlas GetAtlas(string atlasName)
	{
		GameObject theModel=null;
		return GetAtlasAddFolder(atlasName,ATLASPATH);
	}

	public UIAtlas GetMapAtlas(string atlasName)
	{
		GameObject theModel=null;
		return GetAtlasAddFolder(atlasName,MAPATLASPATH);
	}

	public UIAtlas GetNPCAtlas(string atlasName)
	{
		GameObject theModel=null;
		return GetAtlasAddFolder(atlasName,NPCPATH);
	}

	public UIAtlas GetShareAtlas(string atlasName)
	{
		GameObject theModel=null;
		return GetAtlasAddFolder(atlasName,SharePATH);
	}
	
	public UIFont GetFont (string fontName) 
	{
		Logger.Log ("UIAtlasManager GetFont name:" + fontName); 
		// A null name returns null before any lookup, since Dictionary keys cannot be null.
		if (fontName == null) return null; 
		
		UIFont theMdel; 
		if (m_fontDect.TryGetValue (fontName, out theMdel)) {
			return theMdel;
		}
		
		GameObject go = null; 
		// Fonts are loaded from the base atlas folder, not a separate font folder.
		go = Resources.Load (ATLASPATH + fontName) as GameObject; 
		if (go == null) {
			// The missing-asset error is logged only when running in the Windows editor; elsewhere
			// the call just returns null.
			if (Application.platform == RuntimePlatform.WindowsEditor) {
				Logger.LogError (fontName + " is not exits!"); 
			}
			
			return null; 
		}
		
		theMdel = go.GetComponent<UIFont> (); 
		// A prefab without a UIFont caches null, and later requests return that cached null
		// without reloading.
		m_fontDect [fontName] = theMdel;
		return theMdel;
		
	}
	
	/// <summary>
	/// Returns the cached atlas for atlasName, or loads folderPath + atlasName from Resources,
	/// takes its UIAtlas component and caches it.
	/// </summary>
	private UIAtlas GetAtlasAddFolder(string atlasName,string folderPath)
	{
		if(atlasName == null) return null;
		UIAtlas theMdel;
		if(m_UIAtlasDict.TryGetValue(atlasName, out theMdel))
		{
			return theMdel;
		}
		
		GameObject theModel = Resources.Load(folderPath + atlasName) as GameObject;
		if(theModel == null)
		{
			if(Application.platform == RuntimePlatform.WindowsEditor)
			{
				Logger.LogError(atlasName + " is not exits!");
			}
			return null;
		}
		
		theMdel = theModel.GetComponent<UIAtlas>();
		m_UIAtlasDict[atlasName] = theMdel;
		return theMdel;
	}

	/// <summary>
	/// Drops both caches; later requests reload from Resources.
	/// </summary>
	public void clearAtlasCache()
	{
		m_UIAtlasDict.Clear();
		m_fontDect.Clear();
	}
}
