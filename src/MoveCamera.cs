using UnityEngine;

public class MoveCamera : MonoBehaviour {

	private Vector3 mouseOrigin;	// Position of cursor when mouse dragging starts
	private bool isPanning;		// Is the camera being panned?
	private bool isRotating;	// Is the camera being rotated?
	private bool isZooming;		// Is the camera zooming?
	public float turnSpeed = 4;		// Speed of camera turning when mouse moves in along an axis
	public float panSpeed = 4;		// Speed of the camera when being panned
	public float zoomSpeed = 4;		// Speed of the camera going back and forth
	private float x_val;
	private float y_val;

	public float x_min;
	public float x_max;

	public float y_min;
	public float y_max;

	// Use this for initialization
	void	Start () 
	{
		x_val = transform.position.x;
		y_val = transform.position.y;
	}

	// Update is called once per frame
	void	Update () 
	{
		// Get the left mouse button
		if(Input.GetMouseButtonDown(0))
		{
			// Get mouse origin
			mouseOrigin = Input.mousePosition;
			isPanning = true;
		}

		//Disable movements on button release
		if (!Input.GetMouseButton(0))
		{
			isPanning=false;
		}

		// Move the camera on it's XY plane
		if (isPanning)
		{
			// x_val and y_val record the position before each move.
			x_val = transform.position.x;
			y_val = transform.position.y;

			// The offset is measured from the press point, not from the last frame, so the pan
			// speed grows with drag distance. Dragging half the screen moves 0.5 × panSpeed = 2
			// units every frame.
			Vector3 pos = Camera.main.ScreenToViewportPoint(Input.mousePosition - mouseOrigin);

			Vector3 move = new Vector3(pos.x * panSpeed, pos.y * panSpeed, 0);
			// Space.Self moves the camera along its own axes, so a rotated camera pans in its own
			// plane.
			transform.Translate(move, Space.Self);
			// The camera is kept between x_min and x_max, and between y_min and y_max.
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, x_min, x_max), Mathf.Clamp(transform.position.y, y_min, y_max), transform.position.z);

		}


	}


}
