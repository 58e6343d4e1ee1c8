/*
 * Declares one static flag, shared by all scripts, false until set.
 */
using UnityEngine;

public class MainMenuScriptNew : MonoBehaviour {

	public static bool isSoundOn;
}
