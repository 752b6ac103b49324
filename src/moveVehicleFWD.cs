using UnityEngine;

public class moveVehicleFWD : MonoBehaviour {

	private Rigidbody rgb;

	private Transform thisTransform;

	public GameObject enable_obj;
	public float force_val = 9000f;
	void Start () {

		rgb = gameObject.GetComponent<Rigidbody>();
		thisTransform=transform;
	
	}

	void FixedUpdate()
	{
		// Pushes along world -X every physics step, whatever way the vehicle faces.
		rgb.AddForce(Vector3.left * force_val);

	}

	private void OnCollisionEnter(Collision col)
	{
		// On reaching WorldBounds the vehicle is frozen in place, enable_obj is shown, and this
		// script stops pushing it.
		if (col.gameObject.tag== "WorldBounds")
		{
			rgb.constraints = RigidbodyConstraints.FreezeAll ;
			enable_obj.SetActive(true);
			rgb.useGravity = false;
			gameObject.GetComponent<moveVehicleFWD>().enabled = false;
		}
	}
}
