using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Main menu state: the currencies, the limited offer's time left and whether the daily bonus
/// should pop up. It also starts the menu music when the game starts.
/// </summary>
public class MainStore : UFStore<MainStore>
{
    /// <summary>
    /// The limited offer runs this long from the first start (game_setup_time).
    /// </summary>
    private static readonly TimeSpan limitedOfferLength = TimeSpan.FromHours(48);

    [Binding]
    private int golds;

    [Binding]
    private int bucks;

    [Binding]
    private string timeStr;

    [Binding]
    private bool isShowDaily;

    public override IEnumerator Execute(UFAction action)
    {
        switch (action.Type)
        {
            case "Action_StartGame":
                if (GameContextModel.Instance.music_option)
                {
                    SoundManager.Instance.PlayStartMenu();
                }
                break;
            case "Action_UpdateCurrencyNum":
                // Only refreshes while the main menu is on screen (under a dialog or not), so the
                // daily bonus cannot pop up over another screen.
                if (MainUIHolder.Instance.GetRoot().activeInHierarchy)
                {
                    yield return Refresh();
                }
                break;
            case "Action_HandleViewInside_UI_main01":
                yield return Refresh();
                break;
        }
    }

    private Coroutine Refresh()
    {
        golds = GameContextModel.Instance.golds;
        bucks = GameContextModel.Instance.bucks;

        // Shown as hh:mm:ss with the hours not wrapped at 24; an offer run out reads 00:00:00.
        var left = DateTime.Parse(GameContextModel.Instance.game_setup_time) + limitedOfferLength - DateTime.Now;
        if (left < TimeSpan.Zero)
        {
            left = TimeSpan.Zero;
        }
        timeStr = string.Format("{0:00}:{1:00}:{2:00}", (int)left.TotalHours, left.Minutes, left.Seconds);

        isShowDaily = GameContextModel.DailyCanShow && !GameContextModel.IsShowingDailyBonus;

        return EmitChange();
    }

    // Bind Initial State
    public override Dictionary<string, object> GetInitState()
    {
        return new Dictionary<string, object>
        {
        };
    }
}
