/*
 * Flashes two lens flares in turn. Each coroutine blinks its flare twice, 0.1 s on and 0.1 s off,
 * waits 0.2 s, then starts the other coroutine. Blue and red therefore alternate every 0.5 s, with
 * no end.
 */
using UnityEngine;
using System.Collections;

public class LensFlayerHandlerScript : MonoBehaviour {

	public LensFlare car1BL;
	public LensFlare car1RL;


	// Use this for initialization
	void Start () {
		StartCoroutine (blueLight ());
	}

	// Update is called once per frame
	void Update () {

	}

	IEnumerator blueLight()
	{
		car1BL.enabled = true;

		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = true;

		yield return new WaitForSeconds (0.1f);
		car1BL.enabled = false;

		yield return new WaitForSeconds (0.2f);

		// The handoff is the last step, so only one of the two coroutines runs at a time.
		StartCoroutine (redLight ());
	}
	
	IEnumerator redLight()
	{
		car1RL.enabled = true;
		
		
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = true;

		yield return new WaitForSeconds (0.1f);
		car1RL.enabled = false;
		
		yield return new WaitForSeconds (0.2f);

		StartCoroutine (blueLight ());
	}
}
