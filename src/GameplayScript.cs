/*
 * Runs one level of play. Start reads the saved level index and the chosen bus from PlayerPrefs,
 * spawns that level's prefab, places the bus, and sets the coin target, time limit and star
 * thresholds. The countdown in Update runs only after ShowGameButtons sets isGameStarted and while
 * PauseMenuScript.isGamePaused is false, and it calls ShowGameOver when time runs out. Other
 * scripts end the level: HammerScript calls GameFailForAdsCalling, and FinalPositionScript calls
 * ShowGameComplete directly. ShowGameComplete advances the saved level and the unlocked-level
 * count.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;


public class GameplayScript : MonoBehaviour {

	public GameObject[] GameButtons;

	/// <summary>
	/// Static so that other scripts can read them. Start resets both because static values outlive
	/// a scene reload.
	/// </summary>
	public static bool isGameStarted;
	public static bool isGameComplete;
	public Text TimeText;
	public float LevelTime;
	float currentTime;
	public Text leveltext;
	public GameObject GameCompleteDialog;
	public GameObject GameFailDialog;
	public Text RewardText;
	public GameObject GPsound;
	/// <summary>
	/// Start overwrites these star thresholds for level indexes 0 to 9. ShowGameComplete passes
	/// them, together with the remaining time, to StarClass.SetStars.
	/// </summary>
	public float star1;
	public float star2;
	public float star3;
	BikeCamera cam;
	public Vector3[] Levelballposition;
	public Vector3[] Levelballrotation;
	public GameObject pausedialouge;
	public GameObject Bike;
	public Material[] mat;
	float cash;
	BikeControl bikeScript;
	public Text objectivetext;

	public Text Coinstargettext;
	/// <summary>
	/// Static counters set per level in Start. A level branch that sets neither cratecount nor
	/// countteleport leaves the value from an earlier level.
	/// </summary>
	public static float CoinsTarget;
	public static int countteleport;
	public static int cratecount;

	public Material[] bikeMaterials;
	public Material[] trailMaterials;
	public Transform[] LevelsPrefab;
	int selectedBus;

	// Use this for initialization
	void Start () {

		// There is no default, so an unset key gives 0, the first level. The value indexes
		// LevelsPrefab, Levelballposition and Levelballrotation, so each array needs an entry for
		// it.
		int currentlevel = PlayerPrefs.GetInt ("CurrentLevel");
		print ("currentlevel=" + currentlevel);
		cash = 0;
		selectedBus = PlayerPrefs.GetInt ("SelectedBus", 1);
		print (selectedBus);
	
		Bike.SetActive (true);
		isGameStarted = false;
		isGameComplete = false;
	
		// SelectedBus is one-based, and the first bus is the default when the key is unset.
		Bike.transform.GetChild (selectedBus-1).gameObject.SetActive (true);
		FindObjectOfType<BikeCamera> ().target = Bike.transform.GetChild (selectedBus-1);
		HideGameButtons ();
		// GPsound is active only while MainMenuScriptNew.isSoundOn is false.
		if (MainMenuScriptNew.isSoundOn == true) {
			GPsound.SetActive (false);
		} else {
			GPsound.SetActive(true);
		}
	
		Instantiate (LevelsPrefab[currentlevel]);
		
		// These are separate ifs rather than else-if, but each tests a different value, so at most
		// one runs. For an index outside 0 to 9, none runs, and LevelTime and the star fields keep
		// their Inspector values.
		if (currentlevel == 0) {
				leveltext.text = "Level 1";
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 1000 Points ";
			
			CoinsTarget = 1000;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 90;
			star1 = 60;
			star2 = 30;
			star3 = 1;
		}
			if (currentlevel == 1) {
				leveltext.text = "Level 2";
				cratecount=0;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 1500 Points ";
			
			CoinsTarget = 1500;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 150;
			
			star1 = 75;
			star2 = 60;
			star3 = 1;
		} if (currentlevel == 2) {
				leveltext.text = "Level 3";
			countteleport = 0;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 1600 Points ";
			
			CoinsTarget = 1600;
				Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 150;
			
			star1 = 80;
			star2 = 60;
			star3 = 1;
		} if (currentlevel == 3) {
			cratecount=1;
			leveltext.text = "Level 4";
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 1700 Points ";
			
			CoinsTarget = 1700;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 150;
			
			star1 = 80;
			star2 = 60;
			star3 = 1;
			
			
			
		} if (currentlevel == 4) {
				cratecount=2;
				leveltext.text = "Level 5";
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 1800 Points ";
			
			CoinsTarget = 1800;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 180;
			
			star1 = 100;
			star2 = 60;
			star3 = 1;
			
		}
		if (currentlevel == 5) {
			leveltext.text = "Level 6";
			cratecount=3;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 1900 Points ";
			
			CoinsTarget = 1900;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 210;
			star1 = 120;
			star2 = 90;
			star3 = 1;
			
			
		} if (currentlevel == 6) {
			star1 = 120;
			star2 = 90;
			star3 = 1;
			leveltext.text = "Level 7";
			cratecount=4;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 2000 Points ";
			
			CoinsTarget = 2000;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 210;
		} if (currentlevel == 7) {
			star1 = 150;
			star2 = 120;
			star3 = 1;
			leveltext.text = "Level 8";
			countteleport=1;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 2100 Points ";
			
			CoinsTarget = 2100;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 240;
		} if (currentlevel == 8) {
			star1 = 150;
			star2 = 90;
			star3 = 1;
			leveltext.text = "Level 9";
			countteleport=2;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 2200 Points ";
			
			CoinsTarget = 2200;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 240;
		} if (currentlevel == 9) {
			star1 = 150;
			star2 = 100;
			star3 = 1;
			leveltext.text = "Level 10";
			countteleport=3;
			print ("currentLEVEL" + currentlevel);
			Bike.transform.position = Levelballposition [currentlevel];
			Bike.transform.rotation = Quaternion.Euler (Levelballrotation [currentlevel].x, Levelballrotation [currentlevel].y, Levelballrotation [currentlevel].z);
			objectivetext.text = "Pick Coins and get 2500 Points ";
			
			CoinsTarget = 2500;
			Coinstargettext.text = CoinsTarget.ToString ();
			LevelTime = 270;
		}


		// Set after the level branch, so the countdown starts from that level's LevelTime, for
		// example 90 s for index 0.
		currentTime = LevelTime;
	}
	
	public void HideGameButtons()
	{

		foreach (GameObject button in GameButtons) {
			button.SetActive (false);
		}
	}
	
	public void ShowGameButtons()
	{
		// The play button shows the game buttons, and play begins.
		isGameStarted = true;

		foreach (GameObject button in GameButtons) {
			button.SetActive (true);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Saved every frame; ShowGameComplete reads it back only to print it.
		PlayerPrefs.SetFloat ("Time", Time.fixedTime);
		
		// The timer stops while the game is paused. It counts only after ShowGameButtons sets
		// isGameStarted.
		if (isGameStarted == true && currentTime > 0 && PauseMenuScript.isGamePaused == false) {
			currentTime -= Time.deltaTime;
			TimeText.text = ToMinuteSeconds (currentTime);
		} else if (isGameStarted == true && isGameComplete == false && currentTime <= 0 && PauseMenuScript.isGamePaused == false) {
			// Reached once the timer is at or below zero. ShowGameOver sets isGameComplete, so
			// this branch fires only on the first such frame.
			ShowGameOver ();
		}
	}

	/// <summary>
	/// Starts the failure sequence: the LevelFailed label now, AdsCalling at 2 s, the please-wait
	/// image at 3 s and the fail dialog at 4 s. Invoke finds methods by name and runs on scaled
	/// time, so renaming a target breaks the chain, and a timeScale of 0 holds it back.
	/// </summary>
	public void GameFailForAdsCalling()
	{
		GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = true;
		Invoke ("AdsCalling", 2f);
		Invoke ("pleasewaitImage", 3f);
		Invoke ("ShowGameOver", 4f);
	
	}


	/// <summary>
	/// Runs the same timed chain as GameFailForAdsCalling but ends in ShowGameComplete. Making the
	/// selected bus's Rigidbody kinematic first stops physics from moving it during the 4 s wait.
	/// </summary>
	public void GameCompleteForAdsCalling()
	{
		GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = true;
		Bike.transform.GetChild (selectedBus-1).gameObject.GetComponent<Rigidbody> ().isKinematic = true;
		Invoke ("AdsCalling", 2f);
		Invoke ("pleasewaitImage", 3f);
		Invoke ("ShowGameComplete", 4f);
	}

	public void AdsCalling()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		// GameObject.Find returns only active objects, so LevelEnd and LevelFailed must stay
		// active. Only their Text component is toggled, which hides whichever label the chain
		// showed.
		if (GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled == true) {
			GameObject.Find ("LevelEnd").transform.GetComponent<Text> ().enabled = false;
		}
		if (GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled == true) {
			GameObject.Find ("LevelFailed").transform.GetComponent<Text> ().enabled = false;
		}
	}

	/// <summary>
	/// Shown between the ad and the result dialog. ShowGameOver and ShowGameComplete hide it again,
	/// even when they are reached without it being shown.
	/// </summary>
	public void pleasewaitImage()
	{
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = true;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (true);
	}

	/// <summary>
	/// Reached from the Update timeout or the fail chain, and it also shows an interstitial.
	/// Setting isGameComplete keeps Update from calling it again.
	/// </summary>
	public void ShowGameOver()
	{
		FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = false;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (false);
		isGameComplete = true;
		HideGameButtons ();
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelFailsound").GetComponent<AudioSource> ().Play ();
		GameFailDialog.SetActive (true);
	}
	
	public void ShowGameComplete()
	{
		GameObject.Find ("please wait").transform.GetComponent<Image> ().enabled = false;
		GameObject.Find ("please wait").transform.GetChild (0).gameObject.SetActive (false);
		// totalLevels counts unlocked levels, with a default of 1. Here CurrentLevel defaults to
		// 1, while Start reads it with no default.
		int totalLevels = PlayerPrefs.GetInt ("totalLevels", 1);
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		
		// The stored index moves to the next level, so NextButtonClicked loads that level. For
		// example, finishing index 0 stores 1 and passes 1 to StarClass.SetStars.
		currentLevel = currentLevel + 1;
		
		PlayerPrefs.SetInt ("CurrentLevel", currentLevel);
		// Start resets cash to 0, so it holds only this level's coins.
		cash = cash + playercontroller.coinscore;
		RewardText.text = playercontroller.coinscore + string.Empty;
		StarClass.SetStars (currentLevel, currentTime, star1, star2, star3);
		print ("here Web are total levels" + totalLevels);
		print ("here Web are current level" + currentLevel);
		// Unlocks one more level only when the finished level was the newest one. With totalLevels
		// 1 and index 0 finished, currentLevel is 1, so totalLevels becomes 2. Replaying an
		// earlier level gives a smaller currentLevel and leaves totalLevels unchanged.
		if (currentLevel == totalLevels) {
			totalLevels = totalLevels + 1;
			PlayerPrefs.SetInt ("totalLevels", totalLevels);
		}
		isGameComplete = true;
		HideGameButtons ();
		GameCompleteDialog.SetActive (true);
		GameObject.Find ("GPSound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("LevelCompleteSound").GetComponent<AudioSource> ().Play ();
		float time = PlayerPrefs.GetFloat ("Time");
		print (time);
	}
	
	string ToMinuteSeconds(float time)
	{
		// The cast happens before the division and the remainder, so 125.7 s becomes 125, which
		// gives 2 minutes and 5 seconds, padded to 2 : 05.
		int minutes = (int)time / 60;
		int seconds = (int)time % 60;
		if (seconds < 10) {
			return minutes + " : 0" + seconds;
		}
		return minutes + " : " + seconds;
	}

	/// <summary>
	/// Alternates ad networks using a counter kept in PlayerPrefs. Even values show a Unity ad if
	/// one is ready, and otherwise the GoogleMobileAdsDemoScript interstitial; odd values schedule
	/// Chartboost. So counts 0, 1 and 2 give Unity, Chartboost, Unity.
	/// </summary>
	public void pausebuttonclicked(){
		int adCallNo = PlayerPrefs.GetInt ("AdCallNo", 0);
		if (adCallNo %2 == 0) {
			print ("Call to unity ad");
			if (Advertisement.IsReady()) {
				Advertisement.Show();
			}
			else{
				FindObjectOfType<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
		}
		else {
			print ("Call to chartboost ad");
			// Invoke runs on scaled time, and timeScale is set to 0 below, so this call waits
			// until timeScale rises again.
			Invoke ("ShowChartboostAd", 1f);

		}
		adCallNo++;
		PlayerPrefs.SetInt ("AdCallNo", adCallNo);
			pausedialouge.SetActive (true);
			// Freezes physics, Time.deltaTime and Invoke timers until something sets timeScale
			// back. GameCompleteScript and GameFailScript set it to 1 before loading a scene.
			Time.timeScale = 0;
		}

	/// <summary>
	/// Called by name through Invoke from pausebuttonclicked.
	/// </summary>
	public void ShowChartboostAd()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

}
