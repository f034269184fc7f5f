using UnityEngine;

public class restoreStone : MonoBehaviour {

	Vector3 startPosition;
	Vector3 instancePos;
	// Use this for initialization
	void Start () {
		// Start position is kept so a fallen stone can be reset.
		startPosition = gameObject.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		instancePos = gameObject.transform.position;
		// Below y -30 it goes back to the start with zero velocity.
		if(instancePos.y < -30){
				gameObject.transform.position = startPosition;
				gameObject.rigidbody2D.velocity = Vector3.zero;
			}
	}
}
