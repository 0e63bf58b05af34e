/*
 * Renders one weapon card in a shop list. The constructor finds the card's child widgets and
 * attaches click handlers. Render then fills the card from an item, its weapon record, a price, a
 * list index and an owned/required parts pair. Render saves the item, index, price and upgrade
 * flag in fields that the handlers read at click time, so each click acts on the most recent
 * Render. The info icon opens UI_weaponinfo, the money button dispatches Action_BuyWeapon, and the
 * progress background opens UI_weapon01 only when the card is upgradable.
 */
using System.Collections;
using System;
using System.Linq;
using UnityEngine;
using System.Collections.Generic;
public class ShopWeaponItem
{
    private GameObject root;
    private GameObject infoicon;
    private GameObject moneyicon;
    private GameObject txtmoney;
    private GameObject prograssbg;
    private GameObject progross;
    private GameObject txtname;
    private GameObject txtrank;
    private GameObject txtweaponcount;
    private GameObject weapongo;
    private GameObject stars_1;
    private GameObject stars_2;
    private GameObject stars_3;
    private GameObject weapontype;
    private GameObject bluecircle;
    private GameObject moneybutton;
    private GameObject flashlight;

    private GameObject arrow;

    private ItemInfoModel iteminfo;
    /// <summary>
    /// List position sent back with Action_BuyWeapon. It is set by Render, not by the constructor.
    /// </summary>
    private int index;
    private int price;

    /// <summary>
    /// Set by Render and read by the prograssbg click handler. It stays false until Render has run.
    /// </summary>
    private bool canUpgrade;

    public ShopWeaponItem(GameObject root)
    {
        this.root = root;
        this.infoicon = GetRoot().FindChild("infoicon");
        this.moneyicon = GetRoot().FindChild("moneyicon");
        this.txtmoney = GetRoot().FindChild("txtmoney");
        this.progross = GetRoot().FindChild("progross");
        this.txtname = GetRoot().FindChild("txtname");
        this.txtrank = GetRoot().FindChild("txtrank");
        this.txtweaponcount = GetRoot().FindChild("txtweaponcount");
        this.weapongo = GetRoot().FindChild("weapon");
        this.stars_1 = GetRoot().FindChild("stars_1");
        this.stars_2 = GetRoot().FindChild("stars_2");
        this.stars_3 = GetRoot().FindChild("stars_3");
        this.weapontype = GetRoot().FindChild("weapontype");
        this.bluecircle = GetRoot().FindChild("bluecircle");
        this.moneybutton = GetRoot().FindChild("moneybutton");
        this.flashlight = GetRoot().FindChild("flashlight");

        this.arrow = GetRoot().FindChild("arrow");

        this.prograssbg = GetRoot().FindChild("prograssbg");
        UIEventListener.Get(infoicon).onClick = (GameObject go) =>
        {
            new UFAction("Action_ShowDialogWithAnim").AddProp("currentShow", "UI_weaponinfo").AddProp("ShopItem", iteminfo).PriorityHigh().NotFilter().Dispatch();
        };
        UIEventListener.Get(moneybutton).onClick = (GameObject go) =>
        {
            new UFAction("Action_BuyWeapon").AddProp("BuyWeapon", iteminfo).AddProp("BuyWeapon_index", index).AddProp("BuyWeapon_price", price).Dispatch();
        };
        UIEventListener.Get(prograssbg).onClick = (GameObject go) =>
        {
            if (canUpgrade)
            {
                new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_weapon01").PriorityHigh().Dispatch();
            }
        };
    }

    public GameObject GetRoot()
    {
        return this.root;
    }

