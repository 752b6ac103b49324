/*
 * Spawns a short-lived hit particle at each collision contact point, throttled to one collision
 * per half second and skipping colliders whose name contains "Finish".
 */
using UnityEngine;

public class CarRayControl : MonoBehaviour
{
	public GameObject car;

	public bool carInAir;
	public Animator Playeranimator;

	public float minx, maxX;
	private float movementonAir;

	public GameObject hitParticlePrefab;
	private float moveHorizontal;
	private float lastOpenTime;

	private float lastHitTime;


	// Use this for initialization
	void Start () {
	}

	void OnCollisionEnter(Collision info){
		if (Time.timeSinceLevelLoad - lastHitTime > 0.5f) {
			// Stamped before the Finish check, so a Finish hit also blocks effects for the next
			// half second.
			lastHitTime = Time.timeSinceLevelLoad;
			if (info.collider.name.Contains ("Finish")) {
				return;
			}

			foreach (ContactPoint contact in info.contacts) {

				var collisionParticle = Instantiate (hitParticlePrefab, contact.point, Quaternion.identity);

				Destroy (collisionParticle, 2f);
			}
		}
	}
}
