/*
 * Downloads, caches and unpacks the game's remote resources through one MonoBehaviour instance
 * that is kept across scenes. Callers queue work with addLoadTask or addToPack. Each frame, Update
 * polls the head of m_loadingList and hands a finished task to a handler for its type; loadedCheck
 * and updateList then count it toward the current pack and start the next waiting task. At startup
 * the chain runs channel config, then the shutdown notice, then the version file. Parsing the
 * version file queues every newer bundle, the config zip, the reactables, the server list, the APK
 * update list and the notice into one pack. Hosts, file names and versions live in static fields
 * that the config handlers overwrite, so the order of calls decides which server is used.
 */
using UnityEngine;
using React;
using System.Collections;
using System.Collections.Generic;
using System;
using ICSharpCode.SharpZipLib.Zip;
using System.Security.Cryptography;
using System.Text;
using System.IO;

/// <summary>
/// Only one instance is expected: Awake stores it in m_instance, and the static progress and
/// coroutine flags are shared through it.
/// </summary>
public class AssetBundleDownloader : MonoBehaviour {
	/// <summary>
	/// Version of the installed package. In Awake, a stored PlayerPrefs version below this value is
	/// treated as a fresh install. loadResourcesConfig and setPlatformServerData replace it.
	/// </summary>
	public static int BASE_VERSION = 1013118;
	/// <summary>
	/// Gates checkMd5AndRetry only; the config and reactables zips are checked by fileMd5Check
	/// whenever an md5 is given.
	/// </summary>
	public static bool ENABLE_MD5_CHECK = false;
	
	private static string WEB_URL = "http://res.example/mu";
	/// <summary>
	/// Base prepended to relative task urls for REMOTE downloads. loadResourcesConfig,
	/// channelCfgLoaded, setPlatformServerData and server list items with res_url all replace it.
	/// cancelDownload resets it to RES_URL_CH1.
	/// </summary>
	private static string RES_URL = "http://res.example/mu/";
	private static string RES_URL_CH1 = "http://res.example/mu/";
	/// <summary>
	/// Second resource host; when it is non-null, delayLoadRetry switches RES_URL between it and
	/// RES_URL_CH1 on every retry.
	/// </summary>
	private static string RES_URL_CH2 = null;
	/// <summary>
	/// Stays null unless the channel config has a notice entry. While it is null, notice and
	/// activity tasks are fetched from RES_URL like other files.
	/// </summary>
	private static string NOTICE_URL = null;
	private static string VERSION_NAME = "mu_version.txt";
	private static string SERVERLIST_NAME = "ServerList.json";

	private static string CHANNEL_DATA = "channel_data_english_android.json";
	private static string PIC_LIST_NAME = "tw_pic_list.json";

	private static string CONFIG_NAME = "configs_e.zip";
	
	private static string PREFIX = "file:///";
	private static string FILE_PRE = "file://";
	/// <summary>
	/// Set in Awake: persistent data on Android and iOS, streaming assets elsewhere. All saved
	/// downloads, md5 paths and local lookups are relative to it.
	/// </summary>
	private static string SAVE_ROOT = null;
	private static string STREAMING_ROOT = Application.streamingAssetsPath + "/";
	private static string RESOURCE_ROOT = Application.dataPath + "/Resources/";
	private static string PERSISTENT_ROOT = Application.persistentDataPath + "/";
	private static string TEMP_ROOT = Application.temporaryCachePath + "/";
	private static string[] UPDATE_SEP = new string[]{","};
	/// <summary>
	/// Separates records in the text version file; PARAM_SEP then splits each record into fields.
	/// </summary>
	private static string LINE_SEP = "\n######\n";
	private static string PARAM_SEP = "\n";
	private static string NOTI_PATH = "AllNoti/";
	/// <summary>
	/// Epoch used to turn the current time into seconds for the ver query parameter, so each
	/// request URL differs from the last one.
	/// </summary>
	private static DateTime TIME_START = System.TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
	/// <summary>
	/// One task downloads at a time, so Update only ever looks at m_loadingList[0].
	/// </summary>
	private const int MAX_COCURRENT = 1;
	/// <summary>
	/// Retry budget per task: m_retry starts here and is reset by updateList and by successful
	/// config handlers.
	/// </summary>
	private const int MAX_RETRY = 3;
	private const int TIMEOUT_SECS = 30;
	private const int BUFF_SIZE = 4096;
	private static string UPDATE_APK_CFG = "UpdateApkList.json";
	/// <summary>
	/// Copy of the base version taken from ResourceConfig only. setPlatformServerData does not
	/// touch it, so checkApkVersion compares against the packaged value.
	/// </summary>
	public static int BASE_VERSION_SOLID;

	public System.Action TimeoutCallback{
		set{
			m_timeoutCallback = value;
		}
	}

	public System.Action renewLoadingSliderCallback{
		set{
			m_renewLoadingSliderCallback = value;
		}
	}
	private static AssetBundleDownloader m_instance;
	private float m_timeout;
	/// <summary>
	/// While true, Update ignores the queue. It is set when a retry is scheduled or a dialog is
	/// waiting, and cleared in delayLoadRetry and cancelDownload.
	/// </summary>
	private bool m_isTimeout;
	private int m_retry;
	/// <summary>
	/// Tasks currently downloading. With MAX_COCURRENT at 1 it holds at most the head task, which
	/// updateList removes once that task is handled.
	/// </summary>
	private List<DownloadTask> m_loadingList;//loader实例
	/// <summary>
	/// Queued tasks, served front first; addToPack inserts REACTOR_ZIP and CHANNEL_CFG tasks at the
	/// front.
	/// </summary>
	private List<DownloadTask> m_waitingList;
	/// <summary>
	/// Used by updateList only when m_waitingList is empty and m_isBackgroundPause is false.
	/// </summary>
	private List<DownloadTask> m_backgroundList;
	/// <summary>
	/// Lines of the packInitAssetbundles text asset. Urls listed here resolve to the streaming copy
	/// until they are extracted and saved.
	/// </summary>
	private List<string> m_initPackUrlList;
	private List<string> m_towerMonsterList;
	/// <summary>
	/// Pack whose tasks loadedCheck is counting. m_waitingPack collects new addToPack tasks until
	/// loadPackNow promotes or queues it.
	/// </summary>
	private DownloadTaskPack m_taskPack;
	private DownloadTaskPack m_waitingPack;
	private bool m_isPackLoading;
	private bool m_isBackgroundPause;
	/// <summary>
	/// True while Update is handling a finished task, so loadPackNow leaves the call to updateList
	/// to the loadedCheck that follows.
	/// </summary>
	private bool m_updateLoadMark;
	/// <summary>
	/// Set by a handler that has scheduled a retry. Update then skips loadedCheck once, so the same
	/// task stays at the head.
	/// </summary>
	private bool m_jumpLoadCheck;

	/// <summary>
	/// Progress of the running config decrypt or unzip, from 0 to 100, rising by 2 per zip entry.
	/// </summary>
	private static int m_coroutinePercent = 0;
	private static bool m_isDecryptCoroutine = false;
	private static bool m_isUnzipCoroutine = false;

	private string m_gameVersionString;
	/// <summary>
	/// Version that preloadComplete stores once the update pack has finished.
	/// </summary>
	private int m_latestVer;

	public List<string> m_DataType = new List<string>();

	private ServerListItemConfig[] m_serverList;
	/// <summary>
	/// Packs in first-in, first-out order; element 0 is the one loading, and checkHasNextPack drops
	/// it when it is done.
	/// </summary>
	private List<DownloadTaskPack> m_taskPackList;
    private string m_platformStr;
    private string m_serverIdStr;
    private int m_serverGroupId;
    private string m_verFileName;
    private bool m_isCleanCache;
    private string m_areaId;

	//game update
	private string m_channelId;
	private string m_updateUrl = null;
	private string m_updateFileName = null;
	private string m_updateApkMD5 = null;
	private int m_updateApkSize = 0;
	private int m_updateBaseVer;
	private bool m_updateDlOrJump;

	private DownloadTask m_dt;
	private bool m_alwaysRemote;
	/// <summary>
	/// Progress counts: m_totalNum grows with each addToPack and m_loadedNum with each loadedCheck.
	/// Both reset when a pack completes, and on clear or cancelDownload.
	/// </summary>
	private int m_totalNum;
	private int m_loadedNum;
	private int m_loadPercent;
	private string m_loadPercentStr;
	private int m_prevLoadedBytes;
	/// <summary>
	/// True for a first install or an upgrade past BASE_VERSION; cleared after the version file has
	/// been parsed.
	/// </summary>
	private bool m_isNewInstalled;
	/// <summary>
	/// Cache keys recorded by addAssetToLog so that removeLoggedCachedAssets can drop them
	/// together.
	/// </summary>
	private List<string> m_enterSceneDLLog;

	private System.Action m_allPackLoadedCallback;
	private System.Action m_timeoutCallback;
	private System.Action m_renewLoadingSliderCallback;
	private System.Action m_failCallback;

	private string m_notiPath;
	private string m_activityPath;
	private string m_activityPicPath;
	private byte[] m_noticeCache;
	private byte[] m_activityCache;
	private byte[] m_activityPicCache;
	private int m_recommendIdx;

	private List<string> m_loadedSceneList;
	/// <summary>
	/// Maps a bundle url to its objects, keyed by lower-case object name; filled by
	/// assetBundleExtractLoadedNew.
	/// </summary>
	private Dictionary<string, Dictionary<string, UnityEngine.Object>> m_loadedCacheAssets;
	private List<AssetBundle> m_delayRemoveAssetbundles;

	//zipdata
	private Dictionary<string, string> m_csvDict;
	
	/// <summary>
	/// Returns null until Awake has run.
	/// </summary>
	public static AssetBundleDownloader Instance(){
		return m_instance;
	}

	/// <summary>
	/// RES_URL read from AssetBundleUrl is overwritten at once by loadResourcesConfig, which also
	/// requires that the ResourceConfig asset exists. Both list assets are split on newlines with
	/// empty entries kept, so a trailing newline adds an empty string to the list.
	/// </summary>
	private void loadAssetBundleUrl(){
		string[] split = new string[]{PARAM_SEP};
		TextAsset assetBundleUrlText =  Resources.Load("AssetBundleUrl") as TextAsset;
		RES_URL = assetBundleUrlText.text;
        m_platformStr = "2_activity";
        m_serverIdStr = "S1";
		loadResourcesConfig();

		TextAsset texAsset =  Resources.Load("packInitAssetbundles") as TextAsset;
		Logger.Log("packInitAssetbundles:" + texAsset);
		if(texAsset != null){
			Logger.Log("init bundle:\n" + texAsset.text);
			string tmpStr = texAsset.text;
			string[] splitStr = tmpStr.Split(split, StringSplitOptions.None);
			m_initPackUrlList = new List<string>(splitStr.Length);
			m_initPackUrlList.AddRange(splitStr);
		}
		TextAsset towerMonsterAsset =  Resources.Load("towerMonsterList") as TextAsset;
		Logger.Log("towerMonsterList:" + towerMonsterAsset);
		if(towerMonsterAsset != null){
			Logger.Log("tower monster:\n" + towerMonsterAsset.text);
			string tmpStr = towerMonsterAsset.text;
			string[] splitStr = tmpStr.Split(split, StringSplitOptions.None);
			m_towerMonsterList = new List<string>(splitStr.Length);
			m_towerMonsterList.AddRange(splitStr);
		}
	}

	/// <summary>
	/// The keys url, platform, ver_name, server_list, base_ver and clear must be present; a missing
	/// one throws on ToString or int.Parse. web_url falls back to RES_URL, area_id to 4 and
	/// channel_id to 1.
	/// </summary>
	private void loadResourcesConfig(){
		TextAsset textAsset =  Resources.Load("ResourceConfig") as TextAsset;

		Hashtable tableConfig = JsonSerializer.Decode(textAsset.text) as Hashtable;
		RES_URL = tableConfig["url"].ToString();

		//web
		if(tableConfig.ContainsKey("web_url")){
			WEB_URL = tableConfig["web_url"].ToString();
		}else{
			WEB_URL = RES_URL;
		}

		NOTICE_URL = null;

		if(tableConfig.ContainsKey("area_id")){
			m_areaId = tableConfig["area_id"].ToString();
		}else{
			m_areaId = "4";
		}

		if(tableConfig.ContainsKey("channel_id")){
			m_channelId = tableConfig["channel_id"].ToString();
		}else{
			m_channelId = "1";
		}

		m_platformStr = tableConfig["platform"].ToString();
		VERSION_NAME = tableConfig["ver_name"].ToString();
		SERVERLIST_NAME = tableConfig["server_list"].ToString();
		BASE_VERSION = int.Parse(tableConfig["base_ver"].ToString());
        // Only the value 1 sets m_isCleanCache; any other number clears it.
        int clearVal = int.Parse(tableConfig["clear"].ToString());
        if(clearVal == 1){
            m_isCleanCache = true;
        }else{
            m_isCleanCache = false;
        }
		BASE_VERSION_SOLID = BASE_VERSION;
	}