    /// <summary>
    /// All the work runs on the first step of this coroutine, so nothing changes on screen unless
    /// the caller iterates it.
    /// </summary>
    public IEnumerator Render(ItemInfoModel itemInfo, WeaponInfoModel weapon, int weaponNum, int price, int i, Tuple<int, int> gunState)
    {
        this.canUpgrade = false;
        this.index = i;
        this.price = price;
        this.iteminfo = itemInfo;
        txtname.UILabel().text = itemInfo.name;
        // Ranks 1 and 2 map to COMMON and RARE. Every other rank value shows as EPIC with color3.
        if (itemInfo.rank == 1)
        {
            this.txtrank.UILabel().text = "COMMON";
            this.txtrank.UILabel().color = ColorHelper.Instance.color1;
            this.bluecircle.UISprite().color = ColorHelper.Instance.color1;
        }
        else if (itemInfo.rank == 2)
        {
            this.txtrank.UILabel().text = "RARE";
            this.txtrank.UILabel().color = ColorHelper.Instance.color2;
            this.bluecircle.UISprite().color = ColorHelper.Instance.color2;
        }
        else
        {
            this.txtrank.UILabel().text = "EPIC";
            this.txtrank.UILabel().color = ColorHelper.Instance.color3;
            this.bluecircle.UISprite().color = ColorHelper.Instance.color3;
        }
        weapontype.UISprite().spriteName = itemInfo.tag;
        weapongo.UISprite().spriteName = itemInfo.icon;
        txtmoney.UILabel().text = price.ToString();
        // Item1 is the owned count and Item2 the requirement; a requirement of 0 means maxed. For
        // example, (5, 0) shows "5/MAX", while (3, 6) shows "3/6".
        if (gunState.Item2 == 0)
        {
            this.txtweaponcount.UILabel().text = gunState.Item1 + "/MAX";
        }
        else
        {
            this.txtweaponcount.UILabel().text = gunState.Item1 + "/" + gunState.Item2;
        }
        // The zero check avoids a division by zero and gives a maxed weapon a full bar. For
        // example, (3, 6) gives 0.5 and (8, 6) gives about 1.33.
        this.progross.UISprite().fillAmount = gunState.Item2 == 0 ? 1f : gunState.Item1 * 1.0f / gunState.Item2;

        // Owned parts at or above the requirement counts as upgradable; a zero requirement means
        // maxed, which never does.
        if (gunState.Item2 > 0 && gunState.Item1 >= gunState.Item2)
        {
            flashlight.Show();
            arrow.Show();
            canUpgrade = true;
            progross.UISprite().spriteName = "progress_02";
        }
        else
        {
            flashlight.Hide();
            arrow.Hide();
            canUpgrade = false;
            progross.UISprite().spriteName = "progress_03";
        }

        // Parses up_part_count as comma-separated integers, skips the entries for levels already
        // passed (level minus one) and sums the rest. Buying is disabled once the owned count
        // reaches that total. For example, "10,20,30" at level 2 skips 10 and needs 50. A level
        // past the end of the list sums to 0, so buying is disabled at any count.
        if (gunState.Item1 >= StringHelper.GetSplitList(weapon.up_part_count, ",").Select(e => int.Parse(e)).Skip( InfoModelHelper.GetWeaponLevel(iteminfo)-1).Sum())
        {
            // Dims the button, icon and price to brightness 0.3 and turns off the collider, so
            // taps no longer reach the buy handler.
            this.moneybutton.UISprite().color = HSBColor.FromColor(this.moneybutton.UISprite().color).B(0.3f).ToColor();
            this.moneyicon.UISprite().color = HSBColor.FromColor(this.moneyicon.UISprite().color).B(0.3f).ToColor();
            this.txtmoney.UILabel().color = HSBColor.FromColor(this.txtmoney.UILabel().color).B(0.3f).ToColor();
            this.moneybutton.collider.enabled = false;
        }
        else
        {
            // Both branches set all four properties, because a card that an earlier Render dimmed
            // may be re-rendered here.
            this.moneybutton.UISprite().color = HSBColor.FromColor(this.moneybutton.UISprite().color).B(1).ToColor();
            this.moneyicon.UISprite().color = HSBColor.FromColor(this.moneyicon.UISprite().color).B(1).ToColor();
            this.txtmoney.UILabel().color = HSBColor.FromColor(this.txtmoney.UILabel().color).B(1).ToColor();
            this.moneybutton.collider.enabled = true;
        }

        yield return 0;

    }
}
