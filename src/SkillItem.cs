using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// One skill row of the skill screen: its icon, its "level/max" label and the selected mark; a tap
/// on the row selects its skill.
/// </summary>
public class SkillItem
{
    private GameObject root;
    private GameObject icon;
    private GameObject txtlevel;
    private GameObject selected;

    /// <summary>
    /// Captured by the click handler, so it holds the last render's skill.
    /// </summary>
    private ItemInfoModel skill;

    public SkillItem(GameObject root)
    {
        this.root = root;
        this.icon = root.FindChild("icon");
        this.txtlevel = root.FindChild("txtlevel");
        this.selected = root.FindChild("selected");

        UIEventListener.Get(root).onClick = (GameObject go) =>
        {
            new UFAction("Action_SelectSkill").AddProp("SelectSkill", skill).Dispatch();
        };
    }

    /// <summary>
    /// Item2 of state is the skill's level and Item3 its max level.
    /// </summary>
    public IEnumerator Render(ItemInfoModel skill, Tuple<bool, int, int> state, bool isSelected)
    {
        this.skill = skill;
        icon.UISprite().spriteName = skill.icon;
        txtlevel.UILabel().text = state.Item2 + "/" + state.Item3;
        if (isSelected)
        {
            selected.Show();
        }
        else
        {
            selected.Hide();
        }
        yield return 0;
    }
}
