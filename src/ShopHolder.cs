using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shop screen: the three daily weapons, drawn by a ShopWeaponItem each (children weaponitem1 to
/// weaponitem3) from ShopStore's state.
/// </summary>
public class ShopHolder : UFUIHolder<ShopHolder>
{
    private GameObject root;

    private List<ShopWeaponItem> items = new List<ShopWeaponItem>();

    [Binding]
    private List<ItemInfoModel> weaponItems;

    [Binding]
    private List<WeaponInfoModel> weapons;

    [Binding]
    private List<int> prices;

    [Binding]
    private List<Tuple<int, int>> gunStates;

    public override void Init()
    {
        GameObject uiRoot = GameObject.Find("UIRoot");
        root = uiRoot.FindChild("UI_shop01");

        items.Clear();
        for (int i = 1; i <= 3; i++)
        {
            items.Add(new ShopWeaponItem(GetRoot().FindChild("weaponitem" + i)));
        }

        ShopStore.Instance.AddChangeListener(OnUpdate);
    }

    IEnumerator OnUpdate(Dictionary<string, object> state)
    {
        BindingUtils.Bind(state, this);

        // Items are drawn in slot order, each waiting for the one before.
        for (int i = 0; i < weaponItems.Count; i++)
        {
            yield return UFDispatcher.RunCoroutine(items[i].Render(weaponItems[i], weapons[i], gunStates[i].Item1, prices[i], i, gunStates[i]));
        }
    }

    public override GameObject GetRoot()
    {
        return root;
    }
}
