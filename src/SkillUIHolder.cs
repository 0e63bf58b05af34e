/*
 * Drives a skill screen: Init finds its widgets under the "UI_skill01" child of "UIRoot", wires
 * click handlers that dispatch UFActions, and registers OnUpdate as a SkillStore change listener.
 * Each OnUpdate call passes the store state and this holder to BindingUtils.Bind, then reads the
 * [Binding] fields to refresh the currency and point labels, the reset and add-point buttons, the
 * selected-skill panel and every skill item. Init must run first, since GetRoot returns the root
 * it sets and every widget field is filled there.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SkillUIHolder : UFUIHolder<SkillUIHolder>
{
	private GameObject root;

	private GameObject back;

	private GameObject reset;

	private GameObject addskillpoint;

	private GameObject icon;

	private GameObject txtDescription;

	private GameObject txtDescription2;

	private GameObject txtskillname;

	private GameObject txttip;

	private GameObject txtpointsremaining;

	private GameObject shopbtn;

	private GameObject AddGold;

	private GameObject AddBuck;

	public GameObject txtbucks;

	public GameObject txtgolds;

	private GameObject shopredpoint;

	public GameObject infoicon;
	
	[Binding]
	List<ItemInfoModel> skills;
	
	[Binding]
	Dictionary<string, Tuple<bool, int, int>> skillState;
	
	[Binding]
	ItemInfoModel SelectedSkill;
	
	[Binding]
	int allPoints;
	
	/// <summary>
	/// Caches one SkillItem per skill ID; OnUpdate fills it lazily the first time an ID appears in
	/// skills.
	/// </summary>
	Dictionary<string, SkillItem> skillItems = new Dictionary<string, SkillItem>();
				 
	public override void Init()
	{		
		var UIRoot = GameObject.Find("UIRoot");
		
		root = UIRoot.FindChild("UI_skill01");
		
		back = GetRoot().FindChild("back_button");
		
		reset = GetRoot().FindChild("reset");
		
		addskillpoint = GetRoot().FindChild("addskillpoint");
		
		icon = GetRoot().FindChild("icon");
		
		txtDescription = GetRoot().FindChild("txtDescription");
		
		txtDescription2 = GetRoot().FindChild("txtDescription2");
		
		txtskillname = GetRoot().FindChild("txtskillname");
		
		txttip = GetRoot().FindChild("txttip");
		
		txtpointsremaining = GetRoot().FindChild("txtpointsremaining");
		
		shopbtn = GetRoot().FindChild("shopbtn");
			
		AddGold = GetRoot().FindChild ("addgolds");

		AddBuck = GetRoot().FindChild ("addbucks");

		txtbucks = GetRoot().FindChild ("txtbucks");

		txtgolds = GetRoot ().FindChild ("txtgolds");
		
		infoicon = GetRoot ().FindChild ("infoicon");
		
		shopredpoint = GetRoot().FindChild("shopredpoint");

		UIEventListener.Get (back).onClick = (go) => {			
			new UFAction("Action_ShowWindow")
				.AddProp("currentShow", "UI_main01")
				.Dispatch();
		};

		UIEventListener.Get(reset).onClick = (go) => {			
			new UFAction("Action_ShowDialogWithAnim")
                .AddProp("currentShow", "UI_resetskill01")
				.PriorityHigh()
                .Dispatch();					
		};

		UIEventListener.Get(addskillpoint).onClick = (go) => {
			HaloManager.Play(go);
			
		    new UFAction("Action_AddSelectedSkillPoint").Dispatch();
		};
		
		UIEventListener.Get(shopbtn).onClick = (go) => {
            new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_shop01").PriorityHigh().Dispatch();
		};

		// Emptying the cache here means a repeated Init builds fresh SkillItems instead of reusing
		// ones found under an earlier root.
		this.skillItems.Clear();	
		
		UIEventListener.Get(AddGold).onClick = (go) => {			
			new UFAction("Action_ShowDialogWithAnim")
                .AddProp("currentShow", "UI_cash01")
                .AddProp("Currency", "golds_01")
                .Dispatch();			
		};

		UIEventListener.Get(AddBuck).onClick = (go) => {			
			new UFAction("Action_ShowDialogWithAnim")
                .AddProp("currentShow", "UI_cash01")
                .AddProp("Currency", "bucks_01")
                .Dispatch();				
		};

		UIEventListener.Get (infoicon).onClick = (go) => {			
			new UFAction("Action_ShowDialogWithAnim")
					.AddProp("currentShow", "UI_info")
					.AddProp("txt", GameContextModel.txt_skill_info)
					.Dispatch();
		};

		SkillStore.Instance.AddChangeListener(this.OnUpdate);
	}
	
	IEnumerator OnUpdate(Dictionary<string, object> state)
	{		
		BindingUtils.Bind(state, this);
		
		txtbucks.UILabel().text = GameContextModel.Instance.bucks.ToString();
		
		txtgolds.UILabel().text = GameContextModel.Instance.golds.ToString();
		
		txtpointsremaining.UILabel().text = allPoints.ToString();
		
		// Reset is greyed and unclickable when allPoints equals player_level, e.g. 12 points at
		// level 12; any other count enables it.
		if (allPoints == GameContextModel.Instance.player_level) {
			reset.collider.enabled = false;
			reset.UISprite().color = Color.gray;
		} else {
			reset.collider.enabled = true;
			reset.UISprite().color = Color.blue;
		}
		
		// Checked after the branch above, so level 60 disables reset even when the points differ
		// from the level.
		if (GameContextModel.Instance.player_level == 60) {
			reset.collider.enabled = false;
			reset.UISprite().color = Color.gray;
		}
		
		if (SelectedSkill != null) {			
			// The indexer throws if SelectedSkill.ID has no skillState entry; the add button hides
			// when Item2 equals Item3 or Item1 is false.
			if (skillState[SelectedSkill.ID].Item2 == skillState[SelectedSkill.ID].Item3 || !skillState[SelectedSkill.ID].Item1) {
				addskillpoint.Hide();
			} else {
				addskillpoint.Show();
				
				if (allPoints == 0) {
					// Rewinding the tween before disabling it leaves the button at its starting
					// stretch rather than frozen mid-animation.
					addskillpoint.GetCachedComponent<TweenUIStretch>().ResetToBeginning();
					addskillpoint.GetCachedComponent<TweenUIStretch>().enabled = false;
					// Only HSB brightness changes, to 0.5 here and back to 1.0 below, so the
					// sprite's hue and saturation are kept while it is dimmed.
					addskillpoint.UISprite().color = HSBColor.FromColor(addskillpoint.UISprite().color).B(0.5f).ToColor();
					addskillpoint.collider.enabled = false;
				} else {
					addskillpoint.GetCachedComponent<TweenUIStretch>().enabled = true;
					addskillpoint.UISprite().color = HSBColor.FromColor(addskillpoint.UISprite().color).B(1.0f).ToColor();
					addskillpoint.collider.enabled = true;
				}					
			}
			
			icon.Show();
			txtDescription.Show();
			txtDescription2.Show();
			txtskillname.Show();
			txttip.Hide();
					
			icon.UISprite().spriteName = SelectedSkill.icon;
			
			txtskillname.UILabel().text = SelectedSkill.name;
			
			// Item2 multiplies default_count into the tips format: with default_count 10, Item2 0
			// shows 10 with no second line, Item2 5 shows 50 with no second line.
			if (skillState[SelectedSkill.ID].Item2 == 0) {
				txtDescription.UILabel().text = string.Format(SelectedSkill.tips, 1 * SelectedSkill.default_count);
				
				txtDescription2.Hide();
			} else if (skillState[SelectedSkill.ID].Item2 == 5 ) {

                txtDescription.UILabel().text = string.Format(SelectedSkill.tips, skillState[SelectedSkill.ID].Item2 * SelectedSkill.default_count);

                txtDescription2.Hide();
			} else {
				
				// Otherwise, e.g. Item2 2, the first line shows 20 and the "Next Level" line shows
				// 30, computed from Item2 plus one.
				txtDescription.UILabel().text = string.Format(SelectedSkill.tips, skillState[SelectedSkill.ID].Item2 * SelectedSkill.default_count);
				
				txtDescription2.UILabel().text = string.Format("Next Level: " + SelectedSkill.tips, (skillState[SelectedSkill.ID].Item2 + 1) * SelectedSkill.default_count);
			}
		} else {
			addskillpoint.Hide();
			
			icon.Hide();
			txtDescription.Hide();
			txtDescription2.Hide();
			txtskillname.Hide();
			txttip.Show();
		}
				
		for (int i = 0; i < skills.Count; i++) {
			if (!skillItems.ContainsKey(skills[i].ID)) {
				// The item's GameObject is looked up by the skill's model name under the root.
				skillItems[skills[i].ID] = new SkillItem(GetRoot().FindChild(skills[i].model));
			}
			
			// Each item's Render coroutine is awaited in turn, so items render in skills order and
			// the red point below is only updated after all of them; a skill missing from
			// skillState throws here.
			yield return UFDispatcher.RunCoroutine(skillItems[skills[i].ID].Render(skills[i], skillState[skills[i].ID], SelectedSkill != null && SelectedSkill.ID == skills[i].ID));
		}
		
		if (ShopStore.Instance.IsShowRedPoint()) {
			shopredpoint.Show();
		} else {
			shopredpoint.Hide();
		}
	}

	public override GameObject GetRoot()
	{
		return root;
	}
}
