using UnityEngine;

/// <summary>
/// The widgets of the routine task list. A task row's labels are name and progress; its button 0
/// takes the reward, button 1 goes to the task's screen.
/// </summary>
public class RoutineTasksAccessor : UIAccessorBase
{
    public UITableEX m_TaskTable;
}
