using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Skill screen state: the skill rows, each skill's (unlocked, level, max level), the selected
/// skill and the points left. A point is earned per player level; list_skills_level keeps the
/// levels bought, one per skill row in table order.
/// </summary>
public class SkillStore : UFStore<SkillStore>
{
    private const int maxLevel = 5;

    [Binding]
    private List<ItemInfoModel> skills;

    [Binding]
    private Dictionary<string, Tuple<bool, int, int>> skillState;

    [Binding]
    private ItemInfoModel SelectedSkill;

    [Binding]
    private int allPoints;

    private List<int> levels;

    /// <summary>
    /// Rebuilds the rows, states and points from the saved levels.
    /// </summary>
    private void UpdateSkills()
    {
        var context = GameContextModel.Instance;
        skills = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "skill").ToList();
        levels = context.list_skills_level.GetSplitList(",").Select(e => int.Parse(e)).ToList();

        // A skill unlocks once the player's level reaches the skill's level.
        skillState = new Dictionary<string, Tuple<bool, int, int>>();
        for (int i = 0; i < skills.Count; i++)
        {
            skillState[skills[i].ID] = new Tuple<bool, int, int>(context.player_level >= skills[i].level, levels[i], maxLevel);
        }

        allPoints = context.player_level - levels.Sum();
    }

    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_skill01":
                UpdateSkills();
                yield return EmitChange();
                break;
            case "Action_SelectSkill":
                if (!action.Props.ContainsKey("SelectSkill")) break;
                SelectedSkill = action.Props["SelectSkill"] as ItemInfoModel;
                UpdateSkills();
                yield return EmitChange();
                break;
            case "Action_AddSelectedSkillPoint":
                if (SelectedSkill == null) break;
                UpdateSkills();
                var state = skillState[SelectedSkill.ID];
                // A point goes only to an unlocked skill below the max level, and only if one is left.
                if (state.Item1 && state.Item2 < maxLevel && allPoints > 0)
                {
                    levels[skills.IndexOf(SelectedSkill)]++;
                    GameContextModel.Instance.list_skills_level = levels.JoinList(",");
                    UpdateSkills();
                    yield return EmitChange();
                }
                break;
        }
    }

    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
