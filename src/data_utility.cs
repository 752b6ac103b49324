/*
 * Seeds PlayerPrefs with default save values and unlocks levels in sequence. Awake keeps the first
 * instance as the static singleton and writes each missing key, leaving existing values untouched;
 * later copies destroy their GameObject. Unlock_Nextlevel marks the following level as unlocked
 * and sets Game_Manager.next_level.
 */
using UnityEngine;
using System.Collections.Generic;

public class data_utility : MonoBehaviour {

	public static data_utility instance;
	static Dictionary<string,int> du;


	
	void Awake(){
		// Only the first instance to wake registers itself and runs the defaults, and the HasKey
		// checks stop saved progress from being reset on later launches.
		if(instance==null){
		instance = this;
			if(!PlayerPrefs.HasKey("Remove_ads"))
			{	
				PlayerPrefs.SetString("Remove_ads","false");
			}

			if(!PlayerPrefs.HasKey("isRespawnAllTime"))
			{	
				PlayerPrefs.SetString("isRespawnAllTime","false");
			}

			if(!PlayerPrefs.HasKey("isRepositionAllTime"))
			{	
				
				PlayerPrefs.SetString("isRepositionAllTime","false");
			}
			if(!PlayerPrefs.HasKey("isPurchasedAllLevels"))
			{	
				
				PlayerPrefs.SetString("isPurchasedAllLevels","false");
			}

			if(!PlayerPrefs.HasKey("isPurchasedAllCars"))
			{	
				
				PlayerPrefs.SetString("isPurchasedAllCars","false");
			}


			if(!PlayerPrefs.HasKey("total_cash"))
			{	
				PlayerPrefs.SetInt("total_cash",0);
			}

			// Level1 and All_Cars1 are seeded to 1, the same value Unlock_Nextlevel writes when it
			// unlocks later levels.
			if(!PlayerPrefs.HasKey("Level1"))
			{	
				PlayerPrefs.SetInt("Level1",1);
			}
			
			if(!PlayerPrefs.HasKey("All_Cars1"))
			{	
				PlayerPrefs.SetInt("All_Cars1",1);
			}
			
			if(!PlayerPrefs.HasKey("sound"))
			{	

				PlayerPrefs.SetInt("sound",1);
			}
			if(!PlayerPrefs.HasKey("music"))
			{	

				PlayerPrefs.SetInt("music",1);
			}

			if(!PlayerPrefs.HasKey("quality_value"))
			{	

				PlayerPrefs.SetInt("quality_value",1);
			}
		}
			else{
			// A second copy removes its whole GameObject at once rather than at the end of the
			// frame.
			DestroyImmediate(this.gameObject);
		}
		}// awake



	/// <summary>
	/// Example: "Level3" sets Level4 to 1 and next_level to "Level4"; "Level14" or any unlisted
	/// name matches no case and changes nothing.
	/// </summary>
	public void Unlock_Nextlevel(string level_name)
	{switch(level_name)
		{

		case "Level1":
			PlayerPrefs.SetInt("Level2",1);
			Game_Manager.next_level = "Level2";
			break;
		case "Level2":
			PlayerPrefs.SetInt("Level3",1);
			Game_Manager.next_level = "Level3";
			break;
		case "Level3":
			PlayerPrefs.SetInt("Level4",1);
			Game_Manager.next_level = "Level4";
			break;
		case "Level4":
			PlayerPrefs.SetInt("Level5",1);
			Game_Manager.next_level = "Level5";
			break;
		case "Level5":
			PlayerPrefs.SetInt("Level6",1);
			Game_Manager.next_level = "Level6";
			break;
		case "Level6":
			PlayerPrefs.SetInt("Level7",1);
			Game_Manager.next_level = "Level7";
			break;
		case "Level7":
			PlayerPrefs.SetInt("Level8",1);
			Game_Manager.next_level = "Level8";
			break;
		case "Level8":
			PlayerPrefs.SetInt("Level9",1);
			Game_Manager.next_level = "Level9";
			break;
		case "Level9":
			PlayerPrefs.SetInt("Level10",1);
			Game_Manager.next_level = "Level10";
			break;
		case "Level10":
			PlayerPrefs.SetInt("Level11",1);
			Game_Manager.next_level = "Level11";
			break;
		case "Level11":
			PlayerPrefs.SetInt("Level12",1);
			Game_Manager.next_level = "Level12";
			break;
		case "Level12":
			PlayerPrefs.SetInt("Level13",1);
			Game_Manager.next_level = "Level13";
			break;
		case "Level13":
			PlayerPrefs.SetInt("Level14",1);
			Game_Manager.next_level = "Level14";
			break;
		}
		
	 }
}
