/*
 * At start, slows this object's Animator to 0.15 times its normal playback speed.
 */
using UnityEngine;

public class testanimator : MonoBehaviour {

	void Start () {
        gameObject.GetComponent<Animator>().speed = 0.15f;
	}

}
