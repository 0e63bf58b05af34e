/// <summary>
/// State of a shop crate slot: can be bought, stored and locked, unlocking, or ready to open.
/// </summary>
public enum ShopCrateState
{
    CanBuy,
    Locked,
    Unlocking,
    Open
}
