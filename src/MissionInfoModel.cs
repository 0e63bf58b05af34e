/// <summary>
/// One row of MissionInfo.txt.
/// </summary>
public class MissionInfoModel
{
    public string ID;

    /// <summary>
    /// "Offense", "Collect", "Defense" or "Boss".
    /// </summary>
    public string type;
}
