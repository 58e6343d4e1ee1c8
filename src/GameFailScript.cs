/*
 * Handles the fail dialog. Restart reloads the current scene by index, and Home sets the main key
 * and loads the menu; both reset timeScale first.
 */
using UnityEngine;

public class GameFailScript : MonoBehaviour {

	public Transform cars;
	// Use this for initialization
	void Start () {
		
	}
	
	public void RestartButtonClicked()
	{
		Time.timeScale = 1;
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel (Application.loadedLevel);
	}
	
	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("main", 1);
		Application.LoadLevel ("MainMenu 1");
	}
}
