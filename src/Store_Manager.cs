/*
 * Runs the vehicle store screen. The selected vehicle index lives in a static field and in
 * PlayerPrefs, and next and previous step it through all_vehicles. For each index,
 * check_Available_Car reads an All_CarsN ownership key to decide whether buy or start is shown.
 * purchase_car spends the stored total_cash to unlock one car, purchasedAllCars unlocks all keys
 * at once, and grant_reward adds cash. Start_level either opens the control selection panel or
 * shows the loading panel and loads the chosen level three seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Store_Manager : MonoBehaviour {

	/// <summary>
	/// Assigned in Start rather than Awake, so it stays null until this object's Start has run.
	/// </summary>
	public static Store_Manager st_manager;

	// vehicle storing array
	public GameObject [] all_vehicles;
	/// <summary>
	/// Only the vehicle switched on in Start; next and previous retarget the camera without
	/// changing which vehicle objects are active.
	/// </summary>
	public GameObject current_vehicle;

	// buttons on pannel
	public GameObject next;
	public GameObject previous;
	public GameObject buy;
	public GameObject start;
	public GameObject rewarded_dialogue;
	public GameObject notEnough_cashPanel;
	public GameObject loading_panel;
	public GameObject control_Selection_panel;
	public Text total_cash;
	public Text vehicle_price;
	/// <summary>
	/// Static index into all_vehicles, so it survives scene loads, but Awake overwrites it from the
	/// stored current_vehicle key each time the store opens.
	/// </summary>
	public static int current_vehicle_no;
	/// <summary>
	/// Static, so a level chosen before this scene loads is kept; start_loading falls back to
	/// Level1 while it is still null.
	/// </summary>
	public static string selected_level = null;

	//cam script
    public SmoothCamera2D sc2D;

	// veicle stuff
	int total_vehicles;

	/// <summary>
	/// Working copy of the stored total_cash, reloaded at the top of every purchase_car call.
	/// </summary>
	int current_Cash;


	// vehicle variables 
	public Slider speed_slider;
	public Slider brake_slider;
	public Slider engine_torque;

	public Text loading_text_1;
	public Text loading_text_2;

	/// <summary>
	/// Label the loading animation writes to. It is first set in Start, and set_loading_text
	/// dereferences it, so that method must not run before Start.
	/// </summary>
	Text loading_text = null;
	/// <summary>
	/// Static, so the interstitial is requested at most once per app run however often the store is
	/// reopened.
	/// </summary>
	public static bool showAdmobOnce = true;
	public static bool isStoreVideo = false;

	public GameObject purchase_AllCars_Obj;

	/// <summary>
	/// Enable_Control_Selector indexes elements 0 to 2, so this array needs at least three entries.
	/// </summary>
	public GameObject[] control_selectors;

	/// <summary>
	/// Static control scheme choice that persists across scene loads; only the matching selector
	/// object is shown.
	/// </summary>
	public static int Current_control_Number = 0;

	/// <summary>
	/// Prices by vehicle index: yellow 1, green 2, blue 3, hammerGrey 4, hammerGreen 5, golden 6,
	/// white 7, RedCarNew 8, BlueCarNew 9. Index 0 has no price and no purchase case.
	/// </summary>
	public int yellowCar_price = 1;
	public int greenCar_price = 1;
	public int blueCar_price = 1;
	public int hammerGrey_price = 1;
	public int hammerGreen_price = 1;
	public int goldenCar_price = 1;
	public int whiteCar_price = 1;
	public int RedCarNew_price = 1;
	public int BlueCarNew_price = 1;



	/// <summary>
	/// On first run, index 0 is stored so later reads find a key. total_vehicles is set here
	/// because Start and the navigation buttons compare the index against it.
	/// </summary>
	void Awake(){

		// saving current selected vehicle
		if (!PlayerPrefs.HasKey ("current_vehicle")) {
			PlayerPrefs.SetInt ("current_vehicle", 0);
			PlayerPrefs.Save ();
		}
		current_vehicle_no = PlayerPrefs.GetInt ("current_vehicle");
		total_vehicles = all_vehicles.Length;

		quality_Setting ();
		// Keeps the device screen from dimming while the store is open.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}
		
	// Use this for initialization
	void Start () {
		st_manager = this;

		isStoreVideo = true;

		// The saved index decides which vehicle object is switched on.
		current_vehicle = all_vehicles [current_vehicle_no];
		current_vehicle.SetActive (true);

		// checking vehicle Availablibilty
		check_Available_Car();

		// Initializing cash 
		Invoke("show_cash", 0.2f);
		// Must be set before anything calls set_loading_text, which writes to this label without a
		// null check.
		loading_text = loading_text_1;

		// When the all-cars flag is stored, every ownership key is rewritten to 1 and the offer is
		// hidden before the buttons are evaluated below.
		if (PlayerPrefs.GetString ("isPurchasedAllCars").Equals ("true")) {
			purchase_AllCars_Obj.SetActive (false);
			purchasedAllCars ();
		}

		// checking current  buttons status
		switch_vehicle ();

		// Navigation buttons follow the saved index. With eight vehicles, index 0 hides previous
		// and index 7 hides next.
		if (current_vehicle_no ==  0) {
			button_status(previous, false);
		} else {
			button_status (previous, true);
		}
		if (current_vehicle_no <  total_vehicles - 1) {
			button_status (next, true);
		} else {
			button_status (next, false);
		}

		// A value of 1 makes the next Start_level open the control selection panel instead of
		// loading the level.
		if (!PlayerPrefs.HasKey ("ControlOnce")) {
			PlayerPrefs.SetInt ("ControlOnce", 1);

		}

		Enable_Control_Selector ();
		ShowBanner_ ();
	}

	void Update () {
		// Escape is ignored while the loading panel is showing, so back is never reached during a
		// pending load. Otherwise the first open panel in this order closes, and only when none is
		// open does it return to the menu.
		if (Input.GetKeyDown (KeyCode.Escape) && !(loading_panel.activeInHierarchy)) {
			if(rewarded_dialogue.activeInHierarchy){
				close_rewarded_dialogue ();
			}else if(control_Selection_panel.activeInHierarchy){
				Disable_ControlPanel();
			}else if (notEnough_cashPanel.activeSelf) {
				close_notEnough_cashPanel ();
			} else {
				back ();
			}
		}
	}

	// back to menu
	public void  back(){
		Application.LoadLevel ("Menu");
		PlaySound.instance.PlayButtonSound ();
	}

	// selecting previous nad next vehicle
	public void next_button(){
		// Only hiding the next button at the last index keeps this index inside the array. With
		// eight vehicles, stepping from 6 to 7 makes 7 >= 7 true and hides next.
		current_vehicle_no ++;
		if(current_vehicle_no >= total_vehicles-1){
			button_status (next, false);
		}
		button_status (previous, true);
		switch_vehicle ();
		PlaySound.instance.PlayButtonSound ();
	}

	public void previous_button(){
		// Mirrors next_button: reaching index 0 hides previous, and any step back makes next
		// visible again.
		current_vehicle_no --;
		if(current_vehicle_no <= 0 ){
			button_status (previous, false);
		}
		button_status (next, true);
		switch_vehicle ();
		PlaySound.instance.PlayButtonSound ();
	}

	void switch_vehicle() {		
		// Refreshes buy, start, price and the stat sliders for the new index, then points the
		// camera at that vehicle.
		check_Available_Car ();
        sc2D.target = all_vehicles[current_vehicle_no].transform;
    }

	// load the level scene
	public void Start_level(){

		// A value of 1 diverts this press to the control panel and stores 2, so the next press
		// loads. Disable_ControlPanel stores 1 again, so closing the panel makes the following
		// press show it once more.
		if (PlayerPrefs.GetInt ("ControlOnce") == 1) {
			PlayerPrefs.SetInt ("ControlOnce", 2);
			Enable_ControlPanel ();
		} else {

			if (loading_panel) {
				loading_panel.SetActive (true);
			}
			// The level loads three seconds later, and the interstitial request at half a second
			// falls inside that wait.
			Invoke ("start_loading", 3f);

			if (showAdmobOnce == true) {
				showAdmobOnce = false;
				Invoke ("show_admob_int", 0.5f);
			}
			PlaySound.instance.PlayButtonSound ();
		}

	}
	void show_admob_int(){
	
		// Ads are shown only when the stored Remove_ads string is exactly "false".
		if (PlayerPrefs.GetString ("Remove_ads").Equals ("false")) {
			AdsManager.Instance.ShowInterstitail();

		}
	}
	void start_loading(){
		// Null means no level was chosen before this scene, so Level1 is loaded.
		if (selected_level == null) {
			selected_level = "Level1";
		}
		Application.LoadLevel(selected_level);
	}


	// checking vehicle Availability
	void check_Available_Car(){
		
		
		// The ownership key for index i is All_Cars(i+1). An owned car hides buy and price, shows
		// start and is saved as current_vehicle, so browsing to an owned car makes it the
		// selection. An unowned car shows buy and its price and hides start.
		switch (current_vehicle_no) {
		case 0:
		{
				if (PlayerPrefs.GetInt ("All_Cars1").Equals (1)) {
					button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 0);
				}


			// Stat sliders take fixed values per index, with speed rising from 0.4 at index 0 to
			// 0.9 at index 7.
			statistics_val (speed_slider, 0.4f);
			statistics_val (brake_slider, 0.35f);
			statistics_val (engine_torque, 0.5f);
			break;
		}
		case 1:
		{

				if (PlayerPrefs.GetInt ("All_Cars2").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 1);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = yellowCar_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}


			statistics_val (speed_slider, 0.5f);
			statistics_val (brake_slider, 0.4f);
			statistics_val (engine_torque, 0.6f);
			break;
		}
		case 2:
		{

				if (PlayerPrefs.GetInt ("All_Cars3").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 2);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = greenCar_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}


			statistics_val (speed_slider, 0.6f);
			statistics_val (brake_slider, 0.5f);
			statistics_val (engine_torque, 0.65f);
			break;
		}

		case 3:
		{

				if (PlayerPrefs.GetInt ("All_Cars4").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 3);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = blueCar_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}

			statistics_val (speed_slider, 0.65f);
			statistics_val (brake_slider, 0.6f);
			statistics_val (engine_torque, 0.7f);
			break;
		}
		case 4:
		{
			
				if (PlayerPrefs.GetInt ("All_Cars5").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 4);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = hammerGrey_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}
			
			statistics_val (speed_slider, 0.7f);
			statistics_val (brake_slider, 0.7f);
			statistics_val (engine_torque, 0.75f);
			break;
		}
		case 5:
		{
				if (PlayerPrefs.GetInt ("All_Cars6").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 5);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = hammerGreen_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}
			statistics_val (speed_slider, 0.75f);
			statistics_val (brake_slider, 0.7f);
			statistics_val (engine_torque, 0.78f);
			break;
		}
		case 6:
		{
			
				if (PlayerPrefs.GetInt ("All_Cars7").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 6);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = goldenCar_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}

			statistics_val (speed_slider, 0.85f);
			statistics_val (brake_slider, 0.85f);
			statistics_val (engine_torque, 0.9f);
			break;
		}
		case 7:
		{

				if (PlayerPrefs.GetInt ("All_Cars8").Equals (1)) {
				button_status(buy , false);
				button_status (start, true);
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
					PlayerPrefs.SetInt ("current_vehicle", 7);
				} else {
				button_status(buy , true);
					button_status (start, false);
					if (vehicle_price) {
						vehicle_price.text = whiteCar_price + "";
						vehicle_price.transform.parent.transform.gameObject.SetActive (true);
					}
				}


			statistics_val (speed_slider, 0.9f);
			statistics_val (brake_slider, 0.95f);
			statistics_val (engine_torque, 0.97f);
			break;
		}
		}

		}

	// adjusting the slider value
	void statistics_val(Slider sld, float val){
		// Unassigned sliders are skipped without any log.
		if (sld) {
				sld.value = val;
		}
	}
	// lead button status
	void button_status(GameObject obj, bool status){
		// A missing button is logged instead of throwing, so the remaining UI updates still run.
		if (obj) {
			obj.SetActive (status);
		} else {
			Debug.LogError ("Button Not Found!");
		}
	}

	// purchasing using cash
	public void purchase_car(){

		// Cash is read fresh from storage, so cash added since the last call is counted.
		current_Cash = PlayerPrefs.GetInt ("total_cash");

		switch (current_vehicle_no) {
		case 1:
			{
					if (current_Cash >= yellowCar_price) {
					current_Cash -= yellowCar_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
						PlayerPrefs.SetInt ("All_Cars2", 1);
						PlayerPrefs.SetInt ("current_vehicle", 1);
					button_status(buy , false);
					button_status (start, true);
						show_cash ();
						if (vehicle_price) {
							vehicle_price.text = string.Empty;
							vehicle_price.transform.parent.transform.gameObject.SetActive (false);
						}
					} else {
					notEnough_cashPanel.SetActive (true);
						set_loading_text ();
					}

				break;
			}

		case 2:
			{
				// A purchase goes through when cash equals the price. With 1500 cash and
				// greenCar_price 1000, 500 is stored, All_Cars3 becomes 1 and index 2 is saved as
				// current_vehicle.
				if (current_Cash >= greenCar_price) {
					current_Cash -= greenCar_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars3", 1);
					PlayerPrefs.SetInt ("current_vehicle", 2);
					button_status(buy , false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					// When cash is short nothing is stored; the panel opens and any running
					// loading animation stops.
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}	
				break;
			}

		case 3:
			{
				if (current_Cash >= blueCar_price) {
					current_Cash -= blueCar_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars4", 1);
					PlayerPrefs.SetInt ("current_vehicle", 3);
					button_status(buy , false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}
		case 4:
			{
				if (current_Cash >= hammerGrey_price) {
					current_Cash -= hammerGrey_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars5", 1);
					PlayerPrefs.SetInt ("current_vehicle", 4);
					button_status(buy , false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}
		case 5:
			{
				if (current_Cash >= hammerGreen_price) {
					current_Cash -= hammerGreen_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars6", 1);
					PlayerPrefs.SetInt ("current_vehicle", 5);
					button_status(buy , false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}

		case 6:
			{
				if (current_Cash >= goldenCar_price) {
					current_Cash -= goldenCar_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars7", 1);
					PlayerPrefs.SetInt ("current_vehicle", 6);
					button_status(buy , false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}

		case 7:
			{
				if (current_Cash >= whiteCar_price) {
					current_Cash -= whiteCar_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars8", 1);
					PlayerPrefs.SetInt ("current_vehicle", 7);
					button_status(buy , false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}

		case 8:
			{
				if (current_Cash >= RedCarNew_price) {
					current_Cash -= RedCarNew_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars9", 1);
					PlayerPrefs.SetInt ("current_vehicle", 8);
					button_status (buy, false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}
		case 9:
			{
				if (current_Cash >= BlueCarNew_price) {
					current_Cash -= BlueCarNew_price;
					PlayerPrefs.SetInt ("total_cash", current_Cash);
					PlayerPrefs.SetInt ("All_Cars10", 1);
					PlayerPrefs.SetInt ("current_vehicle", 9);
					button_status (buy, false);
					button_status (start, true);
					show_cash ();
					if (vehicle_price) {
						vehicle_price.text = string.Empty;
						vehicle_price.transform.parent.transform.gameObject.SetActive (false);
					}
				} else {
					notEnough_cashPanel.SetActive (true);
					set_loading_text ();
				}
				break;
			}
		}
		PlaySound.instance.PlayButtonSound ();
	}



	public void PurchaseCars(){
		// Test mode tags the request with item number 2 and buys the test product; otherwise the
		// all-cars product is bought.
		if (InappPurchases.instance.isTestMode) {
			InappPurchases.purchaseItemNo = 2;
			InappPurchases.instance.Purchase (InappPurchases.testId);
		} else {
			InappPurchases.instance.Purchase (InappPurchases.purchaseAllCarsId);
		}
	}

	public void purchasedAllCars(){
		// Start checks this flag on every store load and calls this method again when it is set.
		PlayerPrefs.SetString ("isPurchasedAllCars", "true");
		// Sets All_Cars1 through All_Cars19, which covers more keys than check_Available_Car
		// reads.
		for (int a = 1; a < 20; a++) {
			PlayerPrefs.SetInt ("All_Cars" + a, 1);
		}
		button_status(buy , false);
		button_status (start, true);
		if (vehicle_price) {
			vehicle_price.text = string.Empty;
			vehicle_price.transform.parent.transform.gameObject.SetActive (false);
		}
		if (purchase_AllCars_Obj) {
			purchase_AllCars_Obj.SetActive (false);
		}
		if (buy) {
			buy.SetActive (false);
		}
	}

	// showing rewarded dialogue
	public void add_cash(){
			// Opens the reward offer and clears leftover loading text; the video request itself
			// comes from watch_rewardedVideo_forcash.
			rewarded_dialogue.SetActive (true);
			set_loading_text ();
		PlaySound.instance.PlayButtonSound ();
	}

	// showing  cash
	void show_cash(){
		if (total_cash) {
			// The label is always refreshed from storage, never from current_Cash.
			total_cash.text = PlayerPrefs.GetInt ("total_cash") + "";
		} else {
			Debug.Log ("total_cash Not Found");
		}
	}

	public void close_rewarded_dialogue(){
		// Stops the loading animation before hiding, so it no longer writes to the label of a
		// closed dialogue.
		StopAllCoroutines ();
		set_loading_text ();
		rewarded_dialogue.SetActive (false);
		PlaySound.instance.PlayButtonSound ();
	}

	public void watch_rewardedVideo_forcash() {
		// Coroutines are stopped before the animation starts, so only one animation runs. In the
		// reverse order, set_loading_text would stop the animation that had just started.
		set_loading_text ();
		StartCoroutine ("loadingVideo_text");


		AdsManager.Instance.Show_Rewarded_Unity_Else_Admob();
	}

	public void grant_reward(){
		// Adds 1000 to the stored cash, so 250 becomes 1250, then refreshes the label and closes
		// the dialogue.
		PlayerPrefs.SetInt ("total_cash", PlayerPrefs.GetInt ("total_cash") + 1000);
		show_cash ();
		close_rewarded_dialogue ();
	}

	public void close_notEnough_cashPanel(){
		notEnough_cashPanel.SetActive (false);
		PlaySound.instance.PlayButtonSound ();
	}

	void Enable_Control_Selector(){
		// Shows only the selector at Current_control_Number among the first three and hides the
		// others.
		for (int j = 0; j < 3; j ++) {
			if (j == Current_control_Number) {
				control_selectors [Current_control_Number].SetActive (true);
			} else {
				control_selectors [j].SetActive (false);
			}
		}
	}

	public void SelectControl_Selector(int number){
		Current_control_Number = number;
		Enable_Control_Selector ();
	}

	public void Enable_ControlPanel(){
		if (control_Selection_panel) {
			control_Selection_panel.SetActive (true);
		}
		PlaySound.instance.PlayButtonSound ();
	}

	public void Disable_ControlPanel(){
		if (control_Selection_panel) {
			control_Selection_panel.SetActive (false);
		}
		// Storing 1 makes the next Start_level open this panel again.
		PlayerPrefs.SetInt ("ControlOnce", 1);
		PlaySound.instance.PlayButtonSound ();
	}

	IEnumerator loadingVideo_text(){
		// Animates whichever label is visible, falling back to loading_text_2.
		if (loading_text_1.gameObject.activeInHierarchy) {
			loading_text = loading_text_1;
		}else{
			loading_text = loading_text_2;
		}
		// j rises by 0.5 on each resumed frame, so the loop runs 243 times. Steps of 0.5 are exact
		// in float, so the equality checks hit: the dots cycle up to j 85, "Video Not Found!"
		// appears at 100, and the label clears at 120.
		float j = 0;
		while (j <= 121) {
			j += 0.5f;
			if (j == 1) {
				loading_text.text = "Loading";
			} else if (j == 7) {
				loading_text.text = "Loading.";
			} else if (j == 13) {
				loading_text.text = "Loading..";
			} else if (j == 20) {
				loading_text.text = "Loading...";
			} else if (j == 26) {
				loading_text.text = "Loading";
			} else if (j == 33) {
				loading_text.text = "Loading.";
			} else if (j == 40) {
				loading_text.text = "Loading..";
			} else if (j == 46) {
				loading_text.text = "Loading...";
			}  else if (j == 55) {
				loading_text.text = "Loading";
			} else if (j == 65) {
				loading_text.text = "Loading.";
			} else if (j == 75) {
				loading_text.text = "Loading..";
			} else if (j == 85) {
				loading_text.text = "Loading...";
			} else if (j == 100) {
				loading_text.text = "Video Not Found!";
			}else if(j == 120){
				loading_text.text = string.Empty;
			}
			// A zero wait still resumes on a later frame, so the whole timing counts frames rather
			// than seconds.
			yield return new WaitForSeconds(0);
		}
		// Clears the label once the loop ends; the StopAllCoroutines inside also ends this
		// coroutine.
		set_loading_text ();
	}

	void set_loading_text(){
		// Because this also stops any running coroutine, every caller that clears the text ends
		// the loading animation too.
		StopAllCoroutines ();
		loading_text.text = string.Empty;
	}

	public void quality_Setting(){
		// A stored quality_value from 0 to 5 maps to the same quality level; any other value
		// leaves the current level unchanged.
		switch (PlayerPrefs.GetInt ("quality_value")) {
		case 0:{
				QualitySettings.SetQualityLevel (0);
				break;
			}
		case 1:{
				QualitySettings.SetQualityLevel (1);
				break;
			}
		case 2:{
				QualitySettings.SetQualityLevel (2);
				break;
			}
		case 3:{
				QualitySettings.SetQualityLevel (3);
				break;
			}
		case 4:{
				QualitySettings.SetQualityLevel (4);
				break;
			}
		case 5:{
				QualitySettings.SetQualityLevel (5);
				break;
			}
		}
	}

	public void ShowBanner_(){
		// Uses the same Remove_ads check as show_admob_int before requesting a banner.
		if (PlayerPrefs.GetString ("Remove_ads").Equals ("false")) {
			AdsManager.Instance.showBanner();
		}
	}

	public void HideBanner(){
		AdsManager.Instance.hideBanner();
	}
}
