/*
 * Exercises the shop with a reset player who holds 1000 golds and 50 bucks: a test shows
 * UI_shop01, clicks a slot or dispatches a shop action, and checks labels and the saved context
 * strings. Crate and timer results are read from Game.ShopState, the last state ShopStore emitted
 * to the listener Game added at start, so a check sees only what the store has emitted since. A
 * new player's three daily slots hold a pistol, a rifle and a sniper.
 */
using System;
using System.Collections.Generic;
using Xunit;

/// <summary>
/// The shop: daily weapons, buying, crates and timers, and the offer info dialog.
/// </summary>
public class ShopTests
{
    private static List<Tuple<ItemInfoModel, ShopCrateState, int>> Crates()
    {
        // One entry per crate slot: the crate's item, its state and an int; the cast throws if the
        // store put another type under crateStates.
        return (List<Tuple<ItemInfoModel, ShopCrateState, int>>)Game.ShopState["crateStates"];
    }

    [Fact]
    public void ShopKeepsItsDailyWeaponsAndDrawsEachItem()
    {
        var context = Game.Reset();
        Game.Show("UI_shop01");
        // With no buys today the three picks are priced 200, 500 and 3000.
        Assert.Equal(new[] { "Gun_Pistol01", "Gun_Rifle01", "Gun_Sniper01" }, new[] { context.shop_daily_weapon1, context.shop_daily_weapon2, context.shop_daily_weapon3 });
        Assert.Equal("200", Game.Label("UI_shop01/weaponitem1/txtmoney"));
        Assert.Equal("500", Game.Label("UI_shop01/weaponitem2/txtmoney"));
        Assert.Equal("3000", Game.Label("UI_shop01/weaponitem3/txtmoney"));
        Assert.Equal("RARE", Game.Label("UI_shop01/weaponitem2/txtrank"));
        Assert.Equal("EPIC", Game.Label("UI_shop01/weaponitem3/txtrank"));
        // The rare slot's circle takes ColorHelper's color2.
        Assert.Equal(ColorHelper.Instance.color2, Game.Find("UI_shop01/weaponitem2/bluecircle").UISprite().color);
        Assert.Equal("DESERT HAWK", Game.Label("UI_shop01/weaponitem1/txtname"));
        Assert.Equal("pistol", Game.Sprite("UI_shop01/weaponitem1/weapontype"));
        Assert.Equal("gun_pistol01", Game.Sprite("UI_shop01/weaponitem1/weapon"));
        // The count shows parts owned against parts needed for the next level: 0 of 2 for the
        // pistol.
        Assert.Equal("0/2", Game.Label("UI_shop01/weaponitem1/txtweaponcount"));
        Assert.False(Game.Active("UI_shop01/weaponitem1/flashlight"));

        // A progress bar that is not full opens nothing.
        Game.Click("UI_shop01/weaponitem1/prograssbg");
        Assert.Equal("UI_shop01", Game.Screen);

        // The saved picks are kept, not drawn again.
        context.shop_daily_weapon1 = "Gun_Sniper01";
        Game.Show("UI_shop01");
        Assert.Equal("EAGLE EYE", Game.Label("UI_shop01/weaponitem1/txtname"));

        // The info icon opens the weapon info for that slot's weapon, here the rifle.
        Game.Click("UI_shop01/weaponitem2/infoicon");
        Assert.Equal("UI_weaponinfo", Game.Screen);
        Assert.Equal("STORM RIFLE", Game.Label("UI_weaponinfo/txtname"));
    }

