using UnityEngine;

public class BikeCamera : MonoBehaviour {

	public Transform target;
	public Vector3 offset = new Vector3 (0, 4, -8);

	// Update is called once per frame
	void Update () {
		// The camera follows the chosen bus at a fixed offset; GameplayScript sets the target at start.
		if (target != null) {
			transform.position = target.position + offset;
		}
	}
}
