using UnityEngine;

/// <summary>
/// A list that makes its own cells: Add copies the template cell under the list and Remove takes a
/// cell out. The grid on the list's object (repos), if any, lays the cells out.
/// </summary>
public class UITableEX : MonoBehaviour
{
    /// <summary>
    /// The cell every Add copies (kept hidden itself).
    /// </summary>
    public GameObject m_template;

    /// <summary>
    /// The grid that lays the cells out.
    /// </summary>
    public UIGrid repos;

    private int m_addCount;

    /// <summary>
    /// Set: the cells are laid out again on the grid's next update.
    /// </summary>
    public bool repositionNow
    {
        get { return repos != null && repos.repositionNow; }
        set
        {
            if (repos != null)
            {
                repos.repositionNow = value;
            }
        }
    }

    void Awake()
    {
        if (repos == null)
        {
            repos = GetComponent<UIGrid>();
        }
    }

    /// <summary>
    /// Lays the cells out now.
    /// </summary>
    public void Reposition()
    {
        if (repos != null)
        {
            repos.Reposition();
        }
    }

    /// <summary>
    /// Adds a copy of the template as the last cell (or the first one), named name or else by the
    /// number of cells added so far.
    /// </summary>
    public Transform Add(string name, bool reposition = true, bool asFirst = false)
    {
        GameObject go = NGUITools.AddChild(gameObject, m_template);
        go.name = string.IsNullOrEmpty(name) ? m_addCount.ToString() : name;
        go.SetActive(true);
        m_addCount++;
        if (asFirst)
        {
            go.transform.SetAsFirstSibling();
        }
        if (reposition)
        {
            repositionNow = true;
        }
        return go.transform;
    }

    /// <summary>
    /// Takes the cell out of the list and destroys it.
    /// </summary>
    public void Remove(Transform cell)
    {
        if (cell == null)
        {
            return;
        }
        cell.parent = null;
        Destroy(cell.gameObject);
        repositionNow = true;
    }
}
