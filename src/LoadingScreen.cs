using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	// The loading panel shows while the gameplay scene loads.
	public void loadingscreen () {
		gameObject.SetActive (true);
		Application.LoadLevel ("Level1");
	}
}
