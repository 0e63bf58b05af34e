/*
 * Drives the in-game flow through the loading screen: a test asks for the Main scene with a tap,
 * taps the loading object, then checks the screen UIRouter shows and what the stores wrote. Static
 * guard flags changed along the way are set back at once, because the program's singletons and
 * statics last for the whole run. The last test shows that a scene's routing decides which screens
 * can appear at all.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Loading into the game, the pause screen, and the router's rules.
/// </summary>
public class InGameTests
{
    /// <summary>
    /// The loading screen sits under its own root, not under UIRoot, so these paths go to
    /// GameObject.Find directly instead of Game.Find.
    /// </summary>
    private const string Loading = "UIRootLoading/UI_loading01/";

    private static void Tap()
    {
        UICamera.Click(GameObject.Find(Loading + "loading"));
    }

    private static void LoadMainForTap()
    {
        // Action_BeforeLoading comes first, and the load passes useTap true, which Game.Load also
        // sends as isInGame; the tests then expect the loading screen to wait for a tap.
        Game.Dispatch("Action_BeforeLoading");
        Game.Load("Main", "UI_shooting01", true);
    }

    /// <summary>
    /// Starts the level through the loading screen, then pauses it.
    /// </summary>
    private static void Pause()
    {
        LoadMainForTap();
        Tap();
        Game.Show("UI_pause01");
    }

    [Fact]
    public void LoadingIntoMainShowsTheGoalAndOneTapStartsTheLevel()
    {
        Game.Reset();
        LoadMainForTap();
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal("UI_loading01", Game.Screen);
        Assert.Equal(GameContextModel.txt_offense, GameObject.Find(Loading + "txttarget").UILabel().text);
        Assert.True(GameObject.Find(Loading + "txttarget").activeInHierarchy);
        Assert.Equal(GameContextModel.txt_loading_offense, GameObject.Find(Loading + "txtmode").UILabel().text);
        Assert.Equal(1f, GameObject.Find(Loading + "txtmode").UILabel().alpha);
        Assert.True(GameObject.Find(Loading + "txttaptostart").activeInHierarchy);
        Assert.False(GameObject.Find(Loading + "loading_circle").activeInHierarchy);

        // Set beforehand so the check after the tap shows that starting the level clears it.
        AIContext.Instance.FinishGame = true;
        Tap();
        Assert.Equal("UI_shooting01", Game.Screen);
        Assert.False(AIContext.Instance.FinishGame);

        // Once the level runs, a tap on the loading object must not pull the screen away from the
        // pause window.
        Game.Show("UI_pause01");
        Tap();
        Assert.Equal("UI_pause01", Game.Screen);
    }

    [Fact]
    public void LoadingTapNeedsEveryGuardAndALoadWithoutTapGoesStraightOn()
    {
        // Reset returns the player context, so the mission can be set on the same line;
        // Mission_02's goal then shows as the target text.
        Game.Reset().current_mission_ID = "Mission_02";
        LoadMainForTap();
        Assert.Equal("Collect All supply crates", GameObject.Find(Loading + "txttarget").UILabel().text);

        // Each of these three taps breaks exactly one guard, which is put back right after, and
        // none of them may start the level; only the fourth tap, with every guard in order, does.
        GameContextModel.Instance.IsLoading = true;
        Tap();
        GameContextModel.Instance.IsLoading = false;
        ShootingStore.IsStartScene = false;
        Tap();
        ShootingStore.IsStartScene = true;
        LoadingUIHolder.IsTouch = true;
        Tap();
        LoadingUIHolder.IsTouch = false;
        Assert.Equal("UI_loading01", Game.Screen);
        Tap();
        Assert.Equal("UI_shooting01", Game.Screen);

        // With useTap false the load goes straight to the shooting screen and the tap prompt stays
        // hidden.
        Game.Load("Main", "UI_shooting01", false);
        Assert.Equal("UI_shooting01", Game.Screen);
        Assert.False(GameObject.Find(Loading + "txttaptostart").activeInHierarchy);
    }

    [Fact]
    public void PauseShowsTheDayAndTasksAndBackReturnsToTheMissions()
    {
        Game.Reset();
        Pause();
        Assert.Equal("DAY 1", Game.Label("UI_pause01/txtmissionname"));
        Assert.Equal("Own 2 weapons", Game.Label("UI_pause01/task01/txttaskname"));
        Assert.Equal("1/2", Game.Label("UI_pause01/task01/txttaskvalue"));
        Assert.Equal("star04", Game.Sprite("UI_pause01/task01/star"));

        Assert.Equal("UI_shooting01", Game.ShowAndClick("UI_pause01", "resume_button"));
        Game.ShowAndClick("UI_pause01", "back_button");
        Assert.Equal("Menu", Application.loadedLevelName);
        Assert.Equal("UI_mission01", Game.Screen);
        Assert.True(AIContext.Instance.FinishGame);
    }

    [Fact]
    public void PauseCapsProgressAtTheTargetAndRestartReloadsWithTap()
    {
        var context = Game.Reset();
        // 5000 bucks pay for the second and third slots, so the player owns three weapons, yet the
        // task reads 2/2 because progress is capped at the target.
        context.bucks = 5000;
        Game.Show("UI_shop01");
        Game.Click("UI_shop01/weaponitem2/moneybutton");
        Game.Click("UI_shop01/weaponitem3/moneybutton");
        Pause();
        Assert.Equal("2/2", Game.Label("UI_pause01/task01/txttaskvalue"));
        Assert.Equal("star03", Game.Sprite("UI_pause01/task01/star"));
        Assert.Equal("star04", Game.Sprite("UI_pause01/task02/star"));
        context.current_mission_ID = "Mission_03";
        Game.Show("UI_pause01");
        Assert.Equal("DAY 3", Game.Label("UI_pause01/txtmissionname"));

        // Restart loads Main again with the tap prompt, so the loading screen waits for a tap as
        // it did at the first start.
        Game.Click("UI_pause01/restart_button");
        Assert.Equal("Main", Application.loadedLevelName);
        Assert.Equal("UI_loading01", Game.Screen);
        Assert.True(GameObject.Find(Loading + "txttaptostart").activeInHierarchy);
        Tap();
        Assert.Equal("UI_shooting01", Game.Screen);
    }

    [Fact]
    public void DialogKeepsTheScreenUnderItAndBackReturnsToIt()
    {
        Game.Reset();
        Game.Show("UI_main01");
        // A dialog opens over the current screen instead of replacing it, so the previous show is
        // still UI_main01.
        Game.Dispatch("Action_ShowDialog", "currentShow", "UI_credit");
        Assert.True(Game.Active("UI_main01"));
        Assert.True(Game.Active("UI_credit"));
        Assert.Equal("UI_main01", UIRouter.Instance.GetPrevShow());

        Game.Dispatch("Action_HistroyBack");
        Assert.Equal("UI_main01", Game.Screen);
        Assert.False(Game.Active("UI_credit"));

        Game.Show("UI_skill01");
        Assert.False(Game.Active("UI_main01"));
    }

    [Fact]
    public void ScreensNotRoutedForTheSceneAreNeverShownAndLowLoadsTheLowScene()
    {
        Game.Reset();
        Game.Show("UI_main01");
        // The scene is switched directly, without the loading action; the shop is not routed in
        // Menu_Low, so neither a plain nor a NotFilter dispatch changes the screen.
        Application.LoadLevel("Menu_Low");
        Game.Show("UI_shop01");
        Assert.Equal("UI_main01", Game.Screen);
        new UFAction("Action_ShowWindow").AddProp("currentShow", "UI_shop01").NotFilter().Dispatch();
        Assert.Equal("UI_main01", Game.Screen);

        // A Low device turns a load of Menu into Menu_Low; the type goes back to High at once so
        // later tests see High.
        GameLevel.Instance.gameLevelType = GameLevelType.Low;
        Game.Load("Menu", "UI_main01", false);
        GameLevel.Instance.gameLevelType = GameLevelType.High;
        Assert.Equal("Menu_Low", Application.loadedLevelName);
        Assert.Equal("UI_main01", Game.Screen);
        // Brings the Menu scene back, since Reset reloads it only when another scene is loaded.
        Game.Reset();
    }
}
