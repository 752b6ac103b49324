// Stand-in for the third-party store camera: follows the target's x and y each frame.
using UnityEngine;

public class SmoothCamera2D : MonoBehaviour
{
	public Transform target;

	void Update()
	{
		if (target)
		{
			transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
		}
	}
}
