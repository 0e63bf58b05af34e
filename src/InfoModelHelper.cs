using System.Collections.Generic;
using System.Globalization;
using System.Linq;

/// <summary>
/// Reads a weapon item's owned level and parts from the saved context and its stats from the
/// Weapon table. Stat lists hold one entry per level, so level L is entry L-1.
/// </summary>
public static class InfoModelHelper
{
    /// <summary>
    /// Entry for level L of a comma list, or 0 when the list has no such entry (so the up part
    /// count at the last level is 0, meaning maxed).
    /// </summary>
    private static float Entry(string list, int level)
    {
        List<string> values = list.GetSplitList(",");
        return level <= values.Count ? float.Parse(values[level - 1], CultureInfo.InvariantCulture) : 0;
    }

    private static int OwnedIndex(ItemInfoModel item)
    {
        return GameContextModel.Instance.list_own_guns.GetSplitList(",").IndexOf(item.ID);
    }

    private static WeaponInfoModel WeaponOf(ItemInfoModel item)
    {
        return StaticDataManager.Instance.Weapon.Data.First(e => e.ID == item.Weapon_ID);
    }

    /// <summary>
    /// Current level of the first item whose Weapon_ID is this weapon.
    /// </summary>
    private static int LevelOf(WeaponInfoModel weapon)
    {
        return GetWeaponLevel(StaticDataManager.Instance.ItemInfo.Data.First(e => e.Weapon_ID == weapon.ID));
    }

    /// <summary>
    /// Saved level of an owned weapon, else the item's own level.
    /// </summary>
    public static int GetWeaponLevel(ItemInfoModel item)
    {
        int index = OwnedIndex(item);
        return index < 0 ? item.level : int.Parse(GameContextModel.Instance.list_own_guns_level.GetSplitList(",")[index]);
    }

    /// <summary>
    /// Parts held for an owned weapon, else 0.
    /// </summary>
    public static int GetWeaponCount(ItemInfoModel item)
    {
        int index = OwnedIndex(item);
        return index < 0 ? 0 : int.Parse(GameContextModel.Instance.list_own_guns_count.GetSplitList(",")[index]);
    }

    /// <summary>
    /// Parts needed to upgrade from the current level; 0 when maxed.
    /// </summary>
    public static int GetWeaponCurrentLevelUpPartCount(ItemInfoModel item)
    {
        return (int)Entry(WeaponOf(item).up_part_count, GetWeaponLevel(item));
    }

    public static int GetWeaponCurrentLevelUpPrice(ItemInfoModel item)
    {
        return (int)Entry(WeaponOf(item).up_price, GetWeaponLevel(item));
    }

    public static int GetWeaponDmgByLevel(ItemInfoModel item, int level)
    {
        return (int)Entry(WeaponOf(item).dmg_list, level);
    }

    public static float GetWeaponCriByLevel(ItemInfoModel item, int level)
    {
        return Entry(WeaponOf(item).cri_list, level);
    }

    public static float GetWeaponDistanceByLevel(ItemInfoModel item, int level)
    {
        return Entry(WeaponOf(item).distance_list, level);
    }

    public static float GetWeaponFrequencyByLevel(ItemInfoModel item, int level)
    {
        return Entry(WeaponOf(item).frequency_list, level);
    }

    public static float GetWeaponColdTimeByLevel(ItemInfoModel item, int level)
    {
        return Entry(WeaponOf(item).cold_time_list, level);
    }

    public static int GetWeaponCartByLevel(ItemInfoModel item, int level)
    {
        return (int)Entry(WeaponOf(item).cart_list, level);
    }

    public static int GetWeaponCurrentLevelDmg(ItemInfoModel item)
    {
        return GetWeaponDmgByLevel(item, GetWeaponLevel(item));
    }

    public static int GetWeaponCurrentLevelDmg(WeaponInfoModel weapon)
    {
        return (int)Entry(weapon.dmg_list, LevelOf(weapon));
    }

    public static float GetWeaponCurrentLevelCri(WeaponInfoModel weapon)
    {
        return Entry(weapon.cri_list, LevelOf(weapon));
    }

    public static float GetWeaponCurrentLevelDistance(WeaponInfoModel weapon)
    {
        return Entry(weapon.distance_list, LevelOf(weapon));
    }

    public static float GetWeaponCurrentLevelFrequency(WeaponInfoModel weapon)
    {
        return Entry(weapon.frequency_list, LevelOf(weapon));
    }

    public static float GetWeaponCurrentLevelColdTime(WeaponInfoModel weapon)
    {
        return Entry(weapon.cold_time_list, LevelOf(weapon));
    }

    public static int GetWeaponCurrentLevelCart(WeaponInfoModel weapon)
    {
        return (int)Entry(weapon.cart_list, LevelOf(weapon));
    }
}
