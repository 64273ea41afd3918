/*
 * Lays out the pet main strip. The unsorted mode ignores the child hierarchy and places the fixed
 * m_visitorList entries in a row. CurIndex marks the current entry, which is scaled to m_bigVec
 * and tinted with its rank colour; earlier entries are dark and later ones gray, and the spacing
 * widens around the current entry. The sorted mode lays out gathered children in a grid with
 * name-based ordering. Layout runs in Start and again on the next Update after repositionNow is
 * set.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


[AddComponentMenu("NGUI/Interaction/Grid")]
public class UIGridPetMain : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}
	
	/// <summary>
	/// Not public and never assigned, so the layout is always horizontal.
	/// </summary>
	Arrangement arrangement = Arrangement.Horizontal;

	/// <summary>
	/// Index of the current entry in m_visitorList; set it, then call Reposition to apply it.
	/// </summary>
	public int CurIndex = 0;
	
	/// <summary>
	/// Rank per visitor entry; only the entry at CurIndex is read, so the array needs an entry
	/// there.
	/// </summary>
	public uint[] m_rankList = new uint[3];
	public UIVisitor[] m_visitorList;
	
	public Vector3 m_smallVec = Vector3.one;
	public Vector3 m_bigVec = Vector3.one;
	/// <summary>
	/// Position of the first entry whenever CurIndex is not 0; at 0 it sits at the origin.
	/// </summary>
	public Vector3 m_firstIconVec = Vector3.zero;

	public float cellWidth = 200f;
	/// <summary>
	/// Gap used next to the current entry instead of cellWidth; see CalculateCellWidth.
	/// </summary>
	public float cellWidthMax;
	
	public float cellHeight = 200f;
	
	public int maxPerLine = 0;
	
	public bool animateSmoothly = false;
	
	public bool hideInactive = true;
    public bool sorted = false;
    public bool sortedByIndex = false;
	
	public delegate void OnReposition ();
	public OnReposition onReposition;
	
	
	public bool autoShowInPanel = false;
	
	bool mReposition = false;
	
	UIPanel mPanel;
	
	bool mInitDone = false;

	float m_bkgWidth = 0;
	
	public bool repositionNow { set { if (value) { mReposition = true; enabled = true; } } }
	
	public static bool globalEnableUIAnim = true;
	public bool _toward = true;
	public bool startReposition = true;

	public void SetCurIndex(int index)
	{
		CurIndex = index;
	}

	/// <summary>
	/// Position the grid's contents when the script starts.
	/// </summary>
	
	void Start ()
	{
		// The first layout snaps; smoothing is restored afterwards and the component stays
		// disabled until repositionNow is set.
		if (!mInitDone) Init();

		bool smooth = animateSmoothly;
		animateSmoothly = false;
		
		if (startReposition)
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
	static public int SortByNameUntoward (Transform a, Transform b) { return -string.Compare(a.name, b.name); }
	/// <summary>
	/// Numeric name order, e.g. "2" before "10"; a name that doesn't parse makes that side sort
	/// later.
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
		SortAndRePositionChildren(myTrans, sorted, hideInactive, sortedByIndex, arrangement, cellWidth, cellHeight, animateSmoothly, maxPerLine, null, _toward);
		
		if (mPanel != null && autoShowInPanel)
			mPanel.ConstrainTargetToBounds(myTrans, true);
		
		// Notify the listener that the repositioning has taken place
		if (onReposition != null)
			onReposition();
	}
	
	public void SortAndRePositionChildren(Transform parent, bool sorted, bool hideInactive, bool sortedByIndex, Arrangement arrangement, float cellWidth, float cellHeight, bool animateSmoothly, int maxPerLine, List<Transform> childrens, bool toward = true)
	{
		Transform myTrans = parent;
		int x = 0, y = 0 ;
		m_bkgWidth = 0f;
		if (sorted)
		{
			List<Transform> list;
			if(childrens == null)
			{
				list = new List<Transform>();
				for (int i = 0; i < myTrans.childCount; ++i)
				{
					Transform t = myTrans.GetChild(i);
					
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
			
			if(sortedByIndex)
			{
				if(toward)
					list.Sort(SortByNameIndex);
				else
					list.Sort(SortByNameIndexUntoward);
			}
			else
			{
				// Forward name order keeps the gathered child order; only the reversed mode sorts.
				if(!toward)
					list.Sort(SortByNameUntoward);
			}
			
			for (int i = 0, imax = list.Count; i < imax; ++i)
			{
				Transform t = list[i];
				if (!NGUITools.GetActive(t.gameObject) && hideInactive) continue;

				var z = t.localPosition.z;
					Vector3 pos = (arrangement == Arrangement.Horizontal) ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z)
						;
				
				// maxPerLine 0 is one unbounded line, with no row step per cell.
				if (x >= maxPerLine && maxPerLine > 0)	
					y++;

	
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
		else
		{
			#region	new Way
			for (int i = 0 ; i < m_visitorList.Length ; ++i)
			{
				Transform t = m_visitorList[i].transform ;
				// Entries up to and including CurIndex are active.
				bool isActive = (CurIndex >= i) ;
				float petCell = CalculateCellWidth(cellWidth,i);
				
				Vector3 scale = m_smallVec ;
				UIVisitor objVisitor = t.GetComponent<UIVisitor>();
				if (isActive)
				{
					if (CurIndex == i) 
					{
						objVisitor.sprites[0].color = Color.white;

						scale = m_bigVec ;						
						objVisitor.sprites[1].color = DragonData.GetRankColor(m_rankList[i]);
					}
					else 
					{
						objVisitor.sprites[0].color = Color.black;
						objVisitor.sprites[1].color =DragonData.ColorNoRank;

					}
				} 
				else 
				{
					objVisitor.sprites[0].color = GUIHelper.MakeColor(120,120,120);
					objVisitor.sprites[1].color = DragonData.ColorNoRank;
				}
				
				float z = t.localPosition.z;
				Vector3 prePos = Vector3.zero ;
				Vector3 curPos = Vector3.zero ;
				
				// Each entry is placed relative to the position this loop has just given the
				// previous one, so list order decides the layout.
				if (i > 0)
				{
					prePos = m_visitorList[i - 1].transform.localPosition ;
					curPos = new Vector3 (prePos.x + petCell,-cellHeight * y,z);
				}
				else
				{
					if(CurIndex == 0)
					{
						curPos = Vector3.zero ;
					}
					else
					{
						curPos = m_firstIconVec;
					}
				}
				
				t.localPosition = curPos ;
				t.localScale = scale ;
				
				if (++x >= maxPerLine && maxPerLine > 0)
				{
					x = 0;
					y++;
				}
			}
			#endregion
		}
	}

	/// <summary>
	/// Width of the gap from entry i - 1 to entry i. When the last entry is current, only its own
	/// gap uses cellWidthMax; otherwise every entry within one index of CurIndex does. Example:
	/// four entries with CurIndex 1 give wide gaps before entries 1 and 2 and cellWidth before
	/// entry 3, while CurIndex 3 makes only the gap before entry 3 wide.
	/// </summary>
	float CalculateCellWidth(float cellWidth,int i)
	{
		float width = 0f;

		if(CurIndex == m_visitorList.Length-1)
		{
			if(CurIndex == i)
			{
				width = cellWidthMax;
			}
			else
			{
				width = cellWidth;
			}
		}
		else
		{
			if(Mathf.Abs( CurIndex - i) <= 1)
			{
				width = cellWidthMax;
			}
			else
			{
				width = cellWidth;
			}
		}

		return width;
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
