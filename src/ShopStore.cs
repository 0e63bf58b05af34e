/*
 * Runs the shop screen's state: three crate slots and three daily weapon offers, held in [Binding]
 * fields and changed by named actions in Execute. Most progress is stored in GameContextModel as
 * comma-separated strings with one entry per slot. Each handler parses those strings, changes one
 * index, joins them back and then rebuilds derived state through the gen* helpers. genCrateCount
 * reads the tuples that genCrateStates builds, so it must run after it, and genGunStates needs
 * weaponItems and weapons, which the shop-opening and weapon-change actions fill. Crate unlock
 * timers are stored twice: as a local time string in GameContextModel and as UTC Unix seconds in
 * PlayerPrefs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using System.Collections;

public class ShopStore : UFStore<ShopStore>
{
    /// <summary>
    /// The three crate items shown in the shop. They are the first three "crate" entries in the
    /// static item data, except that slot 0 becomes "Crate_Tutorial" while tut_box is set.
    /// </summary>
    [Binding] 
    private List<ItemInfoModel> items;

    /// <summary>
    /// Today's three weapon offers, one each of rank 1, 2 and 3. They are filled in parallel with
    /// weapons, so index i refers to the same offer in both lists.
    /// </summary>
    [Binding] 
    private List<ItemInfoModel> weaponItems;

    [Binding]
    private List<WeaponInfoModel> weapons;

    [Binding] private bool showBoxes;
    [Binding] private bool isShowCrate;
    [Binding]    
    private List<int> current_day_buy_count;
    [Binding]
    private List<int> prices;

    [Binding]
    private List<Tuple<int, int>> gunStates;

    /// <summary>
    /// One tuple per crate slot: the crate item, its derived state, and how many of that crate are
    /// stored.
    /// </summary>
    [Binding]
    private List<Tuple<ItemInfoModel, ShopCrateState, int>> crateStates;

    [Binding]
    private DateTime crateFinishTime;

    [Binding]
    private int crateCount;

    /// <summary>
    /// Set to 3 when a fresh set of daily weapons is picked and to 0 once the weapon tab is shown.
    /// IsShowRedPoint checks whether it is nonzero.
    /// </summary>
    [Binding]
    private int weaponCount;

    [Binding]
    private string weaponChangeTime;

    private List<string> funcs;

    /// <summary>
    /// Set by Action_ShopTapToUnlock to the slot whose timer has just started.
    /// </summary>
    int currentUnlockingCrateIndex;

    /// <summary>
    /// Price for offer slot i after count purchases today, using a cubic per rank. The result is
    /// cast to int, which truncates it. Slot 0 with count 0 gives 200, count 1 gives 231.2, so 231,
    /// and count 2 gives 265.6, so 265. Slot 1 starts at 500 and slot 2 at 3000. Any slot above 2
    /// costs 0.
    /// </summary>
    private int getPrice(int i, int count)
    {
        if (i == 0)
        {
            int x = count;
            return (int)(0.2f * x * x * x + 1f * x * x + 30 * x + 200);
        }
        else if (i == 1)
        {
            int x = count;
            return (int)(1f * x * x * x + 10f * x * x + 150 * x + 500);
        }
        else if (i == 2)
        {
            int x = count;
            return (int)(10f * x * x * x + 100 * x * x + 1000 * x + 3000);
        }
        else
        {
            return 0;
        }
    }

    private void genPrices()
    {
        // The stored string needs at least three integer entries: int.Parse throws on any
        // non-number and the loop below indexes 0 to 2.
        current_day_buy_count = GameContextModel.Instance.weapons_day_buy_count.GetSplitList(",").Select(e => int.Parse(e)).ToList();

        prices.Clear();

        for (int i = 0; i < 3; i++)
        {
            prices.Add(getPrice(i, current_day_buy_count[i]));
        }
    }

    private void genGunStates()
    {
        if (weapons == null)
        {
            return;
        }

        // Each tuple holds how many of that weapon are owned and how many level-up parts it
        // currently has, both read through InfoModelHelper.
        gunStates.Clear();
        for (int i = 0; i < weapons.Count; i++)
        {
            // The loop runs over weapons.Count but reads weaponItems; this works because both
            // lists are always built together from the same three picks.
            var item = weaponItems[i];
            var weapon_count = InfoModelHelper.GetWeaponCount(item);
            var level_count = InfoModelHelper.GetWeaponCurrentLevelUpPartCount(item);
            gunStates.Add(new Tuple<int, int>(weapon_count, level_count));
        }
    }

    /// <summary>
    /// Decides whether the shop entry should show a badge. It is always false before the main
    /// tutorial ends. Otherwise it rebuilds the crate and weapon state and reports true when a
    /// crate is ready to act on or new daily weapons exist.
    /// </summary>
    public bool IsShowRedPoint()
    {
        if (!GameContextModel.Instance.tut_main_is_finish)
        {
            return false;
        }

        // With no stored daily weapon, the first shop visit will pick new ones, so the weapon side
        // counts as new.
        if (string.IsNullOrEmpty(GameContextModel.Instance.shop_daily_weapon1))
        {
            weaponCount = 3;
        }

        // genGunStates does nothing until weapons has been filled by an action in Execute.
        genGunStates();

        genCrateStates();

        genCrateCount();

        Debug.Log("######crateCount:" + crateCount);
        Debug.Log("######weaponCount:" + weaponCount);

        if (crateCount > 0 || weaponCount > 0)
        {
            return true;
        }
        return false;
    }

   

    private void genCrateStates()
    {
        crateStates.Clear();

        // Slot order follows the order of the static item data, and only the first three crates
        // are used.
        items = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "crate").Take(3).ToList();

        if (GameContextModel.Instance.tut_box)
        {
            items[0] = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "crate" && e.ID == "Crate_Tutorial").First();
        }

        // The three lists are parallel, one entry per slot. Each must parse as ints or booleans
        // and hold at least three entries.
        var storages = GameContextModel.Instance.crates_storage_count.GetSplitList(",").Select(e => int.Parse(e)).ToList();

        var unlockings = GameContextModel.Instance.crates_is_unlocking.GetSplitList(",").Select(e => bool.Parse(e)).ToList();

        var isOpens = GameContextModel.Instance.crates_is_open.GetSplitList(",").Select(e => bool.Parse(e)).ToList();

        // An empty finish time falls back to the current time, so no countdown remains.
        this.crateFinishTime = string.IsNullOrEmpty(GameContextModel.Instance.crate_finish_time) ? DateTime.Now : DateTime.Parse(GameContextModel.Instance.crate_finish_time);

        // Priority per slot: Open beats Unlocking, which beats Locked (some stored), which beats
        // CanBuy. For example, a slot that is neither open nor unlocking but has 2 stored becomes
        // Locked.
        for (int i = 0; i < 3; i++)
        {
            ShopCrateState state = ShopCrateState.CanBuy;
            if (isOpens[i])
            {
                state = ShopCrateState.Open;
            }
            else if (unlockings[i])
            {
                state = ShopCrateState.Unlocking;
            }
            else if (storages[i] > 0)
            {
                state = ShopCrateState.Locked;
            }
            else
            {
                state = ShopCrateState.CanBuy;
            }

            Debug.Log("#####:" + i + ":" + state);
            crateStates.Add(new Tuple<ItemInfoModel, ShopCrateState, int>(items[i], state, storages[i]));

        }
    }

    /// <summary>
    /// Turns the three slot states into the badge's crate count. Any unlocking slot gives 0.
    /// Otherwise any locked slot gives 1, with open slots not added. With no locked slot the result
    /// is the number of open slots.
    /// </summary>
    private void genCrateCount()
    {
        int openCount = 0;
        bool isLocked = false;
        bool isUnlocking = false;
        for (int i = 0; i < 3; i++)
        {
            var state = crateStates[i].Item2;
            if (state == ShopCrateState.Locked)
            {
                isLocked = true;
            }
            else if (state == ShopCrateState.Open)
            {
                openCount++;
            }
            else if (state == ShopCrateState.Unlocking)
            {
                isUnlocking = true;
            }

        }

        Debug.Log("######isunlocking:" + isUnlocking);
        Debug.Log("######islocked:" + isLocked);
        Debug.Log("######opencount:" + openCount);

        // The conditional nests to the right, so "0 + openCount" is the final branch. For example,
        // states Locked, Open, Open give 1, and CanBuy, Open, Open give 2.
        crateCount = isUnlocking ? 0 : isLocked ? 1 : 0 + openCount;
    }

    /// <summary>
    /// Formats the time until the daily weapon change as zero-padded hh:mm:ss. For example, 3725
    /// seconds gives h=1, m=2, s=5, which becomes "01:02:05". Hours are not capped at 24.
    /// </summary>
    public static string GetLeftTime()
    {
        TimeSpan ts = ShopWeaponClock.GetShopWeaponChangeTime() - ShopWeaponClock.GetNow();
        int t = (int)ts.TotalSeconds;
        int h = t / (60 * 60);
        int m = t % (60 * 60) / 60;
        int s = t % (60 * 60) % 60;

        string hh = h < 10 ? "0" + h : h.ToString();
        string mm = m < 10 ? "0" + m : m.ToString();
        string ss = s < 10 ? "0" + s : s.ToString();

        return hh + ":" + mm + ":" + ss;
    }

    /// <summary>
    /// Handles shop actions by the string in action.Type. Most cases update fields and
    /// GameContextModel and then yield EmitChange(). Index-based actions read the slot from
    /// action.Props and do nothing if the key is missing.
    /// </summary>
    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_shop01":

				// Opening the shop sets IsShowingDailyBonus to false and calls
				// AndroidJavaManager.CloseFeatureView.
				GameContextModel.IsShowingDailyBonus = false;
				AndroidJavaManager.CloseFeatureView();

				items = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "crate").Take(3).ToList();

                if (GameContextModel.Instance.tut_box)
                {
                    items[0] = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "crate" && e.ID == "Crate_Tutorial").First();
                }

                showBoxes = true;

                weaponItems.Clear();

                // No stored picks means a new day or a first visit. Random.Range with int bounds
                // excludes the upper bound, so each index falls in [0, Count); a rank with no
                // level-1 weapon would throw here.
                if (string.IsNullOrEmpty(GameContextModel.Instance.shop_daily_weapon1))
                {
                    var list1 = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "weapon" && e.rank == 1 && e.level == 1).ToList();
                    var list2 = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "weapon" && e.rank == 2 && e.level == 1).ToList();
                    var list3 = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "weapon" && e.rank == 3 && e.level == 1).ToList();
                    weaponItems.Add(list1[UnityEngine.Random.Range(0, list1.Count)]);
                    weaponItems.Add(list2[UnityEngine.Random.Range(0, list2.Count)]);
                    weaponItems.Add(list3[UnityEngine.Random.Range(0, list3.Count)]);

                    // Each weapon is found by the item's Weapon_ID, and First throws if no weapon
                    // matches.
                    weapons = weaponItems.Select(e => StaticDataManager.Instance.Weapon.Data.Where(e1 => e1.ID == e.Weapon_ID).First()).ToList();

                    GameContextModel.Instance.shop_daily_weapon1 = weaponItems[0].ID;
                    GameContextModel.Instance.shop_daily_weapon2 = weaponItems[1].ID;
                    GameContextModel.Instance.shop_daily_weapon3 = weaponItems[2].ID;

                    weaponCount = 3;
                }
                else
                {
                    // Restores the saved offers by ID. Stored IDs must still exist in the static
                    // item data, or First throws.
                    weaponItems.Add(StaticDataManager.Instance.ItemInfo.Data.Where(e1 => e1.ID == GameContextModel.Instance.shop_daily_weapon1).First());
                    weaponItems.Add(StaticDataManager.Instance.ItemInfo.Data.Where(e1 => e1.ID == GameContextModel.Instance.shop_daily_weapon2).First());
                    weaponItems.Add(StaticDataManager.Instance.ItemInfo.Data.Where(e1 => e1.ID == GameContextModel.Instance.shop_daily_weapon3).First());

                    weapons = weaponItems.Select(e => StaticDataManager.Instance.Weapon.Data.Where(e1 => e1.ID == e.Weapon_ID).First()).ToList();

                    weaponCount = 0;
                }

                funcs = GameContextModel.weapon_ranks_func.GetSplitList(",").ToList();

                // Order matters: genCrateCount reads the states built by genCrateStates, and
                // genGunStates needs the weaponItems and weapons set just above.
                genPrices();
                genCrateStates();
                genCrateCount();
                genGunStates();

                yield return EmitChange();

                break;
            case "Action_HideShop3DBox":
                // The crate slots are rebuilt before the 3D boxes are hidden, with the same
                // tutorial swap of slot 0.
                items = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "crate").Take(3).ToList();

                if (GameContextModel.Instance.tut_box)
                {
                    items[0] = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "crate" && e.ID == "Crate_Tutorial").First();
                }

                showBoxes = false;

                yield return EmitChange();

                break;
            case "Action_ShowShopCrate":
                isShowCrate = true;
                yield return EmitChange();
                break;
            case "Action_ShowShopWeapon":
                isShowCrate = false;
                // Seeing the weapon tab clears the weapon part of the badge.
                weaponCount = 0;
                genGunStates();
                yield return EmitChange();
                break;
            // Records a purchase of the offered weapon at slot BuyWeapon_index. The owned-gun
            // lists are parallel comma-separated strings, and the same position in each describes
            // one gun.
            case "Action_BuyWeapon":
                if (action.Props.ContainsKey("BuyWeapon")
                     && action.Props.ContainsKey("BuyWeapon_index"))
                {
                    var item = action.Props["BuyWeapon"] as ItemInfoModel;
                    var index = (int)action.Props["BuyWeapon_index"];

                    var list_own_guns = GameContextModel.Instance.list_own_guns.GetSplitList(",");
                    var list_own_guns_level = GameContextModel.Instance.list_own_guns_level.GetSplitList(",");
                    var list_new_guns = GameContextModel.Instance.list_new_guns.GetSplitList(",");
                    var list_own_guns_count = GameContextModel.Instance.list_own_guns_count.GetSplitList(",");
                    var weapons_day_buy_count = GameContextModel.Instance.weapons_day_buy_count.GetSplitList(",");

                    // A repeat purchase only raises that gun's count at its existing position.
                    if (list_own_guns.Contains(item.ID))
                    {
                        var findex = list_own_guns.IndexOf(item.ID);
                        var count = int.Parse(list_own_guns_count[findex]);
                        list_own_guns_count[findex] = (count + 1).ToString();
                    }
                    else
                    {
                        list_own_guns.Add(item.ID);
                        // list_new_guns stores positions, not IDs. For example, if 4 guns were
                        // owned, the new gun lands at position 4 and "4" is added.
                        list_new_guns.Add((list_own_guns.Count - 1).ToString());
                        list_own_guns_level.Add(item.level.ToString());
                        list_own_guns_count.Add("1");
                    }

                    // Raising today's count for this offer makes genPrices return a higher price,
                    // for example 200 to 231 for slot 0 after the first buy.
                    var buycount = int.Parse(weapons_day_buy_count[index]) + 1;
                    weapons_day_buy_count[index] = buycount.ToString();



                    GameContextModel.Instance.list_own_guns = list_own_guns.JoinList(",");
                    GameContextModel.Instance.list_own_guns_level = list_own_guns_level.JoinList(",");
                    GameContextModel.Instance.list_new_guns = list_new_guns.JoinList(",");
                    GameContextModel.Instance.list_own_guns_count = list_own_guns_count.JoinList(",");
                    GameContextModel.Instance.weapons_day_buy_count = weapons_day_buy_count.JoinList(",");
                    // The owned total is the number of distinct guns, not the sum of their counts;
                    // CheckAchievement runs after it is set.
                    GameContextModel.Instance.st_weapon_owned = list_own_guns.Count;
                    GameContextModel.Instance.CheckAchievement();

                    genPrices();
                    genGunStates();

                    yield return EmitChange();
                }

                break;
            // Starts the unlock timer for one crate slot. The finish time comes from GetCrateTime
            // for that crate. It is stored as a local DateTime string in GameContextModel and as
            // UTC Unix seconds in PlayerPrefs.
            case "Action_ShopTapToUnlock":
                if (action.Props.ContainsKey("ShopTapToUnlock_index"))
                {
                    var cIndex = (int)action.Props["ShopTapToUnlock_index"];

                    var now = DateTime.Now;
                    var finishTime = now.AddSeconds(GameContextModel.Instance.GetCrateTime(items[cIndex]));

                    GameContextModel.Instance.crate_finish_time = finishTime.ToString();

                    PlayerPrefs.SetString("crate_finish_time", "" + DateTime.UtcNow.AddSeconds(GameContextModel.Instance.GetCrateTime(items[cIndex])).ToUnixTime());

                    GameContextModel.Instance.crate_is_unlocking = true;

                    PlayerPrefs.SetInt("crate_is_unlocking", 1);
                    Debug.Log("Action_ShopTapToUnlock######crate_is_unlocking:" + PlayerPrefs.GetInt("crate_is_unlocking", -1));

                    var storages = GameContextModel.Instance.crates_storage_count.GetSplitList(",").Select(e => int.Parse(e)).ToList();

                    var unlockings = GameContextModel.Instance.crates_is_unlocking.GetSplitList(",").Select(e => bool.Parse(e)).ToList();

                    // Stored counts never go below zero: a slot with none stored still starts
                    // unlocking.
                    if (storages[cIndex] > 0)
                    {
                        storages[cIndex]--;
                    }

                    unlockings[cIndex] = true;

                    GameContextModel.Instance.crates_is_unlocking = unlockings.JoinList(",");
                    GameContextModel.Instance.crates_storage_count = storages.JoinList(",");
                    // PlayerPrefs keeps the total across all three slots, not per slot.
                    PlayerPrefs.SetInt("crate_storage_all_count", storages.Sum());

                    // Only this slot's tuple is replaced rather than rebuilding all three, and
                    // genCrateCount then sees an Unlocking slot, so crateCount becomes 0.
                    crateStates[cIndex] = new Tuple<ItemInfoModel, ShopCrateState, int>(items[cIndex], ShopCrateState.Unlocking, storages[cIndex]);
                    currentUnlockingCrateIndex = cIndex;
                    crateFinishTime = finishTime;
                    genCrateCount();

                    PlayerPrefs.Save();
                    yield return EmitChange();

                }
                break;
            // Opening a crate slot returns it to CanBuy or Locked, depending on how many remain
            // stored. The global timer is cleared only if this slot was the one unlocking.
            case "Action_ShopTapToOpen":
                if (action.Props.ContainsKey("ShopTapToOpen_index"))
                {

                    var cIndex = (int)action.Props["ShopTapToOpen_index"];

                    var unlockings = GameContextModel.Instance.crates_is_unlocking.GetSplitList(",").Select(e => bool.Parse(e)).ToList();
                    var isOpens = GameContextModel.Instance.crates_is_open.GetSplitList(",").Select(e => bool.Parse(e)).ToList();

                    if (unlockings[cIndex])
                    {
                        GameContextModel.Instance.crate_finish_time = string.Empty;
                        PlayerPrefs.SetString("crate_finish_time", "0");

                        GameContextModel.Instance.crate_is_unlocking = false;
                        PlayerPrefs.SetInt("crate_is_unlocking", 0);
                        PlayerPrefs.Save();

                        Debug.Log("Action_ShopTapToOpen######crate_is_unlocking:" + PlayerPrefs.GetInt("crate_is_unlocking", -1));
                    }

                    unlockings[cIndex] = false;
                    isOpens[cIndex] = false;

                    GameContextModel.Instance.crates_is_unlocking = unlockings.JoinList(",");
                    GameContextModel.Instance.crates_is_open = isOpens.JoinList(",");

                    // The rebuild reads the flag strings just written back.
                    genCrateStates();
                    genCrateCount();

                    // After the tutorial crate in slot 0 is opened, tut_box turns off, so later
                    // rebuilds show the normal first crate.
                    if (cIndex == 0 && GameContextModel.Instance.tut_box)
                    {
                        GameContextModel.Instance.tut_box = false;
                    }
                }
                break;
            // Called when the timer ends: the slot becomes Open and the timer is cleared. Every
            // unlocking flag is reset, so the three-entry string is written directly.
            case "Action_ShopTimeToOpen":
                if (action.Props.ContainsKey("ShopTimeToOpen_index"))
                {
                    try
                    {
                        Debug.Log("Action_ShopTimeToOpen###############################################################");
                        var cIndex = (int)action.Props["ShopTimeToOpen_index"];

                        var isOpens = GameContextModel.Instance.crates_is_open.GetSplitList(",").Select(e => bool.Parse(e)).ToList();
                        isOpens[cIndex] = true;
                        GameContextModel.Instance.crates_is_open = isOpens.JoinList(",");

                        GameContextModel.Instance.crate_finish_time = string.Empty;
                        PlayerPrefs.SetString("crate_finish_time", "0");

                        GameContextModel.Instance.crate_is_unlocking = false;
                        PlayerPrefs.SetInt("crate_is_unlocking", 0);

                        Debug.Log("Action_ShopTimeToOpen######crate_is_unlocking:" + PlayerPrefs.GetInt("crate_is_unlocking", -1));
                        GameContextModel.Instance.crates_is_unlocking = "false,false,false";

                        genCrateStates();
                        genCrateCount();

                        PlayerPrefs.Save();

                        if (cIndex == 0 && GameContextModel.Instance.tut_box)
                        {
                            GameContextModel.Instance.tut_box = false;
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e);
                    }


                    yield return EmitChange();
                }
                break;
            // Does the same steps as Action_ShopTimeToOpen, reading the same ShopTimeToOpen_index
            // key, but yields no change afterwards.
            case "Action_ShopTimeToOpen2":
                if (action.Props.ContainsKey("ShopTimeToOpen_index"))
                {
                    try
                    {
                        Debug.Log("Action_ShopTimeToOpen2###############################################################");
                        var cIndex = (int)action.Props["ShopTimeToOpen_index"];

                        var isOpens = GameContextModel.Instance.crates_is_open.GetSplitList(",").Select(e => bool.Parse(e)).ToList();
                        isOpens[cIndex] = true;
                        GameContextModel.Instance.crates_is_open = isOpens.JoinList(",");

                        GameContextModel.Instance.crate_finish_time = string.Empty;
                        PlayerPrefs.SetString("crate_finish_time", "0");

                        GameContextModel.Instance.crate_is_unlocking = false;
                        PlayerPrefs.SetInt("crate_is_unlocking", 0);

                        Debug.Log("Action_ShopTimeToOpen2######crate_is_unlocking:" + PlayerPrefs.GetInt("crate_is_unlocking", -1));
                        GameContextModel.Instance.crates_is_unlocking = "false,false,false";

                        genCrateStates();
                        genCrateCount();

                        PlayerPrefs.Save();

                        if (cIndex == 0 && GameContextModel.Instance.tut_box)
                        {
                            GameContextModel.Instance.tut_box = false;
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.Log(e);
                    }
                }
                break;
            case "Action_HandleShopCrateTime":
                // Timer ticks only refresh bindings while the shop is the view on screen.
                if (UIRouter.Instance.currentShow == "UI_shop01")
                {
                    yield return EmitChange();
                }
                break;
            case "Action_UpdateCurrencyNum":
                // Currency updates are checked against the previous view rather than the current
                // one.
                if (UIRouter.Instance.GetPrevShow() == "UI_shop01")
                {
                    yield return EmitChange();
                }
                break;
            case "Action_HandleShopWeaponTime":
                // The weapon countdown text is only recomputed while the weapon tab of the open
                // shop is showing.
                if (UIRouter.Instance.currentShow == "UI_shop01" && !isShowCrate)
                {
                    weaponChangeTime = GetLeftTime();
                    yield return EmitChange();
                }
                break;
            // Picks a new set of daily weapons without checking whether any are stored, and resets
            // today's buy counts. Prices therefore return to 200, 500 and 3000.
            case "Action_ChangeShopWeapon":
                weaponItems.Clear();
                var list1_ = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "weapon" && e.rank == 1 && e.level == 1).ToList();
                var list2_ = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "weapon" && e.rank == 2 && e.level == 1).ToList();
                var list3_ = StaticDataManager.Instance.ItemInfo.Data.Where(e => e.type == "weapon" && e.rank == 3 && e.level == 1).ToList();
                weaponItems.Add(list1_[UnityEngine.Random.Range(0, list1_.Count)]);
                weaponItems.Add(list2_[UnityEngine.Random.Range(0, list2_.Count)]);
                weaponItems.Add(list3_[UnityEngine.Random.Range(0, list3_.Count)]);

                weapons = weaponItems.Select(e => StaticDataManager.Instance.Weapon.Data.Where(e1 => e1.ID == e.Weapon_ID).First()).ToList();

                GameContextModel.Instance.shop_daily_weapon1 = weaponItems[0].ID;
                GameContextModel.Instance.shop_daily_weapon2 = weaponItems[1].ID;
                GameContextModel.Instance.shop_daily_weapon3 = weaponItems[2].ID;

                GameContextModel.Instance.weapons_day_buy_count = "0,0,0";
                genPrices();

                funcs = GameContextModel.weapon_ranks_func.GetSplitList(",").ToList();

                genGunStates();

                // The new picks count as new for the badge until the weapon tab is shown.
                weaponCount = 3;

                break;
        }
    }

    public override Dictionary<string, object> GetInitState()
    {
        return this.CreateBindingDict();
    }
}
