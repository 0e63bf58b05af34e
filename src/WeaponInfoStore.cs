/*
 * Supplies data to the UI_weaponinfo panel. On Action_HandleViewInside_UI_weaponinfo it takes the
 * item from the ShopItem prop, then finds the static weapon record whose ID equals the item's
 * Weapon_ID. It then emits a change carrying both bound fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class WeaponInfoStore : UFStore<WeaponInfoStore>
{

    [Binding]
    private ItemInfoModel item;
    [Binding]
    private WeaponInfoModel weapon;

    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {

            case "Action_HandleViewInside_UI_weaponinfo":
                {
                    // Without ShopItem the switch is left early, so no change is emitted.
                    if (!action.Props.ContainsKey("ShopItem")) break;
                    this.item = action.Props["ShopItem"] as ItemInfoModel;

                    // First throws when no weapon record has a matching ID.
                    this.weapon = StaticDataManager.Instance.Weapon.Data
                                   .Where(e => e.ID == item.Weapon_ID).First();


                    yield return EmitChange();

                }

                break;
            default:
                break;
        }
        yield return 0;
    }


    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }

}
