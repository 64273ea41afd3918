/*
 * Pages through a row of member transforms by tweening a move root, so that the current member
 * lands where the root originally sat. It can also show a bar of background cells with a thumb
 * that fades over to the cell for the current index. Setup goes through one of the static
 * InitSliderPage overloads. These add or reuse the component, build or adopt the members through
 * CreateMemebrs or Init, then call SetCurIndex(0). Both setup paths end in HandleInit, which
 * records the original positions that every later target is computed from. MoveLeft and MoveRight
 * share a moving flag that blocks new moves until CheckArrows runs, and they respect the min and
 * max index limits.
 */
using System.Collections;
using UnityEngine;

public class SliderPage : MonoBehaviour
{
    //=============================无限轮转属性==============================
    public Transform[] m_members;
    public Transform m_MoveRoot;
    /// <summary>
    /// Recorded in HandleInit only when the move root is first taken from this object. Every root
    /// target is this value minus the current member's local position.
    /// </summary>
    private Vector3 m_orMovePosition;

    //================================Bar 属性===============================================
    public Transform[] m_barBGMembers;
    /// <summary>
    /// The thumb's local position at init. The thumb's target is this value plus the current bar
    /// cell's local position.
    /// </summary>
    private Vector3 m_orBarThumbMovePosition;
    public Transform m_BarThumb;

    public Transform m_leftArrow;
    public Transform m_rightArrow;
    public Transform m_BarBGRoot;
    /// <summary>
    /// The root that was shifted left while building bar cells, together with the total shift, so
    /// that CreateBarMembers can undo the shift before rebuilding.
    /// </summary>
    private Transform m_shiftedBarBGRoot;
    private Vector3 m_barBGRootShift;

    //==========================通用属性======================================

    public int curIndex = 0;
    public float dur = 0.5f;
    /// <summary>
    /// When true, the arrows are shown or hidden at the limits. When false, their UIButton is
    /// enabled or disabled instead.
    /// </summary>
    public bool arrowsGoActive = false;

    /// <summary>
    /// Set when a tweened move starts and cleared by CheckArrows, so drags and clicks during a
    /// tween are ignored.
    /// </summary>
    private bool moving = false;

    public delegate void MoveEndDelegate();

    public MoveEndDelegate OnMoveLeft;
    public MoveEndDelegate OnMoveRight;
    public MoveEndDelegate OnMoveEnd;

    private int minIndexLimit = 0;
    /// <summary>
    /// HandleInit resets the limits to 0 and Length-1, and SetLimitIndex can narrow them
    /// afterwards.
    /// </summary>
    private int maxIndexLimit = 0;

