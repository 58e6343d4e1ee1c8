using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
	[Fact]
	public void LevelSelectionOpensTheUnlockedLevelsAndLoadsTheChosenOne ()
	{
		// Three levels count as unlocked, so indexes 0 to 2 should be open and 3 to 9 locked;
		// level1stars feeds Stars[0], the first level.
		PlayerPrefs.SetInt ("totalLevels", 3);
		PlayerPrefs.SetInt ("level1stars", 2);
		// These objects exist before the first frame runs, so the menu finds them present when it
		// starts.
		new GameObject ("buttonclick").AddComponent<AudioSource> ();
		new GameObject ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		LevelSelectionScript menu = new GameObject ("LevelSelection").AddComponent<LevelSelectionScript> ();
		menu.Locks = new GameObject ("Locks");
		menu.LevelParent = new GameObject ("Levels");
		menu.Stars = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			GameplayScene.Child (menu.Locks, "Lock");
			// Each level gets Number, Stars and Button as children 0, 1 and 2, in that order; the
			// assertion below reaches the button through GetChild(2).
			GameObject level = GameplayScene.Child (menu.LevelParent, "Level");
			GameplayScene.Child (level, "Number");
			GameplayScene.Child (level, "Stars");
			GameplayScene.Child (level, "Button").AddComponent<Button> ();
			menu.Stars[i] = new GameObject ("Stars");
			for (int k = 0; k < 3; k++) {
				// All stars start hidden, so any active star afterwards was switched on by the
				// menu.
				GameplayScene.Child (menu.Stars[i], "Star").SetActive (false);
			}
		}
		menu.buttondisabled = new GameObject[] { new GameObject ("Back"), new GameObject ("Select"), new GameObject ("Left"), new GameObject ("Right") };
		menu.loadingscreenscript = new GameObject ("LoadingScreen").AddComponent<LoadingScreen> ();
		// The loading screen starts inactive, so it being active later proves the level click
		// turned it on.
		menu.loadingscreenscript.gameObject.SetActive (false);
		menu.sound = new GameObject ("Sound");
		menu.logo = new GameObject ("Logo");
		menu.mainbtn = new GameObject ("MainButton");
		Engine.Frame (0.1f);
		for (int i = 0; i < 10; i++) {
			// For example, i = 3 is past the three unlocked levels, so its lock is shown and its
			// button is disabled; i = 2 is the reverse.
			Assert.Equal (i >= 3, menu.Locks.transform.GetChild (i).gameObject.activeSelf);
			Assert.Equal (i < 3, menu.LevelParent.transform.GetChild (i).GetChild (2).GetComponent<Button> ().enabled);
		}
		// Two stars are saved for the first level, so only the first two of its three stars show.
		Assert.Equal (new[] { true, true, false }, Enumerable.Range (0, 3).Select (k => menu.Stars[0].transform.GetChild (k).gameObject.activeSelf));
		// The index is stored unchanged here, 2 stays 2, unlike the scrolling menu below, which
		// stores one more.
		menu.LevelButtonClicked (2);
		Assert.Equal (2, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.All (menu.buttondisabled, button => Assert.False (button.activeSelf));
		Assert.True (menu.loadingscreenscript.gameObject.activeSelf);
		Assert.Equal ("Level1", Application.loadedLevelName);
		// The back button loads "MainMenu 1", hides the logo and shows the main button.
		menu.BackButtonClicked ();
		Assert.Equal ("MainMenu 1", Application.loadedLevelName);
		Assert.False (menu.logo.activeSelf);
		Assert.True (menu.mainbtn.activeSelf);
	}

	[Fact]
	public void ScrollingLevelSelectionStoresTheLevelAndAsksForTheEnvironment ()
	{
		new GameObject ("buttonclick").AddComponent<AudioSource> ();
		Image loading = new GameObject ("Loading").AddComponent<Image> ();
		// The image starts disabled, so it being enabled afterwards shows the click set it.
		loading.enabled = false;
		LevelSelectionScriptScroll menu = new GameObject ("LevelSelection").AddComponent<LevelSelectionScriptScroll> ();
		Engine.Frame (0.1f);
		// Argument 4 is stored as CurrentLevel 5, one more than the index passed in.
		menu.LevelButtonClicked (4);
		Assert.Equal (5, PlayerPrefs.GetInt ("CurrentLevel"));
		Assert.True (loading.enabled);
		Assert.Equal ("Environment Selection", Application.loadedLevelName);
		menu.BackButtonClicked ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void EnvironmentSelectionKeepsTheChoiceAndAsksForTheBus ()
	{
		EnvironmentHandler handler = new GameObject ("Environments").AddComponent<EnvironmentHandler> ();
		handler.EnvironmentButtonClicked (2);
		// The choice goes into a static field, so it outlives this handler object.
		Assert.Equal (2, GameConstants.enviormentNo);
		Assert.Equal ("BusSelection", Application.loadedLevelName);
		handler.BackButtonClicked ();
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ParkingBoyCutSceneHandsOverTheKeysAndEnds ()
	{
		ParkingboyScript scene = new GameObject ("ParkingBoyTrigger").AddComponent<ParkingboyScript> ();
		BoxCollider trigger = scene.gameObject.AddComponent<BoxCollider> ();
		BoxCollider hotel = new GameObject ("HotelParking").AddComponent<BoxCollider> ();
		hotel.gameObject.AddComponent<HotelParkingScript> ();
		// Every public field of the script gets a fresh object named after it; SetValue throws if
		// any public field is not a GameObject.
		foreach (FieldInfo field in typeof (ParkingboyScript).GetFields ()) {
			field.SetValue (scene, new GameObject (field.Name));
		}
		// These seven start hidden, so the later checks show which ones the scene itself turned
		// on.
		GameObject[] hidden = { scene.parkingboyoriginal, scene.parkingboydialouge, scene.finalparkingpath, scene.parkingcharacters, scene.parkingcamera, scene.businessmankey, scene.valletboykey };
		foreach (GameObject part in hidden) {
			part.SetActive (false);
		}
		// The entering collider carries the "parkingboy" tag; the dialogue appearing right after
		// Enter shows the trigger reacted to it.
		GameObject boy = new GameObject ("ParkingBoy") { tag = "parkingboy" };
		Enter (scene, boy.AddComponent<BoxCollider> ());
		Assert.True (scene.parkingboydialouge.activeSelf);
		scene.parkingboyokbuttonclicked ();
		Assert.True (scene.parkingcamera.activeSelf && scene.parkingcharacters.activeSelf && scene.businessmankey.activeSelf);
		GameObject[] off = { scene.myplayer, scene.parkingboypath, scene.arrow, scene.maincamerahandle, scene.parkingboydialouge, scene.fakeparkingboy, scene.valletboykey };
		Assert.All (off, part => Assert.False (part.activeSelf));
		// Both the trigger collider and the hotel parking collider are switched off once the
		// cutscene starts.
		Assert.False (trigger.enabled || hotel.enabled);
		// After 1.5 seconds the keys have swapped hands but the cutscene camera is still running.
		Engine.Frame (1.5f);
		Assert.False (scene.businessmankey.activeSelf);
		Assert.True (scene.valletboykey.activeSelf);
		Assert.True (scene.parkingcamera.activeSelf);
		// Two more seconds, 3.5 in all since the OK click, end the cutscene and hand control back
		// to the main camera.
		Engine.Frame (2);
		Assert.False (scene.parkingcamera.activeSelf || scene.parkingcharacters.activeSelf);
		Assert.True (scene.maincamerahandle.activeSelf && scene.parkingboyoriginal.activeSelf && scene.finalparkingpath.activeSelf);
	}

	[Fact]
	public void MainMenuShowsOneImageAtATimeEverySixSeconds ()
	{
		MainMenuAnimationScript menu = new GameObject ("Menu").AddComponent<MainMenuAnimationScript> ();
		// Each assignment sets the script's field and also collects the object for the comparison
		// below.
		GameObject[] images = { menu.img1 = new GameObject ("1"), menu.img2 = new GameObject ("2"), menu.img3 = new GameObject ("3"), menu.img4 = new GameObject ("4") };
		Engine.Frame (0.1f);
		// Image 0 shows first, then 1, 2 and 3, and the fifth check wraps back to 0; 6.01 seconds
		// just passes each six-second switch.
		foreach (int shown in new[] { 0, 1, 2, 3, 0 }) {
			Assert.Equal (Enumerable.Range (0, 4).Select (i => i == shown), images.Select (image => image.activeSelf));
			Engine.Frame (6.01f);
		}
	}

	[Fact]
	public void FlameShowsFourSpritesThenHidesAndAgain ()
	{
		FlameAnimation flame = new GameObject ("Flame").AddComponent<FlameAnimation> ();
		flame.Flame = new GameObject ("FlameImage").AddComponent<Image> ();
		Sprite[] sprites = { flame.flame1 = new Sprite (), flame.flame2 = new Sprite (), flame.flame3 = new Sprite (), flame.flame4 = new Sprite () };
		Engine.Frame (0.01f);
		// Six steps are expected: flame1 to flame4, then the image disabled (read as null), then
		// flame1 again.
		foreach (Sprite expected in sprites.Append (null).Append (sprites[0])) {
			Engine.Frame (0.035f);
			Assert.Same (expected, flame.Flame.enabled ? flame.Flame.sprite : null);
		}
	}

	[Fact]
	public void LensFlaresBlinkBlueTwiceThenRed ()
	{
		LensFlayerHandlerScript lights = new GameObject ("Lights").AddComponent<LensFlayerHandlerScript> ();
		lights.car1BL = new GameObject ("Blue").AddComponent<LensFlare> ();
		lights.car1RL = new GameObject ("Red").AddComponent<LensFlare> ();
		lights.car1BL.enabled = lights.car1RL.enabled = false;
		string seen = "";
		for (int i = 0; i < 11; i++) {
			// After a 0.01 start, each 0.105-second step samples the lights once; red is only
			// reported when blue is off.
			Engine.Frame (i == 0 ? 0.01f : 0.105f);
			seen += lights.car1BL.enabled ? "B" : lights.car1RL.enabled ? "R" : "-";
		}
		// The pattern repeats after ten samples, so the eleventh shows blue again.
		Assert.Equal ("B-B--R-R--B", seen);
	}

	[Fact]
	public void SlowMotionStarColourAndAnimatorSpeedTakeEffectAndLevelManagerStarts ()
	{
		GameObject effects = new GameObject ("Effects");
		Animator animator = effects.AddComponent<Animator> ();
		effects.AddComponent<testanimator> ();
		Image star = effects.AddComponent<Image> ();
		effects.AddComponent<starcolor> ().SetColor ();
		effects.AddComponent<slowmotiontest> ();
		// An empty "Levels" object exists before the level manager starts.
		new GameObject ("Levels");
		new GameObject ("LevelManager").AddComponent<LevelManagerScript> ();
		Engine.Frame (0.1f);
		Assert.Equal (0.15f, animator.speed);
		// The expected colour is built from the same 255 components.
		Assert.Equal (new Color (255, 255, 255, 255), star.color);
		// Time.timeScale is global, so this value stays in place after the test ends.
		Assert.Equal (0.5f, Time.timeScale);
	}

	[Fact]
	public void InterstitialSaysWhenNoneIsReady ()
	{
		GoogleMobileAdsDemoScript ads = new GameObject ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		Engine.Frame (0.1f);
		// No interstitial is loaded in this test, so showing one only writes the not-ready message
		// that Output returns.
		Assert.Contains ("Interstitial is not ready", Output (ads.ShowInterstitial));
	}
}
