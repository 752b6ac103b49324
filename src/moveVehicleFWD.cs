/*
 * Pushes the body along world -X on every physics step until it hits an object tagged WorldBounds,
 * then freezes it, turns off gravity, activates enable_obj and disables this component, which
 * stops the pushing.
 */
using UnityEngine;

public class moveVehicleFWD : MonoBehaviour {

	private Rigidbody rigid_body;

	private Transform thisTransform;

	public GameObject enable_obj;
	public float force_val = 9000f;
	void Start () {

		rigid_body = gameObject.GetComponent<Rigidbody>();
		thisTransform=transform;
	
	}

	void FixedUpdate()
	{
		rigid_body.AddForce(Vector3.left * force_val);

	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.tag== "WorldBounds")
		{
			rigid_body.constraints = RigidbodyConstraints.FreezeAll ;
			enable_obj.SetActive(true);
			rigid_body.useGravity = false;
			gameObject.GetComponent<moveVehicleFWD>().enabled = false;
		}
	}
}