	/// <summary>
	/// Overrides the startup config from a JSON string. asset_url, platform, serverlist_url,
	/// version_url and base_ver are required; optional keys keep their current values when absent.
	/// BASE_VERSION_SOLID is not updated here.
	/// </summary>
	public void setPlatformServerData(string content){
		Hashtable tableConfig = JsonSerializer.Decode(content) as Hashtable;
		
		RES_URL = tableConfig["asset_url"].ToString();
		m_platformStr = tableConfig["platform"].ToString();
		SERVERLIST_NAME = tableConfig["serverlist_url"].ToString();
		VERSION_NAME = tableConfig["version_url"].ToString();
		BASE_VERSION = int.Parse(tableConfig["base_ver"].ToString());

		if(tableConfig.ContainsKey("web_url")){
			WEB_URL = tableConfig["web_url"].ToString();
		}
		if(tableConfig.ContainsKey("area_id")){
			m_areaId = tableConfig["area_id"].ToString();
		}

		if(tableConfig.ContainsKey("channel_id")){
			m_channelId = tableConfig["channel_id"].ToString();
		}

		Logger.Log("setPlatformServerData res:" + RES_URL + " plat:" + m_platformStr + " serverlist:" + SERVERLIST_NAME + " ver_txt:" + VERSION_NAME + " baseVer:" + BASE_VERSION);
	}

