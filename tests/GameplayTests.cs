/*
 * Drives the gameplay scene through the same engine as the example and checks what the player
 * would see, one behaviour per test. SceneTest clears the static scene, preferences and time scale
 * before each test. Play builds a level and runs two frames, so every script has started. Each
 * test then steps time with Engine.Frame, sends triggers with SendMessage, and asserts on dialogs,
 * labels, saved preferences and console output.
 */
using System;
using System.IO;
using System.Linq;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scene and the saved preferences are static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class SceneTest
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this reset runs before every one.
	/// </summary>
	protected SceneTest ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
	}

	// The gameplay scene at a stored level, after its scripts have started.
	protected static GameplayScript Play (int level, int coins)
	{
		// Takes the zero-based index that is stored in the preferences, not the one-based number
		// the example takes.
		PlayerPrefs.SetInt ("CurrentLevel", level);
		GameplayScript game = GameplayScene.Build (coins);
		Engine.Frame (0.02f);
		Engine.Frame (0.02f);
		return game;
	}

	protected static Collider Bus (GameplayScript game) => game.Bike.GetComponentInChildren<Collider> ();

	protected static void Enter (Component target, Collider other) => target.gameObject.SendMessage ("OnTriggerEnter", other);

	/// <summary>
	/// Reads the first Behaviour, which is the label or image, since Transform is not one; Find
	/// returns null for an inactive object, so this throws in that case.
	/// </summary>
	protected static bool Shows (string name) => GameObject.Find (name).GetComponent<Behaviour> ().enabled;

	protected static bool Playing (string name) => GameObject.Find (name).GetComponent<AudioSource> ().isPlaying;

	/// <summary>
	/// The finally block puts the console back even when the action throws.
	/// </summary>
	protected static string Output (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}
}

public class GameplayTests : SceneTest
{
	[Fact]
	public void LevelStartsWithItsTargetTheFirstBusAndTheCamera ()
	{
		// Stored index 2 is shown as level 3, and the Bike takes Levelballposition[2] and the
		// Euler rotation (0, 20, 0) from Build.
		GameplayScript game = Play (2, 0);
		Transform bus = game.Bike.transform.GetChild (0);
		BikeCamera camera = UnityEngine.Object.FindObjectOfType<BikeCamera> ();
		Assert.Equal ("Level 3", game.leveltext.text);
		Assert.Equal ("Pick Coins and get 1600 Points ", game.objectivetext.text);
		Assert.Equal ("1600", game.Coinstargettext.text);
		Assert.NotNull (GameObject.Find ("Level3(Clone)"));
		Assert.True (bus.gameObject.activeSelf);
		Assert.Equal (game.Levelballposition[2], game.Bike.transform.position);
		Assert.Equal (Quaternion.Euler (0, 20, 0), game.Bike.transform.rotation);
		Assert.Same (bus, camera.target);
		Assert.Equal (bus.position + camera.offset, camera.transform.position);
		Assert.All (game.GameButtons, button => Assert.False (button.activeSelf));
	}

	[Fact]
	public void TimerRunsFromPlayStopsWhilePausedAndFailsTheLevelAtZero ()
	{
		GameplayScript game = Play (0, 0);
		// Ten seconds before play leave the timer text unset.
		Engine.Frame (10);
		Assert.Null (game.TimeText.text);
		game.ShowGameButtons ();
		Engine.Frame (24.5f);
		Assert.Equal ("1 : 05", game.TimeText.text);
		// With a time scale of 0, Frame adds no time, so the clock stands still for these five
		// seconds.
		Time.timeScale = 0;
		Engine.Frame (5);
		Assert.Equal ("1 : 05", game.TimeText.text);
		Time.timeScale = 1;
		Engine.Frame (66);
		// After 66 more seconds, this short extra frame lets the level fail and the sounds switch.
		Engine.Frame (0.1f);
		Assert.True (game.GameFailDialog.activeSelf);
		Assert.False (Playing ("GPSound"));
		Assert.True (Playing ("LevelFailsound"));
	}

