/*
 * Lays out a pet list grid, placing the children of this object in cells of cellWidth by
 * cellHeight and wrapping after maxPerLine when it is positive. In the sorted, forward, name-based
 * mode, PetSort splits pets into unlocked and locked groups and orders each. The grid then puts a
 * splitter object between the groups with an extra vertical gap. m_activeLen and m_sortedList
 * carry that split to the layout and to the fade-in methods. Other modes sort by name or numeric
 * name, or keep child order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[AddComponentMenu("NGUI/Interaction/Grid")]
public class UIGridPet : UIWidgetContainer
{
	/// <summary>
	/// Set after AnimPlay runs, so the fade-in plays only once.
	/// </summary>
	public bool m_bSorted = false;

	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}
	
	public Arrangement arrangement = Arrangement.Horizontal;

	public float cellWidth = 200f;
	
	public float cellHeight = 200f;

	public int maxPerLine = 0;

	public bool animateSmoothly = false;

	public bool hideInactive = true;

    public bool sorted = false;

	public bool sortedByIndex = false;

	public Transform m_spliter = null;
	/// <summary>
	/// Count of unlocked pets at the head of the sorted list, set by PetSort; list indices below it
	/// belong to the unlocked group.
	/// </summary>
	public int		 m_activeLen = 0;
	/// <summary>
	/// Extra downward gap for the locked group after the splitter, chosen by whether m_activeLen is
	/// odd or even.
	/// </summary>
	public float	 m_spliter_from_odd = 0;
	public float	 m_spliter_from_even = 0;
	public bool      _toward = true;
	public bool startReposition = true;
	
	/// <summary>
	/// The same list object that was passed to PetSort, reordered in place. Only PetSort sets it,
	/// so the fade methods do nothing until a pet sort has run.
	/// </summary>
	List<Transform> m_sortedList = null;


	public delegate void OnReposition ();
	public OnReposition onReposition;


	public bool autoShowInPanel = false;
	
	bool mReposition = false;
	
	UIPanel mPanel;
	
	bool mInitDone = false;
	
	/// <summary>
	/// Enables the component so that the next Update repositions once and then disables it again.
	/// </summary>
	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }

	public static bool globalEnableUIAnim = true;

	/// <summary>
	/// Makes every sorted item transparent by adding a UIWidget with alpha 0, ready for AnimPlay to
	/// fade them in; a list of one item is left alone.
	/// </summary>
	public void AnimInit()
	{	
		if (m_sortedList == null || m_sortedList.Count == 1)
			return;
		
		for (int i = 0; i < m_sortedList.Count; ++i)
		{
			UIWidget widget = m_sortedList[i].gameObject.AddComponent<UIWidget>();
			widget.alpha = 0;
		}
	}

	public void AnimPlay()
	{
		if (m_sortedList == null || m_sortedList.Count == 1 || m_bSorted == true)
			return;
		
		// Unlocked items fade in over 0.5 s, each starting 0.08 s after the previous one from 0.4
		// s; the splitter and all locked items then start together. Example: three unlocked items
		// start at 0.4, 0.48 and 0.56 s, and the rest at 0.64 s.
		for (int i = 0; i < m_activeLen; ++i)
		{
			TweenAlpha alpha = TweenAlpha.Begin(m_sortedList[i].gameObject, 0.5f, 1);
			alpha.delay = 0.4f + i * 0.08f;
		}

		TweenAlpha alphaSpliter = TweenAlpha.Begin(m_spliter.gameObject, 0.5f, 1);
		alphaSpliter.delay = 0.4f + m_activeLen * 0.08f;
		
		for (int i = m_activeLen; i < m_sortedList.Count; ++i)
		{
			TweenAlpha alpha = TweenAlpha.Begin(m_sortedList[i].gameObject, 0.5f, 1);
			alpha.delay = 0.4f + m_activeLen * 0.08f;
		}

		m_bSorted = true;
	}
	
	/// <summary>
	/// Position the grid's contents when the script starts.
	/// </summary>
	
	void Start ()
	{
		if (!mInitDone) Init();

		bool smooth = animateSmoothly;
		// The first layout snaps into place instead of springing; the setting is restored
		// afterwards.
		animateSmoothly = false;

		if(startReposition)
	    	Reposition();
		
		animateSmoothly = smooth;
		enabled = false;
	}
	
	/// <summary>
	/// Align the grid's contents (editor function).
	/// </summary>
	
	void Update ()
	{
		if (mReposition) Reposition();
		enabled = false;
	}

	static public int SortByName (Transform a, Transform b) { return string.Compare(a.name, b.name); }

	/// <summary>
	/// Moves pets whose data exists and is not locked to the front and everything else behind,
	/// counting the front group in m_activeLen. The front group ends ordered by descending force.
	/// For the back group, the force pass only sets the order in which the OwnPetDanNum pass
	/// starts, and that pass decides the result. The caller's list is rewritten in place.
	/// </summary>
	void PetSort(List<Transform> lst)
	{
		List<Transform> activeLst = new List<Transform>() ;
		List<Transform> slientLst = new List<Transform>() ;

		// divide up
		foreach (Transform transPet in lst)
		{
			PetInfoElement elem = transPet.GetComponent<PetInfoElement>();
			if (elem.PetData != null && elem.PetData.isLock == false)
			{
				activeLst.Add(transPet);
				continue;
			}

			slientLst.Add(transPet);
		}

		m_activeLen = activeLst.Count;

		// sort active 
		SortBubble(activeLst, SortPetForce);

		// sort slient
		SortBubble(slientLst, SortPetForce);
		SortBubble(slientLst, SortPetDan);

		lst.Clear();
		lst.AddRange(activeLst);
		lst.AddRange(slientLst);
		
		//UI中用到的list
		m_sortedList = lst;
	}

	delegate bool FuncSorter(DragonData left, DragonData right);
	/// <summary>
	/// Bubble sort that swaps neighbours whenever sorter returns true; a pair in which either side
	/// lacks a PetInfoElement or PetData is neither compared nor swapped.
	/// </summary>
	static void SortBubble(List<Transform> lstTrans, FuncSorter sorter)
	{
		for (int i = 0; i < lstTrans.Count - 1; i++) 
		{ 
			for (int j = 0; j < lstTrans.Count - 1 - i; j++)
			{
				PetInfoElement petBeg = lstTrans[j].GetComponent<PetInfoElement>() ;
				PetInfoElement petEnd = lstTrans[j + 1].GetComponent<PetInfoElement>() ;
				if (petBeg == null || petEnd == null || petBeg.PetData == null || petEnd.PetData == null)
					continue;
				
				if (sorter(petBeg.PetData, petEnd.PetData))
				{
					Transform temp = lstTrans[j] ;
					lstTrans[j] = lstTrans[j + 1] ;
					lstTrans[j + 1] = temp ;
				}
			}
		}
	}

	/// <summary>
	/// Swaps unless left owns more, so a larger OwnPetDanNum moves toward the front; equal pairs
	/// are swapped too.
	/// </summary>
	static bool SortPetDan(DragonData left, DragonData right)
	{
		//拥有的个数
		if (left.OwnPetDanNum > right.OwnPetDanNum)
			return false;
		else
			return true;
	}

	static bool SortPetBattleActive(DragonData left, DragonData right)
	{
		if(left.battleActive && !right.battleActive){
			Logger.Log("*****"+left.cfg.name+"  "+left.battleActive);
			return false;
		}
		return true;
	}
	static bool SortPetCanEvolution(DragonData left, DragonData right)
	{
		if(left.CanEvolution && !right.CanEvolution){
			return false;
		}
		return true;
	}
	
	static bool SortPetIndex(DragonData left, DragonData right)
	{
		if(left.cfg.group_id > right.cfg.group_id){
			return false;
		}
		return true;
	}

	/// <summary>
	/// Swaps unless left has more force, so stronger pets move toward the front; equal pairs are
	/// swapped too.
	/// </summary>
	static bool SortPetForce(DragonData left, DragonData right)
	{
		if (left.force > right.force)
			return false; 
		return true;
	}

	static public int SortByNameUntoward (Transform a, Transform b) { return -string.Compare(a.name, b.name); }
	/// <summary>
	/// Orders by the integer value of the name, so "2" comes before "10"; a name that doesn't parse
	/// makes that side sort later.
	/// </summary>
	static public int SortByNameIndex (Transform a, Transform b) 
	{
		int ia=0;
		int ib=0;
		if(!int.TryParse(a.name, out ia))
			return 1;
		if(!int.TryParse(b.name, out ib))
			return -1;
		if(ia>ib)
			return 1;
		else if(ia<ib)
			return -1;
		return 0;
	}
	/// <summary>
	/// Descending integer order by name; unparsable names return the same values as in
	/// SortByNameIndex.
	/// </summary>
	static public int SortByNameIndexUntoward (Transform a, Transform b) 
	{
		int ia=0;
		int ib=0;
		if(!int.TryParse(a.name, out ia))
			return 1;
		if(!int.TryParse(b.name, out ib))
			return -1;
		if(ia>ib)
			return -1;
		else if(ia<ib)
			return 1;
		return 0;
	}
	
	/// <summary>
	/// Recalculate the position of all elements within the grid, sorting them alphabetically if necessary.
	/// </summary>
	
	[ContextMenu("Execute")]
	public void Reposition ()
	{
		if (!mInitDone) Init();
		mReposition = false;
		Transform myTrans = transform;
		// Passing null for childrens makes the layout gather the current children; afterwards the
		// grid is kept inside the cached panel when autoShowInPanel is set, and then onReposition
		// is raised.
		SortAndRePositionChildren(myTrans, sorted, hideInactive, sortedByIndex, arrangement, cellWidth, cellHeight, animateSmoothly, maxPerLine, null, _toward);
		
		if (mPanel != null && autoShowInPanel)
			mPanel.ConstrainTargetToBounds(myTrans, true);
		
		// Notify the listener that the repositioning has taken place
		if (onReposition != null)
			onReposition();
	}

	/// <summary>
	/// The splitter shows only when both groups are non-empty.
	/// </summary>
	public bool IsShowSpliter(List<Transform> list)
	{
		if (list == null)
			return false;
		if (m_activeLen == 0 || m_activeLen == list.Count)
			return false;
		return true;
	}
	public void SortAndRePositionChildren(Transform parent, bool sorted, bool hideInactive, bool sortedByIndex, Arrangement arrangement, float cellWidth, float cellHeight, bool animateSmoothly, int maxPerLine, List<Transform> childrens, bool toward = true)
	{

		Transform myTrans = parent;
		int x = 0, y = 0;
		if (sorted)
		{
			// first order
			List<Transform> list;
			if(childrens == null)
			{
				list = new List<Transform>();
				for (int i = 0; i < myTrans.childCount; ++i)
				{
					Transform t = myTrans.GetChild(i);

					// The splitter is a child of the grid but is placed separately, so it is left
					// out by name.
					if (t.name == m_spliter.name)
						continue;

					if (t)
					{
						if (!hideInactive || NGUITools.GetActive(t.gameObject))
						{
							list.Add(t);
						}
					}
				}
			}
			else
			{
				list = childrens;
			}
			// second sort
			if(sortedByIndex)
			{
				if(toward)
					list.Sort(SortByNameIndex);
				else
					list.Sort(SortByNameIndexUntoward);
			}
			else
			{
				if (toward)
					PetSort(list); 
				else
					list.Sort(SortByNameUntoward);
			}

			bool isShowSpliter = IsShowSpliter(list);
			GUIHelper.ShowActive(m_spliter, isShowSpliter);

			for (int i = 0, imax = list.Count; i < imax; ++i)
			{
				Transform tr = list[i];
				if (!NGUITools.GetActive(tr.gameObject) && hideInactive) 
					continue;

				var z = tr.localPosition.z;
				// Vertical arrangement swaps the axes, so x then counts down a column and y
				// across.
				Vector3 pos = (arrangement == Arrangement.Horizontal) ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z) ;
				
				// The splitter takes the row of the last unlocked item, at x = 0.
				if(isShowSpliter && i == m_activeLen - 1)
				{
					//splitter
					m_spliter.transform.localPosition = new Vector3(0f, pos.y, pos.z);
				}

				// The first locked item restarts at the left column of the current row, and the
				// gap below moves it down. Example with maxPerLine 2 and two unlocked items: the
				// row has already advanced to 1, so that item sits at (0, -cellHeight -
				// m_spliter_from_even).
				if (isShowSpliter && i == m_activeLen)
				{
					x = 0 ;
					pos = new Vector3(0f, pos.y, pos.z);
				}

				if (isShowSpliter && i >= m_activeLen)
					pos = new Vector3(pos.x, m_activeLen % 2 == 0 ? pos.y - m_spliter_from_even : pos.y - m_spliter_from_odd, pos.z);

				// maxPerLine 0 is one unbounded line, with no row step per cell.
				if (x >= maxPerLine && maxPerLine > 0)	
				{
					y++;
				}

				// In play mode SpringPosition moves the item over time; otherwise it is placed at
				// once.
				if (animateSmoothly && Application.isPlaying)
						SpringPosition.Begin(tr.gameObject, pos, 15f);
				
				else tr.localPosition = pos;
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					y++;
				}
			}
		}
		else
		{	// Not sorted, move using the children list
			// Unsorted mode lays out children in hierarchy order, without a splitter.
			for (int i = 0, imax = myTrans.childCount; i < imax; ++i)
			{
				Transform t = myTrans.GetChild(i);
				
				if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;
				
				var z = t.localPosition.z;
				Vector3 pos = (arrangement == Arrangement.Horizontal) ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z) ;
				
				if (animateSmoothly && Application.isPlaying)
				{
					SpringPosition.Begin(t.gameObject, pos, 15f);
				}
				else t.localPosition = pos;
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					y++;
				}
			}
		}
	}
	
	/// <summary>
	/// Initialize the grid. Caches the parent panel.
	/// </summary>
	
	void Init ()
	{
		mInitDone = true;
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
	}
}
