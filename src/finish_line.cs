using UnityEngine;

/// <summary>
/// The level's finish: when the player's collider enters, the level is complete.
/// </summary>
public class finish_line : MonoBehaviour {

	void OnTriggerEnter(Collider trig){

		if(trig.gameObject.CompareTag("PlayerCollider")){
			Game_Manager.instance.current_Status = Game_Manager.GameStatus.Game_Complete;
		}
	}
}