    [Fact]
    public void FullPartsLightTheItemAndPartsForEveryLevelBlockBuying()
    {
        var context = Game.Reset();
        // Two parts meet the two needed, so the slot lights up, the bar shows its full sprite and
        // tapping the bar opens the weapons screen.
        context.list_own_guns_count = "2";
        Game.Show("UI_shop01");
        Assert.True(Game.Active("UI_shop01/weaponitem1/flashlight"));
        Assert.Equal("progress_02", Game.Sprite("UI_shop01/weaponitem1/progross"));
        Assert.True(Game.Find("UI_shop01/weaponitem1/moneybutton").collider.enabled);
        Game.Click("UI_shop01/weaponitem1/prograssbg");
        Assert.Equal("UI_weapon01", Game.Screen);

        // 2 + 4 parts cover levels 1 to 3.
        context.list_own_guns_count = "6";
        Game.Show("UI_shop01");
        // Buying is blocked: the button's collider is off, it is dimmed to brightness 0.3, and a
        // tap leaves the golds at 1000.
        Assert.False(Game.Find("UI_shop01/weaponitem1/moneybutton").collider.enabled);
        Assert.Equal(0.3f, HSBColor.FromColor(Game.Find("UI_shop01/weaponitem1/moneybutton").UISprite().color).b, 3);
        Game.Click("UI_shop01/weaponitem1/moneybutton");
        Assert.Equal(1000, context.golds);

        // Past the last level no part is needed: MAX.
        context.list_own_guns_level = "3";
        Game.Show("UI_shop01");
        Assert.Equal("6/MAX", Game.Label("UI_shop01/weaponitem1/txtweaponcount"));
        Assert.Equal(1f, Game.Find("UI_shop01/weaponitem1/progross").UISprite().fillAmount);
        // A maxed weapon has no upgrade to offer.
        Assert.False(Game.Active("UI_shop01/weaponitem1/arrow"));
        Game.Click("UI_shop01/weaponitem1/prograssbg");
        Assert.Equal("UI_shop01", Game.Screen);
    }

    [Fact]
    public void BuyingAnOwnedWeaponPaysAddsAPartAndRaisesThatSlotsPrice()
    {
        var context = Game.Reset();
        Game.Show("UI_main01");
        Game.Click("UI_main01/shopbtn");
        // One pistol costs 200, so golds go from 1000 to 800 and the first slot's buy count
        // becomes 1; only that slot's price rises, from 200 to 231, while the rifle stays at 500.
        Game.Click("UI_shop01/weaponitem1/moneybutton");
        Assert.Equal("UI_shop01", Game.Screen);
        Assert.Equal(800, context.golds);
        Assert.Equal("1", context.list_own_guns_count);
        Assert.Equal("1,0,0", context.weapons_day_buy_count);
        Assert.Equal("231", Game.Label("UI_shop01/weaponitem1/txtmoney"));
        Assert.Equal("500", Game.Label("UI_shop01/weaponitem2/txtmoney"));
        Assert.Equal("1/2", Game.Label("UI_shop01/weaponitem1/txtweaponcount"));
    }

    [Fact]
    public void BuyingANewWeaponJoinsTheOwnedListsMarkedNew()
    {
        var context = Game.Reset();
        Game.Show("UI_shop01");
        // The rifle is not owned yet, so it is appended to each owned list with level 1 and zero
        // parts, the new list becomes "1", and owning two weapons reaches Ach_Owned2.
        Game.Click("UI_shop01/weaponitem2/moneybutton");
        Assert.Equal(500, context.golds);
        Assert.Equal("Gun_Pistol01,Gun_Rifle01", context.list_own_guns);
        Assert.Equal("1,1", context.list_own_guns_level);
        Assert.Equal("0,1", context.list_own_guns_count);
        Assert.Equal("1", context.list_new_guns);
        Assert.Equal(2, context.st_weapon_owned);
        Assert.Equal("Ach_Owned2", context.list_achievement_reached);
    }

    [Fact]
    public void BuyingWithTooLittleMoneyOpensCashForThatCurrencyAndChangesNothing()
    {
        var context = Game.Reset();
        Game.Show("UI_shop01");
        // 3000 is more than the player has in that slot's currency, so the cash screen opens while
        // the shop stays active, and no money, weapon or buy count changes.
        Game.Click("UI_shop01/weaponitem3/moneybutton");
        Assert.Equal("UI_cash01", Game.Screen);
        Assert.True(Game.Active("UI_shop01"));
        Assert.Equal(50, context.bucks);
        Assert.Equal("Gun_Pistol01", context.list_own_guns);
        Assert.Equal("0,0,0", context.weapons_day_buy_count);
    }