	/// <summary>
	/// Platforms other than the three listed get plain Assetbundles/, and the macOS editor shares
	/// the iPhone folder.
	/// </summary>
	public string getDeviceFolder(){
		string deviceFolder = "Assetbundles/";
		if(Application.platform == RuntimePlatform.Android){
			deviceFolder += "Android/";
		}else if(Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.OSXEditor){
			deviceFolder += "iPhone/";
		}else if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor){
			deviceFolder += "StandaloneWindows/";
		}
		return deviceFolder;
	}


	void Awake () {
        Logger.Log("persistent path:" + Application.persistentDataPath);
		m_instance = this;
		loadAssetBundleUrl();
		// Keeps the downloader and its queues alive across scene loads.
		DontDestroyOnLoad(m_instance);
        if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
		    SAVE_ROOT = Application.persistentDataPath + "/";
        }else{
            SAVE_ROOT = Application.streamingAssetsPath + "/";
        }

		// No stored version means a first install: store BASE_VERSION and mark the install as new.
		if(PlayerPrefs.HasKey(E_LOCAL_DATA.ver.ToString()) == false){
			PlayerPrefs.SetInt(E_LOCAL_DATA.ver.ToString(), BASE_VERSION);
			Logger.Log("no ver local data");
            m_isNewInstalled = true;
		}else{
			int localVer = PlayerPrefs.GetInt(E_LOCAL_DATA.ver.ToString());
            // A stored version below BASE_VERSION means the package was upgraded: the base version
            // replaces it and the map preload status is cleared. Example: a stored 1000 with a
            // base of 1005 resets to 1005.
            if(localVer < BASE_VERSION){
                Logger.Log("base version new clean cache:");
                PlayerPrefs.SetInt(E_LOCAL_DATA.ver.ToString(), BASE_VERSION);
                PlayerPrefs.DeleteKey(E_LOCAL_DATA.mapPreload_status.ToString());
                m_isNewInstalled = true;
            }

			Logger.Log("has ver local data");
		}
		// Needs SAVE_ROOT from above, because for new installs it deletes the saved bundle folder
		// and the config zip.
		checkNewInstallProcess();

		m_loadingList = new List<DownloadTask>();
		m_waitingList = new List<DownloadTask>();
		m_backgroundList = new List<DownloadTask>();
		m_loadedCacheAssets = new Dictionary<string, Dictionary<string, UnityEngine.Object>>();

		m_taskPack = new DownloadTaskPack();
		m_taskPackList = new List<DownloadTaskPack>();

		m_retry = MAX_RETRY;
		// Update stays off until addLoadTask or loadPackNow has work for it.
		this.enabled = false;
		m_loadPercentStr = string.Empty;

	}
	
	void Start () {
	
	}

	void Update () {
		// Progress belongs to the running decrypt or unzip, so polling waits until it finishes.
		if(m_isDecryptCoroutine || m_isUnzipCoroutine){
			return;
		}
		if(m_isNativeDownload){
			return;
		}
		// Only the head task is examined, and m_isTimeout holds it while a retry is pending.
		if(m_loadingList.Count > 0 && m_isTimeout == false){
			DownloadTask dt = m_loadingList[0];
			m_dt = dt;

			// A task is handled once it is flagged loaded, its WWW or bundle request has finished,
			// or its WWW reports an error.
			if(dt.isLoaded ||
                (dt.www != null && dt.www.isDone || 
                dt.abr != null && dt.abr.isDone ||
				(dt.www != null && string.IsNullOrEmpty(dt.www.error) == false))){
				Logger.Log("url:" + dt.url);
				// Error branch. m_retry starts at 3, so each of the first three failures schedules
				// a retry, and the fourth reaches the give-up handling below.
				if(dt.isLoaded == false && dt.www != null && string.IsNullOrEmpty(dt.www.error) == false){
					Logger.LogError(dt.url + " err:" + dt.www.error);
					if(m_retry <= 0){
						dt.www.Dispose();
						dt.www = null;
						// Required tasks abort with an exception instead of continuing without the
						// file.
						if(dt.isNecessary){
							throw new Exception("fail to download:" + dt.url);
						}else{
							Logger.Log("~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~failed:" + dt.url);
							m_retry = MAX_RETRY;
							// Optional update files count as done, and the queue moves on.
							if(dt.isUpdate == true){
								loadedCheck(dt);
							}else if(dt.type == E_LOADTYPE.NOTICE || dt.type == E_LOADTYPE.ACTIVITY || dt.type == E_LOADTYPE.ACTIVITY_PIC || dt.type == E_LOADTYPE.PIC 
                                || dt.type == E_LOADTYPE.SERVER_LIST_WEB || dt.type == E_LOADTYPE.APK_UPDATE_CFG){
                                // These callers receive null so that they can continue without the
                                // content.
                                if(dt.type == E_LOADTYPE.ACTIVITY_PIC || dt.type == E_LOADTYPE.PIC || dt.type == E_LOADTYPE.APK_UPDATE_CFG){
									if(dt.callback != null){
										dt.callback(null);
									}
								}else if(dt.type == E_LOADTYPE.SERVER_LIST_WEB){
                                    // The web server list failed. The same task is rewritten to
                                    // fetch the CDN list and retried, which spends one attempt of
                                    // a fresh budget.
                                    changeServerListWebToCDN(dt);
                                    m_isTimeout = true;
                                    loadFailedRetry();
                                    m_retry--;
                                    return;
                                }
								loadedCheck(dt);
							}else if(dt.type == E_LOADTYPE.SHUTDOWN_NOTICE){
                                // www has just been disposed and set to null, so
                                // shutdownNoticeLoaded takes its fallback and goes on to the
                                // version file.
                                shutdownNoticeLoaded(dt);
                            }else{
                                if(dt.type == E_LOADTYPE.PIC_LIST){
                                    
                                }else{
								    m_isTimeout = true;
								    // The dialog retries on OK and runs m_timeoutCallback on
								    // cancel; m_isTimeout keeps the queue paused until one of them
								    // is chosen.
								    Helper.ShowMsgWithOkAndCancelDirect(dt.url + GUIHelper.ParseStringTable(1050154), loadFailedRetry, m_timeoutCallback);
                                }
							}
						}
					}else{
						// Retries are left: pause the queue, retry in two seconds and spend one
						// attempt.
						Logger.Log(dt.url + "加载失败，正在重试！");
						m_isTimeout = true;
						loadFailedRetry();
						m_retry --;
					}
				}else{
					// Marks that a handler is running, so a loadPackNow called from it does not
					// advance the list twice.
					m_updateLoadMark = true;
					if(dt.isLoaded == false){
						if(dt.isPack){
							// bytesLoaded sums the sizes of the finished pack files.
							m_taskPack.bytesLoaded += dt.www.size;
						}
						dt.isLoaded = true;
						switch(dt.type){
							// The version handlers remove the head themselves and start the update
							// pack, so loadedCheck must not run for them.
							case E_LOADTYPE.VERSION:
								versionLoaded(dt);
								return;
							case E_LOADTYPE.VERSION_JSON:
								versionLoadedJson(dt);
								return;
							case E_LOADTYPE.SCENE_LEVEL:
								sceneLoaded(dt);
								break;
							case E_LOADTYPE.SERVER_LIST: case E_LOADTYPE.SERVER_LIST_WEB:
								serverListLoadedNew(dt);
								break;
							case E_LOADTYPE.LUA:
								luaLoaded(dt, false);
								break;
							case E_LOADTYPE.LUAZIP:
								luaLoaded(dt, true);
								break;
							case E_LOADTYPE.RES:
								resLoaded(dt);
								break;
							case E_LOADTYPE.PIC:
								picLoaded(dt);
								break;
                            case E_LOADTYPE.TXT:
                                break;
							case E_LOADTYPE.ASSETBUNDLE_SAVE:
								assetBundleLoaded(dt);
								break;
							case E_LOADTYPE.ASSETBUNDLE_EXTRACT:
								assetBundleExtractLoadedNew(dt);
								break;
							case E_LOADTYPE.CFG_ZIP:
								gameConfigLoaded(dt);
								break;
							case E_LOADTYPE.REACTOR_ZIP:
								reactorConfigLoaded(dt);
								break;
							case E_LOADTYPE.REACT_FILE:
								reactSingleFileLoaded(dt);
								break;
							case E_LOADTYPE.NOTICE:
								noticeLoaded(dt);
								break;
							case E_LOADTYPE.ACTIVITY:
								activityLoaded(dt);
								break;
							case E_LOADTYPE.ACTIVITY_PIC:
								activityPicLoaded(dt);
								break;
							// shutdownNoticeLoaded cancels everything and starts the version load,
							// so there is no head left to advance.
							case E_LOADTYPE.SHUTDOWN_NOTICE:
								shutdownNoticeLoaded(dt);
								return;
							case E_LOADTYPE.APK_UPDATE_CFG:
								apkUpdateCfgLoaded(dt);
								break;
							case E_LOADTYPE.CHANNEL_CFG:
								channelCfgLoaded(dt);
								break;
							default:
								break;
						}
					}
					// Handlers that scheduled a retry set m_jumpLoadCheck, so the task is neither
					// counted nor removed.
					if(m_jumpLoadCheck == false){
						loadedCheck(dt);
					}else{
						m_jumpLoadCheck = false;
					}
				}
            }
		}
	}

	/// <summary>
	/// InvokeRepeating first fires after 2 seconds, and delayLoadRetry cancels it on that first
	/// run, so it acts as a single delayed call.
	/// </summary>
	private void loadFailedRetry(){
		InvokeRepeating("delayLoadRetry", 2, 2);
	}

	/// <summary>
	/// Counts a finished task. For a pack task, when numLoaded reaches numTotal the pack is marked
	/// loaded, the progress counters reset, its callback runs, and checkHasNextPack moves to the
	/// next pack; a pack of 3 completes on the third call. updateList then removes the head and
	/// starts the next task.
	/// </summary>
	private void loadedCheck(DownloadTask dt){
		m_loadedNum ++;
		if(dt.isPack){
			m_taskPack.numLoaded ++;
			if(m_taskPack.numTotal == 0){
				Logger.Log("m_taskPack.numTotal == 0 :" + dt.url);
			}
			if(m_taskPack.numLoaded == m_taskPack.numTotal){
				m_taskPack.numTotal = 0;
				m_taskPack.isLoaded = true;
				// More packs are still queued, so m_isPackLoading stays true.
				if(m_taskPackList.Count <= 1){
					m_isPackLoading = false;
				}
				m_totalNum = 0;
				m_loadedNum = 0;
				if(m_taskPack.callBack != null){
					m_taskPack.callBack(null);
				}
				if(checkHasNextPack()){
					
				}
			}
		}
		m_updateLoadMark = false;
		updateList();
	}

	/// <summary>
	/// Resumes the queue and reruns m_dt, the head task that Update recorded. With two hosts
	/// configured, each retry switches host: CH1, then CH2, then CH1.
	/// </summary>
	private void delayLoadRetry(){
		m_isTimeout = false;
		CancelInvoke("delayLoadRetry");

		if(RES_URL_CH2 != null){
			if(RES_URL == RES_URL_CH2){
				RES_URL = RES_URL_CH1;
			}else{
				RES_URL = RES_URL_CH2;
			}
		}

		m_dt.isLoaded = false;
		
		// A streaming copy that failed is fetched from the remote host on the retry.
		if(m_dt.rtype == E_FILE_ROOTTYPE.STREAMING){
			m_dt.rtype = E_FILE_ROOTTYPE.REMOTE;
		}
		// isAdd is false because the task is still at the head of m_loadingList.
		executeDownload(m_dt, false);
	}
	
	
	public void setFailCallback(System.Action callback){
		m_failCallback = callback;
	}
	
	public void setAllPackLoadedCallback(System.Action callback){
		m_allPackLoadedCallback = callback;
	}
	
	public string SavePath{
		get{
			return SAVE_ROOT;			
		}
	}
	
	public string StreamingPath{
		get{
			return STREAMING_ROOT;			
		}
	}
	
	public string RemotePath{
		get{
			return RES_URL;			
		}
	}

	/// <summary>
	/// Drops the finished pack at index 0. If another pack follows, it becomes m_taskPack with its
	/// counters reset; otherwise m_allPackLoadedCallback runs. Returns false only when the list was
	/// already empty.
	/// </summary>
	private bool checkHasNextPack(){
		if(m_taskPackList.Count > 0){
			m_taskPackList.RemoveAt(0);
			if(m_taskPackList.Count > 0){
				m_taskPack = m_taskPackList[0];
				m_taskPack.numLoaded = 0;
				m_prevLoadedBytes = 0;
			}else{
				if(m_allPackLoadedCallback != null){
					m_allPackLoadedCallback();
				}
			}

			return true;
		}else{
			return false;
		}
	}
	
	/// <summary>
	/// A cached bundle is answered at once with its name-to-object dictionary. Otherwise the bundle
	/// is fetched remotely and extracted, and the callback receives null once the cache is filled.
	/// </summary>
	public void loadAssets(string url, System.Action<object> callback = null){
		if(m_loadedCacheAssets.ContainsKey(url)){
			if(callback != null){
				callback(m_loadedCacheAssets[url]);
			}
			return;
		}

		addLoadTask(url, E_LOADTYPE.ASSETBUNDLE_EXTRACT, null, callback, true);
	}

	/// <summary>
	/// Drops the cache entry and resets the progress counters; the objects themselves are not
	/// unloaded here.
	/// </summary>
	public void unloadAsset(string url){
		if(m_loadedCacheAssets != null && m_loadedCacheAssets.ContainsKey(url)){
			m_loadedCacheAssets.Remove(url);

			clear();
		}
	}
	
	/// <summary>
	/// Queues a single task outside any pack. Without isForce, the root is resolved from local
	/// copies, and a Resources hit with a callback is answered at once. A url that is already
	/// loading or waiting is ignored, so a second callback for it is never called. Enabling the
	/// component starts the polling in Update.
	/// </summary>
	public void addLoadTask(string url, E_LOADTYPE type, string desc, System.Action<object> callback = null, bool isForce = false) {
		E_FILE_ROOTTYPE rtype;
		if(isForce == false){
			rtype = getFileRootType(url);
			if(rtype == E_FILE_ROOTTYPE.RESOURCES && callback != null){
				callback(loadResourceFile(url));
				return;
			}
		}else{
			rtype = E_FILE_ROOTTYPE.REMOTE;
		}
		
		if(checkInLoadingList(url)){
			return;
		}

		DownloadTask dt = new DownloadTask();
		dt.url = url;
		dt.type = type;
		dt.desc = desc;
		dt.callback = callback;
		dt.rtype = rtype;
		
        if(this.enabled == false){
        	this.enabled = true;
        }

		// With one slot, the task starts now only when nothing else is downloading.
		if(m_loadingList.Count < MAX_COCURRENT){
			executeDownload(dt, true);
		}else{
			m_waitingList.Add(dt);
		}
	}

	/// <summary>
	/// First step of the startup chain; channelCfgLoaded continues it by loading the shutdown
	/// notice.
	/// </summary>
	public void loadChannelData(System.Action<object> callback){
		addLoadTask(CHANNEL_DATA, E_LOADTYPE.CHANNEL_CFG, null, callback, true);
	}

    public void loadShutdownNotice(System.Action<object> callback){
        addLoadTask("shutdown_notice.json", E_LOADTYPE.SHUTDOWN_NOTICE, null, callback, true);
    }
	
	/// <summary>
	/// A version name containing .json after its first character selects the JSON parser; any other
	/// name uses the text format.
	/// </summary>
	public void loadVersion(System.Action<object> callback){
		if(VERSION_NAME.IndexOf(".json") > 0){
			addLoadTask(VERSION_NAME, E_LOADTYPE.VERSION_JSON, null, callback, true);
		}else{
			addLoadTask(VERSION_NAME, E_LOADTYPE.VERSION, null, callback, true);
		}
	}
	
	/// <summary>
	/// The order decides the source: a saved copy under SAVE_ROOT wins, then the init list
	/// (streaming), then Resources, then persistent data, else remote. On desktop SAVE_ROOT is the
	/// streaming folder, so a saved copy reports STREAMING.
	/// </summary>
	private E_FILE_ROOTTYPE getFileRootType(string url) {
		Logger.Log("getFileRootType 0_0");
		Logger.Log("init count:" + m_initPackUrlList.Count);
		if(File.Exists(SAVE_ROOT + url) == true){
			Logger.Log("getFileRootType persistent");
            if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
			    return E_FILE_ROOTTYPE.PERSISTENT;
            }else{
                return E_FILE_ROOTTYPE.STREAMING;
            }
		}else if(m_initPackUrlList.Contains(url)){
			Logger.Log("getFileRootType 0");
			return E_FILE_ROOTTYPE.STREAMING;
		}else if(File.Exists(PREFIX + RESOURCE_ROOT + url) == true){
			Logger.Log("getFileRootType 2");
			return E_FILE_ROOTTYPE.RESOURCES;
		}else if(File.Exists(PREFIX + PERSISTENT_ROOT + url) == true){
			Logger.Log("getFileRootType 4");
			return E_FILE_ROOTTYPE.PERSISTENT;
		}else{
			return E_FILE_ROOTTYPE.REMOTE;
		}
	}
	
	/// <summary>
	/// Adds one task to m_waitingPack, creating the pack and appending it to m_taskPackList when
	/// none is open. Nothing runs until loadPackNow. The early returns skip the task without
	/// raising numTotal, so the pack completes without it. Duplicate urls are not filtered here.
	/// </summary>
	public void addToPack(string url, E_LOADTYPE type, string desc, string needMd5, System.Action<object> callback = null, bool isForce = false, bool isFullUrl = false, string reurl = null) {
		// With CSVHelper.LOCAL_MARK the tables are read from Resources, so the config pack is not fetched.
		if(type == E_LOADTYPE.CFG_ZIP && CSVHelper.LOCAL_MARK){
			return;
		}
		// Scene bundles that were already extracted are not fetched again; the list stores
		// lower-case urls.
		bool isScene = url.IndexOf("/scene/") > 0;
		if(isScene == true){
			if(m_loadedSceneList != null && m_loadedSceneList.Contains(url.ToLower())){
				return;
			}
		}

		Logger.Log("addToPack force:" + isForce + " url:" + url);
		E_FILE_ROOTTYPE rtype;
		if(isForce == false){
			rtype = getFileRootType(url);
			if(type == E_LOADTYPE.CFG_ZIP){
				// On mobile, a config zip with no saved copy is read from the packaged streaming
				// copy.
				if(rtype == E_FILE_ROOTTYPE.REMOTE){
                    if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
					    rtype = E_FILE_ROOTTYPE.STREAMING;
                    }
				}else if(rtype == E_FILE_ROOTTYPE.PERSISTENT){
                    if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
                        // On an install that is not new, a saved config zip is decrypted from disk
                        // at once and no task is queued.
                        if(m_isNewInstalled == false){
                            decryptoZip(null, SAVE_ROOT + url, true);
                            return;
                        }else{
                            rtype = E_FILE_ROOTTYPE.STREAMING;
                        }
                    }
				}
			}
			// Saved reactables are unpacked only when one of the expected folders is missing, and
			// no task is queued either way.
			if(type == E_LOADTYPE.REACTOR_ZIP && rtype == E_FILE_ROOTTYPE.PERSISTENT){
                if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
                    if(!randomCheckReactableFolders()){
					    UnzipFile(SAVE_ROOT + url, getDeviceFolder()+ 	"Reactables", true);
                    }
					return;
                }
			}
			if(rtype == E_FILE_ROOTTYPE.RESOURCES && callback != null){
				callback(loadResourceFile(url));
				return;
			}
			// Bundles already in streaming assets need no saving.
			if(type == E_LOADTYPE.ASSETBUNDLE_SAVE && rtype == E_FILE_ROOTTYPE.STREAMING){
				return;
			}
		}else{
			rtype = E_FILE_ROOTTYPE.REMOTE;
		}

		// Some types override the resolved root: the web server list and APK files always, and
		// notice types only when NOTICE_URL is known.
		if(type == E_LOADTYPE.SERVER_LIST_WEB){
			rtype = E_FILE_ROOTTYPE.WEB;
		}else if(type == E_LOADTYPE.APK_FILE){
			rtype = E_FILE_ROOTTYPE.APK;
		}else if(NOTICE_URL != null){
			if(type == E_LOADTYPE.NOTICE){
				rtype = E_FILE_ROOTTYPE.NOTICE;
			}else if(type == E_LOADTYPE.ACTIVITY){
				rtype = E_FILE_ROOTTYPE.ACTIVITY;
			}else if(type == E_LOADTYPE.ACTIVITY_PIC){
				rtype = E_FILE_ROOTTYPE.PICTURE;
			}
		}

		// Checked now but applied after the task is counted, so in-memory bundles still count
		// toward numTotal and complete as soon as they reach the head.
		bool memCheck = checkInMemory(url);

		if(m_waitingPack == null){
			m_waitingPack = new DownloadTaskPack();
			m_taskPackList.Add(m_waitingPack);
			int num = m_taskPackList.Count;
		}
		
		DownloadTask dt = new DownloadTask();
		dt.url = url;
		dt.reurl = reurl;
		dt.type = type;
		dt.isPack = true;
		dt.desc = desc;
		dt.callback = callback;
		dt.rtype = rtype;
		dt.isFullUrl = isFullUrl;
		dt.md5 = needMd5;
		// These types go ahead of the other waiting tasks.
		if(dt.type == E_LOADTYPE.REACTOR_ZIP || dt.type == E_LOADTYPE.CHANNEL_CFG){
			m_waitingList.Insert(0, dt);
		}else{
			m_waitingList.Add(dt);
		}
		m_waitingPack.numTotal ++;
		m_totalNum ++;
		if(memCheck){
			dt.isLoaded = true;
		}
	}
	
	/// <summary>
	/// Starts or queues the open pack with packCallback. If a pack is already loading, the open one
	/// stays in m_taskPackList and starts when checkHasNextPack reaches it. An empty or missing
	/// pack calls packCallback with null at once.
	/// </summary>
	public void loadPackNow(System.Action<object> packCallback){
		if(m_waitingPack != null &&  m_waitingPack.numTotal > 0){
			if(this.enabled == false){
				this.enabled = true;
			}
			if(m_isPackLoading){
				m_waitingPack.callBack = packCallback;
				m_waitingPack = null;
			}else{
                m_prevLoadedBytes = 0;
				m_isPackLoading = true;
				m_taskPack = m_waitingPack;
				m_waitingPack = null;
				m_taskPack.numLoaded = 0;
				m_taskPack.callBack = packCallback;
				// During a handler call, Update's loadedCheck calls updateList anyway; calling it
				// here as well would drop an extra head task.
				if(m_updateLoadMark == false){
					updateList();
				}
			}
		}else{
			if(packCallback != null){
				packCallback(null);
            }
		}
	}

	/// <summary>
	/// Pack percentage: finished tasks over m_totalNum, plus the head task's share of progress.
	/// Example: 4 tasks, 1 done and the head at 0.5 give 0.25 + 0.125 = 0.375, returned as 37. The
	/// value is capped at 100, and m_timeout is zeroed whenever the percentage changes. Returns 0
	/// while the component is disabled.
	/// </summary>
	public int getPackLoadPercent(){
		if(this.enabled == true){
			float subPercent = 0;
			float subProgress = 0;
			int speedRate = 0;
			if(m_dt != null){
				if(m_dt.isLoaded == false && m_dt.www != null){
					subProgress = m_dt.www.progress;
					speedRate = m_dt.www.bytesDownloaded;
				}else if(m_dt.abr != null){
					subProgress = m_dt.abr.progress;
				}
				subPercent = subProgress / m_totalNum;
			}
			float floatLoadPercent = 0;
			int loadPercent = 0;
			if(m_isUnzipCoroutine == false && m_isDecryptCoroutine == false){
				floatLoadPercent = m_loadedNum / (float)m_totalNum + subPercent;
				if(floatLoadPercent > 1){
					floatLoadPercent = 1;
				}
			}else{
				floatLoadPercent = m_loadedNum / (float)m_totalNum + m_coroutinePercent / 100 / m_totalNum;
				if(floatLoadPercent > 1){
					floatLoadPercent = 1;
				}
			}
			loadPercent = (int)(floatLoadPercent * 100);
            if(loadPercent != m_loadPercent){
                m_timeout = 0;
            }
			m_loadPercent = loadPercent;
			
			int netSpeed = 0;

			m_loadPercentStr = "  " + (subProgress * 100).ToString("0.00") + "%(" + m_loadedNum + "/" + m_totalNum + ") " + netSpeed + "KB/S    ";
			return m_loadPercent;
		}else{
			return 0;
		}
	}
	
	public string getPackLoadPercentStr(){
		return m_loadPercentStr;
	}
	
	/// <summary>
	/// Matches exact url strings in both lists; a task in m_backgroundList is not seen.
	/// </summary>
	private bool checkInLoadingList(string url){
		int num = m_loadingList.Count;
		DownloadTask dt = null;
		for(int i = 0; i < num; i++){
			dt = m_loadingList[i];
			if(dt != null){
				if(dt.url == url){
					return true;
				}
			}
			
		}
		num = m_waitingList.Count;
		for(int i = 0; i < num; i++){
			dt = m_waitingList[i];
			if(dt != null){
				if(dt.url == url){
					return true;
				}
			}
			
		}
		return false;
	}
	
	private bool checkInMemory(string url){
		if(url == null){
			return false;
		}

		if(m_loadedCacheAssets.ContainsKey(url)){
			Logger.Log("in memory:" + url);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Removes the finished head, resets the retry budget and starts the next task: waiting tasks
	/// first, then background tasks unless they are paused. With nothing left, the component
	/// disables itself and clears the pack list.
	/// </summary>
	private void updateList(){
		m_retry = MAX_RETRY;
		if(m_loadingList.Count > 0){
			m_loadingList.RemoveAt(0);
		}

		DownloadTask dt = null;
		if(m_loadingList.Count < MAX_COCURRENT){
			if(m_waitingList.Count > 0){
				dt = m_waitingList[0];
				// Notice, activity and APK list downloads get no retries, so a single failure goes
				// straight to the give-up branch in Update.
				if(dt.type == E_LOADTYPE.NOTICE || dt.type == E_LOADTYPE.ACTIVITY || dt.type == E_LOADTYPE.ACTIVITY_PIC || dt.type == E_LOADTYPE.APK_UPDATE_CFG){
					m_retry = 0;
				}
				if(dt.isPack){
					m_isPackLoading = true;
				}
				executeDownload(dt, true);
				m_waitingList.RemoveAt(0);
			}else if(m_isBackgroundPause == false && m_backgroundList.Count > 0){
				executeDownload(m_backgroundList[0], true);
				m_backgroundList.RemoveAt(0);
			}else{
				this.enabled = false;
				m_taskPackList.Clear();
			}
		}
	}

	/// <summary>
	/// Builds the WWW for the task's root type and, when isAdd is true, appends the task to
	/// m_loadingList. A previous WWW is disposed first, which matters on retries. Tasks already
	/// cached are marked loaded and get no request, so Update completes them on the next frame.
	/// </summary>
	private void executeDownload(DownloadTask task, bool isAdd = true){
		if(task.www != null){
			task.www.Dispose();
		}
		DateTime when = DateTime.UtcNow;
		// Seconds since TIME_START, appended as ver so that each request URL differs from the
		// last.
		int ver = (int)(when - TIME_START).TotalSeconds;
		int fileRootIdx = (int)task.rtype;
		Logger.Log("execute download rtype:" + task.rtype.ToString() + " url:" + task.url);
		if(checkInMemory(task.url)){
			task.isLoaded = true;
		}
        m_timeout = 0;
		if(task.isLoaded == false){
			switch(task.rtype){

				case E_FILE_ROOTTYPE.REMOTE :
					Logger.Log("execute download remote");
					if(task.isFullUrl == false){
						if(task.type == E_LOADTYPE.SCENE_LEVEL){
							Logger.Log("execute download scene files remote:" + RES_URL + task.url);
							task.www = new WWW(RES_URL + task.url + "?ver=" + ver);
						}else{
							task.www = new WWW(RES_URL + task.url + "?ver=" + ver);
						}
					}else{
						task.www = new WWW(task.url + "?ver=" + ver);
					}
					
					break;
				case E_FILE_ROOTTYPE.STREAMING :
					Logger.Log("execute download streaming");
					if(Application.platform == RuntimePlatform.IPhonePlayer){
						if(task.type == E_LOADTYPE.SCENE_LEVEL){
							Logger.Log("execute download scene files stream:" + RES_URL + task.url);
							task.www = new WWW(FILE_PRE + STREAMING_ROOT + task.url);
						}else{
							task.www = new WWW(FILE_PRE + STREAMING_ROOT + task.url);
						}
					}else{
						if(task.type == E_LOADTYPE.SCENE_LEVEL){
							Logger.Log("execute download scene files stream:" + RES_URL + task.url);
							task.www = new WWW(STREAMING_ROOT + task.url);
						}else{
							task.www = new WWW(STREAMING_ROOT + task.url);
						}
					}
					break;
				// Resources tasks get no WWW here.
				case E_FILE_ROOTTYPE.RESOURCES :
					break;
				case E_FILE_ROOTTYPE.PERSISTENT :
					Logger.Log("execute download persistent");
					if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer){
						task.www = new WWW(PREFIX + PERSISTENT_ROOT + task.url);
					}else{
						task.www = new WWW(PREFIX + PERSISTENT_ROOT + task.url);
					}
					break;
				case E_FILE_ROOTTYPE.WEB :
					// The web root also receives the area id.
					task.www = new WWW(WEB_URL + task.url + "?areaid=" + m_areaId + "&ver=" + ver);
					break;
				case E_FILE_ROOTTYPE.APK :
					task.www = new WWW(task.url + "?ver=" + ver);
					break;
				// Notice, activity and picture lists share NOTICE_URL and differ by nType 3, 2 and
				// 1, filtered by the current server group.
				case E_FILE_ROOTTYPE.NOTICE :
					Logger.Log("execute download notice:" + NOTICE_URL + "?groupId=" + m_serverGroupId + "&nType=3&ver=" + ver);
					task.www = new WWW(NOTICE_URL + "?groupId=" + m_serverGroupId + "&nType=3&ver=" + ver);
					break;
				case E_FILE_ROOTTYPE.ACTIVITY :
					Logger.Log("execute download notice:" + NOTICE_URL + "?groupId=" + m_serverGroupId + "&nType=2&ver=" + ver);
					task.www = new WWW(NOTICE_URL + "?groupId=" + m_serverGroupId + "&nType=2&ver=" + ver);
					break;
				case E_FILE_ROOTTYPE.PICTURE :
					Logger.Log("execute download notice:" + NOTICE_URL + "?groupId=" + m_serverGroupId + "&nType=1&ver=" + ver);
					task.www = new WWW(NOTICE_URL + "?groupId=" + m_serverGroupId + "&nType=1&ver=" + ver);
					break;
				default:
					break;
			}
		}
		Logger.Log("execute download url:" + task.url);
		if(isAdd){
			m_loadingList.Add(task);
		}
	}

	/// <summary>
	/// The callback is not used; the message box's OK button quits the application.
	/// </summary>
	private void retryParseVersionFile(System.Action<object> callback){
		ComponentSingleton<MSGBoxUI>.Ins.CreateMsgBox(MSGBoxUI.MSGTYPE.ONLY_OK, GUIHelper.ParseStringTable(1050155));
		ComponentSingleton<MSGBoxUI>.Ins.delegateOnOK = () => {
			Application.Quit();
		};
	}
	
	/// <summary>
	/// Parses the text version file. Records are split by LINE_SEP and fields by PARAM_SEP: the
	/// version first, then triples of file, type number and description. Example: a record of 105,
	/// a.ab, 8, main names version 105 with bundle a.ab of type ASSETBUNDLE_SAVE. Records are read
	/// until the first one that is not newer than the stored version, so the file must list the
	/// newest first.
	/// </summary>
	private void versionLoaded(DownloadTask task){
		string content = task.www.text;
		
		string[] lines = null;
		string lineSep = LINE_SEP;
		if(string.IsNullOrEmpty(lineSep)){
			lineSep = LINE_SEP;
			Logger.LogError("line_sep is null");
		}
		try{
			lines = content.Split(new string[]{lineSep}, StringSplitOptions.None);
		}catch(Exception err){
			Logger.LogError(err.Message + " failstr:" + content + " sep:" + lineSep + " op:" + StringSplitOptions.None);
			retryParseVersionFile(task.callback);
			return;
		}
		Logger.Log("strlen:" + lines.Length);
		for(int i = 0; i < lines.Length; i ++){
			Logger.Log(lines[i]);
		}
		int latestVer = 0;
		int prevVer = PlayerPrefs.GetInt(E_LOCAL_DATA.ver.ToString());
		m_latestVer = prevVer;
		Logger.Log("latestVer :" + latestVer);
		// The head removed here is this version task; Update returns without calling loadedCheck
		// for it.
		if(m_loadingList == null){
			Logger.Log("versionLoaded loadingList is null");
			m_loadingList = new List<DownloadTask>();
		}
		if(m_loadingList.Count > 0){
			m_loadingList.RemoveAt(0);
		}

		m_alwaysRemote = false;
		
		string[] paramList;
		
		E_LOADTYPE type;
		string file;
		
		bool hasConfigUpdate = false;
		bool hasReactUpdate = false;
		bool hasChannelCfgUpdate = false;
		string paramSep = PARAM_SEP;
		if(string.IsNullOrEmpty(paramSep)){
			paramSep = PARAM_SEP;
			Logger.LogError("param_sep is null");
		}
		string[] splitArr = new string[]{paramSep};
		for(int i = 0, imax = lines.Length; i < imax; i ++){
			try{
				paramList = lines[i].Split(splitArr, StringSplitOptions.None);
			}catch(Exception err){
				Logger.LogError(err.Message + " failstr:" + lines[i] + " paramSplit:" + paramSep);
				retryParseVersionFile(task.callback);
				return;
			}
			if(string.IsNullOrEmpty(paramList[0])){
				continue;
			}
			latestVer = int.Parse(paramList[0]);
            // The first record gives the version to store, and only when it is above BASE_VERSION.
            if(i == 0){
                if(latestVer > BASE_VERSION){
                    m_latestVer = latestVer;
                }
				if(m_taskPack != null){
    				m_taskPack.packVersion = latestVer;
				}
            }
			if(latestVer > prevVer){
				// Fields after the version come in threes, hence the step of 3.
				for(int j = 1, jmax = paramList.Length; j < jmax; j+= 3){
					if(string.IsNullOrEmpty(paramList[j])){
						continue;
					}
					
					Logger.Log("j:" + j);
					Logger.Log(paramList[j]);
					Logger.Log(paramList[j + 1]);
					Logger.Log(paramList[j + 2]);
					
					type = (E_LOADTYPE)int.Parse(paramList[j + 1]);
					file = paramList[j];
                    // A file named new and server list entries are not downloaded through the
                    // pack.
                    if(file == "new"){
                        continue;
                    }
                    if(type == E_LOADTYPE.SERVER_LIST){
                        continue;
                    }
                    if(type == E_LOADTYPE.CFG_ZIP){
                        hasConfigUpdate = true;
                    }
					if(type == E_LOADTYPE.CHANNEL_CFG){
						hasChannelCfgUpdate = true;
					}
					if(type == E_LOADTYPE.REACTOR_ZIP){
						hasReactUpdate = true;
					}else if(type == E_LOADTYPE.ASSETBUNDLE_SAVE
					         || type == E_LOADTYPE.ASSETBUNDLE_EXTRACT
					         || type == E_LOADTYPE.SCENE_LEVEL){
						// All bundle and scene types are saved the same way, from the remote host
						// under the device folder.
						addToPack(getDeviceFolder() + file, E_LOADTYPE.ASSETBUNDLE_SAVE, paramList[j+2], null, null, true);
					}else if(type == E_LOADTYPE.REACT_FILE){
						addToPack(getDeviceFolder() + file, E_LOADTYPE.REACT_FILE, paramList[j+2], null, null, true);
					}
				}
			}else{
				break;
			}
		}
		// The config zip is always queued: forced remote when the version file lists it, otherwise
		// resolved locally.
		if(hasConfigUpdate){
			addToPack(CONFIG_NAME, E_LOADTYPE.CFG_ZIP, string.Empty, null, null, true);
		}else{
			addToPack(CONFIG_NAME, E_LOADTYPE.CFG_ZIP, string.Empty, null, null, false);
		}
		if(hasReactUpdate){
			addToPack(getDeviceFolder() +  "reactables.zip", E_LOADTYPE.REACTOR_ZIP, string.Empty, null, null, true);
		}else if(m_isNewInstalled == false || randomCheckReactables() == false){
			addToPack(getDeviceFolder() +  "reactables.zip", E_LOADTYPE.REACTOR_ZIP, string.Empty, null, null, false);
		}
        // The web server list and the APK update list are fetched on every start.
        addToPack("Serverlist", E_LOADTYPE.SERVER_LIST_WEB, string.Empty, null, null, true);
		addToPack(UPDATE_APK_CFG, E_LOADTYPE.APK_UPDATE_CFG, string.Empty, null, null, true);

		
		loadFirstNotice();
		
		// Cleared only after addToPack has used it above to choose the config zip and reactables
		// sources.
		m_isNewInstalled = false;
		
		Logger.Log("ver parsed");
		// The version task is already out of the loading list, so updateList may run from
		// loadPackNow.
		m_updateLoadMark = false;
		// The new version is stored once the pack of its files has arrived.
		loadPackNow(delegate(object param){
			preloadComplete();
			genVersionString();
			if(task.callback != null){
				task.callback(param);
			}
		});

		// Called now for the stored version, and again after preloadComplete for the new one.
		genVersionString();
		task.www.Dispose();
	}

    /// <summary>
    /// Turns the failed web request into a request for SERVERLIST_NAME on RES_URL with the plain
    /// server list type.
    /// </summary>
    private void changeServerListWebToCDN(DownloadTask dt){
        dt.url = SERVERLIST_NAME;
        dt.rtype = E_FILE_ROOTTYPE.REMOTE;
        dt.type = E_LOADTYPE.SERVER_LIST;
        dt.md5 = null;
    }

	private void loadFirstNotice(){
		string notiPath = getNoticeNotiPath();
		
		addToPack(notiPath, E_LOADTYPE.NOTICE, string.Empty, null, null, true);
	}

	/// <summary>
	/// The result of the switch is replaced right after it by m_platformStr, and the system folder
	/// is always android. With platform p and server id s, the path is
	/// p//AllNoti/android/s/NoticeBoard.txt, because an extra slash is added after the folder.
	/// </summary>
	private string getNoticeNotiPath(){
		string platformFolder = string.Empty;
		Logger.Log("loadFirstNotice platform:" + GameInfo.Instance().PlatformType.ToString());
		EPlatformType etype = GameInfo.Instance().PlatformType;
		switch (etype) {
		case	EPlatformType.E_PT_TX_MQQ:{
				platformFolder = "qq/";
				break;
		}
		case	EPlatformType.E_PT_TX_WX:{
				platformFolder = "weixin/";
				break;
		}
		case	EPlatformType.E_PT_NULL:{
				platformFolder = m_platformStr + "/";
				break;
		}
		case	EPlatformType.E_PT_VIETNAM:{
				platformFolder = "vietnam_sg94/";
				break;
		}
		case EPlatformType.E_PT_XIAOMI:{
			platformFolder = "xiaomi/";
			break;
		}
		default:{
			platformFolder = etype.ToString() + "/";
			break;
		}
		}
		platformFolder = m_platformStr + "/";
		string sysFolder = string.Empty;
		sysFolder = "android/";
		string platformServerPath = platformFolder + "/" + NOTI_PATH + sysFolder + m_serverIdStr + "/";
		
		return platformServerPath + "NoticeBoard.txt";
	}

	/// <summary>
	/// Parses a JSON array of objects with ver, file, type, desc and an optional md5. Unlike the
	/// text format, entries may come in any order: every entry newer than the stored version is
	/// queued, and the highest version becomes m_latestVer. The pack is started with task.callback
	/// directly, so preloadComplete is not called on this path.
	/// </summary>
	private void versionLoadedJson(DownloadTask task){
		string content = task.www.text;
		Logger.Log("versionLoadedJson:" + content);
		ArrayList lines = JsonSerializer.Decode(content) as ArrayList;
		// An unreadable file pauses the queue behind a dialog whose two buttons both retry the
		// same task.
		if(lines == null){
			Logger.LogError("version error json:" + content);
			m_isTimeout = true;
			Helper.ShowMsgWithOkAndCancelDirect(GUIHelper.ParseStringTable(1050156), delayLoadRetry, delayLoadRetry);
			return;
		}
		if(m_loadingList == null){
			Logger.Log("versionLoaded loadingList is null");
			m_loadingList = new List<DownloadTask>();
		}
		if(m_loadingList.Count > 0){
			m_loadingList.RemoveAt(0);
		}
		
		
		string file;
		int latestVer = 0;
		int prevVer = PlayerPrefs.GetInt(E_LOCAL_DATA.ver.ToString());
		Logger.Log("latestVer :" + latestVer);
		m_alwaysRemote = false;
		
		bool hasConfigUpdate = false;
		bool hasReactUpdate = false;
		string md5Val = null;
		string configMd5 = null;
		string reactMd5 = null;
		List<string> prevNeedUpdateList = new List<string>();
		Hashtable item = null;
		// Starts both the running maximum and m_latestVer at the stored version.
		int imax = m_latestVer = prevVer;
		for(int i = 0; i < lines.Count; i ++){
			item = lines[i] as Hashtable;
			if(item == null){
				continue;
			}
			latestVer = int.Parse(item["ver"].ToString());
			if(latestVer > imax){
				m_latestVer = latestVer;
				if(m_taskPack != null){
					m_taskPack.packVersion = latestVer;
				}
				imax = latestVer;
			}
			if(latestVer > prevVer){
				file = item["file"].ToString();
				E_LOADTYPE type = (E_LOADTYPE)int.Parse(item["type"].ToString());
				string desc = item["desc"].ToString();
				string md5 = null;
				if(item.ContainsKey("md5") == true){
					md5 = item["md5"].ToString();
				}

				if(string.IsNullOrEmpty(file)){
					continue;
				}
				
				if(file == "new"){
					continue;
				}
				if(type == E_LOADTYPE.SERVER_LIST){
					continue;
				}
				if(type == E_LOADTYPE.CFG_ZIP){
					hasConfigUpdate = true;
					configMd5 = md5;
				}
				if(type == E_LOADTYPE.REACTOR_ZIP){
					hasReactUpdate = true;
					reactMd5 = md5;
				}else if(type == E_LOADTYPE.ASSETBUNDLE_SAVE
				         || type == E_LOADTYPE.ASSETBUNDLE_EXTRACT
				         || type == E_LOADTYPE.SCENE_LEVEL){
					file = getDeviceFolder() + file;
					addToPack(file, type, desc, md5, null, true);
				}else if(type == E_LOADTYPE.REACT_FILE){
					file = getDeviceFolder() + file;
					addToPack(file, type, desc, md5, null, true);
				}
				
			}
		}
		if(hasConfigUpdate){
			addToPack(CONFIG_NAME, E_LOADTYPE.CFG_ZIP, string.Empty, configMd5, null, true);
		}else{
			addToPack(CONFIG_NAME, E_LOADTYPE.CFG_ZIP, string.Empty, configMd5, null, false);
		}
		if(hasReactUpdate){
			addToPack(getDeviceFolder() + "reactables.zip", E_LOADTYPE.REACTOR_ZIP, string.Empty, reactMd5, null, true);
		}else if(m_isNewInstalled == false || randomCheckReactables() == false){
			addToPack(getDeviceFolder() + "reactables.zip", E_LOADTYPE.REACTOR_ZIP, string.Empty, reactMd5, null, false);
		}
		addToPack("Serverlist", E_LOADTYPE.SERVER_LIST_WEB, string.Empty, null, null, true);
		addToPack(UPDATE_APK_CFG, E_LOADTYPE.APK_UPDATE_CFG, string.Empty, null, null, true);
		
		loadFirstNotice();
		
		m_isNewInstalled = false;
		m_updateLoadMark = false;
		Logger.Log("ver parsed");
		loadPackNow(task.callback);
		
		genVersionString();
		task.www.Dispose();
	}

	public void preloadComplete(){
		PlayerPrefs.SetInt(E_LOCAL_DATA.ver.ToString(), m_latestVer);
	}

	/// <summary>
	/// Finds the server by its index field; with no match, the loop leaves cfg on the last entry.
	/// It then builds the notice and activity folders from that server's notice and activity names,
	/// and the pictures folder from the platform alone.
	/// </summary>
	private void checkNotiPath(int serverIdx){
		int len = m_serverList.Length;
		ServerListItemConfig cfg = null;
		for(int i = 0; i < len; i ++){
			cfg = m_serverList[i];
			if(cfg != null){
                if(cfg.index == serverIdx){
					break;
				}
			}
		}
		if(cfg == null){
			cfg = m_serverList[len - 1];
		}
		m_serverGroupId = cfg.srvGroupID;

        string platformFolder = string.Empty;
        Logger.Log("checkNotiPath platform:" + GameInfo.Instance().PlatformType.ToString());
        EPlatformType etype = GameInfo.Instance().PlatformType;
        switch (etype) {
        case	EPlatformType.E_PT_TX_MQQ:{
                platformFolder = "qq/";
                break;
            }
        case	EPlatformType.E_PT_TX_WX:{
                platformFolder = "weixin/";
                break;
            }
        case	EPlatformType.E_PT_NULL:{
                platformFolder = m_platformStr + "/";
                break;
            }
        case	EPlatformType.E_PT_VIETNAM:{
                platformFolder = "vietnam_sg94/";
                break;
            }
        case EPlatformType.E_PT_XIAOMI:{
                platformFolder = "xiaomi/";
                break;
            }
        default:{
                platformFolder = etype.ToString() + "/";
                break;
            }
        }
        platformFolder = m_platformStr + "/";
        string sysFolder = string.Empty;
            sysFolder = "android/";
        m_notiPath = platformFolder + NOTI_PATH + sysFolder + cfg.notice + "/";
        m_activityPath = platformFolder + NOTI_PATH + sysFolder + cfg.activity + "/";
        m_activityPicPath = platformFolder + "pictures/";
	}
	
	public void loadNoticeFile(int serverIdx, System.Action<object> callback){
		checkNotiPath(serverIdx);
		addToPack(m_notiPath + "NoticeBoard.txt", E_LOADTYPE.NOTICE, string.Empty, null, null, true);
		loadPackNow(callback);
	}

	/// <summary>
	/// Only queues the two files; a later loadPackNow starts them.
	/// </summary>
	public void loadActivityFile(int serverIdx){
		checkNotiPath(serverIdx);
		addToPack(m_activityPath + "Activity.txt", E_LOADTYPE.ACTIVITY, string.Empty, null, null, true);
		addToPack(m_activityPath + "PictureNoticeBoard.txt", E_LOADTYPE.ACTIVITY_PIC, string.Empty, null, null, true);
	}

	public string ActivityPicPath{
		get{
			return m_activityPicPath;
		}
	}
	
	/// <summary>
	/// Runs from Awake, so that a new or upgraded install starts without saved bundles or a saved
	/// config zip.
	/// </summary>
	public void checkNewInstallProcess(){
		Logger.Log("checkNewInstallProcess newInstall:" + m_isNewInstalled.ToString());
        if(m_isNewInstalled){
            cleanSpecificDir(SAVE_ROOT + "Assetbundles/");
            if(File.Exists(SAVE_ROOT + CONFIG_NAME)){
                Logger.Log("remove old configs_e.zip");
                File.Delete(SAVE_ROOT + CONFIG_NAME);
            }
        }
	}

	private void saveUpdateToPref(string url, bool isRemove = false){
	}
	
	/// <summary>
	/// Splits the stored list on the comma in UPDATE_SEP.
	/// </summary>
	private string[] loadUpdateFromPref(){
		string pref = PlayerPrefs.GetString(E_LOCAL_DATA.needupdate_list.ToString());
		if(pref != null){
			string[] arr = pref.Split(UPDATE_SEP, StringSplitOptions.None);
			return arr;
		}
		return null;
	}
	
	/// <summary>
	/// fileMd5Check returns true when no md5 is required or the bytes match. A mismatch with
	/// retries left downloads again. Once retries are used up, a remote download falls back to the
	/// packaged streaming copy with the md5 check dropped. Accepted bytes are saved under SAVE_ROOT
	/// and decrypted.
	/// </summary>
	private void gameConfigLoaded(DownloadTask task){
		Logger.Log("gameConfigLoaded");
		bool needRetry = fileMd5Check(task.md5, SAVE_ROOT + task.url, task.www.bytes);
		if(needRetry == false && m_retry > 0){
			task.www.Dispose();
			m_jumpLoadCheck = true;
			m_isTimeout = true;
			loadFailedRetry();
			m_retry --;
			Logger.LogError("Gameconfig md5 verify failed!!!");
			return;
		}
		//读取本地无需检查
		if(task.md5 != null && needRetry == false && task.rtype == E_FILE_ROOTTYPE.REMOTE){
			task.rtype = E_FILE_ROOTTYPE.STREAMING;
			task.md5 = null;
			m_jumpLoadCheck = true;
			m_isTimeout = true;
			loadFailedRetry();
			m_retry --;
			return;
		}
		m_retry = MAX_RETRY;
		saveBytesToLocal(task.www.bytes, task.url);
		decryptoZip(task.www.bytes, null, true);
		
		task.www.Dispose();
	}
	
	/// <summary>
	/// Uses the same retry and fallback as gameConfigLoaded. Accepted bytes are saved and unpacked
	/// at once into Reactables under the device folder.
	/// </summary>
	private void reactorConfigLoaded(DownloadTask task){
		Logger.Log("reactorZipLoaded");
		bool needMD5Check = fileMd5Check(task.md5, SAVE_ROOT + getDeviceFolder() + task.url, task.www.bytes);
		if(needMD5Check == false && m_retry > 0){
			task.www.Dispose();
			m_jumpLoadCheck = true;
			m_isTimeout = true;
			loadFailedRetry();
			m_retry --;
			Logger.LogError("ReactorZip md5 verify failed!!!");
			return;
		}
		//读取本地无需检查
		if(task.md5 != null && needMD5Check == false && task.rtype == E_FILE_ROOTTYPE.REMOTE){
			task.rtype = E_FILE_ROOTTYPE.STREAMING;
			task.md5 = null;
			m_jumpLoadCheck = true;
			m_isTimeout = true;
			loadFailedRetry();
			m_retry --;
			return;
		}
		m_retry = MAX_RETRY;
		saveBytesToLocal(task.www.bytes, task.url);
		UnzipFile(SAVE_ROOT + task.url, getDeviceFolder() + "Reactables");
		
		task.www.Dispose();
	}

	private void reactSingleFileLoaded(DownloadTask task){
		saveBytesToLocal(task.www.bytes, task.url);
		task.www.Dispose();
	}
	
	/// <summary>
	/// Reads a saved bundle into memory, loads all its objects and unloads the bundle while keeping
	/// them. Returns the first object when it is a ScriptableObject, else the second cast to one;
	/// returns null when the file cannot be opened or the bundle is empty.
	/// </summary>
	public ScriptableObject getScriptableAsset(string file){
		string url = file.Replace('\\', '/');
		FileStream fs = null;
		try{
			fs = File.OpenRead(SAVE_ROOT + url);
		}catch(Exception exc){
			Logger.LogError(exc.ToString());
		}
		if(fs == null){
			return null;
		}
		Logger.Log("");
		byte[] buff = new byte[BUFF_SIZE];
		MemoryStream ms = new MemoryStream();
		int size = 0;
		while(true){
			size = fs.Read(buff, 0, BUFF_SIZE);
			if(size > 0){
				ms.Write(buff, 0, size);
			}else{
				break;
			}
		}
		byte[] bytes = ms.GetBuffer();

		AssetBundle abnew = AssetBundle.CreateFromMemoryImmediate(bytes);
		ms.Close();
		fs.Close();
		UnityEngine.Object[] objs =  abnew.LoadAll();
		abnew.Unload(false);
		if(objs.Length > 0){
			if(objs[0] is ScriptableObject){
				return objs[0] as ScriptableObject;
			}else{
				return objs[1] as ScriptableObject;
			}
		}else{
			return null;
		}
	}

	/// <summary>
	/// Loads every object of a saved bundle under the device folder and leaves the bundle loaded;
	/// returns false only when the file cannot be opened.
	/// </summary>
	public bool getSceneAsset(string file){
		string url = file.Replace('\\', '/');
		FileStream fs = null;
		string path = SAVE_ROOT + getDeviceFolder() + url;
		try{
			fs = File.OpenRead(path);
		}catch(Exception exc){
			Logger.LogError(exc.ToString());
		}
		if(fs == null){
			return false;
		}
		Logger.Log("");
		byte[] buff = new byte[BUFF_SIZE];
		MemoryStream ms = new MemoryStream();
		int size = 0;
		while(true){
			size = fs.Read(buff, 0, BUFF_SIZE);
			if(size > 0){
				ms.Write(buff, 0, size);
			}else{
				break;
			}
		}
		byte[] bytes = ms.GetBuffer();
		
		ms.Close();
		fs.Close();
		AssetBundle ab = AssetBundle.CreateFromMemoryImmediate(bytes);
		UnityEngine.Object[] objs =  ab.LoadAll();
		return true;
	}
	
	/// <summary>
	/// Keeps the raw bytes for NoticeCache.
	/// </summary>
	private void noticeLoaded(DownloadTask task){
		string content = task.www.text;
		Logger.Log("notice:" + content);
		m_noticeCache = task.www.bytes;
		task.www.Dispose();
	}

	public byte[] NoticeCache{
		get{
			return m_noticeCache;
		}
	}

	public byte[] ActivityCache{
		get{
			return m_activityCache;
		}
	}
	public byte[] ActivityPicCache{
		get{
			return m_activityPicCache;
		}
	}

	private void activityLoaded(DownloadTask task){
		string content = task.www.text;
		m_activityCache = task.www.bytes;
		Logger.Log("noticeStr:" + content);
		task.www.Dispose();
	}

	private void activityPicLoaded(DownloadTask task){
		string content = task.www.text;
		m_activityPicCache = task.www.bytes;
		Logger.Log("activityPicStr:" + content);
		task.www.Dispose();
	}
	
	/// <summary>
	/// Expects JSON with shutdown and notice. A shutdown of 1 shows the notice and ends the startup
	/// chain. Any other value, a failed request or unreadable content cancels all queued work and
	/// loads the version file with the same callback.
	/// </summary>
	private void shutdownNoticeLoaded(DownloadTask task){
		if(task.www != null && string.IsNullOrEmpty(task.www.error)){
			string content = task.www.text;
			Logger.Log("shutdownNoticeStr:" + content);
			task.www.Dispose();
			if(content != null){
				object resObj = JsonSerializer.Decode(content);
				if(resObj != null){
					Hashtable resData = resObj as Hashtable;
					if(resData != null){
						int show = int.Parse(resData["shutdown"].ToString());
						string notice = resData["notice"].ToString();
						if(show == 1){
							Helper.ShowMsgBoxDirectly(notice, null);
							return;
						}
					}
				}
			}
		}
		cancelDownload();
		loadVersion(task.callback);
	}
	
	private void serverListLoaded(DownloadTask task){
	}

	public int RecommendIndex{
		get{
			return m_recommendIdx;
		}
	}
	
	/// <summary>
	/// Builds m_serverList from a JSON array of server objects. index, name, ip, port, notice and
	/// activity are required; the rest are optional. Content that is not an array leaves the list
	/// unchanged and does not call the callback.
	/// </summary>
	private void serverListLoadedNew(DownloadTask task){
		string content = task.www.text;
		Logger.Log("serverlist:" + content + " areaId:" + m_areaId);
		
		ArrayList arrayList = JsonSerializer.Decode(content) as ArrayList;
		if(arrayList != null){
			int listLen = arrayList.Count;
            // An empty web list falls back to the CDN list, queued in the open pack. The callback
            // runs now with null, and again when that list arrives.
            if(task.type == E_LOADTYPE.SERVER_LIST_WEB && listLen == 0){
                addToPack(SERVERLIST_NAME, E_LOADTYPE.SERVER_LIST, string.Empty, null, task.callback, true);
                if(task.callback != null){
                    task.callback(null);
                }
                return;
            }
			m_serverList = new ServerListItemConfig[listLen];
			Hashtable item = null;
			ServerListItemConfig configItem = null;
			// Random 0 or 1, drawn once per list. With 0, every server that has ip2 uses its
			// second address, port and domain.
			int ipIdx = UnityEngine.Random.Range(0, 2);
			int port = 0;
			bool isDomain = false;
			for(int i = 0; i < listLen; i ++){
				item = arrayList[i] as Hashtable;
				isDomain = false;
				configItem = new ServerListItemConfig();
				configItem.index = int.Parse(item["index"].ToString());
				configItem.name = item["name"].ToString();
				string domain = null;
				if(item.ContainsKey("domain") == true){
					domain = item["domain"].ToString();
					if(string.IsNullOrEmpty(domain) == false && domain != "0"){
						isDomain = true;
						configItem.domain = domain;
					}
				}   
				configItem.ip = item["ip"].ToString();
				configItem.port = int.Parse(item["port"].ToString());
				if(item.ContainsKey("groupid") == true){
					configItem.srvGroupID = int.Parse(item["groupid"].ToString());
				}
				if(item.ContainsKey("state") == true){
					configItem.state = item["state"].ToString();
				}else{
					configItem.state = "hot";
				}
				if(item.ContainsKey("ip2") == true){
					string ip2 = item["ip2"].ToString();
					if(string.IsNullOrEmpty(ip2) == false && ipIdx == 0 && ip2 != "0"){
						isDomain = false;
						if(item.ContainsKey("domain2") == true){
						    domain = item["domain2"].ToString();
                            if(string.IsNullOrEmpty(domain) == false && domain != "0"){
                                isDomain = true;
                                configItem.domain = domain;
                            }
						}
						configItem.ip = item["ip2"].ToString();
						configItem.port = int.Parse(item["port2"].ToString());
					}
				}
				// Each item that has res_url replaces RES_URL, so the last such item wins.
				if(item.ContainsKey("res_url") == true){
					RES_URL = item["res_url"].ToString();
				}
				configItem.notice = item["notice"].ToString();
				configItem.activity = item["activity"].ToString();
				if(item.ContainsKey("roomID") == true)
				{
					configItem.roomID = long.Parse(item["roomID"].ToString());
				}
				// The last item with a positive recommend value sets the recommended index.
				if(item.ContainsKey("recommend") == true){
					int.TryParse(item["recommend"].ToString(),out configItem.recommend);
					if(configItem.recommend > 0){
						if( configItem.recommend >= 1){
							m_recommendIdx = configItem.index;
						}
						else{
							m_recommendIdx =  0 ;
						}
					}

				}
				if(item.ContainsKey("state_flag") == true){
					// A state_flag of 0 marks the server as under maintenance.
					configItem.isMaintain = item["state_flag"].ToString() == "0";
				}

				m_serverList[i] = configItem;
			}
			if(listLen > 0){
				// The stored server id is one-based. Ids of 0 or below, or equal to or above the
				// list length, pick the last server. Example with 3 servers: 2 picks
				// m_serverList[1], while 0 and 3 pick m_serverList[2].
				int localServerId = PlayerPrefs.GetInt(E_LOCAL_DATA.server_idx.ToString());
				if(localServerId <= 0 || localServerId >= m_serverList.Length){
					localServerId = m_serverList.Length - 1;
					configItem = m_serverList[localServerId];
				}else{
					configItem = m_serverList[localServerId - 1];
				}
				m_serverIdStr = configItem.notice;
				m_serverGroupId = configItem.srvGroupID;
                DownloadTask dt = null;
                // The notice queued by the version parse was built with the old server id, so its
                // url is rebuilt for the selected server.
                for(int i = 0; i < m_waitingList.Count; i ++){
                    dt = m_waitingList[i];
                    if(dt.type == E_LOADTYPE.NOTICE){
                        string notiPath = getNoticeNotiPath();
                        dt.url = notiPath;
                        if(NOTICE_URL != null){
                            dt.rtype = E_FILE_ROOTTYPE.NOTICE;
                        }
                        break;
                    }
                }
			}
			if(task.callback != null){
				task.callback(null);
			}
		}
		
	}
	
	/// <summary>
	/// Loads all objects from the scene bundle and calls back with null. Only the first scene url
	/// is recorded, when the list is created.
	/// </summary>
	private void sceneLoaded(DownloadTask task){
		if(m_loadedSceneList == null){
			m_loadedSceneList = new List<string>();
			m_loadedSceneList.Add(task.url);
		}
		Logger.Log("sceneLoaded url:" + task.url);
		AssetBundle ab = task.www.assetBundle;
		UnityEngine.Object[] objs = ab.LoadAll();
		if(task.callback != null){
			task.callback(null);
		}
	}
	
	/// <summary>
	/// Zips are unpacked into the persistent data root and then deleted.
	/// </summary>
	private void luaLoaded(DownloadTask task, bool isZip){
		byte[] bytes = task.www.bytes;
		saveBytesToLocal(bytes, task.url);
		if(isZip){
			UnzipFile(SAVE_ROOT + task.url, string.Empty);
			File.Delete(SAVE_ROOT + task.url);
		}
		task.www.Dispose();
	}
	
	private void resLoaded(DownloadTask task){
		byte[] bytes = task.www.bytes;
		saveBytesToLocal(bytes, task.url);
		task.www.Dispose();
	}
	
	/// <summary>
	/// Full-url pictures are saved under reurl, or not at all when there is none; the callback
	/// receives the decoded texture.
	/// </summary>
	private void picLoaded(DownloadTask task){
		if(task.isFullUrl == false){
			saveBytesToLocal(task.www.bytes, task.url);
		}else{
			if(task.reurl != null ){
				saveBytesToLocal(task.www.bytes, task.reurl);
			}
		}
		
		if(task.callback != null){
			Texture2D tex = task.www.texture;
			task.callback(tex);
		}
		task.www.Dispose();
	}
	
	/// <summary>
	/// After a failed md5 check a retry is already scheduled, so nothing is saved and the task
	/// stays at the head.
	/// </summary>
	private void assetBundleLoaded(DownloadTask task){
		if(checkMd5AndRetry(task) == false){
			Logger.LogError("ab md5 check failed :" + task.url + " needMd5:" + task.md5);
			return;
		}
		saveBytesToLocal(task.www.bytes, task.url);
		task.www.Dispose();
	}

	/// <summary>
	/// Picks the entry whose id equals m_channelId, ignoring 0; a later match replaces an earlier
	/// one. A jump value of 1 sets m_updateDlOrJump to false. checkApkVersion uses these values.
	/// </summary>
	private void apkUpdateCfgLoaded(DownloadTask task){
		string content = task.www.text;
		Logger.Log("apk cfg:" + content);
		ArrayList lines = JsonSerializer.Decode(content) as ArrayList;
		if(lines == null){
			Logger.Log("apkUpdateCfg error");
			Logger.LogError("apkcfg:" + content);
			// m_jumpLoadCheck keeps this task at the head, and both dialog buttons retry it.
			m_jumpLoadCheck = true;
			m_isTimeout = true;
			Helper.ShowMsgWithOkAndCancelDirect(GUIHelper.ParseStringTable(1050157), delayLoadRetry, delayLoadRetry);
			return;
		}
		int len = lines.Count;
		Hashtable item = null;
		string idStr = null;

		for(int i = 0; i < len; i ++){
			item = lines[i] as Hashtable;
			idStr = item["id"].ToString();
			
			if(string.IsNullOrEmpty(idStr) == false && idStr != "0" && idStr == m_channelId){
				m_updateApkMD5 = item["md5"].ToString();
				m_updateUrl = item["url"].ToString();
				m_updateFileName = item["filename"].ToString();
				int.TryParse(item["size"].ToString(), out m_updateApkSize);
				int.TryParse(item["base_ver"].ToString(), out m_updateBaseVer);
				int.TryParse(item["size"].ToString(), out m_updateApkSize);
				m_updateDlOrJump = item["jump"].ToString() != "1";
				
			}
		}
	}

	/// <summary>
	/// Finds this channel's entry by ch_id and switches every host, file name and area to it, then
	/// passes the paths to BackgroundLoadManager. A nonzero GameInfo.CHANNEL_ID overrides the
	/// configured channel. The shutdown notice is loaded next even when no entry matches.
	/// </summary>
	private void channelCfgLoaded(DownloadTask task){
		string content = task.www.text;
		Logger.Log("channel cfg:" + content);
		ArrayList lines = JsonSerializer.Decode(content) as ArrayList;
		if(lines == null){
			Logger.LogError("channel cfg loaded Error cfg:" + content);
			Helper.ShowMsgWithOkAndCancelDirect(GUIHelper.ParseStringTable(1050158), delegate{
				loadChannelData(task.callback);
			}, delegate {
				loadChannelData(task.callback);
			});
			return;
		}
		Logger.Log("m_channelId:" + m_channelId);
		int len = lines.Count;
		Hashtable item = null;
		string idStr = null;
		if(GameInfo.CHANNEL_ID > 0){
			m_channelId = GameInfo.CHANNEL_ID.ToString();
		}
		for(int i = 0; i < len; i ++){
			item = lines[i] as Hashtable;
			if(item != null){
				idStr = item["ch_id"].ToString();
				
				if(idStr == m_channelId){
					RES_URL = item["asset"].ToString();
					RES_URL_CH1 = RES_URL;
					if(item.ContainsKey("asset2")){
						RES_URL_CH2 = item["asset2"].ToString();
						// asset2 values shorter than 10 characters count as absent, which leaves a
						// single host.
						if(string.IsNullOrEmpty(RES_URL_CH2) || RES_URL_CH2.Length < 10){
							RES_URL_CH2 = null;
						}
					}else{
						RES_URL_CH2 = null;
					}
					WEB_URL = item["web"].ToString();
					if(item.ContainsKey("notice")){
						NOTICE_URL = item["notice"].ToString();
					}else{
						NOTICE_URL = null;
					}
					SERVERLIST_NAME = item["svr"].ToString();
					VERSION_NAME = item["ver"].ToString();
					m_areaId = item["area"].ToString();
					m_platformStr = item["platform"].ToString();
                    if(item.ContainsKey("cfg_name")){
                        CONFIG_NAME = item["cfg_name"].ToString();
                    }
					BackgroundLoadManager.Instance().setPath(SavePath, StreamingPath, RemotePath);
					break;
				}
			}
		}
		
		loadShutdownNotice(task.callback);
	}

	public bool checkIsNoticeUrlNull(){
		return NOTICE_URL == null;
	}

	/// <summary>
	/// Object names are stored in lower case, so objName must be lower case to match.
	/// </summary>
	public UnityEngine.Object getCachedAssetByUrl(string url, string objName){
		Dictionary<string, UnityEngine.Object> dict;
		if(m_loadedCacheAssets != null && m_loadedCacheAssets.TryGetValue(url, out dict)){
			UnityEngine.Object obj = null;
			if(dict.TryGetValue(objName, out obj)){
				return obj;
			}
		}
		return null;
	}
	
	public void removeCachedAssetByUrl(string url){
		if(m_loadedCacheAssets != null && m_loadedCacheAssets.ContainsKey(url)){
			m_loadedCacheAssets.Remove(url);
			clear();
		}
	}

	public void addAssetToLog(string[] assetList){
		Logger.Log("addAssetToLog~~~");
		int len = assetList != null ? assetList.Length : 0;
		string asset = null;
		if(m_enterSceneDLLog == null){
			m_enterSceneDLLog = new List<string>();
		}
		for(int i = 0; i < len; i++){
			asset = assetList[i];
			m_enterSceneDLLog.Add(asset);
		}
	}

	/// <summary>
	/// Drops every logged url from the cache, empties the log and resets the progress counters.
	/// </summary>
	public void removeLoggedCachedAssets(){
		Logger.Log("removeLoggedCachedAssets~~~");
		int len = m_enterSceneDLLog != null ? m_enterSceneDLLog.Count : 0;
		string asset = null;
		for(int i = 0; i < len; i++){
			asset = m_enterSceneDLLog[i];
			if(m_loadedCacheAssets.ContainsKey(asset)){
				m_loadedCacheAssets.Remove(asset);
			}
		}
		if(m_enterSceneDLLog != null){
			m_enterSceneDLLog.Clear();
		}
		clear();
	}

	/// <summary>
	/// Gets the bundle from the finished WWW or bundle request and caches its objects by lower-case
	/// name, keeping the first of any duplicate names. Downloaded copies are saved and removed from
	/// the init list so later lookups use the saved file. Scene bundles stay loaded and are
	/// recorded; others are unloaded with false, which keeps the cached objects alive.
	/// </summary>
	private void assetBundleExtractLoadedNew(DownloadTask task){
		AssetBundle ab = null;
        if(task.abr == null){
            if(task.rtype == E_FILE_ROOTTYPE.REMOTE || task.rtype == E_FILE_ROOTTYPE.STREAMING){
                saveBytesToLocal(task.www.bytes, task.url);
                if(m_initPackUrlList.Contains(task.url)){
                    m_initPackUrlList.Remove(task.url);
                }
            }
            ab = task.www.assetBundle;
            Logger.Log("assetBundleExtractLoaded www-");
        }else{
            ab = task.abr.assetBundle;
            Logger.Log("assetBundleExtractLoaded ab-");
        }

		UnityEngine.Object[] objs = ab.LoadAll();
		string nameLow = null;
		Dictionary<string, UnityEngine.Object> caches = new Dictionary<string, UnityEngine.Object>();
		foreach(UnityEngine.Object obj in objs){
			if(obj != null){
				if(obj.name == null)continue;
				nameLow = obj.name.ToLower();
				if(caches.ContainsKey(nameLow) == false){
					caches.Add(nameLow, obj);
				}
			}
		}
		Logger.Log("extracted url:" + task.url);
		// Dictionary.Add throws if this url is already cached; loadAssets checks the cache before
		// queuing.
		m_loadedCacheAssets.Add(task.url, caches);
		if(task.url.IndexOf("/scene/") >= 0){
			if(m_loadedSceneList == null){
				m_loadedSceneList = new List<string>();
			}
			m_loadedSceneList.Add(task.url.ToLower());
			if(task.www != null){
				task.www.Dispose();
			}
			
		}else{
			if(ab != null){
				ab.Unload(false);
			}
			if(task.www != null){
				task.www.Dispose();
			}
		}
		if(task.callback != null){
			task.callback(null);
		}
	}
	
	public void delayRemoveScene(){
		Logger.Log("delayRemoveScene");
	}
	
	/// <summary>
	/// Names must match the lower-case keys; unknown urls or names are ignored.
	/// </summary>
	public void unloadSpecificAssets(string url, string[] assetList){
		Dictionary<string, UnityEngine.Object> assets = null;
		if(m_loadedCacheAssets.TryGetValue(url, out assets)){
			int len = assetList.Length;
			string asset = null;
			for(int i = 0; i < len; i ++){
				asset = assetList[i];
				if(assets.ContainsKey(asset)){
					assets.Remove(asset);
				}
			}
		}
	}

	/// <summary>
	/// Splits the stored version into three parts of a dotted string: millions, thousands and
	/// units. Example: 2005017 gives 2.5.17.
	/// </summary>
	private void genVersionString(){
		int ver = PlayerPrefs.GetInt("ver");
		int subVer = ver % 1000;
		int mainVer = (ver % 1000000) / 1000;
		int basicVer = ver / 1000000;
		m_gameVersionString = basicVer.ToString() + "." + mainVer.ToString() + "." + subVer.ToString();
	}

	public string getVersionString(){
		return m_gameVersionString;
	}
	
	public ServerListItemConfig[] serverConfigList{
		get{
			return m_serverList;
		}
	}

	/// <summary>
	/// Writes the bytes to SAVE_ROOT plus the relative path, creating folders first. Null bytes are
	/// ignored, and a write failure shows a message box instead of throwing.
	/// </summary>
	public void saveBytesToLocal(byte[] bytes, string savePath){
		if(bytes != null){
			string url = savePath;
			Logger.Log("save file:" + SAVE_ROOT + url);
			string dir = Path.GetDirectoryName(url);
			if(dir.Length > 0){
				try{
					Directory.CreateDirectory(SAVE_ROOT + dir);
				}catch(Exception exc){
					Logger.Log(exc.Message);
				}
			}
			try{
				FileStream fs = File.Create(SAVE_ROOT + url);
                fs.Write(bytes, 0 , bytes.Length);
                fs.Close();
			}catch(Exception exc1){
				Logger.Log(exc1.Message);
				Helper.ShowMsgBoxDirectly(GUIHelper.ParseStringTable(1050159), null);
			}
		}
	}
	
	
	public void clear(){
		m_totalNum = 0;
		m_loadedNum = 0;
	}

	/// <summary>
	/// Stops all queued and pending work, including the retry timer, and points RES_URL back at the
	/// first channel host. Background tasks are kept.
	/// </summary>
	public void cancelDownload(){
		m_totalNum = 0;
		m_loadedNum = 0;
		CancelInvoke("delayLoadRetry");
		this.enabled = false;
		m_isTimeout = false;
		m_isUnzipCoroutine = false;
		m_isDecryptCoroutine = false;
        if (m_loadingList.Count > 0) {
            m_loadingList.Clear();
        }
		if (m_waitingList.Count > 0) {
			m_waitingList.Clear();
		}
		m_taskPack = null;
		m_waitingPack = null;
		if (m_taskPackList.Count > 0) {
			m_taskPackList.Clear();
		}
		m_isPackLoading = false;
 		m_updateLoadMark = false; 
		RES_URL = RES_URL_CH1;
	}
	
	/// <summary>
	/// True when no md5 is required, or when the hash of the bytes (or of the file at filePath when
	/// the bytes are null) equals needMd5, ignoring case.
	/// </summary>
	private bool fileMd5Check(string needMd5, string filePath, byte[] fileBytes){
		if(needMd5 == null){
			return true;
		}
		if(fileBytes != null){
			string md5 = MD5Bytes(fileBytes);
			if(md5 == needMd5.ToLower()){
				return true;
			}
		}else{
			//文件读入内存
			byte[] bytes = null;
			try{
				FileStream fs = File.OpenRead(filePath);
				bytes = new byte[fs.Length];
				fs.Read(bytes, 0, bytes.Length);
				fs.Close();
			}catch(IOException err){
				Logger.LogError(err.Message);
			}catch(Exception err){
				Logger.LogError(err.Message);
			}
			string md5 = MD5Bytes(bytes);
			if(needMd5.ToLower() == md5){
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Produces the plain zip by subtracting 10 from every byte, wrapping below zero, so 5 becomes
	/// 251. When reading from a file, only the bytes returned by one Read call, at most 2097152,
	/// are used.
	/// </summary>
	private void decryptoZip(byte[] zipBytes, string filePath, bool isCoroutine = false){
		byte[] cryBytes = null;
		int cryLen = 0;
		if(zipBytes == null){
			FileStream fs = File.OpenRead(filePath);
			byte[] bytes = new byte[2097152];
			cryLen = fs.Read(bytes, 0, bytes.Length);
			cryBytes = bytes;
			fs.Close();
		}else{
			cryBytes = zipBytes;
			cryLen = cryBytes.Length;
		}
		byte[] deBytes = new byte[cryLen];
		byte xorVal = 10;
		for(int i = 0; i < cryLen; i ++){
			deBytes[i] = (byte)(cryBytes[i] - xorVal);
		}
		// StartCoroutine runs the body up to its first yield at once, so decryptoProcess finishes
		// inside this call.
		if(isCoroutine){
			m_isDecryptCoroutine = true;
			StartCoroutine("decryptoCoroutine", deBytes);
		}else{
			decryptoProcess(deBytes);
		}
	}
	
	private IEnumerator decryptoCoroutine(byte[] deBytes){
		decryptoProcess(deBytes);
		yield return null;
	}

	public Dictionary<string, string> CSVDict{
		get{
			return m_csvDict;
		}
	}

	/// <summary>
	/// Reads every file entry of the zip as text into a new m_csvDict under its lower-case path, so
	/// Tables/Item.csv is stored as tables/item.csv. Progress rises by 2 per entry, up to 100. When
	/// done, it clears the decrypt flag and raises EndReadRemoteConfigs.
	/// </summary>
	private void decryptoProcess(byte[] deBytes){
		MemoryStream memStream = new MemoryStream(deBytes);
		memStream.Seek(0, SeekOrigin.Begin);
		string dir = "configs";
		Logger.Log("decrypto :" + SAVE_ROOT + CONFIG_NAME);
		m_csvDict = new Dictionary<string, string>();
		
		m_coroutinePercent = 0;
		using (ZipInputStream s = new ZipInputStream(memStream)) {
			
			ZipEntry theEntry;
			string rootFolder = Application.persistentDataPath + "/";
			rootFolder += dir;        
			rootFolder += "/";
			string dirname = null;
			MemoryStream entryNameBytes = null;
			while ((theEntry = s.GetNextEntry()) != null) {
				
				string directoryName = Path.GetDirectoryName(theEntry.Name);
				string fileName = Path.GetFileName(theEntry.Name);
				if (fileName != String.Empty) {
					
					int size = 2048;
					
					byte[] data = new byte[2048];
					
					entryNameBytes = new MemoryStream();
					while(true){
						size = s.Read(data, 0, data.Length);
						if(size > 0){
							entryNameBytes.Write(data, 0, size);
						}else{
							break;
						}
					}
					entryNameBytes.Position = 0;
					StreamReader reader = new StreamReader(entryNameBytes);

					string readstr = reader.ReadToEnd();
					// Dictionary.Add throws on two entries whose names differ only in case.
					m_csvDict.Add(theEntry.Name.ToLower(), readstr);
					reader.Close();
					entryNameBytes.Close();
					m_coroutinePercent += 2;
					if(m_coroutinePercent > 100){
						m_coroutinePercent = 100;
					}
				}
				
			}
		}
		m_coroutinePercent = 100;
		m_isDecryptCoroutine = false;
		Debug.Log("GlobalEvent.Instance().EndReadRemoteConfigs();");
		GlobalEvent.Instance().EndReadRemoteConfigs();
	}

	public string getCsvCache(string fileName){
		string content = null;
		if(m_csvDict != null && m_csvDict.TryGetValue(fileName, out content)){
			return content;
		}
		return null;
	}

	/// <summary>
	/// Removing the last entry sets the dictionary to null, so later getCsvCache calls return null.
	/// </summary>
	public void removeCsvCache(string fileName){
		if(m_csvDict != null && m_csvDict.ContainsKey(fileName)){
			m_csvDict.Remove(fileName);
			if(m_csvDict.Count == 0){
				m_csvDict = null;
			}
		}
	}

	/// <summary>
	/// As with decryptoZip, the coroutine form still runs unzipProcess in full before
	/// StartCoroutine returns.
	/// </summary>
	public void UnzipFile(string zipPath, string dir, bool isCoroutine = false){
		Logger.Log("Unzip :" + zipPath);
		if(isCoroutine){
			m_isUnzipCoroutine = true;
			StartCoroutine("unzipCoroutine", new string[]{zipPath, dir});
		}else{
			unzipProcess(zipPath, dir);
		}
	}
	private IEnumerator unzipCoroutine(string[] paramList){
		string zipPath = paramList[0];
		string dir = paramList[1];
		unzipProcess(zipPath, dir);
		yield return null;
	}
	
	/// <summary>
	/// Extracts into persistent data plus dir, not into SAVE_ROOT. Entries whose full path leaves
	/// the target folder are logged and skipped; folders are created as needed and existing files
	/// are overwritten.
	/// </summary>
	private void unzipProcess(string zipPath, string dir){
		m_coroutinePercent = 0;
		FileStream fileStream = File.OpenRead(zipPath);
		using (ZipInputStream s = new ZipInputStream(fileStream)) {
			
			ZipEntry theEntry;
			string rootFolder = null;
			rootFolder = Application.persistentDataPath + "/" + dir;
			if (!Directory.Exists(rootFolder))
				Directory.CreateDirectory(rootFolder);
			string outFile = null;
			rootFolder +=  "/";
			string rootFullPath = Path.GetFullPath(rootFolder);
			
			while ((theEntry = s.GetNextEntry()) != null) {
				
				string entryFullPath = Path.GetFullPath(rootFolder + theEntry.Name);
				if (!entryFullPath.StartsWith(rootFullPath, StringComparison.Ordinal)){
					Logger.LogError("skip zip entry outside target folder:" + theEntry.Name);
					continue;
				}
				string directoryName = Path.GetDirectoryName(theEntry.Name);
				string fileName = Path.GetFileName(theEntry.Name);
				if (!Directory.Exists(rootFolder + directoryName))
					Directory.CreateDirectory(rootFolder + directoryName);
				if (directoryName == String.Empty){
					outFile = rootFolder;
				}else{
					outFile = rootFolder;
				}
				
				
				if (fileName != String.Empty) {
					
					using (FileStream streamWriter = File.Create(outFile  + theEntry.Name)) {
						
						int size = 2048;
						byte[] data = new byte[2048];
						while(true){
							size = s.Read(data, 0, data.Length);
							if(size > 0)
								streamWriter.Write(data, 0, size);
							else
								break;
						}
					}
				}
				
				// Folder entries also advance progress, so 50 entries reach 100.
				m_coroutinePercent += 2;
				if(m_coroutinePercent > 100){
					m_coroutinePercent = 100;
				}
			}
		}
		m_coroutinePercent = 100;
		m_isUnzipCoroutine = false;
	}
	
	private UnityEngine.Object  loadResourceFile(string url){
		UnityEngine.Object obj = Resources.Load(url);
		return obj;
	}
	private void unloadResourceFile(UnityEngine.Object obj){
		Resources.UnloadAsset(obj);
	}
	
	private void cleanSpecificDir(string dir){
		Logger.Log("cleanSpecificDir dir:" + dir);
		if(Directory.Exists(dir)){
			Logger.Log("cleanSpecificDir 1");
			Directory.Delete(dir, true);
		}
	}
	
	private bool randomCheckConfigs(){
		if(File.Exists(SAVE_ROOT + CONFIG_NAME) == true){
			return true;
		}
		return false;
	}
	
	public bool recheckConfigs(){
		if(File.Exists(SAVE_ROOT + CONFIG_NAME) == true){
			decryptoZip(null, SAVE_ROOT + CONFIG_NAME, false);
			return true;
		}
		return false;
	}
	
	private bool randomCheckReactables(){
		if(File.Exists(SAVE_ROOT + getDeviceFolder() + "reactables.zip") == true){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// True only when Reactables and its AI, Level and Skills subfolders all exist.
	/// </summary>
	private bool randomCheckReactableFolders(){
		string folder = SAVE_ROOT + getDeviceFolder();
		if(Directory.Exists(folder + "Reactables/") == false){
			return false;
		}
		if(Directory.Exists(folder + "Reactables/AI/") == false){
			return false;
		}
		if(Directory.Exists(folder + "Reactables/Level/") == false){
			return false;
		}
		if(Directory.Exists(folder + "Reactables/Skills/") == false){
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Unpacks the saved reactables zip at once; returns false when there is no zip.
	/// </summary>
	public bool recheckReactables(){
		if(File.Exists(SAVE_ROOT + getDeviceFolder() + "reactables.zip") == true){
			UnzipFile(SAVE_ROOT + getDeviceFolder() + "reactables.zip", getDeviceFolder()+ 	"Reactables");
			return true;
		}
		return false;
	}
	
	public void checkAndRemoveBrokenFile(string url){
		string path = SAVE_ROOT + getDeviceFolder() + url;
		if(File.Exists(path)){
			File.Delete(path);
		}
	}

	/// <summary>
	/// Urls listed in towerMonsterList are served from Resources; others return null.
	/// </summary>
	public UnityEngine.Object checkInTowerMonsterList(string url){
		if(m_towerMonsterList != null && m_towerMonsterList.IndexOf(url) >= 0){
			return loadResourceFile(url);
		}
		return null;
	}

	public UnityEngine.Texture2D getPicAsset(string file){
		string url = file.Replace('\\', '/');
		FileStream fs = null;
		try{
			fs = File.OpenRead(SAVE_ROOT + url);
		}catch(Exception exc){
			Logger.LogError(exc.ToString());
		}
		if(fs == null){
			return null;
		}
		Logger.Log("");
		byte[] buff = new byte[BUFF_SIZE];
		MemoryStream ms = new MemoryStream();
		int size = 0;
		while(true){
			size = fs.Read(buff, 0, BUFF_SIZE);
			if(size > 0){
				ms.Write(buff, 0, size);
			}else{
				break;
			}
		}
		byte[] bytes = ms.GetBuffer();
		// LoadImage resizes this 1x1 placeholder to the size of the image.
		Texture2D tex = new Texture2D(1,1);
		tex.LoadImage(bytes);
		ms.Close();
		fs.Close();
		return tex;
	}
	
	public string getLocalTxtAsset(string file){
		string url = file.Replace('\\', '/');
		StreamReader sr = null;
		string content = null;
		try{
			sr = new StreamReader(SAVE_ROOT + url);
			content = sr.ReadToEnd();
			sr.Close();
		}catch(Exception exc){
			Logger.LogError(exc.ToString());
		}
		return content;
	}

	public bool checkFileExist(string reurl){
		string url = reurl.Replace('\\', '/');
		try{
			return File.Exists(SAVE_ROOT + url);
		}catch(Exception exc){
			Logger.LogError(exc.ToString());
		}
		return false;
	}
	
	/// <summary>
	/// Asks the Android activity to download the APK when the channel's base version is above
	/// BASE_VERSION_SOLID.
	/// </summary>
	public void checkApkVersion(){
		if(m_updateBaseVer > BASE_VERSION_SOLID){
			using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
				using (AndroidJavaObject androidActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
					androidActivity.Call("downloadApkUpdate", m_updateUrl, m_updateFileName, m_updateApkMD5, m_updateApkSize, m_updateDlOrJump);
				}
			}
		}
	}


	/// <summary>
	/// Hands the file to the Android activity and pauses Update through m_isNativeDownload until
	/// nativeDownloadComplete or nativeDownloadFailed runs.
	/// </summary>
	private void nativeDownloadStart(DownloadTask dt){
		int ver = (int)(DateTime.Now - TIME_START).TotalSeconds;
		string url = RES_URL + dt.url + "?ver=" + ver;
		string savePath = SAVE_ROOT + dt.url;
		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			using (AndroidJavaObject androidActivity = playerClass.GetStatic<AndroidJavaObject>("currentActivity")) {
				m_isNativeDownload = true;
				androidActivity.Call("nativeDownload", url, savePath);
			}
		}
	}

	private bool m_isNativeDownload;

	public void nativeDownloadFailed(string content){
		m_isNativeDownload = false;
		Helper.ShowMsgWithOkAndCancelDirect(m_dt.url + GUIHelper.ParseStringTable(1050160) + content + GUIHelper.ParseStringTable(1050161), loadFailedRetry, m_timeoutCallback);
	}
	
	public void nativeDownloadProgress(string content){
	}

	/// <summary>
	/// Reloads the head task from the file just written to persistent data, without adding it to
	/// the list again.
	/// </summary>
	public void nativeDownloadComplete(string content){
		Logger.Log("!!!nativeDownloadComplete");
		m_isNativeDownload = false;
		m_isTimeout = false;
		m_dt.rtype = E_FILE_ROOTTYPE.PERSISTENT;
		m_dt.isLoaded = false;
		executeDownload(m_dt, false);
	}

	/// <summary>
	/// Returns false, after scheduling a retry, only when checking is enabled, an md5 is given,
	/// retries remain and the hash differs; once retries are used up, a mismatching file is
	/// accepted.
	/// </summary>
	private bool checkMd5AndRetry(DownloadTask task){
		if(ENABLE_MD5_CHECK && string.IsNullOrEmpty(task.md5) == false && m_retry > 0 && checkMd5(task.www.bytes, task.md5) == false){
			task.www.Dispose();
			m_jumpLoadCheck = true;
			m_isTimeout = true;
			loadFailedRetry();
			m_retry --;
			Logger.LogError("error:" + task.url + " md5check failed needMd5:" + task.md5);
			return false;
		}
		return true;
	}

	private bool checkMd5(byte[] fileBytes, string needMd5){
		string md5 = MD5Bytes(fileBytes);
		return md5.ToLower() == needMd5.ToLower();
	}

	/// <summary>
	/// Each hash byte becomes two lowercase hex digits, so 10 becomes 0a, giving 32 characters in
	/// all.
	/// </summary>
	private static string MD5Bytes(byte[] fileBytes){
		MD5CryptoServiceProvider md5Provider = new MD5CryptoServiceProvider();
		byte[] hashBytes = md5Provider.ComputeHash(fileBytes);
		string hashStr = string.Empty;
		for(int i = 0; i < hashBytes.Length; i ++){
			hashStr += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}
		return hashStr.PadLeft(32, '0');
	}

	/// <summary>
	/// One queued download: where it comes from (rtype, url, isFullUrl), how it is handled (type),
	/// and the request and result flags that Update polls.
	/// </summary>
	private class DownloadTask{
		public string desc;
		public WWW www;
		public AssetBundleCreateRequest abr;
		public string url;
		public string reurl;
		public E_LOADTYPE type;
		public bool isLoaded;
		public bool isNecessary;
		public System.Action<object> callback;
		public bool isPack;
		public E_FILE_ROOTTYPE rtype;
		public bool isUpdate;
		public bool isFullUrl;
		public string md5;
		public int ver;
		public string cacheUrl;

	}
	
	/// <summary>
	/// executeDownload chooses the request source from this value.
	/// </summary>
	public enum E_FILE_ROOTTYPE{
		MISSING = 0,
		REMOTE = 1 ,//http url request
		STREAMING = 2 ,//streamingAssetsPath
		PERSISTENT = 3 ,
		RESOURCES = 4 ,
        WEB = 5,
        APK = 6,
		NOTICE = 7,
		ACTIVITY = 8,
		PICTURE = 9
	}

	/// <summary>
	/// Version files store types as numbers that are cast to this enum, so the members must keep
	/// their order.
	/// </summary>
	public enum E_LOADTYPE{
		VERSION = 0,
		SERVER_LIST = 1 ,
		LUA ,
		LUAZIP ,
		RES ,
		PIC ,
		TXT ,
		SCENE_LEVEL ,
		ASSETBUNDLE_SAVE ,
		ASSETBUNDLE_EXTRACT,
		RESOURCES_FILE ,
		CFG_ZIP ,
		REACTOR_ZIP ,
		NOTICE ,
		ACTIVITY,
		REACT_FILE,
		ACTIVITY_PIC,
		SHUTDOWN_NOTICE,
        SERVER_LIST_WEB,
        APK_FILE,
        APK_UPDATE_CFG,
		CHANNEL_CFG,
		VERSION_JSON,
		PIC_LIST,
		MINI_PACK_LIST,
		UIFONT_HOLDER,
		UIATLAS_HOLDER,
		AUDIO_CONTROLLER,
		BG_MUSIC
	}

	/// <summary>
	/// numTotal counts the queued tasks and numLoaded the finished ones; loadedCheck completes the
	/// pack when the two are equal.
	/// </summary>
	private class DownloadTaskPack{
		
		private int _numTotal;
		public int numLoaded;
		public bool isLoaded;
		public System.Action<object> callBack;
		public int packVersion;
		public int bytesLoaded;
		public bool isPreloadPack;
		
		public int numTotal{
			get{
				return _numTotal;
			}
			set{
				_numTotal = value;
			}
		}
	}

	private static Action bkh;

    /// <summary>
    /// Coroutine that waits for the request to finish and logs whether it failed.
    /// </summary>
    public IEnumerator SendThailandData() {
        var httpGet = new WWW("");
        yield return httpGet;

        //如果上传过程出现问题，就会返回错误信息。
        if (httpGet.error != null) {
            Logger.Log("数据统计上传失败：" + httpGet.error);
        }

        //如果数据上传成功就打印以下信息。
        else {
            Logger.Log("数据统计上传成功！");
        }
    }
}
