/// <summary>
/// Pays for Action_BuyWeapon before the shop sees it: BuyWeapon_price in the bought item's
/// currency. With too little money the buy is stopped and the cash screen opens for that currency.
/// </summary>
public class MoneyCheck : UFMiddleware
{
    public bool Process(UFAction action)
    {
        if (action.Type != "Action_BuyWeapon" || !action.Props.ContainsKey("BuyWeapon"))
            return true;

        var item = action.Props["BuyWeapon"] as ItemInfoModel;
        var price = (int)action.Props["BuyWeapon_price"];
        var context = GameContextModel.Instance;
        var isGolds = item.buy_price_type == "golds_01";

        if ((isGolds ? context.golds : context.bucks) < price)
        {
            new UFAction("Action_ShowDialog")
                .AddProp("currentShow", "UI_cash01")
                .AddProp("Currency", item.buy_price_type)
                .PriorityHigh()
                .Dispatch();
            return false;
        }

        if (isGolds)
            context.golds -= price;
        else
            context.bucks -= price;

        new UFAction("Action_UpdateCurrencyNum").Dispatch();
        return true;
    }
}
