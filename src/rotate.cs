using UnityEngine;

public class rotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Turns 2 degrees per frame, so speed follows frame rate: 60 fps gives 120 degrees a
		// second.
		Vector3 angles = transform.localEulerAngles;
		angles.z += 2.0f;
		transform.localEulerAngles = angles;
	}
}
