using UnityEngine;
using UnityEngine.UI;

public class LevelManagerScript : MonoBehaviour {
	
	GameObject LevelParent;

	public Text LevelText;

	// Use this for initialization
	void Start () {

		LevelParent = GameObject.Find ("Levels");

		// The value is read into a local and never used.
		int currentLevel = PlayerPrefs.GetInt ("CurrentLevel", 1);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
