using UnityEngine;

/// <summary>
/// Base of a view's accessor: the component on a screen's view that holds its widgets for the logic.
/// </summary>
public class UIAccessorBase : MonoBehaviour
{
}