    [Fact]
    public void SlotPricesGrowWithTodaysBuys()
    {
        var context = Game.Reset();
        // Each slot's price follows its own buy count: one buy takes 200 to 231 and 500 to 661,
        // and two buys take 3000 to 5480.
        context.weapons_day_buy_count = "1,1,2";
        Game.Show("UI_shop01");
        Assert.Equal("231", Game.Label("UI_shop01/weaponitem1/txtmoney"));
        Assert.Equal("661", Game.Label("UI_shop01/weaponitem2/txtmoney"));
        Assert.Equal("5480", Game.Label("UI_shop01/weaponitem3/txtmoney"));
    }

    [Fact]
    public void CrateUnlocksOpensWhenTimeIsUpAndReturnsToLockedWhenTapped()
    {
        var context = Game.Reset();
        context.crates_storage_count = "0,2,0";
        Game.Show("UI_shop01");
        // Unlocking moves one crate of slot 1 from storage to unlocking, saves the flag and sets
        // the finish time two hours ahead; the ten-second window covers the time passed between
        // setting and checking.
        Game.Dispatch("Action_ShopTapToUnlock", "ShopTapToUnlock_index", 1);
        Assert.Equal("False,True,False", context.crates_is_unlocking);
        Assert.Equal("0,1,0", context.crates_storage_count);
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("crate_is_unlocking"));
        Assert.Equal(ShopCrateState.Unlocking, Crates()[1].Item2);
        Assert.InRange(DateTime.Parse(context.crate_finish_time), DateTime.Now.AddSeconds(7190), DateTime.Now.AddSeconds(7200));

        // When the time is up the crate opens and the saved finish time goes back to "0".
        Game.Dispatch("Action_ShopTimeToOpen", "ShopTimeToOpen_index", 1);
        Assert.Equal("False,True,False", context.crates_is_open);
        Assert.Equal("0", UnityEngine.PlayerPrefs.GetString("crate_finish_time"));
        Assert.Equal(ShopCrateState.Open, Crates()[1].Item2);

