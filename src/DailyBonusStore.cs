using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Daily bonus dialog state; while the dialog is up the main menu does not pop it up again.
/// </summary>
public class DailyBonusStore : UFStore<DailyBonusStore>
{
    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_daliy01":
                GameContextModel.IsShowingDailyBonus = true;
                break;
        }
        yield return 0;
    }

    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
