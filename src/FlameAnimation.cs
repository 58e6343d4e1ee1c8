/*
 * Loops a flame image through four sprites, 0.03 s each, then hides it for 0.03 s. Each pass
 * starts a new Flaming coroutine as its last step, so one cycle takes 0.15 s.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class FlameAnimation : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Set before the coroutine starts, because its first wait uses this value.
		time = 0.03f;
	StartCoroutine (Flaming ());
	}
	public Sprite flame1;
	public Sprite flame2;
	public Sprite flame3;
	public Sprite flame4;
	public Image Flame;
	float time;
	IEnumerator Flaming(){
		yield return new WaitForSeconds (time);
		Flame.enabled = true;
		Flame.sprite = flame1;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame2;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame3;
		yield return new WaitForSeconds (time);
		Flame.sprite = flame4;
		yield return new WaitForSeconds (time);
		Flame.enabled = false;
		StartCoroutine (Flaming ());
	}
	// Update is called once per frame
	void Update () {
	
	}
}
