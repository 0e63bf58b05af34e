/*
 * Handles the shop info view action by parsing a comma-separated "ShopItem" prop into binding
 * fields and emitting a change, which ShopInfoHolder then reads. The fields come in a fixed order:
 * bucks, weapons, part-one rank and count, then part-two rank and count.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ShopInfoStore : UFStore<ShopInfoStore>
{
    #region Data

    [Binding]
    string bucks;

    [Binding]
    int weapons;

    [Binding]
    int part1rank;

    [Binding]
    int part2rank;

    [Binding]
    int part1count;

    [Binding]
    int part2count;

    [Binding]
    List<ItemInfoModel> childItemInfos;

    #endregion

    #region for UI

    #endregion

    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_HandleViewInside_UI_shopinfo01":

                // Without a ShopItem prop, no field changes and no change is emitted.
                if (!action.Props.ContainsKey("ShopItem")) break;

                AndroidJavaManager.ShowFeatureView();

                string itemInfo = action.Props["ShopItem"] as string;

                // At least six fields are needed; for example, "100,3,1,2,2,5" gives bucks "100",
                // weapons 3, part one rank 1 count 2, and part two rank 2 count 5.
                List<string> info = itemInfo.GetSplitList(",");

                this.bucks = info[0];

                this.weapons = int.Parse(info[1]);

                this.part1rank = int.Parse(info[2]);
                this.part1count = int.Parse(info[3]);

                this.part2rank = int.Parse(info[4]);
                this.part2count = int.Parse(info[5]);

                // Emitted only after every field is set, so listeners see a complete set.
                yield return EmitChange();

                break;
        }

        yield return 0;
    }

    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
