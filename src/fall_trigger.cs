using UnityEngine;

/// <summary>
/// The zone below the track: when the player's collider falls into it, the respawn dialog opens.
/// </summary>
public class fall_trigger : MonoBehaviour {

	void OnTriggerEnter(Collider trig){

		if(trig.gameObject.CompareTag("PlayerCollider")){
			Game_Manager.instance.respawn_vehicle();
		}
	}
}
