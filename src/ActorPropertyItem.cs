/// <summary>
/// A flat float table with one entry per E_PROPERTY value, sized to E_PROPERTY.MAX and zero-filled
/// at creation. ActorProperty keeps one per bucket and reads and writes single entries by enum
/// index, with no range check.
/// </summary>
public class ActorPropertyItem
{
    private float[] m_list;

    public ActorPropertyItem()
    {
        m_list = new float[(int)E_PROPERTY.MAX];
    }

    public void setProperty(E_PROPERTY prop, float value)
    {
        m_list[(int)prop] = value;
    }

    public float getProperty(E_PROPERTY prop)
    {
        return m_list[(int)prop];
    }

    /// <summary>
    /// 清空额外属性
    /// </summary>
    public void clearExtend()
    {
        // Zeroes every entry, not only extra ones, so base values such as those written by
        // _InitValue are cleared too.
        int nListLen = m_list.Length;
        for (int nListIndex = 0; nListIndex < nListLen; nListIndex++)
        {
            m_list[nListIndex] = 0;
        }
    }

    /// <summary>
    /// 克隆属性列表 将本属性列表复制到参数列表中
    /// </summary>
    /// <param name="targetList"></param>
    /// <returns></returns>
    public bool clonedList(float[] targetList)
    {
        // Copies only when the target can hold the whole table. A longer target keeps its tail as
        // it was, and a null or short target returns false with nothing written.
        if (targetList == null || targetList.Length < m_list.Length)
        {
            return false;
        }
        for (int targetListIndex = 0; targetListIndex < m_list.Length; ++targetListIndex)
        {
            targetList[targetListIndex] = m_list[targetListIndex];
        }
        return true;
    }

    //成员重载方法
    public static ActorPropertyItem operator +(ActorPropertyItem a, ActorPropertyItem b)
    {
        return null;
    }
}
