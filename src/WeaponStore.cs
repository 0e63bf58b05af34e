 /*
  * Keeps the state behind the weapon and support screen: which guns and supports are owned, which
  * of them sit in the two gun slots and two support slots, what is selected or being dragged, and
  * which page each grid shows. Execute receives named UI actions, changes these bound fields and
  * the saved GameContextModel strings, and then yields EmitChange so the view can redraw.
  * UpdateWeapons and UpdateSupports turn the saved comma-separated strings into per-slot state
  * tuples. Both read the equipped items and indices, so those must be set first, as the view-entry
  * action does before calling them. Selecting, starting a drag and upgrading all recompute the
  * same level, part count and next-level gains for the selected weapon.
  */
 using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Every field marked Binding is exposed to the view. GetInitState returns an empty dictionary, so
/// starting values come from the field initializers below.
/// </summary>
public class WeaponStore : UFStore<WeaponStore> {

	[Binding]
	public bool isSupport = false;

	[Binding]
	private List<ItemInfoModel> weapons;

	[Binding]
	private List<ItemInfoModel> supports;

	[Binding]
	private List<Tuple<bool, int, int, bool, int, bool>> weaponState = new List<Tuple<bool, int, int, bool, int, bool>>();

	[Binding]
	private List<Tuple<bool, int, int>> supportState = new List<Tuple<bool, int, int>>();

	[Binding]
	private List<int> weaponOrder = new List<int>();

	/// <summary>
	/// Number of grid slots; the first UpdateWeapons call replaces this initial value.
	/// </summary>
	private int limit = 31;

	[Binding]
	private int pageLimited = 1;
	/// <summary>
	/// Slot buckets rebuilt on each UpdateWeapons call. A new gun goes to news even when it is
	/// equipped, and padding slots go to emptys.
	/// </summary>
	private List<int> news = new List<int>();
	private List<int> equipeds = new List<int>();
	private List<int> unequipeds = new List<int>();
	private List<int> emptys = new List<int>();

	[Binding]
	private int selectedItemIndex;

	[Binding]
	private ItemInfoModel selectedItem;

	[Binding]
	private int selectedWeaponLevel;

	[Binding]
	private int selectedWeaponCount;

	[Binding]
	private int selectedWeaponUpgradeCount;

	[Binding]
	private Tuple<int,float,float,float,float,int> selectedWeaponUpgradeData;

	[Binding]
	private int selectedWeaponUpgradePrice;

	[Binding]
	private bool selectedWeaponLevelIsMax;

	[Binding]
	private WeaponInfoModel selectedWeapon = null;

	[Binding]
	private bool selectedItemIsUnequiped = false;

	[Binding]
	private int weaponPage = 0;

	[Binding]
	private int supportPage = 0;

	[Binding]
	private ItemInfoModel dragedItem;

	[Binding]
	private int dragedItemIndex;

	[Binding]
	private bool isShowSupportBox = false;

	[Binding]
	private ItemInfoModel equipedHandgunItem;

	[Binding]
	private ItemInfoModel equipedOtherGunItem01;

	[Binding]
	private ItemInfoModel equipedSupportItem01;

	[Binding]
	private ItemInfoModel equipedSupportItem02;

	[Binding]
	private int equipedHandgunItemIndex;

	[Binding]
	private int equipedOtherGunItemIndex01;

	[Binding]
	private int equipedSupportItemIndex01;

	[Binding]
	private int equipedSupportItemIndex02;

	[Binding]
	private ItemInfoModel supportPriceType;

