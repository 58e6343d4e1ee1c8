/*
 * Forces game time to half speed and puts it back to half whenever it returns to 1.
 */
using UnityEngine;

public class slowmotiontest : MonoBehaviour {

	void Start () {
        Time.timeScale = 1f;
	}
	
	void Update () {
        if(Time.timeScale == 1)
        {
            Time.timeScale = 0.5f;
        }
	}
}
