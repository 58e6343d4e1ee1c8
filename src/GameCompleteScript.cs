/*
 * Drives the level-complete dialog. Start turns on as many star objects as the count saved for the
 * current level. Both buttons restore timeScale to 1, then load the next level scene or the menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameCompleteScript : MonoBehaviour {
	public GameObject[] stars;
	public static int currentLevel;
	// Use this for initialization
	void Start () {

		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		int starCount = PlayerPrefs.GetInt ("level" + currentLevel + "stars");
	
		
	
		
		for (int i = 0; i < starCount; i++) {
			stars[i].SetActive(true);
		}
	}
	
	public void NextButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		currentLevel = PlayerPrefs.GetInt ("CurrentLevel");
		// ShowGameComplete has already advanced CurrentLevel, and any value up to 10 reloads
		// Level1.
		if (currentLevel <= 10) {
			Application.LoadLevel("Level1");
		} else {
			Application.LoadLevel("MainMenu 1");
		}
	}

	public void HomeButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Time.timeScale = 1;
		PlayerPrefs.SetInt ("main", 1);
		Application.LoadLevel ("MainMenu 1");
	}
}
