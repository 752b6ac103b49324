/*
 * When a collider tagged PlayerCollider enters this trigger, stores near_Checkpoint on its parent
 * car controller as the spawn point, or as the reposition point when isReposition is set.
 */
using UnityEngine;

public class checkpoint : MonoBehaviour {

	public Transform near_Checkpoint;
	public bool isReposition;
	void OnTriggerEnter(Collider trig){

		if(trig.gameObject.CompareTag("PlayerCollider")){
			if(!isReposition){
				trig.gameObject.GetComponentInParent<RCCCarControllerV2>().spawn_point = near_Checkpoint;
			}else{
			
				trig.gameObject.GetComponentInParent<RCCCarControllerV2>().reposition_point = near_Checkpoint;
			}
	
		}
	}
}