    void Awake()
    {
        if (m_members != null)
        {
            this.maxIndexLimit = m_members.Length - 1;
        }
    }
    public void Init(Transform[] members, UITableEX barBGEX, Transform barThumb,Transform barRoot)
    {
        m_members = members;
        if (members != null)
        {
            m_BarThumb = barThumb;
            // Without an explicit bar root, the parent of the bar table is the transform that gets
            // shifted.
            m_BarBGRoot = (barRoot == null && barBGEX != null) ? barBGEX.transform.parent : barRoot;
            CreateBarMembers(barBGEX, members.Length);
            HandleInit();
        }
    }
    /// <summary>
    /// 创建带bar的管理器
    /// </summary>
    public void CreateMemebrs(UITableEX ex, UITableEX barBGEX, int count, Transform barThumb,Transform barBGRoot)
    {
        m_BarThumb = barThumb;
        m_members = new Transform[count];
        for (int i = 0; i < count; i++)
        {
            // Each item returned by ex.Add is renamed to its index, so a count of 3 gives "0", "1"
            // and "2".
            Transform memItem = ex.Add(string.Empty);
            memItem.name = i.ToString();
            m_members[i] = memItem;
        }
        ex.repositionNow = true;

        if (barBGEX != null)
        {
            if (barBGRoot == null)
            {
                m_BarBGRoot = barBGEX.transform.parent;
            }
            else
            {
                m_BarBGRoot = barBGRoot;
            }
            this.CreateBarMembers(barBGEX, count);
        }
        HandleInit();
    }
    /// <summary>
    /// 创建Bar
    /// </summary>
    private void CreateBarMembers(UITableEX barBGEX, int count)
    {
        //将之前的barMembers摧毁
        if (m_barBGMembers != null && m_barBGMembers.Length > 0)
        {
            foreach (Transform barBGMember in m_barBGMembers)
            {
                if (barBGMember != null)
                {
                    UnityEngine.Object.Destroy(barBGMember.gameObject);
                }
            }
        }

        // Moves the previously shifted root back by the shift it accumulated before anything new
        // is built. This keeps repeated calls from pushing the bar further left each time.
        if (m_shiftedBarBGRoot != null)
        {
            m_shiftedBarBGRoot.localPosition += m_barBGRootShift;
            m_shiftedBarBGRoot = null;
            m_barBGRootShift = Vector3.zero;
        }

        if (m_BarThumb == null || barBGEX == null)
        { return; }

        // A single page gets no bar: the thumb is hidden and no cells are built.
        if(count > 1)
        {
            m_BarThumb.gameObject.SetActive(true);
            float widht = barBGEX.transform.GetComponent<UIGrid>().cellWidth;
            float movePosition = widht * 0.5f;
            m_barBGMembers = new Transform[count];
            m_shiftedBarBGRoot = m_BarBGRoot;

            for (int i = 0; i < count; i++)
            {
                Transform memItem = barBGEX.Add(string.Empty);
                memItem.name = i.ToString();
                // Each cell moves the root left by half a cell width and adds the same amount to
                // the recorded shift. For example, 4 cells of width 40 move the root 80 to the
                // left.
                m_BarBGRoot.localPosition -= new Vector3(movePosition, 0, 0);
                m_barBGRootShift += new Vector3(movePosition, 0, 0);
                m_barBGMembers[i] = memItem;
            }
            barBGEX.repositionNow = true;
        }
        else
        {
            m_BarThumb.gameObject.SetActive(false);
        }
    }
    private void HandleInit()
    {
        // The move root falls back to this object, and its origin is recorded only in that case. A
        // root assigned in the inspector leaves m_orMovePosition at zero.
        if (m_MoveRoot == null)
        {
            m_MoveRoot = this.transform;
            m_orMovePosition = m_MoveRoot.localPosition;
        }
        if (m_BarThumb != null)
        {
            m_orBarThumbMovePosition = m_BarThumb.localPosition;
        }
        this.minIndexLimit = 0;
        this.maxIndexLimit = m_members.Length - 1;
    }
    /// <summary>
    /// 设置初始值
    /// </summary>
    /// <param name="index">第几个index</param>
	public void SetCurIndex(int index)
    {
        // Only the upper bound is checked, and the index is applied after a delay rather than at
        // once.
        if (index >= m_members.Length)
        {
            Logger.Log("index 大于 m_member 的总数");
            return;
        }
        StartCoroutine(SetCurTransfrom(index));
    }
    /// <summary>
    /// 重新设定中单数组的范围
    /// </summary>
	public void SetLimitIndex(int min, int max)
    {
        this.minIndexLimit = min;
        this.maxIndexLimit = max;
        CheckArrows();
    }
    IEnumerator SetCurTransfrom(int index)
    {
        // The 0.1 s wait gives the tables time to reposition the newly added items before their
        // local positions are read.
        yield return new WaitForSeconds(0.1f);
        curIndex = index;
        // The root snaps into place without a tween. The thumb moves only if CreateBarMembers left
        // it active.
        m_MoveRoot.localPosition = GetNewPosition();
        if (m_BarThumb != null && m_BarThumb.gameObject.activeSelf)
        {
            m_BarThumb.localPosition = GetBarNewPosition();
        }
        CheckArrows();
    }

