using UnityEngine;

public class HammerScript : MonoBehaviour {

	public GameObject cam;
	bool iscamshake;
	void Update () {
	
		// The shake and its disable 2 s later are set once per hit.
		if (iscamshake == true) {
			iscamshake = false;
			cam.GetComponent<CameraShake>().enabled = true;
			Invoke ("ShakeDisable", 2f);
		}
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag.Equals ("Player")) {
			iscamshake = true;
			FindObjectOfType<GameplayScript>().HideGameButtons();
			// Hitting the hammer ends the level as a failure through the delayed ad sequence.
			FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
		}
	}
				    
	void ShakeDisable()
	{
		cam.GetComponent<CameraShake>().enabled = false;
	}
}
