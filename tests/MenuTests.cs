/*
 * Checks the menu screens through the steps a player takes: a test resets the player, sets context
 * fields, shows a screen with Game.Show and clicks its buttons, then reads labels, sprites, active
 * flags and colliders back from the blank scene. The first test reads the values Game's static
 * constructor captured at start, before any Reset could change them. A flag on a shared singleton
 * such as GameLevel is set back to High within the test that changed it.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The start and the menu screens: main menu, settings, exits, info, upgrade prompt and skills.
/// </summary>
public class MenuTests
{
    [Fact]
    public void StartShowsMainMenuPlaysMusicAndWritesFirstRunDefaults()
    {
        // These values were read once, when Game first loaded the Menu scene, so they show a first
        // run: main menu, 1000 golds, music playing and notification saved as 1.
        Assert.Equal("UI_main01", Game.StartScreen);
        Assert.Equal("1000", Game.StartGolds);
        Assert.True(Game.StartMusic);
        Assert.Equal(1, Game.StartNotification);
        Assert.True(UIRouter.Instance.IsRouted("UI_shop01"));

        // The new player's tutorial is unfinished, so TutManager is in the chain.
        var context = Game.Reset();
        // With the main tutorial done and the tutorial box cleared, the test expects the next
        // dispatched action, whatever it is, to leave the whole tutorial marked finished.
        context.tut_main_is_finish = true;
        context.tut_box = false;
        Game.Dispatch("Action_Nothing");
        Assert.True(context.tut_all_is_finish);
    }

    [Fact]
    public void MainMenuShowsPlayerAndRedPointsAndItsButtonsOpenTheirScreens()
    {
        var context = Game.Reset();
        context.golds = 1234;
        context.bucks = 56;
        // 50 exp at level 1 is expected to fill half the bar.
        context.player_exp = 50;
        // An already reached achievement is expected to light the achievement red point; with the
        // list Reset leaves, the next test expects it off.
        context.list_achievement_reached = "Ach_Owned2";
        context.tut_main_is_finish = true;
        Game.Show("UI_main01");

        Assert.Equal("1234", Game.Label("UI_main01/txtgolds"));
        Assert.Equal("56", Game.Label("UI_main01/txtbucks"));
        Assert.Equal("Lv.1", Game.Label("UI_main01/txtplayerlv"));
        Assert.Equal(0.5f, Game.Find("UI_main01/exp").UISprite().fillAmount);
        // Reset stamps game_setup_time with the current time to the second, so the limited offer's
        // countdown reads 48:00:00 or, once a second has passed, 47:59:xx.
        Assert.Matches(@"^4[78]:\d\d:\d\d$", Game.Label("UI_main01/txtlimited"));
        Assert.True(Game.Active("UI_main01/achredpoint"));
        Assert.True(Game.Active("UI_main01/shopredpoint"));
        Assert.False(Game.Active("UI_main01/lowpart"));

        Game.Click("UI_main01/addbucks");
        Assert.Equal("UI_cash01", Game.Screen);
        // Money changed behind the screen is redrawn only after Action_UpdateCurrencyNum is
        // dispatched.
        context.bucks = 99;
        Game.Dispatch("Action_UpdateCurrencyNum");
        Assert.Equal("99", Game.Label("UI_main01/txtbucks"));
        Game.Show("UI_main01");
        Game.Click("UI_main01/shopbtn");
        Assert.Equal("UI_shop01", Game.Screen);

        // Back from the shop, the daily bonus pops up once.
        Game.Show("UI_main01");
        Assert.Equal("UI_daliy01", Game.Screen);
        Assert.True(GameContextModel.IsShowingDailyBonus);
    }

    [Fact]
    public void MainMenuHidesOfferWhenFinishedAndUsesTheLowLayout()
    {
        var context = Game.Reset();
        context.limited_offer_is_finish = true;
        Game.Show("UI_main01");
        Assert.False(Game.Active("UI_main01/limited"));
        Assert.False(Game.Active("UI_main01/achredpoint"));

        context.limited_offer_is_finish = false;
        // The Low layout is chosen when the screen is shown, so the type can go back to High
        // before the checks.
        GameLevel.Instance.gameLevelType = GameLevelType.Low;
        Game.Show("UI_main01");
        GameLevel.Instance.gameLevelType = GameLevelType.High;
        Assert.True(Game.Active("UI_main01/lowpart"));
        foreach (var hidden in new[] { "limited", "shopbtn", "setting_button", "achievement", "daily" })
        {
            Assert.False(Game.Active("UI_main01/" + hidden));
        }
    }

    [Fact]
    public void SettingsToggleMusicSoundAndSavedNotification()
    {
        var context = Game.Reset();
        Game.Show("UI_main01");
        Game.Click("UI_main01/setting_button");
        Assert.Equal("UI_setting01", Game.Screen);
        // Settings opens over the main menu, which stays active under it.
        Assert.True(Game.Active("UI_main01"));
        // Starts the music so the first toggle begins from playing, whatever earlier tests left.
        SoundManager.Instance.PlayStartMenu();

        Game.Click("UI_setting01/musicoption");
        Assert.Equal("offjmp", Game.Sprite("UI_setting01/musicoption"));
        Assert.False(SoundManager.Instance.m_startmenu.isPlaying);
        Game.Click("UI_setting01/musicoption");
        Assert.Equal("onjmp", Game.Sprite("UI_setting01/musicoption"));
        Assert.True(SoundManager.Instance.m_startmenu.isPlaying);

        Game.Click("UI_setting01/soundoption");
        Assert.Equal("offjmp", Game.Sprite("UI_setting01/soundoption"));
        Game.Click("UI_setting01/notificationoption");
        // The expectation reads the context after the click, so it holds whichever way the option
        // started; the saved preference and the sprite must both match it.
        Assert.Equal(context.notification_option ? 1 : 0, PlayerPrefs.GetInt("notification_option"));
        Assert.Equal(context.notification_option ? "onjmp" : "offjmp", Game.Sprite("UI_setting01/notificationoption"));

        Game.Click("UI_setting01/credit");
        Assert.Equal("UI_credit", Game.Screen);
        Game.Show("UI_setting01");
        Game.Click("UI_setting01/close_button");
        Assert.Equal("UI_main01", Game.Screen);
        Assert.False(Game.Active("UI_setting01"));
    }

    [Fact]
    public void ExitNoAndMoreGamesReturnToMainAndYesQuits()
    {
        Game.Reset();
        Assert.Equal("UI_main01", Game.ShowAndClick("UI_exit1", "no"));
        Assert.Equal("UI_main01", Game.ShowAndClick("UI_exit2", "moregames"));
        // Checked first so that yes is shown to be the only button here that quits.
        Assert.False(Application.HasQuit);
        Game.ShowAndClick("UI_exit2", "yes");
        Assert.True(Application.HasQuit);
    }

    [Fact]
    public void InfoShowsTheTextItIsOpenedWithAndKeepsItWithoutOne()
    {
        Game.Reset();
        Game.Show("UI_skill01");
        Game.Click("UI_skill01/infoicon");
        Assert.Equal("UI_info", Game.Screen);
        Assert.Equal(GameContextModel.txt_skill_info, Game.Label("UI_info/txtcontent"));

        // Reopened without a text prop, the info dialog keeps the text it last showed.
        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_info");
        Assert.Equal(GameContextModel.txt_skill_info, Game.Label("UI_info/txtcontent"));

        Game.Click("UI_info/close_button");
        Assert.Equal("UI_skill01", Game.Screen);
    }

    [Fact]
    public void UpgradePromptGoesToShopOrBackToWeapons()
    {
        Game.Reset();
        // go_shop leads to the shop; closing the prompt returns to the weapons screen.
        Assert.Equal("UI_shop01", Game.ShowAndClick("UI_shopupgrade", "go_shop"));
        Assert.Equal("UI_weapon01", Game.ShowAndClick("UI_shopupgrade", "close_button"));
    }

    [Fact]
    public void SkillRowSelectedByClickGainsAPointUntilNoneIsLeft()
    {
        var context = Game.Reset();
        Game.Show("UI_skill01");
        Assert.Equal("0/5", Game.Label("UI_skill01/skill01/txtlevel"));
        Assert.Equal("0/5", Game.Label("UI_skill01/skill04/txtlevel"));
        // A new player at level 1 has one point to spend and no skill above 0 of 5, so reset has
        // nothing to undo and its collider is off.
        Assert.Equal("1", Game.Label("UI_skill01/txtpointsremaining"));
        Assert.False(Game.Find("UI_skill01/reset").collider.enabled);

        Game.Click("UI_skill01/skill01");
        Assert.True(Game.Active("UI_skill01/skill01/selected"));
        Assert.Equal("HEALTH", Game.Label("UI_skill01/txtskillname"));
        Assert.Equal("Max health +5%", Game.Label("UI_skill01/txtDescription"));
        Assert.False(Game.Active("UI_skill01/txtDescription2"));

        Game.Click("UI_skill01/addskillpoint");
        Assert.Equal("1/5", Game.Label("UI_skill01/skill01/txtlevel"));
        Assert.Equal("0", Game.Label("UI_skill01/txtpointsremaining"));
        // The saved list holds one level per skill row; the first row's point turns "0,0,0,0" into
        // "1,0,0,0".
        Assert.Equal("1,0,0,0", context.list_skills_level);
        Assert.True(Game.Find("UI_skill01/reset").collider.enabled);
        Assert.True(Game.Active("UI_skill01/addskillpoint/halo"));

        // No point left: the button stays, dimmed, and a tap does nothing.
        Assert.False(Game.Find("UI_skill01/addskillpoint").collider.enabled);
        // Dimmed means a brightness of 0.5 in HSB, compared to three decimal places.
        Assert.Equal(0.5f, HSBColor.FromColor(Game.Find("UI_skill01/addskillpoint").UISprite().color).b, 3);
        Game.Click("UI_skill01/addskillpoint");
        Assert.Equal("1,0,0,0", context.list_skills_level);

        Game.Click("UI_skill01/shopbtn");
        Assert.Equal("UI_shop01", Game.Screen);
    }

    [Fact]
    public void SkillTextFollowsLevelAndAddPointNeedsAnUnlockedSkillBelowMax()
    {
        var context = Game.Reset();
        // Level 10 unlocks the rows; health at its max of 5 reads 5 × 5% = +25%, with no
        // next-level line and no add button, while damage at 2 reads 2 × 4% = +8%, with the next
        // level at +12%.
        context.player_level = 10;
        context.list_skills_level = "5,2,0,0";
        Game.Show("UI_skill01");

        Game.Click("UI_skill01/skill01");
        Assert.Equal("Max health +25%", Game.Label("UI_skill01/txtDescription"));
        Assert.False(Game.Active("UI_skill01/txtDescription2"));
        Assert.False(Game.Active("UI_skill01/addskillpoint"));

        Game.Click("UI_skill01/skill02");
        Assert.Equal("Damage +8%", Game.Label("UI_skill01/txtDescription"));
        Assert.Equal("Next Level: Damage +12%", Game.Label("UI_skill01/txtDescription2"));
        Assert.True(Game.Active("UI_skill01/addskillpoint"));

        // Skill_Crit unlocks at level 5.
        context.player_level = 4;
        context.list_skills_level = "0,0,0,0";
        Game.Click("UI_skill01/skill04");
        Assert.False(Game.Active("UI_skill01/addskillpoint"));
        // Dispatched directly, past the hidden button, the action still adds nothing to a locked
        // skill.
        Game.Dispatch("Action_AddSelectedSkillPoint");
        Assert.Equal("0,0,0,0", context.list_skills_level);
    }
}
