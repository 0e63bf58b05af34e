using System;

/// <summary>
/// Clock of the shop's daily weapons, which change at midnight.
/// </summary>
public static class ShopWeaponClock
{
    public static DateTime GetNow()
    {
        return DateTime.Now;
    }

    /// <summary>
    /// The next midnight, when the daily weapons change.
    /// </summary>
    public static DateTime GetShopWeaponChangeTime()
    {
        return GetNow().Date.AddDays(1);
    }
}
