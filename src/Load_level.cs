/*
 * When enabled, fills the optional slider in 0.01 steps with one zero-second wait per step, then
 * loads the scene named level_name, or logs an error if it is empty.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Load_level : MonoBehaviour {

	public Slider loading_slider;

	public string level_name =string.Empty;
	void OnEnable () {
		StartCoroutine("loading_animation");
	
	}
	void load_level_(){
		
		if(level_name!=string.Empty){
		Application.LoadLevel(level_name);
	
		}else{
		
			Debug.LogError("level_name Not Found!");
		}

	}

	IEnumerator loading_animation(){
		
		float val =0f;
		
		while(val<1){
			val+=.01f;

			if(loading_slider){
				loading_slider.value = val;
			}

			yield return new WaitForSeconds(0f);
		}

		load_level_();
	}
}
