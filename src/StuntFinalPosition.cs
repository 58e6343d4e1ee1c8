using UnityEngine;
using UnityEngine.UI;

public class StuntFinalPosition : MonoBehaviour {

    private string player = "Player";
    /// <summary>
    /// Static so it is shared by every instance; Start resets it on each scene load.
    /// </summary>
    public static bool isOver = false; // fix to avoid calling of invoke multiple times
    public GameObject notenoughpoints; // game complete fail if not reach coin target

    void Start()
    {
        isOver = false;
        // Overrides the inspector value, and GameObject.Find only finds active objects, so
        // NotEnoughPoints must be active when Start runs.
        notenoughpoints = GameObject.Find("NotEnoughPoints");
    }

	void OnTriggerEnter(Collider other) { // if player reaches final point
        
        if (other.gameObject.CompareTag(player) && !isOver)
        {
            // The coin check waits 0.1 s before reading the coin score.
            Invoke("gamecomplete", 0.1f); // check coin target with a short delay
        }
    }

    void gamecomplete()
    {
        if (playercontroller.coinscore >= GameplayScript.CoinsTarget) // if coin target not reached say not enuf points
        {
            FindObjectOfType<GameplayScript>().HideGameButtons();    // add for game complete
            FindObjectOfType<GameplayScript>().GameCompleteForAdsCalling();
            isOver = true;
        }
        else
        {
            notenoughpoints.GetComponent<Text>().text = "You Don't Get Enough Points";
            notenoughpoints.SetActive(true);
            // The message stays up for 1 second before the level is failed.
            Invoke("disabletext", 1f);
        }
    }

    void disabletext()
    {
        notenoughpoints.SetActive(false);
        FindObjectOfType<GameplayScript>().HideGameButtons();   // add for game fail
        FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
    }

}