	/// <summary>
	/// Rebuilds weapons, weaponState and the buckets from saved data. With isOrder false,
	/// weaponOrder is left alone, so flags and levels refresh while the grid keeps its order.
	/// </summary>
	private void UpdateWeapons(bool isOrder = true)
	{
		if(isOrder)
		{
			weaponOrder.Clear();
		}
		var weaponIds = StringHelper.GetSplitList(GameContextModel.Instance.list_own_guns, ",");
		// First throws when an owned ID has no item record, so every owned ID must exist in static
		// data.
		weapons = weaponIds.Select(e=>StaticDataManager.Instance.ItemInfo.Data.Where(x=>x.ID == e).First()).ToList();
		weaponState.Clear();

		// The new-gun list holds slot indices as text, which are matched below against
		// i.ToString().
		var newIds = StringHelper.GetSplitList(GameContextModel.Instance.list_new_guns, ",");
		news.Clear();
		equipeds.Clear();
		unequipeds.Clear();
		emptys.Clear();

		// Pads up to the next multiple of four and adds a whole empty row when the last row is
		// already full: 5 guns give 8 slots and 8 guns give 12, with pageLimited 1 and 2
		// respectively.
		limit = (weapons.Count/4)*4+4;
		pageLimited = weapons.Count/4;

		for(int i = 0; i < limit; i++)
		{
			if( i < weapons.Count)
			{
				var isEquiped = false;
				// The null checks come first because an empty slot stores index 0, which would
				// otherwise mark slot 0 as equipped.
				if(equipedHandgunItem != null && i == equipedHandgunItemIndex)
				{
					isEquiped = true;
				}
				else if(equipedOtherGunItem01 != null && i == equipedOtherGunItemIndex01)
				{
					isEquiped = true;
				}
				var isNew = newIds.Contains(i.ToString());
				if(isNew)
				{
					news.Add(i);
				}
				else if(isEquiped)
				{
					equipeds.Add(i);
				}
				else
				{
					unequipeds.Add(i);
				}
				// Example: 12 parts held with 10 needed gives true; a part requirement of 0 always
				// gives false.
				weaponState.Add(new Tuple<bool, int, int, bool, int, bool>(isEquiped, 2, i, isNew, InfoModelHelper.GetWeaponLevel(weapons[i]),InfoModelHelper.GetWeaponCount(weapons[i])>=InfoModelHelper.GetWeaponCurrentLevelUpPartCount(weapons[i])&&InfoModelHelper.GetWeaponCurrentLevelUpPartCount(weapons[i])!=0));
			}
			else
			{
				emptys.Add(i);
				weaponState.Add(new Tuple<bool, int, int, bool, int, bool>(false, 1, i, false, 0, false));
			}
		}

  		if(isOrder)
		{
			// Each bucket is sorted by descending rank, then the buckets are joined as new,
			// equipped, unequipped, empty. OrderByDescending is stable, so equal ranks keep their
			// slot order.
			news = news.OrderByDescending(e=>weapons[e].rank).ToList();
			equipeds = equipeds.OrderByDescending(e=>weapons[e].rank).ToList();
			unequipeds = unequipeds.OrderByDescending(e=>weapons[e].rank).ToList();

			weaponOrder.AddRange(news);
			weaponOrder.AddRange(equipeds);
			weaponOrder.AddRange(unequipeds);
			weaponOrder.AddRange(emptys);
		}
	}

