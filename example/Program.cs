// Does the engine's part for the gameplay scene: builds the scene's objects, runs frames, taps play,
// drives the bus through the coins and onto the finish, and prints what the player sees.
// Usage: dotnet run --project example -- LEVEL COINS
using System;
using UnityEngine;
using UnityEngine.UI;

int level = int.Parse (args[0]);
// Level selection stores the level zero-based, and only an unlocked level can be chosen.
PlayerPrefs.SetInt ("CurrentLevel", level - 1);
PlayerPrefs.SetInt ("totalLevels", level);
GameplayScript game = GameplayScene.Build (int.Parse (args[1]));
// Frame walks a snapshot of the scene, so objects made during the first frame's Start calls, such
// as the level's clone, only start on the second frame.
Engine.Frame (0.02f);
Engine.Frame (0.02f);
// Tapping play starts the level timer; before it, time passes and TimeText stays unset.
game.ShowGameButtons ();
// Build leaves all four buses inactive and the start turns the first one on, so this depth-first
// search, which skips inactive objects, returns that bus's collider.
GameObject bus = game.Bike.GetComponentInChildren<Collider> ().gameObject;
// Find sees only active objects, and the prefabs sit under an inactive holder, so this matches the
// clone made for play.
Transform played = GameObject.Find ("Level" + level + "(Clone)").transform;
// Build adds the coins before the finish, so the bus takes every coin before it reaches the
// finish, half a second apart.
for (int i = 0; i < played.childCount; i++) {
	Engine.Frame (0.5f);
	Collider part = played.GetChild (i).GetComponent<Collider> ();
	// A coin is reported to the bus's scripts, where playercontroller adds 100 and hides it; the
	// finish is told about the bus instead.
	if (part.tag == "coin") {
		bus.SendMessage ("OnTriggerEnter", part);
	} else {
		part.gameObject.SendMessage ("OnTriggerEnter", bus.GetComponent<Collider> ());
	}
}
// The finish decides a few seconds later: in level 1, ten coins (1000 points) complete it and nine
// (900) fail it.
while (!game.GameCompleteDialog.activeSelf && !game.GameFailDialog.activeSelf) {
	Engine.Frame (0.1f);
}
string time = game.TimeText.text;
// This frame starts the dialog's script, which turns on the stars saved for the level.
Engine.Frame (0.02f);
Console.WriteLine ();
Console.WriteLine (game.leveltext.text + ": " + game.objectivetext.text + "(target " + game.Coinstargettext.text + ")");
Console.WriteLine ("Coins: " + playercontroller.coinscore + ", time left: " + time);
if (game.GameCompleteDialog.activeSelf) {
	int stars = Array.FindAll (game.GameCompleteDialog.GetComponent<GameCompleteScript> ().stars, s => s.activeSelf).Length;
	Console.WriteLine ("Level complete! Reward: " + game.RewardText.text + ", stars: " + stars + ", levels unlocked: " + PlayerPrefs.GetInt ("totalLevels", 1));
} else {
	Console.WriteLine ("Level failed.");
}

// The objects that the gameplay scene ("Level1") holds; the played level's prefab holds the coins
// and the finish.
public static class GameplayScene
{
	/// <summary>
	/// Starts from an empty engine, so only these objects exist; the coins go into the prefab at
	/// index CurrentLevel, which must be 0 to 9.
	/// </summary>
	public static GameplayScript Build (int coins)
	{
		Engine.Reset ();
		GameplayScript game = new GameObject ("Gameplay").AddComponent<GameplayScript> ();
		GameObject prefabs = new GameObject ("Prefabs");
		// The inactive holder keeps the prefabs from running scripts or being found; the level is
		// played from a clone, which copies the coins and finish added below.
		prefabs.SetActive (false);
		game.LevelsPrefab = new Transform[10];
		game.Levelballposition = new Vector3[10];
		game.Levelballrotation = new Vector3[10];
		for (int i = 0; i < 10; i++) {
			game.LevelsPrefab[i] = Child (prefabs, "Level" + (i + 1)).transform;
			// For example, level index 2 gets position (200, 1, 0) and rotation (0, 20, 0), which
			// the first test expects on the Bike.
			game.Levelballposition[i] = new Vector3 (100 * i, 1, 0);
			game.Levelballrotation[i] = new Vector3 (0, 10 * i, 0);
		}
		GameObject played = game.LevelsPrefab[PlayerPrefs.GetInt ("CurrentLevel")].gameObject;
		for (int i = 0; i < coins; i++) {
			Child (played, "Coin").AddComponent<BoxCollider> ().tag = "coin";
		}
		GameObject finish = Child (played, "Finish");
		finish.AddComponent<BoxCollider> ();
		finish.AddComponent<StuntFinalPosition> ();

		game.Bike = new GameObject ("Bike");
		for (int i = 0; i < 4; i++) {
			GameObject bus = Child (game.Bike, "Bus" + (i + 1));
			bus.tag = "Player";
			bus.SetActive (false);
			bus.AddComponent<playercontroller> ();
			bus.AddComponent<Rigidbody> ();
			bus.AddComponent<BoxCollider> ();
		}
		new GameObject ("Main Camera").AddComponent<BikeCamera> ();
		new GameObject ("Ads").AddComponent<GoogleMobileAdsDemoScript> ();
		game.GameButtons = new GameObject[] { new GameObject ("Accelerate"), new GameObject ("Brake"), new GameObject ("Pause") };
		game.leveltext = Label ("LevelText");
		game.objectivetext = Label ("ObjectiveText");
		game.Coinstargettext = Label ("CoinsTargetText");
		game.TimeText = Label ("TimeText");
		game.RewardText = Label ("RewardText");
		Label ("LevelEnd").enabled = false;
		Label ("LevelFailed").enabled = false;
		Label ("NotEnoughPoints");
		GameObject wait = new GameObject ("please wait");
		wait.AddComponent<Image> ().enabled = false;
		Child (wait, "Loading").SetActive (false);

		game.GPsound = new GameObject ("GPSound");
		game.GPsound.AddComponent<AudioSource> ().Play ();
		new GameObject ("LevelFailsound").AddComponent<AudioSource> ();
		new GameObject ("LevelCompleteSound").AddComponent<AudioSource> ();
		new GameObject ("buttonclick").AddComponent<AudioSource> ();

		game.GameCompleteDialog = new GameObject ("GameCompleteDialog");
		GameCompleteScript complete = game.GameCompleteDialog.AddComponent<GameCompleteScript> ();
		complete.stars = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			complete.stars[i] = Child (game.GameCompleteDialog, "Star" + (i + 1));
			complete.stars[i].SetActive (false);
		}
		game.GameFailDialog = new GameObject ("GameFailDialog");
		game.GameFailDialog.AddComponent<GameFailScript> ();
		game.pausedialouge = new GameObject ("PauseDialog");
		// Inactive dialogs neither start nor update until they are shown.
		game.GameCompleteDialog.SetActive (false);
		game.GameFailDialog.SetActive (false);
		game.pausedialouge.SetActive (false);
		return game;
	}

	public static GameObject Child (GameObject parent, string name)
	{
		GameObject child = new GameObject (name);
		child.transform.SetParent (parent.transform);
		return child;
	}

	static Text Label (string name) => new GameObject (name).AddComponent<Text> ();
}
