using UnityEngine;
using UnityEngine.UI;

public class StuntFailScript : MonoBehaviour {

    public Image failedimage; // image which has game failed written on it

	void Start () { // This script is attached to sphere of game fail(just above the police )
	
	}
	
	void Update () {
	
	}

    /// <summary>
    /// Any object tagged Player ends the level, with the game buttons hidden first.
    /// </summary>
    void OnTriggerEnter(Collider other) // if player comes to this then game is over 
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            FindObjectOfType<GameplayScript>().HideGameButtons();
            FindObjectOfType<GameplayScript>().GameFailForAdsCalling();
        }
    }


}
