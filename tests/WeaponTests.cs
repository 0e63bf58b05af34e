/*
 * xUnit tests that drive the weapon info dialog and the armoury screen (UI_weapon01) through
 * Game's show, click and dispatch helpers. They then check labels, sprites, saved fields on the
 * context and entries in Game.WeaponState. Every test begins with Game.Reset, either directly or
 * through ThreeGuns. The armoury tests set the owned-gun lists on the returned context before
 * showing the screen, so the screen is built from those values. Drop replays a drag and release,
 * and the tests read which hero gun slot changed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Weapon info and the armoury (WeaponStore).
/// </summary>
public class WeaponTests
{
    /// <summary>
    /// Looks up an armoury state entry by name and casts it to T, so a type argument that does not
    /// match the stored value fails the test at the cast.
    /// </summary>
    private static T State<T>(string name)
    {
        return (T)Game.WeaponState[name];
    }

    /// <summary>
    /// The three owned-gun lists are parallel and matched by position: pistol, rifle and sniper all
    /// start at level 1 with no spare parts, and the rifle sits in gun slot 2.
    /// </summary>
    private static GameContextModel ThreeGuns()
    {
        var context = Game.Reset();
        context.list_own_guns = "Gun_Pistol01,Gun_Rifle01,Gun_Sniper01";
        context.list_own_guns_level = "1,1,1";
        context.list_own_guns_count = "0,0,0";
        context.hero_gun2_ID = "Gun_Rifle01";
        return context;
    }

    /// <summary>
    /// Starts the drag, puts the handgun box at x 0 and the other box at x 0.6, then leaves the
    /// dragged object at `at` and cancels. The positions must be set before the cancel, because the
    /// tests read the drop result after it.
    /// </summary>
    private static void Drop(string dragged, int index, Vector3 at)
    {
        Game.Dispatch("Action_StartDragWeaponItem", "DragedItem", Game.Item(dragged), "DragedItemIndex", index);
        GameObject.FindGameObjectWithTag("HandgunBox").transform.position = new Vector3(0, 0, 0);
        GameObject.FindGameObjectWithTag("OtherGunBox1").transform.position = new Vector3(0.6f, 0, 0);
        UIDragDropRoot.DragingItem = new GameObject("dragged");
        UIDragDropRoot.DragingItem.transform.position = at;
        Game.Dispatch("Action_CancelDragWeaponItem");
    }

    [Fact]
    public void WeaponInfoShowsTheShopItemAndCloseGoesBack()
    {
        Game.Reset();
        Game.Show("UI_shop01");
        Game.Click("UI_shop01/weaponitem2/infoicon");
        Assert.Equal("UI_weaponinfo", Game.Screen);
        // Info icon 2 opens the rifle, so this and the next lines check the rifle's rank-2 colour,
        // its star and its stats.
        Assert.Equal("gun_rifle01", Game.Sprite("UI_weaponinfo/gun"));
        Assert.Equal(ColorHelper.GetWeaponColorByRank(2), Game.Find("UI_weaponinfo/light").UISprite().color);
        Assert.False(Game.Active("UI_weaponinfo/star01"));
        Assert.True(Game.Active("UI_weaponinfo/star02"));
        Assert.Equal("rifle", Game.Sprite("UI_weaponinfo/sign"));
        Assert.Equal("TYPE: RIFLE", Game.Label("UI_weaponinfo/txttype"));
        Assert.Equal("STORM RIFLE", Game.Label("UI_weaponinfo/txtname"));
        Assert.Equal("0/3", Game.Label("UI_weaponinfo/txtcount"));
        Assert.Equal("20", Game.Label("UI_weaponinfo/txt_damage"));
        Assert.Equal("0.08", Game.Label("UI_weaponinfo/txt_crit"));
        Assert.Equal("35", Game.Label("UI_weaponinfo/txt_range"));
        Assert.Equal("5", Game.Label("UI_weaponinfo/txt_freq"));
        Assert.Equal("2.5 sec", Game.Label("UI_weaponinfo/txt_reload"));
        Assert.Equal("30", Game.Label("UI_weaponinfo/txt_cart"));

        // Without a ShopItem the screen keeps what it shows.
        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_weaponinfo");
        Assert.Equal("STORM RIFLE", Game.Label("UI_weaponinfo/txtname"));

        // Closing returns to the screen that opened the dialog.
        Game.Click("UI_weaponinfo/close_button");
        Assert.Equal("UI_shop01", Game.Screen);
    }

    [Fact]
    public void WeaponInfoOfAMaxedWeaponReadsMax()
    {
        var context = Game.Reset();
        context.list_own_guns_level = "3";
        context.list_own_guns_count = "4";
        // At level 3 with 4 parts the count reads "4/MAX" and the bar is full, instead of showing
        // a count over a next-level cost.
        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_weaponinfo", "ShopItem", Game.Item("Gun_Pistol01"));
        Assert.Equal("4/MAX", Game.Label("UI_weaponinfo/txtcount"));
        Assert.Equal(1f, Game.Find("UI_weaponinfo/progress").UISprite().fillAmount);
        Assert.Equal("15", Game.Label("UI_weaponinfo/txt_damage"));
    }

    [Fact]
    public void ArmouryOrdersTilesAndEquipsAWeaponDroppedOnASlot()
    {
        var context = ThreeGuns();
        // Marking gun 2 as new moves index 2 to the front of the tile order.
        context.list_new_guns = "2";
        Game.Show("UI_weapon01");
        Assert.Equal(new List<int> { 2, 1, 0, 3 }, State<List<int>>("weaponOrder"));
        Assert.Equal(30, context.total_power);
        Assert.Equal("Support_Medkit", State<ItemInfoModel>("equipedSupportItem01").ID);

        // Selecting the new gun clears list_new_guns, so it is no longer shown as new.
        Game.Dispatch("Action_SelectWeapon", "SelectWeapon", Game.Item("Gun_Sniper01"), "SelectWeaponIndex", 2);
        Assert.Equal("", context.list_new_guns);
        Assert.True(State<bool>("selectedItemIsUnequiped"));

        // At x 0.1 the handgun box is 0.1 away and the other box is 0.5 away, so the sniper goes
        // to gun slot 1.
        Drop("Gun_Sniper01", 2, new Vector3(0.1f, 0, 0));
        Assert.Equal("Gun_Sniper01", context.hero_gun1_ID);
        Assert.True(State<List<Tuple<bool, int, int, bool, int, bool>>>("weaponState")[2].Item1);
        Assert.False(State<List<Tuple<bool, int, int, bool, int, bool>>>("weaponState")[0].Item1);
    }

    [Fact]
    public void DropGoesToTheNearerSlotWithinReachOrNowhere()
    {
        var context = ThreeGuns();
        Game.Show("UI_weapon01");
        // At x 0.4 the other box is 0.2 away and the handgun box is 0.4 away, so the sniper goes
        // to slot 2 and slot 1 stays unchanged.
        Drop("Gun_Sniper01", 2, new Vector3(0.4f, 0, 0));
        Assert.Equal("Gun_Sniper01", context.hero_gun2_ID);
        Assert.Equal("Gun_Pistol01", context.hero_gun1_ID);

        // At x 3 both boxes are more than 2 away, so neither slot changes.
        Drop("Gun_Rifle01", 1, new Vector3(3f, 0, 0));
        Assert.Equal("Gun_Sniper01", context.hero_gun2_ID);
        Assert.Equal("Gun_Pistol01", context.hero_gun1_ID);
    }

    [Fact]
    public void PagesStayWithinTheGrid()
    {
        var context = ThreeGuns();
        context.list_own_guns = "Gun_Pistol01,Gun_Rifle01,Gun_Sniper01,Gun_Pistol01,Gun_Rifle01";
        context.list_own_guns_level = "1,1,1,1,1";
        context.list_own_guns_count = "0,0,0,0,0";
        Game.Show("UI_weapon01");
        // Five guns make 8 order entries, which fill two pages, so three right moves stop at page
        // 1 and two left moves stop at page 0.
        Assert.Equal(8, State<List<int>>("weaponOrder").Count);
        for (int i = 0; i < 3; i++)
            Game.Dispatch("Action_WeaponChangePageRight");
        Assert.Equal(1, State<int>("weaponPage"));
        Game.Dispatch("Action_WeaponChangePageLeft");
        Game.Dispatch("Action_WeaponChangePageLeft");
        Assert.Equal(0, State<int>("weaponPage"));

        Game.Dispatch("Action_WeaponShowBottomSupport");
        for (int i = 0; i < 3; i++)
            Game.Dispatch("Action_WeaponChangePageRight");
        Assert.Equal(1, State<int>("supportPage"));

        // Keep forgets the selection and the weapon page; clear also leaves the support tab.
        Game.Dispatch("Action_KeepWeapon");
        Game.Dispatch("Action_WeaponShowOther");
        Assert.True(State<bool>("isSupport"));
        Game.Dispatch("Action_WeaponStateClear");
        Game.Dispatch("Action_WeaponShowOther");
        Assert.False(State<bool>("isSupport"));
        Assert.Equal(0, State<int>("supportPage"));
    }

    [Fact]
    public void UpgradeSpendsPartsSavesTheLevelAndStopsAtTheLast()
    {
        var context = ThreeGuns();
        context.list_own_guns_count = "7,0,0";
        context.st_weapon_upgrade = 0;
        Game.Show("UI_weapon01");
        Game.Dispatch("Action_SelectWeapon", "SelectWeapon", Game.Item("Gun_Pistol01"), "SelectWeaponIndex", 0);
        // With 7 parts, the first upgrade costs 2 parts: 7 − 2 leaves 5, and the next level then
        // asks for 4.
        Assert.Equal(2, State<Tuple<int, float, float, float, float, int>>("selectedWeaponUpgradeData").Item1);

        Game.Dispatch("Action_UpgradeWeapon");
        Assert.Equal("2,1,1", context.list_own_guns_level);
        Assert.Equal("5,0,0", context.list_own_guns_count);
        Assert.Equal(4, State<int>("selectedWeaponUpgradeCount"));
        // The first upgrade raises the upgrade counter and reaches the first upgrade achievement.
        Assert.Equal(1, context.st_weapon_upgrade);
        Assert.Equal("Ach_Upgrade1", context.list_achievement_reached);

        Game.Dispatch("Action_UpgradeWeapon");
        Assert.Equal("3,1,1", context.list_own_guns_level);
        Assert.True(State<bool>("selectedWeaponLevelIsMax"));

        // At the last level an upgrade keeps the weapon there, maxed.
        Game.Dispatch("Action_UpgradeWeapon");
        Assert.Equal(3, State<int>("selectedWeaponLevel"));
        Assert.True(State<bool>("selectedWeaponLevelIsMax"));
        Assert.Equal("3,1,1", context.list_own_guns_level);
        // The blocked third upgrade leaves the counter at 2, so only real level-ups are counted.
        Assert.Equal(2, context.st_weapon_upgrade);
    }

    [Fact]
    public void SupportsAreBoughtForTheSelectedOneAndMoneyRefreshesTheArmoury()
    {
        var context = ThreeGuns();
        Game.Show("UI_weapon01");
        Game.Dispatch("Action_SelectSuppport", "SelectSuppport", Game.Item("Support_Grenade"), "SelectSuppportIndex", 1);
        // The grenade at support index 1 is priced in bucks_01.
        Assert.Equal("bucks_01", State<ItemInfoModel>("supportPriceType").ID);
        Game.Dispatch("Action_BuySupport", "BuySupport_Num", 2);
        // Buying 2 raises index 1 from 1 to 3 and leaves index 0 at 1.
        Assert.Equal("1,3", context.list_own_supports_num);
        Assert.Equal(3, State<List<Tuple<bool, int, int>>>("supportState")[1].Item3);

        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_cash01");
        // Clearing the state and sending the currency update while the cash dialog is open shows
        // that a money change rebuilds the armoury state.
        Game.WeaponState = null;
        Game.Dispatch("Action_UpdateCurrencyNum");
        Assert.NotNull(Game.WeaponState);
    }
}
