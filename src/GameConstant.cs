/*
 * Holds one static flag, separate from GameConstants.soomlaInit.
 */
using UnityEngine;

public class GameConstant : MonoBehaviour {
	public static bool soomlaInit = false;
}