	[Fact]
	public void CompletingTheHighestOpenLevelSavesItsStarsAndUnlocksTheNext ()
	{
		GameplayScript game = Play (0, 0);
		game.ShowGameButtons ();
		// Set after Play, because playercontroller.Start has already zeroed the score.
		playercontroller.coinscore = 300;
		Engine.Frame (20);
		game.ShowGameComplete ();
		// Completing index 0 advances CurrentLevel to 1, shows the score as the reward, saves 3
		// stars under the one-based key level1stars after 20 seconds, and opens level 2.
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.Equal ("300", game.RewardText.text);
		Assert.Equal (3, PlayerPrefs.GetInt ("level1stars"));
		Assert.Equal (2, PlayerPrefs.GetInt ("totalLevels"));
		Assert.True (game.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void ReplayingAnEarlierLevelUnlocksNothing ()
	{
		// With three levels open, finishing the first one is not the highest open level.
		PlayerPrefs.SetInt ("totalLevels", 3);
		Play (0, 0).ShowGameComplete ();
		Assert.Equal (3, PlayerPrefs.GetInt ("totalLevels"));
	}

	[Theory]
	[InlineData (60, 3)]
	[InlineData (59, 2)]
	[InlineData (30, 2)]
	[InlineData (29, 1)]
	[InlineData (1, 1)]
	[InlineData (0.5f, 0)]
	public void StarsFollowTheTimeLeft (float timeLeft, int stars)
	{
		// With thresholds 60, 30 and 1, compared with >=, a time of 60 gives 3 stars, 59 and 30
		// give 2, 29 and 1 give 1, and 0.5 gives none.
		StarClass.SetStars (4, timeLeft, 60, 30, 1);
		Assert.Equal (stars, PlayerPrefs.GetInt ("level4stars"));
	}

	[Fact]
	public void EachCoinStartsFromZeroAddsAHundredAndDisappears ()
	{
		// A stale score from earlier must be cleared when the bus starts.
		playercontroller.coinscore = 700;
		GameplayScript game = Play (0, 2);
		Assert.Equal (0, playercontroller.coinscore);
		Transform level = GameObject.Find ("Level1(Clone)").transform;
		// Children 0 and 1 are the two coins; Build adds the finish after them.
		Bus (game).gameObject.SendMessage ("OnTriggerEnter", level.GetChild (0).GetComponent<Collider> ());
		Bus (game).gameObject.SendMessage ("OnTriggerEnter", level.GetChild (1).GetComponent<Collider> ());
		Assert.Equal (200, playercontroller.coinscore);
		Assert.False (level.GetChild (0).gameObject.activeSelf);
	}

	[Fact]
	public void StuntFinishWithEnoughCoinsFreezesTheBusAndCompletesTheLevel ()
	{
		GameplayScript game = Play (0, 0);
		// 1000 points are enough for level 1; the next test shows that 900 are not.
		playercontroller.coinscore = 1000;
		Enter (GameObject.Find ("Level1(Clone)").transform.Find ("Finish"), Bus (game));
		Engine.Frame (0.2f);
		Assert.True (Shows ("LevelEnd"));
		// Timeline: at 0.2 s LevelEnd shows and the bus is frozen; by 2.7 s it is hidden; at 3.7 s
		// the please-wait image shows; at 4.7 s the complete dialog is up.
		Assert.True (Bus (game).GetComponent<Rigidbody> ().isKinematic);
		Engine.Frame (2.5f);
		Assert.False (Shows ("LevelEnd"));
		Assert.False (Shows ("please wait"));
		Engine.Frame (1);
		Assert.True (Shows ("please wait"));
		Assert.False (game.GameCompleteDialog.activeSelf);
		Engine.Frame (1);
		Assert.True (game.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void StuntFinishWithTooFewCoinsSaysSoThenFailsTheLevel ()
	{
		GameplayScript game = Play (0, 0);
		playercontroller.coinscore = 900;
		Enter (GameObject.Find ("Level1(Clone)").transform.Find ("Finish"), Bus (game));
		Engine.Frame (0.2f);
		// Kept as a reference, because Find cannot see the object once it is deactivated.
		GameObject message = GameObject.Find ("NotEnoughPoints");
		Assert.Equal ("You Don't Get Enough Points", message.GetComponent<Text> ().text);
		Engine.Frame (1.5f);
		Assert.False (message.activeSelf);
		Assert.True (Shows ("LevelFailed"));
		Engine.Frame (4);
		Assert.True (game.GameFailDialog.activeSelf);
		Assert.False (game.GameCompleteDialog.activeSelf);
	}

	static FinalPositionScript BusStop ()
	{
		// stop.Buses starts as four nulls, and the assertions later read back four objects with
		// Rigidbodies, so the script fills it during the run.
		GameObject cars = new GameObject ("Cars");
		for (int i = 0; i < 4; i++) {
			GameplayScene.Child (cars, "Car").AddComponent<Rigidbody> ();
		}
		FinalPositionScript stop = new GameObject ("BusStop").AddComponent<FinalPositionScript> ();
		stop.transform.position = new Vector3 (5, 0, 7);
		stop.Buses = new GameObject[4];
		stop.parkingImage = new GameObject ("ParkingImage").AddComponent<Image> ();
		stop.parkingImage.gameObject.SetActive (false);
		stop.MainCamera = new GameObject ("MainCamera");
		stop.ParkingCamera = new GameObject ("ParkingCamera");
		stop.ParkingCamera.SetActive (false);
		GameplayScene.Child (stop.gameObject, "arrow");
		stop.Characters = GameplayScene.Child (stop.gameObject, "Characters");
		stop.Characters.SetActive (false);
		GameObject passenger = GameplayScene.Child (stop.Characters, "Passenger");
		passenger.AddComponent<splineMove> ().enabled = false;
		passenger.AddComponent<Animator> ();
		passenger.AddComponent<BoxCollider> ().tag = "passenger";
		// Lets the stop's script start before the bus arrives.
		Engine.Frame (0.1f);
		return stop;
	}

	[Fact]
	public void BusStopParksTheBusesOpensTheDoorAndCompletesOnceAPassengerBoards ()
	{
		GameplayScript game = Play (0, 0);
		FinalPositionScript stop = BusStop ();
		Enter (stop, Bus (game));
		// 1.2 s in the stop parks the buses at the stop's x and z, swaps the cameras and hides the
		// arrow, while the passengers stay hidden.
		for (int i = 0; i < 12; i++) {
			Engine.Frame (0.1f);
		}
		GameObject[] cars = stop.Buses;
		Assert.All (cars, car => Assert.Equal ((5f, 7f), (car.transform.position.x, car.transform.position.z)));
		Assert.All (cars, car => Assert.True (car.GetComponent<Rigidbody> ().isKinematic));
		Assert.False (stop.MainCamera.activeSelf);
		Assert.True (stop.ParkingCamera.activeSelf);
		Assert.False (stop.transform.Find ("arrow").gameObject.activeSelf);
		Assert.False (stop.Characters.activeSelf);
		// 1.6 s later the passengers show and start walking.
		Engine.Frame (1.6f);
		GameObject passenger = stop.Characters.transform.GetChild (0).gameObject;
		Assert.True (stop.Characters.activeSelf);
		Assert.True (passenger.GetComponent<splineMove> ().enabled);
		Assert.True (passenger.GetComponent<Animator> ().GetBool ("walk"));
		// The passenger boards through playercontroller, and two frames later the level completes.
		Bus (game).gameObject.SendMessage ("OnTriggerEnter", passenger.GetComponent<Collider> ());
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		Assert.Equal (1, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (game.GameCompleteDialog.activeSelf);
	}

	[Fact]
	public void LeavingTheBusStopEarlyResetsTheParkingFill ()
	{
		GameplayScript game = Play (0, 0);
		FinalPositionScript stop = BusStop ();
		Enter (stop, Bus (game));
		// After half a second in the stop, the fill reads 0.5.
		Engine.Frame (0.5f);
		Assert.Equal (0.5f, stop.parkingImage.fillAmount);
		stop.gameObject.SendMessage ("OnTriggerExit", Bus (game));
		Assert.Equal (0, stop.parkingImage.fillAmount);
		Assert.False (stop.parkingImage.gameObject.activeSelf);
		// Once the bus has left, the fill no longer grows and the parking camera stays off.
		Engine.Frame (1);
		Assert.Equal (0, stop.parkingImage.fillAmount);
		Assert.False (stop.ParkingCamera.activeSelf);
	}

	[Fact]
	public void HammerShakesTheCameraForTwoSecondsAndFailsTheLevel ()
	{
		GameplayScript game = Play (0, 0);
		GameObject camera = new GameObject ("Camera");
		camera.transform.position = new Vector3 (1, 2, 3);
		// AddComponent already called OnEnable, which recorded (1, 2, 3); disabling calls
		// OnDisable, which writes that position back.
		CameraShake shake = camera.AddComponent<CameraShake> ();
		shake.enabled = false;
		HammerScript hammer = new GameObject ("Hammer").AddComponent<HammerScript> ();
		hammer.cam = camera;
		Enter (hammer, Bus (game));
		Engine.Frame (0.1f);
		Engine.Frame (0.1f);
		Assert.True (shake.enabled);
		Assert.NotEqual (new Vector3 (1, 2, 3), camera.transform.position);
		// The shake stops after about two seconds and OnDisable restores the camera; the fail
		// dialog follows two seconds later.
		Engine.Frame (2);
		Engine.Frame (0.1f);
		Assert.False (shake.enabled);
		Assert.Equal (new Vector3 (1, 2, 3), camera.transform.position);
		Engine.Frame (2);
		Assert.False (shake.enabled);
		Assert.True (game.GameFailDialog.activeSelf);
	}

	[Fact]
	public void StuntFailTriggerFailsTheLevel ()
	{
		GameplayScript game = Play (0, 0);
		game.ShowGameButtons ();
		// The fail label and the hidden buttons follow at once; the dialog comes within 4.5 s.
		Enter (new GameObject ("Police").AddComponent<StuntFailScript> (), Bus (game));
		Assert.True (Shows ("LevelFailed"));
		Assert.All (game.GameButtons, button => Assert.False (button.activeSelf));
		Engine.Frame (4.5f);
		Assert.True (game.GameFailDialog.activeSelf);
	}

	[Fact]
	public void TimeTrialCountsDownAndFailsTheLevelOnce ()
	{
		GameplayScript game = Play (0, 0);
		GameObject clock = new GameObject ("TimeTrial");
		TextMesh text = clock.AddComponent<TextMesh> ();
		// 66 - 0.5 = 65.5 seconds shows as 1 : 05.
		clock.AddComponent<TimeTrialScript> ().leveltime = 66;
		Engine.Frame (0.5f);
		Assert.Equal ("1 : 05", text.text);
		Engine.Frame (66);
		Assert.True (game.GameFailDialog.activeSelf);
		// The dialog is hidden by hand, and it does not come back a frame later, so the fail fires
		// once.
		game.GameFailDialog.SetActive (false);
		Engine.Frame (1);
		Assert.False (game.GameFailDialog.activeSelf);
	}

	[Fact]
	public void PauseAlternatesTheAdsAndStopsTime ()
	{
		GameplayScript game = Play (0, 0);
		// The interstitial never loads, so the first pause prints that it is not ready; AdCallNo
		// counts the pauses and picks the ad.
		string shown = Output (game.pausebuttonclicked);
		Assert.Contains ("Interstitial is not ready", shown);
		Assert.True (game.pausedialouge.activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (1, PlayerPrefs.GetInt ("AdCallNo"));
		// The second pause, together with a 1.5 s frame at normal speed, prints the other ad
		// call's message and no interstitial one.
		shown = Output (() => {
			game.pausebuttonclicked ();
			Time.timeScale = 1;
			Engine.Frame (1.5f);
		});
		Assert.DoesNotContain ("Interstitial", shown);
		Assert.Contains ("Chartboost:", shown);
		Assert.Equal (2, PlayerPrefs.GetInt ("AdCallNo"));
	}

	[Fact]
	public void CompleteDialogShowsTheStarsAndGoesOnOrHome ()
	{
		GameplayScript game = Play (0, 0);
		// A stored level of 10 with two saved stars turns on two of the three stars; Next from
		// level 10 reloads Level1, while from 11 it returns to the menu.
		PlayerPrefs.SetInt ("CurrentLevel", 10);
		PlayerPrefs.SetInt ("level10stars", 2);
		game.GameCompleteDialog.SetActive (true);
		Engine.Frame (0.1f);
		GameCompleteScript complete = game.GameCompleteDialog.GetComponent<GameCompleteScript> ();
		Assert.Equal (new[] { true, true, false }, complete.stars.Select (star => star.activeSelf));
		Time.timeScale = 0;
		complete.NextButtonClicked ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Level1", Application.loadedLevelName);
		PlayerPrefs.SetInt ("CurrentLevel", 11);
		complete.NextButtonClicked ();
		Assert.Equal ("MainMenu 1", Application.loadedLevelName);
		// Level1 is loaded first, so the check shows that Home changed the scene.
		Application.LoadLevel ("Level1");
		complete.HomeButtonClicked ();
		Assert.Equal (1, PlayerPrefs.GetInt ("main"));
		Assert.Equal ("MainMenu 1", Application.loadedLevelName);
	}

	[Fact]
	public void FailDialogRestartsTheSceneOrGoesHome ()
	{
		GameplayScript game = Play (0, 0);
		GameFailScript fail = game.GameFailDialog.GetComponent<GameFailScript> ();
		Application.LoadLevel ("Level1");
		Time.timeScale = 0;
		fail.RestartButtonClicked ();
		Assert.Equal (1, Time.timeScale);
		Assert.Equal ("Level1", Application.loadedLevelName);
		fail.HomeButtonClicked ();
		Assert.Equal (1, PlayerPrefs.GetInt ("main"));
		Assert.Equal ("MainMenu 1", Application.loadedLevelName);
	}
}
