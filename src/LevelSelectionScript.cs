/*
 * Builds the level grid from saved progress, where totalLevels is the count of unlocked levels.
 * Start first locks all ten entries, then hides the locks and keeps the buttons for the first
 * totalLevels, and disables the rest. Each unlocked entry shows the stars saved under its
 * one-based key. A level button stores its argument as CurrentLevel, which GameplayScript.Start
 * uses as a prefab index, and then opens the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {
	GameObject[] locks;
	public GameObject[] Stars;
	int selectedLevel;
	public GameObject[] buttondisabled;
	public LoadingScreen loadingscreenscript;
	public GameObject sound;
	public GameObject Locks;
	public GameObject logo;
	public GameObject mainbtn;
	public GameObject LevelParent;
	// Use this for initialization
	void Start ()
	{
		int currentL = PlayerPrefs.GetInt ("CurrentLevel");
			print ("currentlevel" + currentL);
		Time.timeScale = 1f;
		locks = new GameObject[10];
		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
				print ("totallevels" + totalLevels);
		selectedLevel = totalLevels - 1;
		print ("selected level = " + selectedLevel);


		for (int i = 0; i < 10; i++) {
			// Needs Locks and LevelParent to have at least ten children each, and each LevelParent
			// child needs a Button on its third child.
			locks [i] = Locks.transform.GetChild (i).gameObject;
		}
		
		// Resetting every entry first means the result does not depend on the scene's defaults.
		// For example, with totalLevels 3, locks 0 to 2 are hidden and buttons 3 to 9 are
		// disabled.
		for (int i = 0; i < 10; i++) {
			locks [i].SetActive (true);
			LevelParent.transform.GetChild (i).transform.GetChild (2).GetComponent<Button>().enabled = true;
		}
		
		for (int i = 0; i < totalLevels && i < 10; i++) {
			locks [i].SetActive (false);
		}
		for (int i = totalLevels; i < 10; i++) {
			LevelParent.transform.GetChild (i).transform.GetChild (2).GetComponent<Button>().enabled = false;
		}

		int StarCount = PlayerPrefs.GetInt ("level" + currentL + "stars");


		for (int j = 0; j < totalLevels && j < 10; j++) {
			// Keys are one-based, so entry 0 reads level1stars. Stars[j] needs at least that many
			// children.
			int starsCount = PlayerPrefs.GetInt ("level" + (j+1) + "stars");
			
			for (int k = 0; k < starsCount; k++) {
				Stars[j].transform.GetChild (k).gameObject.SetActive (true);
			}
		}
		if (MainMenuScriptNew.isSoundOn == true) {
			sound.SetActive (false);
		} else {
			sound.SetActive (true);
		}


	}
	
	public void LevelButtonClicked(int level)
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		PlayerPrefs.SetInt ("CurrentLevel", level);

		// buttondisabled needs at least four entries.
		for (int i = 0; i <= 3; i++) {
				buttondisabled[i].SetActive(false);
		}
		FindObjectOfType<GoogleMobileAdsDemoScript>().ShowInterstitial();
		loadingscreenscript.loadingscreen ();
	}
	
	public void SelectButtonClicked(){
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();


	}
	public void BackButtonClicked()
	{
		GameObject.Find ("buttonclick").GetComponent<AudioSource> ().Play ();
		Application.LoadLevel ("MainMenu 1");
		// These two calls still run in this method after the scene load is requested.
		this.logo.SetActive (false);
		mainbtn.SetActive (true);
	}
}
