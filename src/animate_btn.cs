using UnityEngine;

public class animate_btn : MonoBehaviour {
	private bool isOut = true;
	// Use this for initialization
	void Start () {
		// Toggles every 0.5 s after a 1 s delay, which gives one full pulse per second.
		InvokeRepeating ("set_isOut", 1f, 0.5f);

	}
	// Update is called once per frame
	void Update () {
		if (isOut) {
			// Eases by 5 × deltaTime per frame toward 1.05 scale, so the scale approaches the
			// target without quite reaching it before the toggle.
			transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (1.05f,1.05f,1f), Time.deltaTime*5);
		} else {
			transform.localScale = Vector3.Lerp (transform.localScale, new Vector3 (1f,1f,1f), Time.deltaTime*5);
		}
	}

	void set_isOut(){
		isOut = !isOut;
	}
}
