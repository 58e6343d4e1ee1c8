/*
 * Declares one static flag, isGamePaused, false until some script sets it.
 */
using UnityEngine;

public class PauseMenuScript : MonoBehaviour {

	public static bool isGamePaused;
}
