using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The union screen's blessing page: one row per blessing the union gives, with its effect and the
/// time it still lasts. While the page is shown (AddListener .. RemoveListener) a blessing that
/// starts again restarts its row's countdown.
/// </summary>
public class UnionBlessingCom : MonoBehaviour
{
    public UITableEX m_blessingEX;

    private Dictionary<EBuffTypeInUnion, UIVisitor> m_rows = new Dictionary<EBuffTypeInUnion, UIVisitor>();

    public void AddListener()
    {
        GUIGlobalEvent.Instance().OnSetUnionBuffEffect += SetUnionBuffEffect;
    }

    public void RemoveListener()
    {
        GUIGlobalEvent.Instance().OnSetUnionBuffEffect -= SetUnionBuffEffect;
    }

    public void RefreshBlessingData(List<UnionBlessingData> list)
    {
        foreach (UIVisitor row in m_rows.Values)
        {
            m_blessingEX.Remove(row.mTrans);
        }
        m_rows.Clear();
        foreach (UnionBlessingData data in list)
        {
            UIVisitor row = m_blessingEX.Add(string.Empty, true, false).GetComponent<UIVisitor>();
            row.labels[0].text = UnionManager.Instance().GetUnionBuffEffectStr(data.buffType);
            m_rows[data.buffType] = row;
            SetUnionBuffEffect(data.buffType, data.leftTime);
        }
    }

    private void SetUnionBuffEffect(EBuffTypeInUnion type, float dur)
    {
        UIVisitor row;
        if (m_rows.TryGetValue(type, out row))
        {
            TimeCoolDown.Begin(row.labels[1].gameObject, dur).mTimeType = TimeCoolDown.TimeType.FormatTimeSpanHMS;
        }
    }
}
