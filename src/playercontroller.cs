using UnityEngine;

public class playercontroller : MonoBehaviour {

	public static int coinscore;

	// Use this for initialization
	void Start () {
		coinscore = 0;
	}

	void OnTriggerEnter (Collider other) {
		// Each coin the bus drives through is worth 100 points; a passenger who reaches the bus boards it.
		if (other.gameObject.CompareTag ("coin")) {
			coinscore += 100;
			other.gameObject.SetActive (false);
		} else if (other.gameObject.CompareTag ("passenger")) {
			FinalPositionScript.PassengerCount++;
			other.gameObject.SetActive (false);
		}
	}
}
