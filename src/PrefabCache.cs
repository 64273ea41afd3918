/*
 * Lazily created singleton that caches loaded prefabs by path; Clear empties it.
 */
using System.Collections.Generic;
using UnityEngine;

public class PrefabCache
{
	protected static PrefabCache ms_Instance;

	public static PrefabCache Instance()
	{
		if(ms_Instance == null)
		{
			ms_Instance = new PrefabCache();
		}
		
		return ms_Instance;
	}

	protected Dictionary<string, UnityEngine.Object> m_dictPrefabs = new Dictionary<string, UnityEngine.Object>();
	
	public UnityEngine.Object LoadPrefab(string strPath, E_LOADASSET_TYPE eType = E_LOADASSET_TYPE.UNKNOW)
	{
		if(m_dictPrefabs.ContainsKey(strPath))
		{
			return m_dictPrefabs[strPath];
		}

		// REACTABLES assets come only from the react bundle; null results are not cached, so a
		// failing path is retried on every call.
		if( eType == E_LOADASSET_TYPE.REACTABLES )
		{
			UnityEngine.Object prefab = null;
			prefab = AssetBundleHelper.getReactAsset(strPath);
			if(prefab != null)
			{
				m_dictPrefabs[strPath] = prefab;
			}
			
			return prefab;
		}
		else
		{
			UnityEngine.Object go = Resources.Load(strPath);
			if(go == null)
			{
				// When Resources has nothing, a path with a slash after its first character is
				// reduced to a raw name, looked up in the monster bundles, and cached under that
				// raw name rather than the requested path.
				if( strPath.IndexOf( "/" ) > 0 )
					strPath = AssetBundleHelper.getMonsterPrefabRawName(strPath);

				go = AssetBundleHelper.getAsset(strPath, E_LOADASSET_TYPE.MONSTER);
				if(go == null)
				{ 
					Logger.LogWarning("Failed to find prefab:" + strPath);
					return null;
				}
			}
			m_dictPrefabs[strPath] = go;
			return go;
		}
	}
	
	public void Clear()
	{
		m_dictPrefabs.Clear();
	}
	
	public void PrintPrefab()
	{
	}
}
