/*
 * Drives the level selection screen through PlayerPrefs int keys "Level1", "Level2" and so on,
 * where 1 means unlocked. Start applies a stored all-levels purchase and makes sure Level1 is
 * unlocked. It then schedules get_unlocked_levels at 0.1 s and level_selected at 0.11 s, so the
 * lock overlays are cleared before a level is selected. Camera position and glow follow
 * Game_Manager.next_level, while the info panel, glow and play/locked buttons follow
 * current_Level, which Load_level and level_selected set. Load_Level hands current_Level to
 * Store_Manager.selected_level and loads the Store scene four seconds later.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Level_Screen : MonoBehaviour
{
	/// <summary>
	/// Static reference to the screen, assigned in Start.
	/// </summary>
	public static Level_Screen instance;
	/// <summary>
	/// level parents
	/// </summary>
	public GameObject[] _levels;

	/// <summary>
	/// The locked level.
	/// </summary>
	public GameObject[] locked_level;
	/// <summary>
	/// glow images
	/// </summary>
	public GameObject[] glowing_images;
	/// <summary>
	/// Level images.
	/// </summary>
	public Sprite[] level_Images;
	/// <summary>
	/// image compo.
	/// </summary>
	public Image _Image;

	public GameObject loadingPanel;

	public GameObject more_levels_text;

	public GameObject Unlock_Alllevel_Obj;

	public GameObject play_button, locked_button;


	public GameObject level_bg;

	public Scrollbar level_scrollbar;

	/// <summary>
	/// The levled screen camera.
	/// </summary>
	public Transform levelScreen_Camera;


	/// <summary>
	/// The current level.
	/// </summary>
	string current_Level;

	/// <summary>
	/// difficulty status.
	/// </summary>
	public Text difficulty_status, time_val, reward_amount;

	void Start()
	{
		instance = this;
        if (PlayerPrefs.GetString("isPurchasedAllLevels").Equals("true"))
        {
            PurchasedSucceed_AllLevels();
            if (Unlock_Alllevel_Obj)
            {
                Unlock_Alllevel_Obj.SetActive(false);
            }
        }
        // Level1 is unlocked on first launch; an existing key is left alone, whatever value it
        // holds.
        if (!PlayerPrefs.HasKey("Level1"))
		{
			PlayerPrefs.SetInt("Level1", 1);
		}
		Invoke("get_unlocked_levels", 0.1f);

		Invoke("level_selected", 0.11f);
	}

	void get_unlocked_levels()
	{
		// Key N maps to locked_level[N-1], so "Level3" equal to 1 hides the third overlay.
		// Overlays are only hidden here and never shown again.
		for (int idx = 1; idx <= locked_level.Length; idx++)
		{
			if (PlayerPrefs.GetInt("Level" + idx).Equals(1))
			{
				locked_level[idx - 1].SetActive(false);
			}
		}
		// Also repositions the camera for next_level, so every unlock refresh recenters the map.
		move_screen();
	}

	void level_selected()
	{
		// With isLoadingADShow set, the screen opens on Game_Manager.next_level: it becomes
		// current_Level, its details are shown and its level parent is activated.
		if (Game_Manager.isLoadingADShow)
		{
			if (level_scrollbar)
			{
				// For Level5 through Level8 the scrollbar is moved to 0.51.
				if (isLevelSlide())
				{
					level_scrollbar.value = 0.51f;
				}
			}
			if (level_bg)
			{
				level_bg.SetActive(true);
			}
			current_Level = Game_Manager.next_level;
			Show_LevelSpecification();
			// The level parent is looked up in _levels, which holds it even while it is inactive;
			// throws if none is named after the next level.
			System.Array.Find(_levels, level => level.name == Game_Manager.next_level).SetActive(true);
			move_screen();
		}
		else
		{
			// current_Level is still unset here unless Load_level ran first. A null level name
			// matches no case in Show_Glow, so the glow is left as it is.
			if (level_bg)
			{
				level_bg.SetActive(false);
			}
			Show_Glow();
		}
	}

	bool isLevelSlide()
	{
		return Game_Manager.next_level == "Level5" || Game_Manager.next_level == "Level6"
			|| Game_Manager.next_level == "Level7" || Game_Manager.next_level == "Level8";
	}

	void hide_text()
	{
		if (more_levels_text)
		{
			more_levels_text.SetActive(false);
		}
	}

	/// <summary>
	/// Takes a level key such as "Level3". Its details are shown whether or not it is unlocked; a
	/// missing key reads as 0, so the level counts as locked and only the locked button appears.
	/// </summary>
	public void Load_level(string level_name)
	{
		current_Level = level_name;
		Show_LevelSpecification();
		if (PlayerPrefs.GetInt(level_name) != 1)
		{
			locked_button.SetActive(true);
			play_button.SetActive(false);
			if (level_bg)
			{
				level_bg.SetActive(false);
			}
		}
		else
		{
			locked_button.SetActive(false);
			play_button.SetActive(true);
			if (level_bg)
			{
				level_bg.SetActive(true);
			}
			// Only an unlocked level gets its glow.
			Show_Glow();
		}
		PlaySound.instance.PlayButtonSound();
	}

	void start_level()
	{
		SceneManager.LoadScene("Store");
	}

	/// <summary>
	/// Acts on current_Level from an earlier Load_level or level_selected, and does nothing for a
	/// locked level.
	/// </summary>
	public void Load_Level()
	{
		if (PlayerPrefs.GetInt(current_Level) != 1)
		{
			return;
		}
		// Level14 and Level15 never start from here; they show more_levels_text for one second
		// instead.
		if (current_Level == "Level14" || current_Level == "Level15")
		{
			more_levels_text.SetActive(true);
			Invoke("hide_text", 1.0f);
		}
		else
		{
			// The banner is hidden now and again 0.1 s later.
			Invoke("HideBanner", 0.1f);
			if (loadingPanel)
			{
				loadingPanel.SetActive(true);
			}
			Store_Manager.selected_level = current_Level;
			// Store_Manager.selected_level is set before this delayed load, which runs 4 s later
			// while the loading panel is shown.
			Invoke("start_level", 4f);
			// The interstitial is requested 0.5 s later only on the ad-loading path. Clearing the
			// flag stops further presses in this scene from requesting it again.
			if (Game_Manager.isLoadingADShow)
			{
				Game_Manager.isLoadingADShow = false;
				Invoke("show_admob_int", 0.5f);
			}
			hide_NativeLarge();
			HideBanner();

		}

	}

	/// <summary>
	/// Maps next_level to a fixed camera spot and a glow index equal to the level number minus one.
	/// For example, "Level3" puts the camera at (187, 122, 48.8) and lights glowing_images[2]. An
	/// unknown name leaves both unchanged.
	/// </summary>
	public void move_screen()
	{
		switch (Game_Manager.next_level)
		{
			case "Level1":
				{
					Set_CameraPosition(163, 167);
					Enable_glowingImage(0);
					break;
				}
			case "Level2":
				{
					Set_CameraPosition(163, 147);
					Enable_glowingImage(1);
					break;
				}
			case "Level3":
				{
					Set_CameraPosition(187, 122);
					Enable_glowingImage(2);
					break;
				}
			case "Level4":
				{
					Set_CameraPosition(212, 104);
					Enable_glowingImage(3);
					break;
				}
			case "Level5":
				{
					Set_CameraPosition(233, 126);
					Enable_glowingImage(4);
					break;
				}
			case "Level6":
				{
					Set_CameraPosition(233, 177);
					Enable_glowingImage(5);
					break;
				}
			case "Level7":
				{
					Set_CameraPosition(249, 230);
					Enable_glowingImage(6);
					break;
				}
			case "Level8":
				{
					Set_CameraPosition(300, 230);
					Enable_glowingImage(7);
					break;
				}
			case "Level9":
				{
					Set_CameraPosition(300, 215);
					Enable_glowingImage(8);
					break;
				}
			case "Level10":
				{
					Set_CameraPosition(314, 162);
					Enable_glowingImage(9);
					break;
				}
			case "Level11":
				{
					Set_CameraPosition(314, 104);
					Enable_glowingImage(10);
					break;
				}
			case "Level12":
				{
					Set_CameraPosition(371, 102);
					Enable_glowingImage(11);
					break;
				}
			case "Level13":
				{
					Set_CameraPosition(405, 109);
					Enable_glowingImage(12);
					break;
				}
			case "Level14":
				{
					Set_CameraPosition(420, 191);
					Enable_glowingImage(13);
					break;
				}
			case "Level15":
				{
					Set_CameraPosition(426, 230);
					Enable_glowingImage(14);
					break;
				}

		}
	}

	/// <summary>
	/// Uses the same glow mapping as move_screen, but keyed on current_Level and without moving the
	/// camera.
	/// </summary>
	public void Show_Glow()
	{
		switch (current_Level)
		{
			case "Level1":
				{
					Enable_glowingImage(0);
					break;
				}
			case "Level2":
				{
					Enable_glowingImage(1);
					break;
				}
			case "Level3":
				{
					Enable_glowingImage(2);
					break;
				}
			case "Level4":
				{
					Enable_glowingImage(3);
					break;
				}
			case "Level5":
				{
					Enable_glowingImage(4);
					break;
				}
			case "Level6":
				{
					Enable_glowingImage(5);
					break;
				}
			case "Level7":
				{
					Enable_glowingImage(6);
					break;
				}
			case "Level8":
				{
					Enable_glowingImage(7);
					break;
				}
			case "Level9":
				{
					Enable_glowingImage(8);
					break;
				}
			case "Level10":
				{
					Enable_glowingImage(9);
					break;
				}
			case "Level11":
				{
					Enable_glowingImage(10);
					break;
				}
			case "Level12":
				{
					Enable_glowingImage(11);
					break;
				}
			case "Level13":
				{
					Enable_glowingImage(12);
					break;
				}
			case "Level14":
				{
					Enable_glowingImage(13);
					break;
				}
			case "Level15":
				{
					Enable_glowingImage(14);
					break;
				}

		}
	}

	/// <summary>
	/// Lights only glowing_images[val] and turns the rest off. The loop runs over _levels.Length,
	/// so glowing_images needs at least that many entries.
	/// </summary>
	void Enable_glowingImage(int val)
	{
		for (int ind = 0; ind < _levels.Length; ind++)
		{
			if (ind == val)
			{
				glowing_images[val].SetActive(true);
			}
			else
			{
				glowing_images[ind].SetActive(false);
			}
		}
	}

	void Set_CameraPosition(float x, float y)
	{
		if (levelScreen_Camera)
		{
			levelScreen_Camera.transform.position = new Vector3(x, y, 48.8f);
		}
	}

	/// <summary>
	/// Fills the info panel for current_Level, with Level N using level_Images[N-1], so fifteen
	/// sprites are needed. Text fields go through Show_Text and may be unassigned, but _Image must
	/// be set for any listed level.
	/// </summary>
	public void Show_LevelSpecification()
	{
		switch (current_Level)
		{
			case "Level1":
				{
					Show_Text(difficulty_status, "Easy");
					Show_Text(time_val, "00:01:30");
					Show_Text(reward_amount, "5000");
					_Image.sprite = level_Images[0];
					break;
				}
			case "Level2":
				{
					Show_Text(difficulty_status, "Easy");
					Show_Text(time_val, "00:02:00");
					Show_Text(reward_amount, "7000");
					_Image.sprite = level_Images[1];
					break;
				}
			case "Level3":
				{
					Show_Text(difficulty_status, "Easy");
					Show_Text(time_val, "00:02:00");
					Show_Text(reward_amount, "9000");
					_Image.sprite = level_Images[2];
					break;
				}
			case "Level4":
				{
					Show_Text(difficulty_status, "Easy");
					Show_Text(time_val, "00:03:30");
					Show_Text(reward_amount, "12000");
					_Image.sprite = level_Images[3];
					break;
				}
			case "Level5":
				{
					Show_Text(difficulty_status, "Medium");
					Show_Text(time_val, "00:5:00");
					Show_Text(reward_amount, "13000");
					_Image.sprite = level_Images[4];
					break;
				}
			case "Level6":
				{
					Show_Text(difficulty_status, "Medium");
					Show_Text(time_val, "00:05:50");
					Show_Text(reward_amount, "15000");
					_Image.sprite = level_Images[5];
					break;
				}
			case "Level7":
				{
					Show_Text(difficulty_status, "Medium");
					Show_Text(time_val, "00:06:30");
					Show_Text(reward_amount, "16000");
					_Image.sprite = level_Images[6];
					break;
				}
			case "Level8":
				{
					Show_Text(difficulty_status, "Medium");
					Show_Text(time_val, "00:08:00");
					Show_Text(reward_amount, "18000");
					_Image.sprite = level_Images[7];
					break;
				}
			case "Level9":
				{
					Show_Text(difficulty_status, "Hard");
					Show_Text(time_val, "00:11:12");
					Show_Text(reward_amount, "20000");
					_Image.sprite = level_Images[8];
					break;
				}
			case "Level10":
				{
					Show_Text(difficulty_status, "Hard");
					Show_Text(time_val, "00:11:15");
					Show_Text(reward_amount, "22000");
					_Image.sprite = level_Images[9];
					break;
				}
			case "Level11":
				{
					Show_Text(difficulty_status, "Hard");
					Show_Text(time_val, "00:11:20");
					Show_Text(reward_amount, "25000");
					_Image.sprite = level_Images[10];
					break;
				}
			case "Level12":
				{
					Show_Text(difficulty_status, "Very Hard");
					Show_Text(time_val, "00:08:30");
					Show_Text(reward_amount, "36000");
					_Image.sprite = level_Images[11];
					break;
				}
			case "Level13":
				{
					Show_Text(difficulty_status, "Very Hard");
					Show_Text(time_val, "00:08:40");
					Show_Text(reward_amount, "45000");
					_Image.sprite = level_Images[12];
					break;
				}
			case "Level14":
				{
					Show_Text(difficulty_status, "Very Hard");
					Show_Text(time_val, "00:10:00");
					Show_Text(reward_amount, "46000");
					_Image.sprite = level_Images[13];
					break;
				}
			case "Level15":
				{
					Show_Text(difficulty_status, "Very Hard");
					Show_Text(time_val, "00:11:30");
					Show_Text(reward_amount, "47000");
					_Image.sprite = level_Images[14];
					break;
				}

		}
	}
	void Show_Text(Text text_Compo, string str_val)
	{
		if (text_Compo)
		{
			text_Compo.text = str_val;
		}
	}
	void show_admob_int()
	{
		// The interstitial shows only when "Remove_ads" is stored as exactly "false".
		if (PlayerPrefs.GetString("Remove_ads").Equals("false"))
		{
			AdsManager.Instance.ShowInterstitail();
		}
	}
	void hide_NativeLarge()
	{
		
			AdsManager.Instance.hideLargeNativeAd();
		
	}
	public void HideBanner()
	{
			AdsManager.Instance.hideBanner();
	}

	#region in_app purchase
	public void PurchaseAllLevels()
	{
		// In test mode, purchaseItemNo is set to 5 and the test product id is bought; otherwise
		// the all-levels id is used.
		if (InappPurchases.instance.isTestMode)
		{
			InappPurchases.purchaseItemNo = 5;
			InappPurchases.instance.Purchase(InappPurchases.testId);
		}
		else
		{
			InappPurchases.instance.Purchase(InappPurchases.purchaseAllLevelsId);
		}
	}
	public void PurchasedSucceed_AllLevels()
	{
		// Unlocks keys "Level1" through "Level19", more than the fifteen this screen handles, then
		// stores the purchase flag that Start checks on later launches.
		for (int idx = 1; idx < 20; idx++)
		{
			PlayerPrefs.SetInt("Level" + idx, 1);
		}
		PlayerPrefs.SetString("isPurchasedAllLevels", "true");
		// Refreshes the overlays at once, which also moves the camera through move_screen.
		get_unlocked_levels();
		if (Unlock_Alllevel_Obj)
		{
			Unlock_Alllevel_Obj.SetActive(false);
		}
	}
	#endregion
}
