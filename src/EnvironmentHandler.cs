using UnityEngine;
using UnityEngine.UI;

public class EnvironmentHandler : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	public void BackButtonClicked()
	{
		Application.LoadLevel ("MainMenu");
	}



	public void EnvironmentButtonClicked(int index)
	{
		// The chosen environment is kept in a static field, so it survives the scene load that
		// follows.
		GameConstants.enviormentNo = index;
		Application.LoadLevel ("BusSelection");
	}
}
