/*
 * Fills the UI_weaponinfo detail panel. Init finds the widgets, makes close_button dispatch
 * Action_HistroyBack, and subscribes OnUpdate to WeaponInfoStore. OnUpdate binds the store state
 * into item and weapon, then draws the icon, rank light, stars, tag, name, part progress and the
 * current-level stats. It reads both fields right after the bind, so a state that leaves either
 * field null cannot be drawn.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class WeaponInfoUIHolder : UFUIHolder<WeaponInfoUIHolder>
{
    private GameObject root;
    private GameObject back;
    private GameObject gun;
    private GameObject light;
    private GameObject progress;
    private GameObject sign;
    private GameObject star01;
    private GameObject star02;
    private GameObject star03;
    private GameObject txttype;
    private GameObject txtname;
    private GameObject txtcount;
    private GameObject txt_damage;
    private GameObject txt_crit;
    private GameObject txt_range;
    private GameObject txt_freq;
    private GameObject txt_reload;
    private GameObject txt_cart;
    /// <summary>
    /// Item supplies the icon, rank, tag, name and part counts. Weapon supplies the per-level
    /// stats.
    /// </summary>
    [Binding]
    private ItemInfoModel item;
    [Binding]
    private WeaponInfoModel weapon;


    // Init
    public override void Init()
    {
        //Find.
        GameObject uiRoot = GameObject.Find("UIRoot");
        this.root = uiRoot.FindChild("UI_weaponinfo");
        // The close_button widget is stored in back.
        this.back = GetRoot().FindChild("close_button");
        this.gun = GetRoot().FindChild("gun");
        this.light = GetRoot().FindChild("light");
        this.star01 = GetRoot().FindChild("star01");
        this.star02 = GetRoot().FindChild("star02");
        this.star03 = GetRoot().FindChild("star03");
        this.progress = GetRoot().FindChild("progress");
        this.sign = GetRoot().FindChild("sign");
        this.txttype = GetRoot().FindChild("txttype");
        this.txtname = GetRoot().FindChild("txtname");
        this.txtcount = GetRoot().FindChild("txtcount");
        this.txt_damage = GetRoot().FindChild("txt_damage");
        this.txt_crit = GetRoot().FindChild("txt_crit");
        this.txt_range = GetRoot().FindChild("txt_range");
        this.txt_freq = GetRoot().FindChild("txt_freq");
        this.txt_reload = GetRoot().FindChild("txt_reload");
        this.txt_cart = GetRoot().FindChild("txt_cart");

        //Listener.
        UIEventListener.Get(back).onClick = (GameObject _go) =>
        {
            // Unlike the close button of the info panel, this dispatch sets no priority.
            new UFAction("Action_HistroyBack").Dispatch();
        };

        //UFStore Listener.
        UFStore<WeaponInfoStore>.Instance.AddChangeListener(OnUpdate);
    }


    // Listener
    private IEnumerator OnUpdate(Dictionary<string, object> state)
    {
        //Bind.
        BindingUtils.Bind(state, this);

        //gun
        gun.UISprite().spriteName = item.icon;

        //light
        light.UISprite().color = ColorHelper.GetWeaponColorByRank(item.rank);

        //star
        star01.Show();
        star02.Show();
        star03.Show();
        // All three stars are shown first and then hidden by rank, so a reused panel keeps no
        // stars from the previous item. Rank 1 leaves one star, rank 2 leaves two, and any other
        // rank keeps all three.
        switch (item.rank)
        {
            case 1:
                star01.Hide();
                star02.Hide();
                break;
            case 2:
                star01.Hide();
                break;
            default:
                break;
        }

        //sign
        sign.UISprite().spriteName = item.tag;


        //type
        txttype.UILabel().text = "TYPE: " + item.tag.ToUpper();

        //name
        txtname.UILabel().text = item.name;

        
        // A requirement of zero means maxed. In that case the count shows as "N/MAX" with a full
        // bar, and the division below is skipped. Otherwise, for example, 4 owned of 8 needed
        // shows "4/8" and fills half the bar.
        if (InfoModelHelper.GetWeaponCurrentLevelUpPartCount(item) == 0)
        {
            txtcount.UILabel().text = InfoModelHelper.GetWeaponCount(item) + "/MAX";
            this.progress.UISprite().fillAmount = 1;
        }
        else
        {
            txtcount.UILabel().text = InfoModelHelper.GetWeaponCount(item) + "/" + InfoModelHelper.GetWeaponCurrentLevelUpPartCount(item);
            this.progress.UISprite().fillAmount = InfoModelHelper.GetWeaponCount(item) * 1.0f / InfoModelHelper.GetWeaponCurrentLevelUpPartCount(item);
        }


        //txt_damage
        txt_damage.UILabel().text = InfoModelHelper.GetWeaponCurrentLevelDmg(weapon).ToString();

        //txt_crit
        txt_crit.UILabel().text = InfoModelHelper.GetWeaponCurrentLevelCri(weapon).ToString();

        //txt_range
        txt_range.UILabel().text = InfoModelHelper.GetWeaponCurrentLevelDistance(weapon).ToString();

        //txt_freq
        txt_freq.UILabel().text = InfoModelHelper.GetWeaponCurrentLevelFrequency(weapon).ToString();

        //txt_reload
        txt_reload.UILabel().text = InfoModelHelper.GetWeaponCurrentLevelColdTime(weapon).ToString() + " sec";

        //txt_cart
        txt_cart.UILabel().text = InfoModelHelper.GetWeaponCurrentLevelCart(weapon).ToString();

        // All drawing is done before this yield, on the first step of the coroutine.
        yield return 0;
    }


    // Implement
    public override GameObject GetRoot()
    {
        return this.root;
    }
}
