/** 评价工具不需要的角色属性记录结构 **/
public class ActorPropertyItemForEvaluation
{
    /// <summary>
    /// Same layout as ActorPropertyItem: one zero-filled float per E_PROPERTY value, read and
    /// written by enum index.
    /// </summary>
    private float[] m_list;

    public ActorPropertyItemForEvaluation()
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
        int nListLen = m_list.Length;
        for (int nListIndex = 0; nListIndex < nListLen; nListIndex++)
        {
            m_list[nListIndex] = 0;
        }
    }
}
