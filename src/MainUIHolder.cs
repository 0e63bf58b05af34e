/*
 * Wires the main menu's buttons to dispatched UI actions and keeps its currency, level,
 * experience, limited-offer and badge widgets in step with the main store. Init finds each widget
 * beneath the UI_main01 object under UIRoot, attaches click handlers, and then registers Update as
 * a change listener on MainStore. Each store change passes a state dictionary to Update. Update
 * copies that state into the [Binding] fields, then redraws labels and toggles visibility using
 * further values from GameContextModel, GameLevel, AchievementStore and ShopStore.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MainUIHolder : UFUIHolder<MainUIHolder> {
	public GameObject Main;
	public GameObject Setting;
	public GameObject Achievement;
	public GameObject DailyBonus;
	public GameObject limited;
	public GameObject AddGold;
	public GameObject AddBuck;
	public GameObject Shop;

	public GameObject txtbucks;
	public GameObject txtgolds;
	private GameObject exp;
	private GameObject txtlv;
	private GameObject txtlimited;
	private GameObject lowpart;
	private GameObject missionbtn;
	private GameObject moregamebtn;
	private GameObject achredpoint;
	private GameObject shopredpoint;

	/// <summary>
	/// Filled from the store's state dictionary by BindingUtils.Bind at the start of each Update,
	/// and read only after that call.
	/// </summary>
	[Binding]
	int golds;
	[Binding]
	int bucks;
	[Binding]
	string timeStr;
	[Binding]
	bool isShowDaily;
		
	public override void Init(){
		GameObject uiRoot = GameObject.Find ("UIRoot");
		// Main has to be assigned first, because GetRoot returns it and every later lookup in Init
		// searches beneath it.
		Main = uiRoot.FindChild ("UI_main01");
		Setting = GetRoot ().FindChild ("setting_button");
		Achievement = GetRoot ().FindChild ("achievement");
		DailyBonus = GetRoot ().FindChild ("daily");
		AddGold = GetRoot ().FindChild ("addgolds");
		AddBuck = GetRoot ().FindChild ("addbucks");
		Shop = GetRoot ().FindChild ("shopbtn");


		txtbucks = GetRoot ().FindChild ("txtbucks");
		txtgolds = GetRoot ().FindChild ("txtgolds");
		exp = GetRoot ().FindChild ("exp");
		txtlv = GetRoot ().FindChild ("txtplayerlv");
		limited = GetRoot ().FindChild ("limited");
		txtlimited = GetRoot ().FindChild ("txtlimited");
		lowpart = GetRoot ().FindChild ("lowpart");
		missionbtn = GetRoot ().FindChild ("missionbtn");
		moregamebtn = GetRoot ().FindChild ("moregamebtn");
		achredpoint = GetRoot ().FindChild ("achredpoint");
		shopredpoint = GetRoot ().FindChild ("shopredpoint");
		UIEventListener.Get (Setting).onClick = 
			(GameObject  go) => {
				new UFAction("Action_ShowDialogWithAnim")
					.AddProp("currentShow","UI_setting01")
					.Dispatch();
		};


		UIEventListener.Get (Achievement).onClick = 
			(GameObject go) => {
				// The daily list reset is dispatched before the achievement dialog is shown, and
				// both actions are marked high priority.
				new UFAction("Action_ResetDailyList")
					.PriorityHigh()
					.Dispatch();
				new UFAction("Action_ShowDialogWithAnim")
					.AddProp("currentShow","UI_achiev01")
					.PriorityHigh()
					.Dispatch();
		};

		UIEventListener.Get (DailyBonus).onClick = 
			(GameObject  go) => {
				new UFAction("Action_ShowDialogWithAnim")
					.AddProp("currentShow","UI_daliy01")
					.Dispatch();
		};

		UIEventListener.Get (limited).onClick = 
			(GameObject  go) => {
				Menu3DManager.Go("UI_limitedtimeoffer01");
		};

		UIEventListener.Get (AddGold).onClick = 
			(GameObject  go) => {
				new UFAction("Action_ShowDialogWithAnim")
					.AddProp("currentShow","UI_cash01")
					.AddProp("Currency","golds_01")
					.Dispatch();
		};
		UIEventListener.Get (AddBuck).onClick = 
			(GameObject  go) => {
				new UFAction("Action_ShowDialogWithAnim")
					.AddProp("currentShow","UI_cash01")
					.AddProp("Currency","bucks_01")
					.Dispatch();
		};

		UIEventListener.Get (missionbtn).onClick = 
			(GameObject go) => {
				new UFAction("Action_FlashMissionMaps")
					.PriorityHigh()
					.Dispatch();

				new UFAction("Action_ShowWindow")
					.AddProp("currentShow","UI_mission01")
					.PriorityHigh()
					.Dispatch();
		};

		UIEventListener.Get (moregamebtn).onClick = 
			(GameObject go) => {
				AndroidJavaManager.MoreGames();
		};


		UIEventListener.Get (Shop).onClick = 
			(GameObject  go) => {
				// The flag is set before the shop window action is dispatched.
				GameContextModel.DailyCanShow=true;
				new UFAction("Action_ShowWindow")
					.AddProp("currentShow","UI_shop01")
					.PriorityHigh()
					.Dispatch();
		};

		// Registered after all the lookups, so that a store notification finds the widget fields
		// already assigned.
		UFStore<MainStore>.Instance.AddChangeListener(Update);
	}

	IEnumerator Update(Dictionary<string, object> state)
	{
		// Copies values from state into golds, bucks, timeStr and isShowDaily before any of them
		// is displayed.
		BindingUtils.Bind(state, this);

		txtbucks.UILabel ().text = bucks.ToString();
		txtgolds.UILabel ().text = golds.ToString();
		txtlv.UILabel ().text = "Lv." + GameContextModel.Instance.player_level;
		exp.UISprite ().fillAmount = GameContextModel.Instance.GetExpRate ();

		// When the offer is finished, the menu button and two scene objects are hidden. The scene
		// objects are looked up by path on every update and are skipped when they are absent.
		if (GameContextModel.Instance.limited_offer_is_finish) {
			limited.Hide ();
			GameObject sell = GameObject.Find("CombinedMenu/sell_01");
			if (sell) {
				sell.Hide ();
			}
			GameObject txt = GameObject.Find("CombinedMenu/Dummy_saletxt");
			if (txt) {
				txt.Hide ();
			}
		} else {
			limited.Show ();
			txtlimited.UILabel ().text = timeStr;
		}

		
		// Runs after the offer check, so at the Low level type the limited button is hidden even
		// while the offer is still running. The other branch leaves limited as the offer check set
		// it.
		if(GameLevel.Instance.gameLevelType == GameLevelType.Low){
			lowpart.Show ();
			Achievement.Hide ();
			DailyBonus.Hide ();
			limited.Hide ();
			Setting.Hide ();
			Shop.Hide ();
		}else{
			lowpart.Hide ();
			Achievement.Show ();
			DailyBonus.Show ();
			Setting.Show ();
			Shop.Show ();
			// The badge shows whenever GetCanGet returns anything other than zero, including
			// negative values.
			if(UFStore<AchievementStore>.Instance.GetCanGet() != 0)
			{
				achredpoint.Show ();
			}
			else
			{
				achredpoint.Hide ();
			}

			if (UFStore<ShopStore>.Instance.IsShowRedPoint( ))
			{
				shopredpoint.Show ();
			}
			else
			{
				shopredpoint.Hide ();
			}	
		}


		// While the bound flag stays true, every store change dispatches the daily dialog again.
		// The action is marked NotFilter and high priority.
		if (isShowDaily) {
			Debug.Log("############# fuck!!!!");
			new UFAction("Action_ShowDialog")
				.AddProp("currentShow","UI_daliy01")
				.PriorityHigh()
				.NotFilter()
				.Dispatch();
		}


		// Yields a single value and ends, which gives the method the IEnumerator return type that
		// the change listener takes.
		yield return 0;
	}

	/// <summary>
	/// Returns whatever Main holds, which Init sets from UIRoot before any other lookup.
	/// </summary>
	public override GameObject GetRoot ()
	{
		return Main;
	}
}
