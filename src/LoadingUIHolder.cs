/*
 * Drives the loading screen: Init locates its widgets and wires a tap handler, and OnUpdate runs
 * on each router state change to refresh the bound fields. When the next window is the shooting
 * screen inside a Main scene and tap-to-start is shown, it fills the objective labels from the
 * current mission type. In every other case it hides those labels and re-enables tapping. A tap
 * dispatches the pending window and scene start, then locks itself until EnableLoading turns the
 * collider back on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class LoadingUIHolder : UFUIHolder<LoadingUIHolder>
{
	private GameObject root;
	private GameObject txttaptostart;
	private GameObject loading;
	private GameObject txtmode;
	private GameObject txttarget;
	private GameObject loading_circle;

	/// <summary>
	/// The [Binding] fields below are filled from the router state by BindingUtils.Bind at the top
	/// of OnUpdate.
	/// </summary>
	[Binding]
	private string showAfterLoading;
	
	[Binding]
	private bool isShowTips;
	
	[Binding]
	private bool isShowCurrentProgress;
	
	[Binding]
	private bool isShowTapToStart;
	
	[Binding]
	private string tips;
	
	[Binding]
	private string currentProgress;

	[Binding]
	private bool isInGame;
	
	[Binding]
	private bool useTap;

    /// <summary>
    /// Static, so it is shared across instances and scenes. It is set true after a tap is accepted;
    /// EnableLoading turns the collider back on but leaves this flag unchanged.
    /// </summary>
    public static bool IsTouch = false;

	public override	void Init ()
	{
		var rootLoading = GameObject.Find("UIRootLoading");
		// root must be assigned first, since every GetRoot call below returns it.
		root = rootLoading.FindChild("UI_loading01");

		txttaptostart = GetRoot().FindChild("txttaptostart");
		loading = GetRoot().FindChild("loading");
		txttarget = GetRoot().FindChild("txttarget");
		txtmode = GetRoot().FindChild("txtmode");	

		loading_circle = GetRoot().FindChild("loading_circle");
		
		// The labels start transparent, and OnUpdate reveals them only for a tap-to-start shooting
		// load.
		txttarget.UILabel().alpha = 0;
		txtmode.UILabel().alpha = 0;

    	UIEventListener.Get(loading).onClick = delegate(GameObject go)
        {

            Debug.Log("####@IsTouch1:" + LoadingUIHolder.IsTouch);

            // Each guard drops the tap. For example, a tap while GameContextModel.IsLoading is
            // true, or after the shooting window is already showing, dispatches nothing.
            if (LoadingUIHolder.IsTouch)
                return;

            if (GameContextModel.Instance.IsLoading)
                return;
                
            if (!ShootingStore.IsStartScene)
                return;
                
			if (!useTap)
                return;
				
			if (string.IsNullOrEmpty(showAfterLoading))
                return;
			
			if (UIRouter.Instance.currentShow == "UI_shooting01")
                return;

			Debug.Log("####@LoadingUIHolder:" + showAfterLoading);

			new UFAction("Action_ShowWindow")
				.AddProp("currentShow", showAfterLoading)
				.PriorityHigh()
				.Dispatch();
			
			new UFAction("Action_StartScene")
				.PriorityHigh()
				.Dispatch();	
			
			txttarget.UILabel().alpha = 0f;
			txtmode.UILabel().alpha = 0f;
			
			LoadingUIHolder.IsTouch = true;
		    // Disabling the collider stops further clicks from reaching this handler until
		    // EnableLoading runs.
		    loading.collider.enabled = false;

            Debug.Log("####@IsTouch2:" + LoadingUIHolder.IsTouch);
		};

		UIRouter.Instance.AddChangeListener(OnUpdate);
	}

    public static void EnableLoading()
    {
        Debug.Log("####@EnableLoading");

        // The null and destroyed-object checks let this be called before Init, or after the
        // loading widget is gone, without failing.
        if (LoadingUIHolder.Instance != null)
        {
            if (LoadingUIHolder.Instance.loading)
                LoadingUIHolder.Instance.loading.collider.enabled = true;
        }
    }

	public IEnumerator OnUpdate (Dictionary<string, object> state)
	{
		BindingUtils.Bind(state, this);
		
		if (this.showAfterLoading == "UI_shooting01")
		{
		    if (Application.loadedLevelName == "Main" || Application.loadedLevelName == "Main_Low")
		    {
                if (isShowTapToStart)
                {
  				    // First() throws InvalidOperationException if no mission matches
  				    // current_mission_ID. A type outside the four below keeps whatever label text
  				    // was set earlier.
  				    var mission = StaticDataManager.Instance.MissionInfo.Data.Where(e => e.ID == GameContextModel.Instance.current_mission_ID).First();
                    
                    if (mission.type == "Offense")
                    {
                        txttarget.UILabel().text = GameContextModel.txt_offense;
                        txtmode.UILabel().text = GameContextModel.txt_loading_offense;
                    }
                    else if (mission.type == "Collect")
                    {
                        txttarget.UILabel().text = string.Format(GameContextModel.txt_collect, "All");
                        txtmode.UILabel().text = GameContextModel.txt_loading_collect;
                    }
                    else if (mission.type == "Defense")
                    {
                        txttarget.UILabel().text = GameContextModel.txt_defense;
                        txtmode.UILabel().text = GameContextModel.txt_loading_defense;
                    }
                    else if (mission.type == "Boss")
                    {
                        txttarget.UILabel().text = GameContextModel.txt_boss;
                        txtmode.UILabel().text = GameContextModel.txt_loading_boss;
                    }
                    
                    txttarget.Show();
                    txtmode.Show();

          	        txttarget.UILabel().alpha = 1f;
          	        txtmode.UILabel().alpha = 1f;
                }
                else
                {
                    LoadingUIHolder.EnableLoading();
                    
                    txttarget.Hide();
                    txtmode.Hide();
                
            	    txttarget.UILabel().alpha = 0f;
            	    txtmode.UILabel().alpha = 0f;
                }
	        }
	        else
	        {
                LoadingUIHolder.EnableLoading();

                txttarget.Hide();
                txtmode.Hide();

			    txttarget.UILabel().alpha = 0f;
			    txtmode.UILabel().alpha = 0f;
	        }
		}
		else
		{
            LoadingUIHolder.EnableLoading();

            txttarget.Hide();
            txtmode.Hide();

			txttarget.UILabel().alpha = 0f;
			txtmode.UILabel().alpha = 0f;
		}

		// The tap-to-start text and the loading circle are mutually exclusive: exactly one of them
		// is visible after each update.
		txttaptostart.SetActiveRecursively(isShowTapToStart);
		
		if (isShowTapToStart)
            loading_circle.Hide();
        else
            loading_circle.Show();
			
		// A single yield makes this a one-step coroutine, as AddChangeListener expects an
		// IEnumerator.
		yield return 0;
	}

	public override GameObject GetRoot()
	{
		return root;
	}
}