    public void MoveLeft()
    {
        if (moving)
        {
            return;
        }
        // MoveLeft raises the index, which slides the content to bring the next member into place.
        // At the max limit it returns without tweening or firing OnMoveLeft.
        if (curIndex < maxIndexLimit)
        {
            curIndex += 1;
        }
        else
        {
            return;
        }
        moving = true;
        HandleMove();
        if (OnMoveLeft != null)
        {
            OnMoveLeft();
        }
    }
    public void MoveRight()
    {
        if (moving)
        {
            return;
        }
        if (curIndex > minIndexLimit)
        {
            curIndex -= 1;
        }
        else
        {
            return;
        }
        moving = true;
        HandleMove();
        if (OnMoveRight != null)
        {
            OnMoveRight();
        }
    }
    void HandleMove()
    {
        TweenPosition twPosition = TweenPosition.Begin(m_MoveRoot.gameObject, dur, GetNewPosition());
        // CheckArrows is attached as a one-shot on the tween's finish. That is where moving is
        // cleared and OnMoveEnd fires.
        EventDelegate.Add(twPosition.onFinished, new EventDelegate.Callback(CheckArrows), true);
        if (m_barBGMembers != null && m_BarThumb != null)
        {
            // The thumb animates only when bar cells were built.
            StartCoroutine(BarThumbChange(m_BarThumb.gameObject));
        }
    }
    /// <summary>
    /// Fades the thumb out over 0.5 s, jumps it to the new cell with a zero-length position tween,
    /// then fades it back in over 0.5 s.
    /// </summary>
    IEnumerator BarThumbChange(GameObject objThumb)
    {
        TweenAlpha taDis = TweenAlpha.Begin(objThumb, 0.5f, 0);
        yield return new WaitForSeconds(0.5f);
        TweenPosition tpChange = TweenPosition.Begin(objThumb, 0f,  GetBarNewPosition());
        TweenAlpha taEn = TweenAlpha.Begin(objThumb, 0.5f, 1f);
        yield return null;
    }
    Vector3 GetNewPosition()
    {
        // Example: with an original position of (0,0,0) and member 2 at (600,0,0), the root goes
        // to (-600,0,0), which brings member 2 to the original spot.
        return m_orMovePosition - m_members[curIndex].localPosition;
    }
    Vector3 GetBarNewPosition()
    {
        // Falls back to the recorded thumb position when the cell for this index has been
        // destroyed.
        if(m_barBGMembers[curIndex] != null)
        {
            return m_orBarThumbMovePosition + m_barBGMembers[curIndex].localPosition;
        }
        else
        {
            return m_orBarThumbMovePosition;
        }
    }
    void CheckArrows()
    {
        // After a tweened move, this is the only place that unlocks the next move.
        moving = false;
        if (arrowsGoActive)
        {
            if (m_leftArrow != null)
                m_leftArrow.gameObject.SetActive(curIndex > minIndexLimit);
            if (m_rightArrow != null)
                m_rightArrow.gameObject.SetActive(curIndex < maxIndexLimit);
        }
        else
        {
            if (m_leftArrow != null)
            {
                UIButton btn = m_leftArrow.GetComponent<UIButton>();
                if (btn != null)
                {
                    btn.isEnabled = (curIndex > minIndexLimit);
                }
            }
            if (m_rightArrow != null)
            {
                UIButton btn = m_rightArrow.GetComponent<UIButton>();
                if (btn != null)
                {
                    btn.isEnabled = (curIndex < maxIndexLimit);
                }
            }
        }
        if (OnMoveEnd != null)
        {
            OnMoveEnd();
        }
    }
    /// <summary>
    /// 清空数据
    /// </summary>
    public  void Clear()
    {
        // Only the members and the left and right callbacks are dropped. OnMoveEnd, the bar cells
        // and the limits remain.
        m_members = null;
        OnMoveLeft = null;
        OnMoveRight = null;
    }
    /// <summary>
    /// 还原barThumb的位置
    /// </summary>
    public void Reset()
    {
        m_BarThumb.localPosition = Vector3.zero;
    }
    /// <summary>
    /// 销毁子物体
    /// </summary>
    public void DestroyMembers()
    {
        if (m_members != null)
        {
            for (int i = 0; i < m_members.Length; i++)
            {
                GameObject.Destroy(m_members[i].gameObject);
            }

        }
    }
    public void OnSliderPageDragEvent(GameObject go, Vector2 delta)
    {
        // A horizontal drag of more than 2 units picks a direction. Dragging left (negative x)
        // calls MoveLeft to bring in the next member.
        if (delta.x < -2f)
        {
            MoveLeft();
        }
        else if (delta.x > 2f)
        {
            MoveRight();
        }
    }
    /// <summary>
    /// The left arrow steps back through MoveRight and the right arrow steps forward through
    /// MoveLeft, matching the direction the content slides.
    /// </summary>
    public void OnLeftClickEvent(GameObject go)
    {
        MoveRight();
    }
    public void OnRightClickEvent(GameObject go)
    {
        MoveLeft();
    }
    /// <summary>
    /// 带bar的sliderPage管理器
    /// </summary>
    public static SliderPage InitSliderPage(UITableEX ex, UITableEX barBGEx, int count, Transform barThumb, Transform barBGRoot)
    {
        // Reuses any SliderPage already on the table's object, so calling this again rebuilds the
        // members on the same component.
        SliderPage sliderPage = ex.gameObject.GetComponent<SliderPage>();
        if (sliderPage == null)
        {
            sliderPage = ex.gameObject.AddComponent<SliderPage>();
        }
        sliderPage.CreateMemebrs(ex, barBGEx, count,barThumb,barBGRoot);
        sliderPage.SetCurIndex(0);
        return sliderPage;
    }
    /// <summary>
    /// 不带bar的sliderpage管理器
    /// </summary>
    public static SliderPage InitSliderPage(GameObject go, Transform[] members)
    {
        return InitSliderPage(go, members, null, null, null); 
    }
    /// <summary>
    /// 带bar的sliderpage管理器
    /// </summary>
    public static SliderPage InitSliderPage(GameObject go, Transform[] members, UITableEX barEX, Transform barThumb, Transform barBGRoot)
    {
        SliderPage sliderPage = go.GetComponent<SliderPage>();
        if (sliderPage == null)
        {
            sliderPage = go.AddComponent<SliderPage>();
        }
        sliderPage.Init(members,barEX,barThumb,barBGRoot);
        sliderPage.SetCurIndex(0);
        return sliderPage;
    }
}
