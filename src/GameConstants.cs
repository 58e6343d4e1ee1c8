/*
 * Static values shared across scene loads; enviormentNo starts at 1.
 */
using UnityEngine;

public static class GameConstants  {
	public static int enviormentNo = 1;
	public static bool animalPicked = false;
	public static bool soomlaInit = false;
}
