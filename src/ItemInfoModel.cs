/// <summary>
/// One row of ItemInfo.txt: a currency, weapon, crate, support or skill.
/// </summary>
public class ItemInfoModel
{
    public string ID;

    /// <summary>
    /// "currency", "weapon", "crate", "support" or "skill".
    /// </summary>
    public string type;
    public int rank;
    public int level;
    public string Weapon_ID;
    public string name;
    public string icon;
    public string tag;
    public string buy_price_type;
    public string model;
    public string tips;
    public int default_count;

    /// <summary>
    /// Unlock time of a crate, in seconds.
    /// </summary>
    public int time;
}
