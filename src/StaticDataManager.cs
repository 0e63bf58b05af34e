/*
 * Lazily made singleton of the static data: the first read of Instance runs every field
 * initializer, so all five tables are read from Resources together, and later reads reuse them.
 */
using UFrame.MV;

/// <summary>
/// The game's static data tables, each read once from its file in Resources.
/// </summary>
public class StaticDataManager
{
    private static StaticDataManager instance;

    public static StaticDataManager Instance
    {
        get { return instance ?? (instance = new StaticDataManager()); }
    }

    public StaticDataTable<ItemInfoModel> ItemInfo = new StaticDataTable<ItemInfoModel>("ItemInfo");
    public StaticDataTable<WeaponInfoModel> Weapon = new StaticDataTable<WeaponInfoModel>("Weapon");
    public StaticDataTable<MissionInfoModel> MissionInfo = new StaticDataTable<MissionInfoModel>("MissionInfo");
    public StaticDataTable<TaskInfoModel> TaskInfo = new StaticDataTable<TaskInfoModel>("TaskInfo");
    /// <summary>
    /// Achievement rows use the same TaskInfoModel fields as TaskInfo.
    /// </summary>
    public StaticDataTable<TaskInfoModel> Achievement = new StaticDataTable<TaskInfoModel>("Achievement");
}
