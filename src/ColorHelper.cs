using UnityEngine;

/// <summary>
/// Colours of the weapon ranks: 1 common, 2 rare, 3 epic.
/// </summary>
public class ColorHelper
{
    private static ColorHelper instance;

    public static ColorHelper Instance
    {
        get { return instance ?? (instance = new ColorHelper()); }
    }

    // Common: grey-white.
    public Color color1 = new Color(0.85f, 0.85f, 0.85f);

    // Rare: blue.
    public Color color2 = new Color(0.2f, 0.5f, 1f);

    // Epic: purple.
    public Color color3 = new Color(0.7f, 0.3f, 0.95f);

    /// <summary>
    /// The colour of a rank; any rank other than 1 or 2 gets the epic colour.
    /// </summary>
    public static Color GetWeaponColorByRank(int rank)
    {
        if (rank == 1)
        {
            return Instance.color1;
        }
        else if (rank == 2)
        {
            return Instance.color2;
        }
        return Instance.color3;
    }
}
