/// <summary>
/// One row of Weapon.txt. Each stat is a comma list with one entry per level; up_part_count and
/// up_price have one entry per level that can still be upgraded, so one fewer than dmg_list.
/// </summary>
public class WeaponInfoModel
{
    public string ID;
    public string dmg_list;
    public string cri_list;
    public string distance_list;
    public string frequency_list;
    public string cold_time_list;
    public string cart_list;
    public string up_part_count;
    public string up_price;
}
