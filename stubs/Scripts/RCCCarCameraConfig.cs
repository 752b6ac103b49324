// Stand-in for the third-party vehicle camera: cycles through its views and prints the one it moves to.
using UnityEngine;

public class RCCCarCameraConfig : MonoBehaviour
{
	public string[] views = { "chase", "cockpit", "top" };
	public int current_view;

	public void switch_current_camera()
	{
		current_view = (current_view + 1) % views.Length;
		Debug.Log("camera view " + views[current_view]);
	}
}
