using UnityEngine;

public class CameraShake : MonoBehaviour {

	public float shakeAmount = 0.3f;
	Vector3 originalPosition;

	void OnEnable () {
		originalPosition = transform.position;
	}

	// Update is called once per frame
	void Update () {
		// While enabled the camera moves by a small random offset around where it stood.
		transform.position = originalPosition + new Vector3 (Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount), Random.Range (-shakeAmount, shakeAmount));
	}

	void OnDisable () {
		transform.position = originalPosition;
	}
}
