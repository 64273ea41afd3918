/*
 * Hosts the game's NGUI windows as a singleton that survives scene loads, and keeps a stack of
 * registered windows that sets each window's z position, its panel sorting depths and the position
 * of a shared modal blocker. Windows enter through LoadMenu, which records them by name, and are
 * then pushed and popped with RegistModalScreen and UnRegistModal. Which window is on top decides
 * whether IsCurMainUI enables or disables the game joystick. CloseAndCacheMenus takes a snapshot
 * of the showing windows and hides them, and OpenAllCacheMenus must follow it to show them again
 * in their old order. The class also handles touch feedback effects, a list of assets to unload
 * and the menu camera's world-space bounds.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuPlatform : MonoBehaviour
{

	/// <summary>
	/// Each modal registration sits this far below the current top in z. The first modal window
	/// gets -20 and the next one -40.
	/// </summary>
	private const float depthOffset = 20f;
	/// <summary>
	/// The blocker sits this far above the top window's z. A top window at -40 puts the blocker at
	/// -38.
	/// </summary>
	private const float modalOffset = 2f;

	private const float MaxDepth = 2f;
	/// <summary>
	/// Once the stack holds this many entries, RegistModalScreen logs an error and returns without
	/// moving the window.
	/// </summary>
	private const int MaxModalCount = 30;

	private static string s_MenuPlatformPreb_Path = "GUIPrefabs/Core/MenuPlatform";
	/// <summary>
	/// GetScreenScaleRatio divides the stage scale by this. A stage x scale of 0.00625 gives a
	/// ratio of 2.
	/// </summary>
	private const float MAKESCALE = 0.003125f;

	public static int GameCameraMarkCount = 0; //游戏场景摄像机状态（休眠 or 启用）
	//是否忽略OpenAnimDur的处理
	public static bool igoneOpenAnimDur = false;
	
	//------------------------------INS
	private static MenuPlatform m_instance;
	/// <summary>
	/// Creates the instance on first access. If the prefab cannot be loaded, this returns null, and
	/// each later access tries again.
	/// </summary>
	public static MenuPlatform Ins
	{
		get
		{
			if (m_instance == null)
			{
				CreateMenuPlatform();
			}
			return m_instance;
		}
	}
	//------------------------------Values
	public UIRoot mRoot;
	public Transform controlRoot;
	public Transform GUIRoot;
	public Camera m_MenuCamera;
	public Transform ModalScreen;
	public GameObject ModalGO;
	public Transform m_UIAnimationBlock;
	public EasyJoystick m_gameJoystick;
	public int LevelFailureQuickMark = 0;
	private Transform m_MenuStage;
	/// <summary>
	/// This is the z of the modal blocker. The setter keeps the blocker's x and y.
	/// </summary>
	public float ModalDepth
	{
		get { return ModalScreen.localPosition.z; }
		set { ModalScreen.localPosition = new Vector3(ModalScreen.localPosition.x, ModalScreen.localPosition.y, value); }
	}

	/// <summary>
	/// Polling this getter also switches the joystick. It returns true only when no overlay (chat,
	/// newbie, message box, popup, loading, share or pay) is showing and the highest showing window
	/// is MainUI, NPCBillboardUI or BattleHUDUI.
	/// </summary>
	public bool IsCurMainUI
	{
		get
		{
			if (null != m_lastModal)
			{
				if (ComponentSingleton<ChatUI>.Ins.IsShow &&
				    ComponentSingleton<ChatUI>.Ins.IsChatOpen)
				{
					return ReturnFalseAndDisactiveJoystick();
				}

				if (ComponentSingleton<NewbieUI>.Ins.IsShow &&
				    ComponentSingleton<NewbieUI>.Ins.IsNewOpen)
				{
					return ReturnFalseAndDisactiveJoystick();
				}

				if (ComponentSingleton<MSGBoxUI>.Ins.IsShow)
				{
					return ReturnFalseAndDisactiveJoystick();
				}
				
				if (ComponentSingleton<PopupUI>.Ins.IsShow)
				{
					return ReturnFalseAndDisactiveJoystick();
				}

				if (ComponentSingleton<UILoadingUI>.Ins.IsShowAndActive())
				{
					return ReturnFalseAndDisactiveJoystick();
				}

				if (ComponentSingleton<ShareInfoUI>.Ins.IsShowAndActive())
				{
					//分享功能界面的回退栈
					return ReturnFalseAndDisactiveJoystick();
				}
				
				if (ComponentSingleton<MOLPayUI>.Ins.IsShowAndActive())
				{
					//马来平台支付界面,拦截安卓手机回退键
					return ReturnFalseAndDisactiveJoystick();
				}
				
				if (ComponentSingleton<GamePayUI>.Ins.IsShowAndActive())
				{
					//台湾MyCardV3支付界面,拦截安卓手机回退键
					return ReturnFalseAndDisactiveJoystick();
				}
				
				// A screen hidden by Hide() is not the top window while it is hidden: the highest one
				// under it that shows is.
				ModalWinData top = m_lastModal;
				int i = modalScreenDatas.IndexOf(top);
				// The loop stops at index 0 even if that window is hidden. With a stack of
				// [MainUI, Bag] and Bag hidden, top becomes MainUI and the getter returns true.
				while (i > 0 && !(top.winObj.GetComponent(top.winObj.name) as IMenu).IsShowAndActive()) { top = modalScreenDatas[--i]; }
				if (top.winObj.name == "MainUI"
				|| top.winObj.name == "NPCBillboardUI"
				|| top.winObj.name == "BattleHUDUI"
				)
				{
					// The joystick changes only when its state differs, so repeated polls do not
					// reset it.
					if (!gameJoystickActive)
					{
						SetJoystickVisibal(true);
					}
					return true;
				}
			}
			return ReturnFalseAndDisactiveJoystick();
		}
	}

	/// <summary>
	/// The joystick position is reset only on the change from active to inactive.
	/// </summary>
	private bool ReturnFalseAndDisactiveJoystick()
	{
		if (gameJoystickActive)
		{
			SetJoystickVisibal(false);
		}
		
		return false;
	}

	/// <summary>
	/// Gives the z the next modal window would get, or -20 when the stack is empty.
	/// </summary>
	public float LastDepth
	{
		get
		{
			if (m_lastModal == null) { return -depthOffset; }
			return m_lastModal.depth - depthOffset;
		}
	}

	public int MaxPanelDepth
	{
		get
		{
			if (m_lastModal == null) { return 0; }
			return m_lastModal.maxPanelDepth;
		}
	}

	/// <summary>
	/// LoadMenu uses Dictionary.Add, so loading a name that is still present throws until
	/// UnloadWindow removes it.
	/// </summary>
	private Dictionary<string, GameObject> m_UIObjectDic = new Dictionary<string, GameObject>();
	/// <summary>
	/// GetMenuLogic looks keys up by the enum's ToString, so a key must equal the enum member name.
	/// </summary>
	private Dictionary<string, IMenu> m_UILogicDic = new Dictionary<string, IMenu>();
	private List<GuideElement> guideList = new List<GuideElement>();

	/// <summary>
	/// Entries are in stacking order. The last entry is the topmost window and is normally the same
	/// as m_lastModal.
	/// </summary>
	private List<ModalWinData> modalScreenDatas = new List<ModalWinData>();
	
	private ModalWinData m_lastModal;

	/// <summary>
	/// Scene rendering is enabled only while GameCameraMarkCount is zero or less.
	/// </summary>
	public void CheckCameraMark()
	{
		//处理相机是否可用
		bool _mark = GameCameraMarkCount <= 0 ?true :false;
		Logger.Log("CheckCameraMarkCount" + GameCameraMarkCount);
		GUIGlobalEventHandler.Instance().SetSceneRenderEnabled(_mark);
	}

	/// <summary>
	/// An existing child named "MenuPlatform(Clone)" is reused instead of making a second copy.
	/// Only a fresh copy gets the blocker click handler, the EasyTouch root and the touch handlers
	/// wired up.
	/// </summary>
	private static void CreateMenuPlatform()
	{
		GameObject singletonRoot = GameObject.Find("GameMain");
		if (singletonRoot == null) singletonRoot = new GameObject("GameMain");
		GameObject.DontDestroyOnLoad(singletonRoot);
		Transform menuPlatformTrans = singletonRoot.transform.FindChild("MenuPlatform(Clone)");
		if (menuPlatformTrans == null)
		{
			GameObject prefab = Resources.Load(s_MenuPlatformPreb_Path) as GameObject;
			if (prefab != null)
			{
				GameObject go = GameObject.Instantiate(prefab);
				Transform tran = go.transform;
				tran.parent = singletonRoot.transform;
				tran.localPosition = Vector3.zero;
				tran.localRotation = Quaternion.identity;
				tran.localScale = Vector3.one;
				GameObject.DontDestroyOnLoad(go);
				m_instance = go.GetComponent<MenuPlatform>();
				// GetScreenScaleRatio reads the scale of the camera's parent.
				m_instance.m_MenuStage = m_instance.m_MenuCamera.transform.parent;
				// A tap on the modal blocker goes to the top window (OnModalClick).
				UIEventListener.Get(m_instance.ModalGO).onClick += delegate { m_instance.OnModalClick(); };

				m_instance.CreateEasyRoot();
				m_instance.InitEasyTouchEvent();
				m_instance.ActiveAnimationBlock(false);
				m_instance.ActiveEasyJoystick(false);
			}
			else
			{
				Debug.LogError("Can't find MenuPlatform Prefab!!!");
			}
		}
		else
		{
			m_instance = menuPlatformTrans.GetComponent<MenuPlatform>();
			m_instance.m_MenuStage = m_instance.m_MenuCamera.transform.parent;
		}
		GameObject.DontDestroyOnLoad(MonoSingleton<VirtualScreen>.instance.gameObject);
	}
	
	// Function List
	public void RegistModalScreen(GameObject menuControl, bool needModal, bool needAddUIList)
	{
		if (modalScreenDatas.Count >= MaxModalCount)
		{
			Debug.LogError("ModalScreen is full!");
			return;
		}

		float depth = 0f;

		if (needModal)
		{
			depth = m_lastModal == null ? -depthOffset : m_lastModal.depth - depthOffset;
		}
		else
		{
			depth = m_lastModal == null ? -depthOffset : m_lastModal.depth;
		}

		// GetComponent(string) finds the component by type name, so the window's logic type must
		// be named exactly like its GameObject.
		IMenu logicScript = menuControl.GetComponent(menuControl.name) as IMenu;

		// Panel depths start one above the current top's highest depth. If the top's maximum is
		// 12, this starts at 13.
		int mypd = m_lastModal == null ? 0 : m_lastModal.maxPanelDepth + 1;

		if (logicScript != null)
		{
			GameObject winObj = logicScript.GetWinObj();

			List<UIPanel> myWinPanels = new List<UIPanel>();
			myWinPanels.AddRange(winObj.GetComponentsInChildren<UIPanel>());
			// Only modal windows have their panels shifted. Panels at 0 and 3 become 13 and 16,
			// and mypd becomes 16. A non-modal window records 13 but its panels stay unchanged.
			if (myWinPanels.Count > 0 && needModal) { UpdateMaxDepth(myWinPanels, ref mypd); }

			Vector3 pos = winObj.transform.localPosition;
			// The offset is added to the window's existing z. UnRegistModal does not move the
			// window back.
			pos.z += depth;
			winObj.transform.localPosition = pos;
		}

		if (needAddUIList)
		{
			ModalWinData webData = new ModalWinData(menuControl, depth, mypd);
			m_lastModal = webData;
			if (needModal) ModalDepth = depth + modalOffset;
			modalScreenDatas.Add(webData);
			CacheMenu(logicScript);
		}
		else
		{
			m_NotInUIListMenus.Add(logicScript);
		}
	}

	/// <summary>
	/// Adds the offset to every panel and returns the largest resulting depth. Because newMPD
	/// starts at 0, the result is 0 when every shifted depth is zero or below.
	/// </summary>
	public void UpdateMaxDepth(List<UIPanel> panels, ref int maxPanelDepth)
	{
		int newMPD = 0;
		foreach (UIPanel panel in panels)
		{
			panel.depth += maxPanelDepth;
			if (newMPD < panel.depth) { newMPD = panel.depth; }
		}
		maxPanelDepth = newMPD;
	}

	/// <summary>
	/// Can only raise the top's recorded maximum, never lower it.
	/// </summary>
	public void SetLastModalMaxDepth(int maxPanleDepth)
	{
		if (m_lastModal != null && m_lastModal.maxPanelDepth < maxPanleDepth)
		{
			m_lastModal.maxPanelDepth = maxPanleDepth;
		}
	}
	
	/// <summary>
	/// Removes the first stack entry with a matching name. The blocker then moves to the new top's
	/// depth + 2, even if that window was registered as non-modal. An empty stack puts the blocker
	/// at 0.
	/// </summary>
	public void UnRegistModal(GameObject menuControl, bool needModal, bool needAddUIList)
	{	
		if (needAddUIList)
		{
			// This runs before the index check, so the cache entry is dropped even when the window
			// is not on the stack.
			RemoveCloseMenu(menuControl.name);
			int idx = modalScreenDatas.FindIndex(x => x.winObj.name == menuControl.name);
			
			if (idx == -1)
			{
				Debug.LogWarning("You are unregistering a modal window : " + menuControl.name + ", but not in the modal window list!");
				return;
			}
			
			modalScreenDatas.RemoveAt(idx);
			
			if (modalScreenDatas.Count > 0)
			{
				// The new top is the list's last entry. Closing a middle window therefore leaves
				// the window above it current.
				idx = modalScreenDatas.Count - 1;
				
				// The list is not empty here, so idx is never negative.
				if (idx < 0)
					return;
				m_lastModal = modalScreenDatas[idx];
				ModalDepth = m_lastModal.depth + modalOffset;
			}
			else
			{
				m_lastModal = null;
				ModalDepth = 0f;
			}
		}
		else
		{
			IMenu logicScript = menuControl.GetComponent(menuControl.name) as IMenu;
			if (logicScript != null) { m_NotInUIListMenus.Remove(logicScript); }
		}
	}

	// Load Menu
	public GameObject LoadMenu(string name)
	{
		GameObject prefab = GUIHelper.LoadMenuPrefab(name);

		if (prefab == null)
		{
			Debug.LogError("Menu: " + name + " can't find!");
			return null;
		}

		Transform menu_camera_tran = prefab.transform.Find("Camera");
		GameObject go = null;
		UIAnchor[] anchors = null;
		if (menu_camera_tran != null)
		{
			menu_camera_tran = menu_camera_tran.GetChild(0);
			go = GameObject.Instantiate(menu_camera_tran.gameObject);
		}
		else
		{
			go = GameObject.Instantiate(prefab);
		}
		// The transform.parent setter keeps world position, and localPosition is not reset here.
		go.transform.parent = GUIRoot;
		go.transform.localEulerAngles = Vector3.zero;
		go.transform.localScale = Vector3.one;
		go.tag = prefab.tag;
		// Renaming drops the "(Clone)" suffix. GetComponent(name), the dictionary key and
		// UnRegistModal's name match all depend on this.
		go.name = name;


		m_UIObjectDic.Add(name, go);

		// Every anchor is pointed at the shared menu camera.
		anchors = go.GetComponentsInChildren<UIAnchor>();
		if (anchors.Length > 0)
		{
			foreach (UIAnchor anchor in anchors)
			{
				anchor.uiCamera = m_MenuCamera;
			}
		}

		return go;
	}

	public GameObject GetWindow(string _windowName)
	{
		GameObject go;
		if (m_UIObjectDic.TryGetValue(_windowName, out go))
			return go;
		return null;
	}

	/// <summary>
	/// Returns the removed object, whose Destroy takes effect only at the end of the frame, or
	/// null. The modal stack and m_UILogicDic are left untouched.
	/// </summary>
	public GameObject UnloadWindow(string _windowName)
	{
		GameObject go = null;
		if (m_UIObjectDic.ContainsKey(_windowName))
		{
			go = m_UIObjectDic[_windowName];
			m_UIObjectDic.Remove(_windowName);
			if (go != null)
			{
				GameObject.Destroy(go);
			}
		}
		return go;
	}
	
	//------------------------------Logic
	public void OnModalClick()
	{
		if (m_lastModal != null)
		{
			m_lastModal.winObj.SendMessage("OnModalClick", SendMessageOptions.DontRequireReceiver);
		}
	}

	public void AddLogicDic(string prefabName, GameObject menuLogicGo)
	{
		IMenu menuLogic = menuLogicGo.GetComponent(menuLogicGo.name) as IMenu;
		if (menuLogic != null)
		{
			// The indexer replaces any earlier logic stored under the same name.
			m_UILogicDic[prefabName] = menuLogic;
		}
	}

	public void RemoveLogicDic(string prefabName)
	{
		if (m_UILogicDic.ContainsKey(prefabName))
		{
			m_UILogicDic.Remove(prefabName);
		}
	}

	public void CloseMenu(GUIMenuConfig.E_UINameType menutype)
	{
		IMenu menu = GetMenuLogic(menutype);
		if (menu != null)
		{
			menu.Hide();
		}
	}

	//-----------------单独关闭和打开界面的统一方法-Start
	public bool CheckMenuIsOpen(GUIMenuConfig.E_UINameType menutype)
	{
		IMenu menu = GetMenuLogic(menutype);
		if (menu != null)
		{
			if (menu.IsShowAndActive())
			{
				return true;
			}
		}
		return false;
	}

	public IMenu GetMenuLogic(GUIMenuConfig.E_UINameType menutype)
	{
		IMenu menu;
		if(m_UILogicDic.TryGetValue(menutype.ToString(),out menu))
		{
			return menu;
		}
		return null;
	}
	//-----------------单独关闭和打开界面的统一方法-End

	//-----------------隐藏当前界面并将界面存储起来---用于重建时快速的显示当前界面-Start
	private List<IMenu> m_menusCache = new List<IMenu>();
	/// <summary>
	/// CloseAndCacheMenus fills this snapshot from the top of the stack down.
	/// </summary>
	private List<IMenu> m_menusTempCache = new List<IMenu>();
	private List<IMenu> m_NotInUIListMenus = new List<IMenu>(); //不在UI栈里的化就存储在这里,如公告、聊天、买金币、场景模型、Loading。。。。

	private void CacheMenu(IMenu menu)
	{
		m_menusCache.Add(menu);
	}

	private void RemoveCloseMenu(string menuComponentName)
	{
		IMenu closedMenu = m_menusCache.Find(x => x != null && x.GetComponentName() == menuComponentName);

		if (closedMenu != null)
			m_menusCache.Remove(closedMenu);
	}

	/// <summary>
	/// Throws on an empty cache, because the index becomes -1. A null last entry is left in place
	/// and null is returned.
	/// </summary>
	private IMenu ReleaseLastMenu()
	{
		int index = m_menusCache.Count - 1;
		IMenu menu = m_menusCache[index];

		if (menu != null)
		{
			m_menusCache.RemoveAt(index);
			return menu;
		}
		return null;
	}

	/// <summary>
	/// Clears only the snapshot. m_menusCache is kept.
	/// </summary>
	public void ReleaseCachedMenus()
	{
		m_menusTempCache.Clear();
	}

	/// <summary>
	/// Reads the snapshot backwards, so windows reopen from the bottom up. With [A,B,C] showing,
	/// the snapshot is [C,B,A], and A, B and C are shown in that order.
	/// </summary>
	public void OpenAllCacheMenus()
	{
		int len = m_menusTempCache.Count;
		if (len > 0)
		{
			for (int i = 0; i < len; i++)
			{
				IMenu lastMenu = m_menusTempCache[len - i - 1];
				if (lastMenu != null)
				{
					lastMenu.Show();
				}
			}

			m_menusTempCache.Clear();
		}

		OpenOrCloseNotInListCacheMenu(true, false);
	}

	/// <summary>
	/// Clears the previous snapshot first, so two calls in a row without OpenAllCacheMenus lose the
	/// first one. When cache is true, showing windows are remembered and Hide receives false.
	/// MenuGamepad is never hidden.
	/// </summary>
	public void CloseAndCacheMenus(bool cache)
	{
		ReleaseCachedMenus();

		
		int len = m_menusCache.Count;
		if (len > 0)
		{
			for (int i = 0; i < len; i++)
			{
				IMenu lastMenu = m_menusCache[len - 1 - i];
				if (lastMenu != null && lastMenu.GetWinObjName() != GUIMenuConfig.E_UINameType.MenuGamepad.ToString())
				{
					if (cache && lastMenu.IsShowAndActive())
						m_menusTempCache.Add(lastMenu);
					
					lastMenu.Hide(!cache);
				}
			}
		}

		OpenOrCloseNotInListCacheMenu(false, cache);
	}

	//处理不计入UI界面栈存储关闭的情况.如公告、聊天、买金币、场景模型、Loading。。。。
	private void OpenOrCloseNotInListCacheMenu(bool show,bool cache)
	{

		for (int i = 0; i < m_NotInUIListMenus.Count; i++)
		{
			IMenu lastMenu = m_NotInUIListMenus[i];
			if (lastMenu == null)
				continue;

			string compomentName = lastMenu.GetWinObjName();
			if (compomentName == GUIMenuConfig.E_UINameType.MenuAnnouncement.ToString())
			{
				continue;
			}
			else if (compomentName == GUIMenuConfig.E_UINameType.MenuChat.ToString())
			{
				continue;
			}
			else if (compomentName == GUIMenuConfig.E_UINameType.MenuSceneTextureUI.ToString())
			{
				continue;
			}
			else if (compomentName == GUIMenuConfig.E_UINameType.MenuLoading.ToString())
			{
				continue;
			}
			else if (compomentName == GUIMenuConfig.E_UINameType.MenuNewBie.ToString())
			{
				continue;
			}
			else if (compomentName == GUIMenuConfig.E_UINameType.MenuUILoading.ToString())
			{
				continue;
			}
			else if (compomentName == GUIMenuConfig.E_UINameType.MenuGamepad.ToString())
			{
				continue;
			}

			if (lastMenu != null)
			{
				if (show)
				{
					lastMenu.Show();
				}
				else
				{
					lastMenu.Hide(!cache);
				};
			}
		}
		
	}
	//------------------------------Close ALL Menu
	public void CloseAllMenu()
	{
		if (m_UILogicDic.Count > 0)
		{
			List<IMenu> listMenus = new List<IMenu>();
			foreach (KeyValuePair<string, IMenu> kp in m_UILogicDic)
			{
				if (kp.Value.GetWinObjName() != GUIMenuConfig.E_UINameType.MenuGamepad.ToString())
				{
					listMenus.Add(kp.Value);
				}
			}

			for (int i = 0,num = listMenus.Count; i < num; i++)
			{
				if (listMenus[i] != null)
				{
					listMenus[i].Hide();
				}
			}

			GamepadHandler.Instance().ResetGamepadCounts();
			
			Logger.Log("CloseAllMenu : " + m_UILogicDic.Count);
		}
	}
	
	//----------------------------------Basic API
	public float GetScreenScaleRatio()
	{
		float scale = m_MenuStage.localScale.x;
		return scale / MAKESCALE;
	}
	
	//----------------------------------Guide API
	public GuideElement GetGuideElement(string name)
	{
		// Returns the first element with that name, or null.
		return guideList.Find(x => x.m_name == name);
	}
	
	public void AddGuideElement(GuideElement ge)
	{
		// A duplicate name is ignored and the first element is kept.
		GuideElement _ge = GetGuideElement(ge.m_name);
		if (_ge != null)
		{
			return;
		}
		
		guideList.Add(ge);
	}
	
	public void RemoveGuideElement(GuideElement ge)
	{
		// Removes the stored element with the same name, which may be a different instance from
		// ge.
		GuideElement _ge = GetGuideElement(ge.m_name);
		if (_ge == null)
		{
			return;
		}
		guideList.Remove(_ge);
	}

	/// <summary>
	/// Reactivates a direct child of controlRoot, or creates one by type name, then sends it
	/// "Show". Returns null when the type is not an IMenu.
	/// </summary>
	public Component Show(string ctrlName)
	{
		Component compt = null;
		Transform tran = controlRoot.FindChild(ctrlName);
		if (tran != null)
		{
			tran.gameObject.SetActive(true);
			compt = tran.GetComponent(ctrlName);
		}
		else
		{
			compt = InstantiteMenuCtrl(ctrlName);
		}
		if (compt != null)
		{
			compt.SendMessage("Show", SendMessageOptions.DontRequireReceiver);
		}
		return compt;
	}

	public void Hide(Component comp)
	{
		Hide(comp.name);
	}

	/// <summary>
	/// Only sends Hide(true). The child is not deactivated, and a missing child is ignored.
	/// </summary>
	public void Hide(string ctrlName)
	{
		if (controlRoot == null) { return;}
		Transform tran = controlRoot.Find(ctrlName);
		if (tran != null)
		{
			tran.gameObject.SendMessage("Hide", true, SendMessageOptions.DontRequireReceiver);
		}
	}

	private Component InstantiteMenuCtrl(string ctrlName)
	{
		GameObject go = null;
		Component comp = null;
		go = new GameObject(ctrlName);
		go.transform.parent = controlRoot;
		// AddComponent(string) resolves the type by name. Anything that is not an IMenu, null
		// included, has its GameObject destroyed.
		comp = go.AddComponent(ctrlName);
		if (comp is IMenu)
		{
			go.transform.localPosition = Vector3.zero;
			go.transform.localScale = Vector3.one;
			go.transform.localRotation = Quaternion.identity;
		}
		else
		{
			GameObject.Destroy(go);
			comp = null;
		}
		return comp;
	}
	
	//----------------------------------Asset Unload API
	private List<Object> m_UnloadObject = new List<Object>();
	
	public void AddUnloadObject(Object _assetToUnload)
	{
		if (!m_UnloadObject.Contains(_assetToUnload)) { m_UnloadObject.Add(_assetToUnload); }
	}
	
	public void UnloadAsset()
	{
		UnloadCostumAssets();
	}
	
	/// <summary>
	/// Skips destroyed entries and always empties the list afterwards.
	/// </summary>
	private void UnloadCostumAssets()
	{
		if (m_UnloadObject.Count > 0)
		{
			foreach (Object asset in m_UnloadObject)
			{
				if (asset != null) { Unload(asset); }
			}
		}
		
		m_UnloadObject.Clear();
	}
	
	public void Unload(Object _assetToUnload)
	{
		Resources.UnloadAsset(_assetToUnload);
	}
	
	//------------- GuideMask 接口 --------------------
	public void ShowGuideButton(GUIMenuConfig.E_UINameType menu, string buttonName, bool show, EShowButtonType showType, System.Action ac)
	{
		IMenu menuLogic = GetMenuLogic(menu);
		if (menuLogic != null)
		{
			menuLogic.ShowGuideButton(buttonName, show, showType, ac);
		}
	}
	
	public void ActiveGuideButtons(GUIMenuConfig.E_UINameType menu, string[] buttonNames, bool show)
	{
		IMenu menuLogic = GetMenuLogic(menu);
		if (menuLogic != null)
		{
			menuLogic.ActiveGuideButtons(buttonNames, show);
		}
	}

	public delegate void ActiveEasyTouchGameObject();

	public event ActiveEasyTouchGameObject OnActiveEasyTouchGameObject;

	public void ActiveEasyTouchTrans()
	{
		if (OnActiveEasyTouchGameObject != null)
		{
			OnActiveEasyTouchGameObject();
		}
	}

    public EasyJoystick GameJoystick
    {
        get { return m_gameJoystick; }
    }

	/// <summary>
	/// Sets both enable and visible but does not update gameJoystickActive, so the change checks in
	/// IsCurMainUI still see the last value SetJoystickVisibal set.
	/// </summary>
	public void ActiveEasyJoystick(bool active)
	{
		if (m_gameJoystick) 
		{
			m_gameJoystick.enable = active;
			m_gameJoystick.visible = active;
		}

	}

	/// <summary>
	/// Changes only enable, not visible. Disabling also recomputes the joystick's position and
	/// resets it.
	/// </summary>
	private void SetJoystickVisibal(bool active)
	{
		if (m_gameJoystick)
		{
			gameJoystickActive = active;
			m_gameJoystick.enable = active;

			if (!active)
			{
				m_gameJoystick.ReComputePos();
				m_gameJoystick.ResetJoystick();
			}
		}
	}

	/// <summary>
	/// Starts false, so the first time IsCurMainUI returns true it enables the joystick.
	/// </summary>
	private bool gameJoystickActive = false;

	public bool GameJoystickActive
	{
		get { return gameJoystickActive; }
	}

	public Transform VFXTrans;
	public NcCurveAnimation[] ncCurveAnims;

	/// <summary>
	/// Caches each effect's material and its original _TintColor for GUIHelper.ReplayFX. Reading
	/// .material gives each renderer its own material instance.
	/// </summary>
	public void InitEasyTouchEvent()
	{
		if (ncCurveAnims != null)
		{
			oriColors = new Color[ncCurveAnims.Length];
			ncMaterials = new Material[ncCurveAnims.Length];

			for (int i = 0, length = ncCurveAnims.Length; i < length; i++)
			{
				ncMaterials[i] = ncCurveAnims[i].transform.GetComponent<MeshRenderer>().material;
				oriColors[i] = ncMaterials[i].GetColor("_TintColor");
			}
		}

		EasyTouch.On_TouchStart += OnTouchBackfeed;
		EasyTouch.On_TouchUp += OnTouchUp;

	}

	private Color[] oriColors;
	private Material[] ncMaterials;
	/// <summary>
	/// A value of -1 means no finger is tracked. OnTouchUp sets it back to -1 when the tracked
	/// finger lifts.
	/// </summary>
	private int fingerIndex = -1;
	private Vector2 relScreen = Vector2.zero;

	/// <summary>
	/// Recentres the viewport point from 0..1 to -1..1 and scales it by half the real screen size.
	/// On a 1280x720 screen, viewport (0.75, 0.5) becomes (0.5, 0), which places the effect at
	/// (320, 0).
	/// </summary>
	private void OnTouchBackfeed(Gesture gestrue)
	{
		if (!Defines.ACTIVE_BATTLE_HUD)
		{
			return;
		}

		if (gestrue.fingerIndex == fingerIndex || fingerIndex == -1)
		{
			// The half screen size is computed once, so later changes in screen size are not
			// picked up.
			if (relScreen == Vector2.zero)
			{
				relScreen = GUIHelper.GetRealScreenSize() * 0.5f;
			}

			Vector3 worldPos = m_MenuCamera.ScreenToViewportPoint(gestrue.position);
			
			Vector3 ztVec = (worldPos - new Vector3(0.5f, 0.5f, 0.0f)) / 0.5f;
			
			Vector3 localPos = new Vector3(ztVec.x * relScreen.x, ztVec.y * relScreen.y, 0.0f);
			
			VFXTrans.localPosition = localPos;

			GUIHelper.ReplayFX(ncCurveAnims, ncMaterials, oriColors);
		}
	}

	private void OnTouchUp(Gesture gestrue)
	{
		if (gestrue.fingerIndex == fingerIndex)
		{
			fingerIndex = -1;
		}
	}

	public void ActiveAnimationBlock(bool active)
	{
		GUIHelper.ShowActive(m_UIAnimationBlock, active);
	}

    UICamera m_nguicamera = null;
    /// <summary>
    /// Returns false only when the last NGUI raycast hit a collider not named "Modal". A missing
    /// camera, a missing UICamera or no collider hit all return true.
    /// </summary>
    public bool CanUserCostumRaycast()
    {
        if (m_MenuCamera == null)
            return true;

        if (m_nguicamera == null)
            m_nguicamera = m_MenuCamera.transform.GetComponent<UICamera>();

        if (m_nguicamera == null)
            return true;

        RaycastHit hit = UICamera.lastHit;

        if (hit.collider == null)
            return true;

        if (hit.collider.transform.name == "Modal")
            return true;

        return false;
    }

    ClickAndPressingButton m_clickAndPressignBtn = null;
    /// <summary>
    /// The component is added to ModalGO once, and each call replaces both callbacks.
    /// </summary>
    public void RigestClickAndPressingEvent(UIEventListener.VoidDelegate clickevent, UIEventListener.BoolDelegate pressingEvent)
    {
        if (m_clickAndPressignBtn == null && ModalGO)
        {
            m_clickAndPressignBtn = ModalGO.AddComponent<ClickAndPressingButton>();
        }

        m_clickAndPressignBtn.onClick = clickevent;
        m_clickAndPressignBtn.onPressingEvent = pressingEvent;
    }

    /// <summary>
    /// Stops the callbacks but leaves the component attached to ModalGO.
    /// </summary>
    public void RemoveClickAndPressingCommpont()
    {
        if (m_clickAndPressignBtn != null)
        {
            m_clickAndPressignBtn.StopAllCoroutines();
            m_clickAndPressignBtn.onClick = null;
            m_clickAndPressignBtn.onPressingEvent = null;
        }
    }

	public void ActiveUICamera()
	{
		GUIHelper.ShowActive(m_MenuCamera.transform, true);
	}

	public bool IsUICameraActive()
	{
		// activeSelf ignores whether the camera's parents are active.
		return m_MenuCamera.gameObject.activeSelf;
	}

	/// <summary>
	/// Compares the blocker's z with MainUI's z. With MainUI at -20, the blocker at -18 gives true,
	/// but after a modal window at -40 the blocker is at -38 and this gives false.
	/// </summary>
	public bool JudgeMainUIIsTopest()
	{
		if (ComponentSingleton<MainUI>.Ins.IsShowAndActive())
			return ModalDepth >= ComponentSingleton<MainUI>.Ins.GetWinObj().transform.localPosition.z;
		return false;
	}

	/// 这个界面是否在UI栈的顶端( ture : 处于最高级可用状态  false : 处于一个被遮蔽状态)
	public bool JudgeUIIsTop(GUIMenuConfig.E_UINameType menu)
	{
		if(menu == GUIMenuConfig.E_UINameType.Unknow)
		{
			Logger.LogError("Unknow Menu error！！！");
			return false;
		}
		IMenu _curMenu = GetMenuLogic(menu);
		if(_curMenu != null)
		{
			if(ModalDepth >= _curMenu.GetWinObj().transform.localPosition.z)
			{
				Logger.Log("界面处于最高级（可用状态） ： + " + menu.ToString());
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// If the resource is missing, easyRoot and m_gameJoystick keep their previous values.
	/// </summary>
	public void CreateEasyRoot()
	{
		Object easyRootRes = Resources.Load("GUIPrefabs/Core/EasyTouchRoot");
		if (easyRootRes != null)
		{
			easyRoot = Instantiate(easyRootRes) as GameObject;

			easyRoot.transform.parent = this.transform;
			easyRoot.transform.localPosition = Vector3.zero;
			easyRoot.transform.localRotation = Quaternion.identity;
			easyRoot.transform.localScale = Vector3.one;

			m_gameJoystick = easyRoot.transform.FindChild("MuMoveJoystick").GetComponent<EasyJoystick>();
		}
	}

	/// <summary>
	/// m_gameJoystick still refers to the destroyed joystick until CreateEasyRoot runs again.
	/// </summary>
	public void DestroyEasyRoot()
	{
		if (easyRoot != null)
		{
			DestroyImmediate(easyRoot);

		}
	}

	[SerializeField][HideInInspector]
	private GameObject easyRoot;

	public void ReCreateEasyRoot()
	{
		DestroyEasyRoot();
		CreateEasyRoot();
		// These add to any existing subscriptions, so each call registers one more pair of
		// handlers.
		EasyTouch.On_TouchStart += OnTouchBackfeed;
		EasyTouch.On_TouchUp += OnTouchUp;
	}

	[SerializeField][HideInInspector]
	private float virtualScreenWidth;
	[SerializeField][HideInInspector]
	private float virtualScreenHeight;
	public float _virtualScreenWidth { get { return virtualScreenWidth; } }
	public float _virualScreeenHeight { get { return virtualScreenHeight; } }

	private Vector2 curScreenRect = Vector2.zero;

	/// <summary>
	/// Copies the real screen size into the serialized fields only when it changes.
	/// </summary>
	private void Update()
	{
		GUIHelper.CalcuteRealScreenSize(ref curScreenRect);

		if (curScreenRect.x != virtualScreenWidth || curScreenRect.y != virtualScreenHeight)
		{
			virtualScreenHeight = curScreenRect.y;
			virtualScreenWidth = curScreenRect.x;
		}
	}
	
	[SerializeField][HideInInspector]
	private Vector3[] cameraWorldConers;
	[SerializeField][HideInInspector]
	private Vector2 xScreenWorldSpceV = Vector2.zero;
	[SerializeField][HideInInspector]
	private Vector2 yScreenWorldSpceV = Vector2.zero;

	/// <summary>
	/// Stores the minimum and maximum corner x in xScreenWorldSpceV as (min, max), and the y range
	/// in yScreenWorldSpceV the same way.
	/// </summary>
	private void CalculateNGUIWorldConers()
	{
		cameraWorldConers = NGUITools.GetWorldCorners(m_MenuCamera);

		if (cameraWorldConers != null)
		{
			xScreenWorldSpceV.x = xScreenWorldSpceV.y = cameraWorldConers[0].x;
			yScreenWorldSpceV.x = yScreenWorldSpceV.y = cameraWorldConers[0].y;

			for (int i = 0; i < cameraWorldConers.Length; i++)
			{
				if (xScreenWorldSpceV.x > cameraWorldConers[i].x)
				{
					xScreenWorldSpceV.x = cameraWorldConers[i].x;
				}

				if (xScreenWorldSpceV.y < cameraWorldConers[i].x)
				{
					xScreenWorldSpceV.y = cameraWorldConers[i].x;
				}

				if (yScreenWorldSpceV.x > cameraWorldConers[i].y)
				{
					yScreenWorldSpceV.x = cameraWorldConers[i].y;
				}

				if (yScreenWorldSpceV.y < cameraWorldConers[i].y)
				{
					yScreenWorldSpceV.y = cameraWorldConers[i].y;
				}
			}
		}
	}

	public Vector2 NGUIXScreenWorldSpaceVector
	{
		get
		{
			// The bounds are computed only while still zero, so camera moves after the first
			// non-zero result are not reflected.
			if (xScreenWorldSpceV == Vector2.zero)
				CalculateNGUIWorldConers();

			return xScreenWorldSpceV;
		}
	}

	public Vector2 NGUIYScreenWorldSpaceVector
	{
		get
		{
			if (yScreenWorldSpceV == Vector2.zero)
				CalculateNGUIWorldConers();

			return yScreenWorldSpceV;
		}
	}

	public bool IsInXScreenLeftSide(Transform target)
	{
		Vector3 position = target.position;

		float centerX = (NGUIXScreenWorldSpaceVector.x + NGUIXScreenWorldSpaceVector.y) * 0.5f;

		// A target exactly at the centre counts as the left side.
		if (position.x > centerX)
			return false;
		return true;
	}

	public bool IsNGUIScreenInside(Transform target)
	{
		Vector3 position = target.position;

		// The bounds are strict, so a target on an edge counts as outside.
		if (position.x > NGUIXScreenWorldSpaceVector.x)
			if (position.x < NGUIXScreenWorldSpaceVector.y)
				if (position.y > NGUIYScreenWorldSpaceVector.x)
					if (position.y < NGUIYScreenWorldSpaceVector.y)
						return true;
		return false;
	}

	/// <summary>
	/// Describes one stacked window: its object, the z offset it was given and the highest panel
	/// depth it uses.
	/// </summary>
	private class ModalWinData
	{
		public GameObject winObj;
		public float depth;
		public int maxPanelDepth;

		public ModalWinData(GameObject _o, float _depth, int _maxPanelDepth)
		{
			winObj = _o;
			depth = _depth;
			maxPanelDepth = _maxPanelDepth;
		}
	}
}
