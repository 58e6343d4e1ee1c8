using UnityEngine;

public class StarClass {

	// The stars are earned by the time left: star1, star2 and star3 are the least time left for three,
	// two and one star.
	public static void SetStars (int level, float timeLeft, float star1, float star2, float star3) {
		int stars = 0;
		if (timeLeft >= star1) {
			stars = 3;
		} else if (timeLeft >= star2) {
			stars = 2;
		} else if (timeLeft >= star3) {
			stars = 1;
		}
		PlayerPrefs.SetInt ("level" + level + "stars", stars);
	}
}