	/// <summary>
	/// Rebuilds supportState from all support items and the saved amounts.
	/// </summary>
	private void UpdateSupports()
	{
		supportState.Clear();
		supports = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.type=="support").ToList();
		// Entry i of the amounts list belongs to supports[i], so the saved string needs at least
		// as many numbers as there are support items.
		var supportNums = GameContextModel.Instance.list_own_supports_num.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).Select(e=>int.Parse(e)).ToList();
		for(int i = 0; i < supports.Count; i++)
		{
			var isEquiped = false;
			if(equipedSupportItem01 != null && i == equipedSupportItemIndex01)
			{
				isEquiped = true;
			}
			else if(equipedSupportItem02 != null && i == equipedSupportItemIndex02)
			{
				isEquiped = true;
			}
			supportState.Add(new Tuple<bool, int, int>(isEquiped, i, supportNums[i]));
		}
	}

	/// <summary>
	/// Handles one action by its type, changes state, and yields EmitChange where the view must
	/// redraw. Every path ends by yielding 0, including the early breaks for missing props.
	/// </summary>
	public override IEnumerator Execute(UFAction action)
	{
		switch(action.Type)
		{
		case "Action_WeaponStateClear":
		{
			// Resets selection, mode, pages and drag without emitting a change.
			selectedItem = null;
			weaponPage = 0;
			supportPage = 0;
			isSupport = false;
			isShowSupportBox = false;
			dragedItem = null;
				
			break;
		}
		case "Action_KeepWeapon":
		{
			// Clears only the selection and the weapon page; the support page and the mode are
			// kept.
			selectedItem = null;
			weaponPage = 0;
			break;
		}	
		case "Action_HandleViewInside_UI_weapon01":
		{
			// Entry into the weapon view: reloads the owned and support lists and resolves the
			// equipped slots from saved IDs before calling UpdateWeapons and UpdateSupports, which
			// depend on them.
			AndroidJavaManager.CloseFeatureView();
			dragedItem = null;
			var weaponIds = GameContextModel.Instance.list_own_guns.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).ToList();
			weapons = weaponIds.Select(e=>StaticDataManager.Instance.ItemInfo.Data.Where(x=>x.ID == e).First()).ToList();
			supports = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.type=="support").ToList();
			// An empty saved gun ID means the slot is empty, so the item is set to null and the
			// index to 0.
			if(string.IsNullOrEmpty(GameContextModel.Instance.hero_gun1_ID))
			{
				equipedHandgunItem = null;
				equipedHandgunItemIndex = 0;
			}
			else
			{
				equipedHandgunItem = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.ID == GameContextModel.Instance.hero_gun1_ID).First();
				equipedHandgunItemIndex = weapons.IndexOf(equipedHandgunItem);
			}
			if(string.IsNullOrEmpty(GameContextModel.Instance.hero_gun2_ID))
			{
				equipedOtherGunItem01 = null;
				equipedOtherGunItemIndex01 = 0;
			}
			else
			{
				equipedOtherGunItem01 = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.ID == GameContextModel.Instance.hero_gun2_ID).First();
				equipedOtherGunItemIndex01 = weapons.IndexOf(equipedOtherGunItem01);
			}

			// Support IDs are looked up with no empty check, so both saved support IDs must match
			// an item record.
			equipedSupportItem01 = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.ID == GameContextModel.Instance.hero_support1_ID).First();
			equipedSupportItemIndex01 = supports.IndexOf(equipedSupportItem01);
			equipedSupportItem02 = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.ID == GameContextModel.Instance.hero_support2_ID).First();
			equipedSupportItemIndex02 = supports.IndexOf(equipedSupportItem02);

			// A weapon that is already selected gets fresh level and part data on re-entry, so its
			// panel stays current.
			if(selectedItem != null && selectedItem.type == "weapon" && selectedWeapon != null)
			{
				selectedWeaponLevel = InfoModelHelper.GetWeaponLevel(selectedItem);
				selectedWeaponLevelIsMax = selectedWeaponLevel == (StringHelper.GetSplitList(selectedWeapon.dmg_list, ",").Count);
				selectedWeaponUpgradePrice = InfoModelHelper.GetWeaponCurrentLevelUpPrice(selectedItem);
				selectedWeaponCount = InfoModelHelper.GetWeaponCount(selectedItem);
				selectedWeaponUpgradeCount = InfoModelHelper.GetWeaponCurrentLevelUpPartCount(selectedItem);
				if(selectedWeaponCount >= selectedWeaponUpgradeCount && !selectedWeaponLevelIsMax)
				{
					selectedWeaponUpgradeData = new Tuple<int, float, float, float, float, int>(InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel), InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel),(float)Math.Round(Mathf.Abs(InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel)),1),InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel));
				}
			}
			
			UpdateWeapons();
			UpdateSupports();
			// Total power is the sum of both equipped guns' current-level damage and is written
			// only when both slots are filled.
			if(equipedHandgunItem != null && equipedOtherGunItem01 != null)
			{
				GameContextModel.Instance.total_power = InfoModelHelper.GetWeaponCurrentLevelDmg(equipedHandgunItem) + InfoModelHelper.GetWeaponCurrentLevelDmg(equipedOtherGunItem01);
			}
			yield return EmitChange();

			break;
		}	
		case "Action_WeaponShowOther":
		{
			// Only asks the view to redraw.
			yield return EmitChange();
			break;
		}
		case "Action_WeaponShowBottomWeapon":
		{
			// Switching tabs clears the selection, the drag and the support box, and sends both
			// grids back to page 0.
			isSupport = false;
			selectedItem = null;
			dragedItem = null;
			isShowSupportBox = false;
			supportPage = 0;
			weaponPage = 0;
			yield return EmitChange();

			break;
		}	
		case "Action_WeaponShowBottomSupport":
		{
			isSupport = true;
			selectedItem = null;
			dragedItem = null;
			isShowSupportBox = false;
			supportPage = 0;
			weaponPage = 0;
			yield return EmitChange();

			break;
		}	
		case "Action_SelectWeapon":
		{
			// Without both props the action does nothing beyond the final yield.
			if(!action.Props.ContainsKey("SelectWeapon"))
				break;
			if(!action.Props.ContainsKey("SelectWeaponIndex"))
				break;
			selectedItem = action.Props["SelectWeapon"] as ItemInfoModel;
			selectedItemIndex = (int)action.Props["SelectWeaponIndex"];
			selectedWeapon = StaticDataManager.Instance.Weapon.Data.Where(e=>e.ID == selectedItem.Weapon_ID).First();
			selectedWeaponLevel = InfoModelHelper.GetWeaponLevel(selectedItem);
			// Example: a dmg_list with five entries makes level 5 the maximum.
			selectedWeaponLevelIsMax = selectedWeaponLevel == (StringHelper.GetSplitList(selectedWeapon.dmg_list, ",").Count);
			selectedWeaponUpgradePrice = InfoModelHelper.GetWeaponCurrentLevelUpPrice(selectedItem);
			selectedWeaponCount = InfoModelHelper.GetWeaponCount(selectedItem);
			selectedWeaponUpgradeCount = InfoModelHelper.GetWeaponCurrentLevelUpPartCount(selectedItem);
			// Gains are computed only when the parts held cover the next level and the level is
			// below the maximum.
			if(selectedWeaponCount >= selectedWeaponUpgradeCount && !selectedWeaponLevelIsMax)
			{
				// Cold time uses the absolute change rounded to one decimal, so 1.5 now and 1.2
				// next gives 0.3; the other five fields are plain next-minus-current differences.
				selectedWeaponUpgradeData = new Tuple<int, float, float, float, float, int>(InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel), InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel),(float)Math.Round(Mathf.Abs(InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel)),1),InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel));
			}
			//update
			var newIds = GameContextModel.Instance.list_new_guns.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).ToList();
			// Selecting a gun clears its new mark in saved data. UpdateWeapons(false) then
			// refreshes the flags without moving the gun out of its place in the grid.
			if(newIds.Contains(selectedItemIndex.ToString()))
			{
				newIds.Remove(selectedItemIndex.ToString());
				GameContextModel.Instance.list_new_guns =  string.Join(",",newIds.ToArray());
				UpdateWeapons(false);
			}
			isShowSupportBox = false;
			isSupport = false;
			// Both the item reference and the index must match an equipped slot, so a second copy
			// of an equipped gun at another index counts as unequipped.
			if((selectedItem == equipedHandgunItem && selectedItemIndex == equipedHandgunItemIndex)
				|| (selectedItem == equipedOtherGunItem01 && selectedItemIndex == equipedOtherGunItemIndex01))
			{
				selectedItemIsUnequiped = false;
			}
			else
			{
				selectedItemIsUnequiped = true;
			}
			yield return EmitChange();

			break;
		}	
		case "Action_SelectSuppport":
		{
			if(!action.Props.ContainsKey("SelectSuppport"))
				break;
			if(!action.Props.ContainsKey("SelectSuppportIndex"))
				break;
			selectedItem = action.Props["SelectSuppport"] as ItemInfoModel;
			selectedItemIndex = (int)action.Props["SelectSuppportIndex"];
			selectedWeapon = StaticDataManager.Instance.Weapon.Data.Where(e=>e.ID == selectedItem.Weapon_ID).First();
			// The support's price type is read as an item record whose ID equals buy_price_type;
			// First throws when none matches.
			supportPriceType = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.ID == selectedItem.buy_price_type).First();
			isShowSupportBox = true;
			isSupport = true;
			// Same rule as for guns: the reference and the index must both match one of the two
			// support slots.
			if((selectedItem == equipedSupportItem01 && selectedItemIndex == equipedSupportItemIndex01)
				|| (selectedItem == equipedSupportItem02 && selectedItemIndex == equipedSupportItemIndex02))
			{
				selectedItemIsUnequiped = false;
			}
			else
			{
				selectedItemIsUnequiped = true;
			}
			yield return EmitChange();
			break;
		}				
		case "Action_WeaponChangePageLeft":
		{
			// Page moves act on the grid of the current mode and stop at 0.
			if(isSupport)
			{
				supportPage--;
				if(supportPage < 0)
					supportPage = 0;
			}
			else
			{
				weaponPage--;
				if(weaponPage < 0)
					weaponPage = 0;
			}
			yield return EmitChange();
			break;
		}	
		case "Action_WeaponChangePageRight":
		{
			if(isSupport)
			{
				supportPage++;
				// The support grid has two pages, 0 and 1; the weapon grid stops at pageLimited.
				if(supportPage > 1)
					supportPage = 1;
			}
			else
			{
				weaponPage++;
				if(weaponPage > pageLimited)
					weaponPage = pageLimited;
			}
			
			yield return EmitChange();

			break;
		}	
		case "Action_StartDragWeaponItem":
		{
			if(!action.Props.ContainsKey("DragedItem"))
				break;
			if(!action.Props.ContainsKey("DragedItemIndex"))
				break;
			dragedItem = action.Props["DragedItem"] as ItemInfoModel;
			dragedItemIndex = (int)action.Props["DragedItemIndex"];
			// Dragging a gun also selects it, so the detail panel shows it during the drag.
			selectedItem = dragedItem;
			selectedItemIndex = dragedItemIndex;
			selectedWeapon = StaticDataManager.Instance.Weapon.Data.Where(e=>e.ID == selectedItem.Weapon_ID).First();
			selectedWeaponLevel = InfoModelHelper.GetWeaponLevel(selectedItem);
			selectedWeaponLevelIsMax = selectedWeaponLevel == (StringHelper.GetSplitList(selectedWeapon.dmg_list, ",").Count);
			selectedWeaponUpgradePrice = InfoModelHelper.GetWeaponCurrentLevelUpPrice(selectedItem);
			selectedWeaponCount = InfoModelHelper.GetWeaponCount(selectedItem);
			selectedWeaponUpgradeCount = InfoModelHelper.GetWeaponCurrentLevelUpPartCount(selectedItem);
			if(selectedWeaponCount >= selectedWeaponUpgradeCount && !selectedWeaponLevelIsMax)
			{
				selectedWeaponUpgradeData = new Tuple<int, float, float, float, float, int>(InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel), InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel),(float)Math.Round(Mathf.Abs(InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel)),1),InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel));
			}
			isShowSupportBox = false;
			// Marked unequipped when the drag starts; the drop action sets it false if the gun
			// lands in a slot.
			selectedItemIsUnequiped = true;
			//update
			var newIds = GameContextModel.Instance.list_new_guns.Split(new char[]{','}, StringSplitOptions.RemoveEmptyEntries).ToList();
			if(newIds.Contains(selectedItemIndex.ToString()))
			{
				newIds.Remove(selectedItemIndex.ToString());
				GameContextModel.Instance.list_new_guns =  string.Join(",",newIds.ToArray());
				UpdateWeapons(false);
			}
			yield return EmitChange();
			break;
		}	
		case "Action_CancelDragWeaponItem":
		{
			// A drop counts only while a drag object is still present, and its distance to a slot
			// box, in world units, must be under 0.5.
			if(UIDragDropRoot.DragingItem)
			{
				var otherGunBox1 = GameObject.FindGameObjectWithTag("OtherGunBox1");
				var handGunBox = GameObject.FindGameObjectWithTag("HandgunBox");
				var dis1 = (otherGunBox1.transform.position-UIDragDropRoot.DragingItem.transform.position).magnitude;
				var dis2 = (handGunBox.transform.position-UIDragDropRoot.DragingItem.transform.position).magnitude;
				if(dis1 < 0.5f && dis2 < 0.5f)
				{
					// When the item is within reach of both boxes, the nearer box wins and a tie
					// goes to the handgun box.
					if(dis1 < dis2)
					{
						equipedOtherGunItem01 = dragedItem;
						equipedOtherGunItemIndex01 = dragedItemIndex;
						GameContextModel.Instance.hero_gun2_ID = equipedOtherGunItem01.ID;
						selectedItemIsUnequiped = false;
						// Equipping a gun also clears current_gun in saved data.
						GameContextModel.Instance.current_gun = string.Empty;
					}
					else
					{
						equipedHandgunItem = dragedItem;
						equipedHandgunItemIndex = dragedItemIndex;
						GameContextModel.Instance.hero_gun1_ID = equipedHandgunItem.ID;
						selectedItemIsUnequiped = false;
						GameContextModel.Instance.current_gun = string.Empty;
					}
				}
				else if(dis1 < 0.5f)
				{
					equipedOtherGunItem01 = dragedItem;
					equipedOtherGunItemIndex01 = dragedItemIndex;
					GameContextModel.Instance.hero_gun2_ID = equipedOtherGunItem01.ID;
					selectedItemIsUnequiped = false;
					GameContextModel.Instance.current_gun = string.Empty;
				}
				else if(dis2 < 0.5f)
				{
					equipedHandgunItem = dragedItem;
					equipedHandgunItemIndex = dragedItemIndex;
					GameContextModel.Instance.hero_gun1_ID = equipedHandgunItem.ID;
					selectedItemIsUnequiped = false;
					GameContextModel.Instance.current_gun = string.Empty;
				}
				
			}

			// Drag state is always cleared, and UpdateWeapons(false) refreshes the equipped flags
			// while keeping the grid order.
			dragedItem = null;
			dragedItemIndex = 0;
			isShowSupportBox = false;
			UpdateWeapons(false);
			yield return EmitChange();
			break;
		}	
		case "Action_StartDragSupportItem":
		{
			if(!action.Props.ContainsKey("DragedItem"))
				break;
			if(!action.Props.ContainsKey("DragedItemIndex"))
				break;
			dragedItem = action.Props["DragedItem"] as ItemInfoModel;
			dragedItemIndex = (int)action.Props["DragedItemIndex"];
			selectedItem = dragedItem;
			selectedItemIndex = dragedItemIndex;
			// Filled here as well as on selection, so the support box shows a price type during
			// the drag.
			supportPriceType = StaticDataManager.Instance.ItemInfo.Data.Where(e=>e.ID == selectedItem.buy_price_type).First();
			isShowSupportBox = true;
			selectedItemIsUnequiped = true;
			selectedWeapon = StaticDataManager.Instance.Weapon.Data.Where(e=>e.ID == selectedItem.Weapon_ID).First();
			yield return EmitChange();
			break;
		}	
		case "Action_CancelDragSupportItem":
		{
			// Drops resolve only while the support box is shown; a tie between the two support
			// boxes goes to the second box.
			if(isShowSupportBox && UIDragDropRoot.DragingItem)
			{
				var supportBox1 = GameObject.FindGameObjectWithTag("SupportBox1");
				var supportBox2 = GameObject.FindGameObjectWithTag("SupportBox2");
				var dis1 = (supportBox1.transform.position-UIDragDropRoot.DragingItem.transform.position).magnitude;
				var dis2 = (supportBox2.transform.position-UIDragDropRoot.DragingItem.transform.position).magnitude;
				if(dis1 < 0.5f && dis2 < 0.5f)
				{
					if(dis1 < dis2)
					{
						equipedSupportItem01 = dragedItem;
						equipedSupportItemIndex01 = dragedItemIndex;
						GameContextModel.Instance.hero_support1_ID = equipedSupportItem01.ID;
						selectedItemIsUnequiped = false;
					}
					else
					{
						equipedSupportItem02 = dragedItem;
						equipedSupportItemIndex02 = dragedItemIndex;
						GameContextModel.Instance.hero_support2_ID = equipedSupportItem02.ID;
						selectedItemIsUnequiped = false;
					}
				}
				else if(dis1 < 0.5f)
				{
					equipedSupportItem01 = dragedItem;
					equipedSupportItemIndex01 = dragedItemIndex;
					GameContextModel.Instance.hero_support1_ID = equipedSupportItem01.ID;
					selectedItemIsUnequiped = false;
				}
				else if(dis2 < 0.5f)
				{
					equipedSupportItem02 = dragedItem;
					equipedSupportItemIndex02 = dragedItemIndex;
					GameContextModel.Instance.hero_support2_ID = equipedSupportItem02.ID;
					selectedItemIsUnequiped = false;
				}
				
			}

			dragedItem = null;
			dragedItemIndex = 0;
			// Unlike the weapon drop, this one leaves the support box open after the drop.
			isShowSupportBox = true;
			UpdateSupports();
			yield return EmitChange();
			break;
		}	
		case "Action_BuySupport":
		{
			if(!action.Props.ContainsKey("BuySupport_Num"))
				break;
			// Adds the bought amount to the selected support's saved count: amounts 3,0,5 at index
			// 2 with 10 bought become 3,0,15. selectedItemIndex must come from a support selection
			// or a support drag.
			var num = (int)action.Props["BuySupport_Num"];
			var nums = StringHelper.GetSplitList(GameContextModel.Instance.list_own_supports_num,",");
			nums[selectedItemIndex] = (int.Parse(nums[selectedItemIndex])+num).ToString();
			GameContextModel.Instance.list_own_supports_num = StringHelper.JoinList<string>(nums,",");
			UpdateSupports();
			yield return EmitChange();
			break;
		}	
		case "Action_UpgradeWeapon":
		{
			// Precondition uses the cached counts and max flag from the last selection, not fresh
			// saved data.
			if(selectedWeaponCount >= selectedWeaponUpgradeCount && !selectedWeaponLevelIsMax)
			{
				// Level is raised first and then checked against the table length; going past it
				// keeps the level at the maximum without saving.
				selectedWeaponLevel++;
				if(selectedWeaponLevel <= StringHelper.GetSplitList(selectedWeapon.dmg_list, ",").Count)
				{
					// Example: level 2 with 12 parts held, 10 needed and five dmg_list entries
					// becomes level 3 with 2 parts left.
					selectedWeaponCount -= selectedWeaponUpgradeCount;

					// The saved level and count lists run parallel to the owned-gun list, so both
					// are overwritten at selectedItemIndex and written back.
					var levels = StringHelper.GetSplitList(GameContextModel.Instance.list_own_guns_level,",").Select(e=>int.Parse(e)).ToList();
					var counts = StringHelper.GetSplitList(GameContextModel.Instance.list_own_guns_count,",").Select(e=>int.Parse(e)).ToList();
					counts[selectedItemIndex] = selectedWeaponCount;
					levels[selectedItemIndex] = selectedWeaponLevel;
					GameContextModel.Instance.list_own_guns_level = StringHelper.JoinList<int>(levels,",");
					GameContextModel.Instance.list_own_guns_count = StringHelper.JoinList<int>(counts,",");
					
					
					// Price and part requirement are read again after the save so that they
					// describe the next level.
					selectedWeaponUpgradePrice = InfoModelHelper.GetWeaponCurrentLevelUpPrice(selectedItem);
					selectedWeaponUpgradeCount = InfoModelHelper.GetWeaponCurrentLevelUpPartCount(selectedItem);
				}
				else
				{
					selectedWeaponLevel = StringHelper.GetSplitList(selectedWeapon.dmg_list, ",").Count;
				}
				
				selectedWeaponLevelIsMax = selectedWeaponLevel == (StringHelper.GetSplitList(selectedWeapon.dmg_list, ",").Count);
				// Gains for the new level are rebuilt only if another upgrade is still possible.
				if(selectedWeaponCount >= selectedWeaponUpgradeCount && !selectedWeaponLevelIsMax)
				{
					selectedWeaponUpgradeData = new Tuple<int, float, float, float, float, int>(InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDmgByLevel(selectedItem, selectedWeaponLevel), InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCriByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponDistanceByLevel(selectedItem, selectedWeaponLevel),InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponFrequencyByLevel(selectedItem, selectedWeaponLevel),(float)Math.Round(Mathf.Abs(InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponColdTimeByLevel(selectedItem, selectedWeaponLevel)),1),InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel+1) - InfoModelHelper.GetWeaponCartByLevel(selectedItem, selectedWeaponLevel));
				}
				UpdateWeapons(false);

				// Counted for achievements on every upgrade.
				GameContextModel.Instance.st_weapon_upgrade += 1;
				GameContextModel.Instance.CheckAchievement();

				// A change is emitted only when the upgrade precondition held; otherwise the
				// action just ends.
				yield return EmitChange();
			}
			
			break;
		}	
		case "Action_UpdateCurrencyNum":
		{
			// Currency changes trigger a redraw only when UIRouter reports UI_weapon01 as the
			// previously shown view.
			if(UIRouter.Instance.GetPrevShow() == "UI_weapon01")
				yield return EmitChange();
			break;
		}	
		}
		yield return 0;
	}
	/// <summary>
	/// Returns an empty dictionary, so no state keys are seeded here.
	/// </summary>
	public override Dictionary<string,object> GetInitState() {
		return new Dictionary<string, object>{};
	}
}
