/*
 * What happens when a dialog ends; Nothing is first and the zero default.
 */
using UnityEngine;

public enum DialogEndAction
{
    Nothing,
    Save_Trigger_Progress,
    Start_New_Task,
    Add_Task_Progress,
    End_Task_And_Save_Trigger_Progress,
    End_Task
}
