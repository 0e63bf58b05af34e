/*
 * Boots the UI framework once per run: it maps each window name to its holder and to the scenes
 * where that window may appear, then registers every store. Next it installs the action middleware
 * chain and seeds first-launch settings. Last, it dispatches the start-game and show-main-window
 * actions. The scene-name strings match the level names that LoadingUIHolder compares against
 * Application.loadedLevelName, so they must stay in sync with the actual scene names.
 */
using System;
using UnityEngine;

public class FluxMenu : MonoBehaviour {

    /// <summary>
    /// Static, so it survives scene loads: once the first FluxMenu has run Awake, every later
    /// FluxMenu instance returns at once and nothing is registered twice.
    /// </summary>
    public static bool run = false;

    public static string Main = "Main";
    public static string Main_Low = "Main_Low";

    public static string Menu = "Menu";
    public static string Menu_Low = "Menu_Low";

    private void Awake()
    {
        if (run)
            return;

        // Set before any registration, so a second Awake can't re-enter even if a call below
        // throws.
        run = true;

        var router =  UIRouter.Instance;

        // Each call takes a window name, its holder instance and the scenes it is allowed in. The
        // menu windows here are listed for both Menu and Menu_Low.
        router.Router("UI_main01", 
        	MainUIHolder.Instance, new string[] {Menu, Menu_Low});
        router.Router("UI_mission01", 
        	MissionUIHolder.Instance, new string[] {Menu, Menu_Low});
        router.Router("UI_cash01", 
        	CashHolder.Instance, new string[] {Menu, Menu_Low});
        router.Router("UI_daliy01", 
        	DailyBonusHolder.Instance, new string[] {Menu, Menu_Low});
        router.Router("UI_exit1", 
        	Exit1UIHolder.Instance, new string[] {Menu, Menu_Low});
        router.Router("UI_exit2", 
        	Exit2UIHolder.Instance, new string[] {Menu, Menu_Low});
        router.Router("UI_setting01", 
        	SettingHolder.Instance, new string[] {Menu, Menu_Low});

            // These windows are registered only for the High level type and only for the Menu
            // scene. On the Low type they are never routed.
            if (GameLevel.Instance.gameLevelType == GameLevelType.High)
            {
                router.Router("UI_skill01", 
                	SkillUIHolder.Instance, new string[] {Menu});
                router.Router("UI_weapon01", 
                	WeaponUIHolder.Instance, new string[] {Menu});
                router.Router("UI_achiev01", 
                    AchievementHolder.Instance, new string[] {Menu});
                router.Router("UI_shop01", 
                    ShopHolder.Instance, new string[] {Menu});
                router.Router("UI_shopinfo01", 
                    ShopInfoHolder.Instance, new string[] {Menu});
                router.Router("UI_box01", 
                    BoxHolder.Instance, new string[] {Menu});
                router.Router("UI_resetskill01", 
                    ResetSkillHolder.Instance, new string[] {Menu});
                router.Router("UI_limitedtimeoffer01", 
                    LimitedTimeOfferUIHolder.Instance, new string[] {Menu});
                router.Router("UI_weaponinfo", 
                    WeaponInfoUIHolder.Instance, new string[] {Menu});
                router.Router("UI_credit", 
                	CreditUIHolder.Instance, new string[] {Menu});
                router.Router("UI_shopupgrade", 
                    UpgradeShopUIHolder.Instance, new string[] {Menu});
               router.Router("UI_info", 
                    InfoUIHolder.Instance, new string[] {Menu});
                
            }

            // The loading window is the only one listed for all four scenes, since it is shown
            // around both menu and in-game transitions.
            router.Router("UI_loading01", 
            	LoadingUIHolder.Instance, new string[] {Menu, Menu_Low, Main, Main_Low});

            // In-game windows use GetInstance(false) instead of Instance and are limited to the
            // Main and Main_Low scenes.
            router.Router("UI_shooting01", 
                ShootingUIHolder.GetInstance(false), new string[] {Main, Main_Low});
            router.Router("UI_pause01", 
                PauseUIHolder.GetInstance(false), new string[] {Main, Main_Low});
            router.Router("UI_failandsuccess01", 
                BalanceUIHolder.GetInstance(false), new string[] {Main, Main_Low});
            router.Router("UI_levelup01", 
                LevelUpUIHolder.GetInstance(false), new string[] {Main, Main_Low});
            
            router.Router("UI_enjoy01", 
                RateUIHolder.GetInstance(false), new string[] {Main, Main_Low});     
            

        // Every store must be registered before the middleware is applied and the start actions
        // below are dispatched.
        BloodsStore.Instance.Registered();

        MainStore.Instance.Registered();
        MissionStore.Instance.Registered();
        SkillStore.Instance.Registered();
        WeaponStore.Instance.Registered();
        SettingStore.Instance.Registered();
        AchievementStore.Instance.Registered();
        DailyBonusStore.Instance.Registered();
        CashStore.Instance.Registered();
        ShopStore.Instance.Registered();
        ShopInfoStore.Instance.Registered();
        BoxStore.Instance.Registered();
        ResetSkillStore.Instance.Registered();
        LimitedTimeOfferStore.Instance.Registered();
        WeaponInfoStore.Instance.Registered();
        CreditStore.Instance.Registered();
        InfoStore.Instance.Registered();

        ShootingStore.Instance.Registered();
        PauseStore.Instance.Registered();
        BalanceStore.Instance.Registered();
        LevelUpStore.Instance.Registered();
        BloodsStore.Instance.Registered();
        
        Exit1Store.Instance.Registered();
        Exit2Store.Instance.Registered();
        
        UpgradeShopStore.Instance.Registered();
        
        
        // TutManager joins the chain only while the tutorial is unfinished on the High level type.
        // Otherwise the chain ends at the router.
        if (GameContextModel.Instance.tut_all_is_finish || GameLevel.Instance.gameLevelType == GameLevelType.Low)
        {
            UFDispatcher.ApplyMiddleware(
                new UFMiddleware[] {
                    new UIRouterFilterMiddleware(),
                        new MoneyCheck(),
                        router
                });
        }
        else
        {
            UFDispatcher.ApplyMiddleware(
                new UFMiddleware[] {
                    new UIRouterFilterMiddleware(),
                    new MoneyCheck(),
                    router,
                    new TutManager()
                });
        }

        // An empty setup time marks a first launch. Writing it here means this block runs once per
        // saved profile, not once per session.
        if (string.IsNullOrEmpty(GameContextModel.Instance.game_setup_time))
        {
            GameContextModel.Instance.game_setup_time = DateTime.Now.ToString();
            
            PlayerPrefs.SetInt("crate_is_unlocking", 0);
            PlayerPrefs.SetInt("notification_option", 1);
            // Save flushes the two preference values at once rather than waiting for application
            // quit.
            PlayerPrefs.Save();
        
            GameContextModel.Instance.notification_option = true;
        }
        
		// StartGame goes out before ShowWindow, so the main window opens after game start has been
		// handled in dispatch order.
		new UFAction("Action_StartGame").PriorityHigh().Dispatch();

		new UFAction("Action_ShowWindow")
			.AddProp("currentShow", "UI_main01")
			.PriorityHigh()
			.Dispatch();
    }

	
}
