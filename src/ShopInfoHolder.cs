/*
 * Fills a shop info panel from the state that ShopInfoStore emits. Init looks up the panel under
 * UIRoot and its child objects, makes the close button dispatch a history-back action, and
 * registers OnUpdate as a store change listener. OnUpdate copies the state into the binding fields
 * and then writes the labels and sprite colors. When there are no part-one items, the part-one row
 * is hidden and only part two is filled in. Init must run before any store change reaches
 * OnUpdate, because OnUpdate uses the objects Init finds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopInfoHolder : UFUIHolder<ShopInfoHolder>
{
    #region 

    private GameObject root;

    private GameObject back;

    private GameObject txtbuckscount;

    private GameObject txtweaponcount;

    private GameObject txtpart1name;

    private GameObject part1bg;

    private GameObject txtpart1count;

    private GameObject txtpart2name;

    private GameObject part2bg;

    private GameObject txtpart2count;

    private GameObject part1;

    private GameObject part2;

    #endregion
    #region Data

    [Binding]
    string bucks;

    [Binding]
    int weapons;

    [Binding]
    int part1rank;

    [Binding]
    int part2rank;

    [Binding]
    int part1count;

    [Binding]
    int part2count;

    #endregion

    /// <summary>
    /// Indexed by rank minus one, so ranks must be 1 to 3; for example, a part2rank of 2 gives
    /// "RARE".
    /// </summary>
    static string[] rank2str = new string[3]
    {
        "COMMON",
        "RARE",
        "EPIC",
    };

    public override void Init()
    {
        GameObject UIRoot = GameObject.Find("UIRoot");
        // root must be set first, because every GetRoot call below returns it.
        root = UIRoot.FindChild("UI_shopinfo01");

        back = GetRoot().FindChild("close_button");

        txtbuckscount = GetRoot().FindChild("txtbuckscount");

        txtweaponcount = GetRoot().FindChild("txtweaponcount");

        txtpart1name = GetRoot().FindChild("txtpart1name");

        part1bg = GetRoot().FindChild("part1bg");

        txtpart1count = GetRoot().FindChild("txtpart1count");

        txtpart2name = GetRoot().FindChild("txtpart2name");

        part2bg = GetRoot().FindChild("part2bg");

        txtpart2count = GetRoot().FindChild("txtpart2count");

        part1 = GetRoot().FindChild("part1");

        part2 = GetRoot().FindChild("part2");

        UIEventListener.Get(back).onClick = delegate(GameObject go)
        {
            new UFAction("Action_HistroyBack").Dispatch();
        };
        
        // Registered only after all lookups, so OnUpdate never sees unassigned objects.
        UFStore<ShopInfoStore>.Instance.AddChangeListener(OnUpdate);
    }

    /// <summary>
    /// The labels read the binding fields, so Bind has to fill them from the state before anything
    /// is written.
    /// </summary>
    IEnumerator OnUpdate(Dictionary<string, object> state)
    {
        /*binding*/BindingUtils.Bind(state, this);
        
        txtbuckscount.UILabel().text = bucks;
        
        txtweaponcount.UILabel().text = weapons.ToString();
        
        // A part-one count of zero hides that row; part two is filled in both branches with the
        // same steps.
        if (part1count == 0)
        {
            part1.Hide();

            txtpart2name.UILabel().text = rank2str[part2rank - 1];

            txtpart2count.UILabel().text = "X" + part2count;
            
            part2bg.UISprite().color = ColorHelper.GetWeaponColorByRank(part2rank);
        }
        else
        {
            part1.Show();
            
            txtpart1name.UILabel().text = rank2str[part1rank - 1];
            
            txtpart1count.UILabel().text = "X" + part1count;
            
            part1bg.UISprite().color = ColorHelper.GetWeaponColorByRank(part1rank);
        
            txtpart2name.UILabel().text = rank2str[part2rank - 1];
            
            txtpart2count.UILabel().text = "X" + part2count;
            
            part2bg.UISprite().color = ColorHelper.GetWeaponColorByRank(part2rank);
        }

        // Yields once after all UI writes are done.
        yield return 0;
    }

    public override GameObject GetRoot()
    {
        return root;
    }
}