        // Tapping an open crate returns its slot to Locked; showing the crate is then expected to
        // set isShowCrate.
        Game.Dispatch("Action_ShopTapToOpen", "ShopTapToOpen_index", 1);
        Game.Dispatch("Action_ShowShopCrate");
        Assert.True((bool)Game.ShopState["isShowCrate"]);
        Assert.Equal(ShopCrateState.Locked, Crates()[1].Item2);
    }

    [Fact]
    public void TutorialCrateTakesSlotZeroUntilItOpens()
    {
        var context = Game.Reset();
        Game.Show("UI_shop01");
        // While the tutorial crate is pending it fills slot 0; opening it through
        // Action_ShopTimeToOpen2 clears tut_box, and the slot then holds a wood crate that is
        // already open.
        Assert.Equal("Crate_Tutorial", Crates()[0].Item1.ID);
        Game.Dispatch("Action_ShopTimeToOpen2", "ShopTimeToOpen_index", 0);
        Assert.False(context.tut_box);
        Game.Show("UI_shop01");
        Assert.Equal("Crate_Wood", Crates()[0].Item1.ID);
        Assert.Equal(ShopCrateState.Open, Crates()[0].Item2);
    }

    [Fact]
    public void WeaponTabCountdownDailyChangeAndCurrencyRefresh()
    {
        var context = Game.Reset();
        Game.Show("UI_shop01");
        // The countdown to the next daily change depends on the clock, so only its hh:mm:ss shape
        // is checked.
        Game.Dispatch("Action_ShowShopWeapon");
        Game.Dispatch("Action_HandleShopWeaponTime");
        Assert.Matches(@"^[0-2]\d:[0-5]\d:[0-5]\d$", (string)Game.ShopState["weaponChangeTime"]);

        context.weapons_day_buy_count = "2,1,1";
        Game.Show("UI_shop01");
        // Changing the daily weapons clears today's buy counts, so the first price falls back to
        // 200.
        Game.Dispatch("Action_ChangeShopWeapon");
        Assert.Equal("0,0,0", context.weapons_day_buy_count);
        Game.Dispatch("Action_HandleShopWeaponTime");
        Assert.Equal("200", Game.Label("UI_shop01/weaponitem1/txtmoney"));

        // The shop redraws for new money only while it is under the current screen.
        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_cash01");
        // Nulling the kept state shows whether the store emitted again: it does with the cash
        // dialog over the shop, and it does not once the main menu is shown.
        Game.ShopState = null;
        Game.Dispatch("Action_UpdateCurrencyNum");
        Assert.NotNull(Game.ShopState);
        Game.Show("UI_main01");
        Game.ShopState = null;
        Game.Dispatch("Action_UpdateCurrencyNum");
        Assert.Null(Game.ShopState);
    }

    [Fact]
    public void CrateStatesFollowTheirPrecedenceAndDriveTheRedPoint()
    {
        var context = Game.Reset();
        context.tut_box = false;
        context.shop_daily_weapon1 = "Gun_Pistol01";
        context.shop_daily_weapon2 = "Gun_Rifle01";
        context.shop_daily_weapon3 = "Gun_Sniper01";
        context.crates_is_open = "true,false,false";
        context.crates_is_unlocking = "true,true,false";
        context.crates_storage_count = "1,1,1";
        Game.Show("UI_shop01");
        // Within a slot, open wins over unlocking and unlocking over locked, so slot 0, both open
        // and unlocking, reads Open.
        Assert.Equal(new[] { ShopCrateState.Open, ShopCrateState.Unlocking, ShopCrateState.Locked }, Crates().ConvertAll(e => e.Item2));

        var shop = ShopStore.Instance;
        // The red point stays off while the main tutorial is unfinished.
        Assert.False(shop.IsShowRedPoint());
        context.tut_main_is_finish = true;
        // Any crate unlocking hides the point.
        Assert.False(shop.IsShowRedPoint());
        context.crates_is_unlocking = "false,false,false";
        context.crates_is_open = "false,false,false";
        // With nothing unlocking or open, stored crates light the point; with none stored it goes
        // off and slot 0 reads CanBuy; an open crate lights it again.
        Assert.True(shop.IsShowRedPoint());
        context.crates_storage_count = "0,0,0";
        Assert.False(shop.IsShowRedPoint());
        Assert.Equal(ShopCrateState.CanBuy, Crates()[0].Item2);
        context.crates_is_open = "false,false,true";
        Assert.True(shop.IsShowRedPoint());
        // New daily weapons not yet seen light it too.
        context.crates_is_open = "false,false,false";
        context.shop_daily_weapon1 = "";
        Assert.True(shop.IsShowRedPoint());
    }

    [Fact]
    public void OfferInfoShowsTheParsedOfferAndCloseGoesBack()
    {
        Game.Reset();
        Game.Show("UI_shop01");
        // The offer string reads as bucks, weapon count, then the rank and count of part 1 and of
        // part 2: 500 bucks, 2 weapons, rank 1 (COMMON) X3 and rank 2 (RARE) X1.
        Game.Dispatch("Action_ShowDialogWithAnim", "currentShow", "UI_shopinfo01", "ShopItem", "500,2,1,3,2,1");
        Assert.Equal("500", Game.Label("UI_shopinfo01/txtbuckscount"));
        Assert.Equal("2", Game.Label("UI_shopinfo01/txtweaponcount"));
        Assert.True(Game.Active("UI_shopinfo01/part1"));
        Assert.Equal("COMMON", Game.Label("UI_shopinfo01/txtpart1name"));
        Assert.Equal("X3", Game.Label("UI_shopinfo01/txtpart1count"));
        Assert.Equal("RARE", Game.Label("UI_shopinfo01/txtpart2name"));
        Assert.Equal("X1", Game.Label("UI_shopinfo01/txtpart2count"));
        Assert.Equal(ColorHelper.GetWeaponColorByRank(2), Game.Find("UI_shopinfo01/part2bg").UISprite().color);

        // The info dialog was opened over the shop, so closing it shows the shop again.
        Game.Click("UI_shopinfo01/close_button");
        Assert.Equal("UI_shop01", Game.Screen);
    }

    [Fact]
    public void OfferWithoutPartOneHidesIt()
    {
        Game.Reset();
        // Part 1 has a count of 0, so its row is hidden; part 2 has rank 3, EPIC, and a count of
        // 4.
        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_shopinfo01", "ShopItem", "0,1,1,0,3,4");
        Assert.False(Game.Active("UI_shopinfo01/part1"));
        Assert.Equal("EPIC", Game.Label("UI_shopinfo01/txtpart2name"));
        Assert.Equal("X4", Game.Label("UI_shopinfo01/txtpart2count"));
    }
}
