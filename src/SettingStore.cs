/*
 * Handles settings actions by flipping the matching flag on GameContextModel.Instance and then
 * emitting a change, which lets listeners such as the settings panel redraw.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class SettingStore : UFStore<SettingStore> {

	public override IEnumerator Execute (UFAction action)
	{
		switch(action.Type){
		case "Action_HandleViewInside_UI_setting01":
			AndroidJavaManager.ShowFeatureView ();
			yield return EmitChange();
			break;
		case "Action_ChangeMusicOption":
			GameContextModel.Instance.music_option
				= !GameContextModel.Instance.music_option;


			// Music takes effect at once: turning it on starts the start-menu track, and turning
			// it off stops that loop.
			if(GameContextModel.Instance.music_option){
				SoundManager.Instance.PlayStartMenu();
			}else{
				SoundManager.Instance.StopLoop(SoundManager.Instance.m_startmenu);
			}

			yield return EmitChange();
			break;
		case "Action_ChangeSoundOption":

			GameContextModel.Instance.sound_option
				= !GameContextModel.Instance.sound_option;

			yield return EmitChange();
			break;

		case "Action_ChangeNotificationOption":
			GameContextModel.Instance.notification_option
				= !GameContextModel.Instance.notification_option;

			// Only the notification flag is written to PlayerPrefs here, stored as 1 or 0.
			PlayerPrefs.SetInt("notification_option",
			                   GameContextModel.Instance.notification_option ? 1:0);
			PlayerPrefs.Save();
			yield return EmitChange();
			break;
		}
		
	}
	
	
	
	/// <summary>
	/// Empty because the toggles live on GameContextModel, not in store state.
	/// </summary>
	public override Dictionary<string, object> GetInitState ()
	{
		return new Dictionary<string, object> {
		
		};
	}
	
	
}
