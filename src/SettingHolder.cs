/*
 * Wires up the settings panel. Init finds the panel and its buttons under the UIRoot object, makes
 * each button click dispatch a UFAction, and subscribes OnUpdate to SettingStore changes. OnUpdate
 * then redraws the three toggle sprites from the flags on GameContextModel.Instance, so the store
 * changes the flags and this holder only mirrors them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SettingHolder : UFUIHolder<SettingHolder>
{
	private 
		GameObject root,
		back,
		musicoption,
		notificationoption,
		soundoption,
		credit;

	public override void Init ()
	{
		var uiRoot = GameObject.Find ("UIRoot");

		root = uiRoot.FindChild ("UI_setting01");
		// root must be assigned first, because every later lookup goes through GetRoot, which
		// returns it.
		back = GetRoot ().FindChild ("close_button");
		musicoption = GetRoot ().FindChild ("musicoption");
		notificationoption = GetRoot ().FindChild ("notificationoption");
		soundoption = GetRoot ().FindChild ("soundoption");
		credit = GetRoot ().FindChild ("credit");

		// Closing asks for the main window to be shown instead of hiding this panel directly.
		UIEventListener.Get (back).onClick = (go) => {
			new UFAction("Action_ShowWindow")
				.AddProp("currentShow","UI_main01")
				.Dispatch();
		};

		UIEventListener.Get (musicoption).onClick = (go) => {
			new UFAction("Action_ChangeMusicOption")
				.Dispatch();
		};

		UIEventListener.Get (notificationoption).onClick = (go) => {
			new UFAction("Action_ChangeNotificationOption")
				.Dispatch();
		};

		UIEventListener.Get (soundoption).onClick = (go) => {
			new UFAction("Action_ChangeSoundOption")
				.Dispatch();
		};

		UIEventListener.Get (credit).onClick = (go) => {
			new UFAction("Action_ShowDialogWithAnim")
				.AddProp("currentShow","UI_credit")
				.Dispatch();
		};

		// Init must run before any store change, or the toggles are never redrawn.
		UFStore<SettingStore>.Instance.
			AddChangeListener (OnUpdate);
	}

	/// <summary>
	/// The state dictionary is ignored; each sprite reads its flag straight from GameContextModel,
	/// so music_option false gives offjmp.
	/// </summary>
	IEnumerator OnUpdate(Dictionary<string,object> state){
		if(GameContextModel.Instance.music_option){
			musicoption.UISprite ().spriteName = "onjmp";
		}else{
			musicoption.UISprite ().spriteName = "offjmp";
		}
		
		if(GameContextModel.Instance.sound_option){
			soundoption.UISprite ().spriteName = "onjmp";
		}else{
			soundoption.UISprite ().spriteName = "offjmp";
		}

		if(GameContextModel.Instance.notification_option){
			notificationoption.UISprite().spriteName = "onjmp";
		}else{
			notificationoption.UISprite().spriteName = "offjmp";
		}
		
		yield return 0;
	}
	
	public override GameObject GetRoot ()
	{
		return root;
	}
}
