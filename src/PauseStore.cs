/*
 * Fills the pause screen's state from the pause action. It shows a feature view, binds the
 * action's props, and copies the three current tasks from AIContext. It then reads each task's
 * progress from GameContextModel and caps it at the task's target. Finally it emits the fields to
 * listeners as a binding dictionary.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UFrame.MV;

public class PauseStore : UFStore<PauseStore>
{
    [Binding]TaskInfoModel task1;
    [Binding]TaskInfoModel task2;
    [Binding]TaskInfoModel task3;
    [Binding]int taskNum1;
    [Binding]int taskNum2;
    [Binding]int taskNum3;

    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_pause01":
                AndroidJavaManager.ShowFeatureView();
                BindingUtils.Bind(action.Props, this);

                task1 = AIContext.Instance.Task1;
                task2 = AIContext.Instance.Task2;
                task3 = AIContext.Instance.Task3;

                // The progress field is looked up by the name stored in the task's var and
                // converted to int. For example, a stored value of 7 gives taskNum1 = 7.
                taskNum1 = Convert.ToInt32(GameContextModel.Instance.GetFieldValueByName<object>(task1.var));
                taskNum2 = Convert.ToInt32(GameContextModel.Instance.GetFieldValueByName<object>(task2.var));
                taskNum3 = Convert.ToInt32(GameContextModel.Instance.GetFieldValueByName<object>(task3.var));

                // Progress is capped at the target so the display never overshoots. For example,
                // 12 kills against a num of 10 is stored as 10.
                if (taskNum1 > task1.num)
                    taskNum1 = task1.num;
                if (taskNum2 > task2.num)
                    taskNum2 = task2.num;
                if (taskNum3 > task3.num)
                    taskNum3 = task3.num;

                // Pushes the bound fields to change listeners, which include
                // PauseUIHolder.OnUpdate.
                yield return EmitChange();
                break;
        }
        
    }

    public override Dictionary<string, object> GetInitState()
    {
        return BindingUtils.CreateBindingDict(this);
    }
}
