using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The player's saved state, holding a new player's values until a save is loaded, plus the
/// game's fixed texts.
/// </summary>
public class GameContextModel
{
    private static GameContextModel instance;

    public static GameContextModel Instance
    {
        get { return instance ?? (instance = new GameContextModel()); }
    }

    public static bool DailyCanShow = false;
    public static bool IsShowingDailyBonus = false;

    public static string txt_offense = "Eliminate all enemies";
    public static string txt_collect = "Collect {0} supply crates";
    public static string txt_defense = "Defend the base until help arrives";
    public static string txt_boss = "Defeat the boss";
    public static string txt_loading_offense = "OFFENSE MODE";
    public static string txt_loading_collect = "COLLECT MODE";
    public static string txt_loading_defense = "DEFENSE MODE";
    public static string txt_loading_boss = "BOSS MODE";
    public static string txt_skill_info = "You get one skill point for each player level. Spend points to raise your skills, or reset them to get all your points back.";

    /// <summary>
    /// Comma list with one entry per weapon rank.
    /// </summary>
    public static string weapon_ranks_func = "1,2,3";

    public int golds = 1000;
    public int bucks = 50;
    public int player_level = 1;
    public int player_exp = 0;

    public bool music_option = true;
    public bool sound_option = true;
    public bool notification_option = false;

    public string game_setup_time = "";
    public bool limited_offer_is_finish = false;

    public bool tut_main_is_finish = false;
    public bool tut_box = true;
    public bool tut_all_is_finish = false;

    public string current_mission_ID = "Mission_01";

    // Parallel comma lists, indexed by owned-gun position.
    public string list_own_guns = "Gun_Pistol01";
    public string list_own_guns_level = "1";
    public string list_own_guns_count = "0";
    public string list_new_guns = "";

    public string hero_gun1_ID = "Gun_Pistol01";
    public string hero_gun2_ID = "";
    public string current_gun = "";

    public string list_own_supports_num = "1,1";
    public string hero_support1_ID = "Support_Medkit";
    public string hero_support2_ID = "Support_Grenade";

    public string shop_daily_weapon1 = "";
    public string shop_daily_weapon2 = "";
    public string shop_daily_weapon3 = "";
    public string weapons_day_buy_count = "0,0,0";

    public string crates_storage_count = "0,0,0";
    public string crates_is_unlocking = "false,false,false";
    public string crates_is_open = "false,false,false";
    public string crate_finish_time = "";
    public bool crate_is_unlocking = false;

    public int st_weapon_owned = 1;
    public int st_weapon_upgrade = 0;
    public int total_power = 0;

    /// <summary>
    /// One level per skill row of ItemInfo, in table order.
    /// </summary>
    public string list_skills_level = "0,0,0,0";

    /// <summary>
    /// Comma list of the IDs of the achievements reached so far.
    /// </summary>
    public string list_achievement_reached = "";

    /// <summary>
    /// Not saved: true while a scene is loading.
    /// </summary>
    public bool IsLoading;

    /// <summary>
    /// Progress towards the next level, from 0 to 1; a level needs player_level * 100 exp.
    /// </summary>
    public float GetExpRate()
    {
        return (float)player_exp / (player_level * 100);
    }

    /// <summary>
    /// Adds to list_achievement_reached every achievement not yet listed whose condition now holds.
    /// </summary>
    public void CheckAchievement()
    {
        List<string> reached = list_achievement_reached.GetSplitList(",");
        foreach (var achievement in StaticDataManager.Instance.Achievement.Data)
        {
            if (!reached.Contains(achievement.ID) && AIContext.Instance.compile(achievement.condition))
            {
                reached.Add(achievement.ID);
            }
        }
        list_achievement_reached = reached.JoinList(",");
    }

    /// <summary>
    /// Unlock time of a crate, in seconds.
    /// </summary>
    public int GetCrateTime(ItemInfoModel crate)
    {
        return crate.time;
    }

    /// <summary>
    /// Value of the public instance field with that name, cast to T.
    /// </summary>
    public T GetFieldValueByName<T>(string name)
    {
        return (T)GetType().GetField(name).GetValue(this);
    }
}
