using UnityEngine;
using System.Collections;

/// <summary>
/// Cutscene where the parking boy takes over the car: entering the trigger shows a dialogue, and
/// its OK button runs a 3 second key handover before gameplay resumes.
/// </summary>
public class ParkingboyScript : MonoBehaviour {

    public GameObject fakeparkingboy; // fake cutscene parkingboy
    public GameObject parkingboyoriginal; // original parkingboy

    public GameObject myplayer; // player to save 
    public GameObject parkingboydialouge; // parking boy dialouge on screen
    public GameObject parkingboycamerapivot; // parking boy cutscene camera
    public GameObject parkingboypath; // path in which parking boy moves
    public GameObject finalparkingpath; // path back to hotel parking
    public GameObject parkingboyoriginalcom; // original parkingboy forcecenter of mass
    public GameObject arrow; // arrow on mini games 

    public GameObject parkingcharacters;
    public GameObject parkingcamera; // cutscene camera
    public GameObject maincamerahandle; // main camera handle script 

    public GameObject businessmankey;
    public GameObject valletboykey; // spring key should come

    void Start () {
 
	}

    void OnTriggerEnter(Collider other)
    {
        // Checks the tag of the first collider found on the other object or its children, not the
        // tag of the object that entered.
        if(other.gameObject.GetComponentInChildren<Collider>().tag.Equals("parkingboy"))
        {
            parkingboydialouge.SetActive(true);
            print("parking boy is here");

        }
    }

    // on click of ok button of parking boy message
    public void parkingboyokbuttonclicked()
    {
        // Characters and the cutscene camera are shown while the player, the path, the arrow and
        // the main camera are hidden.
        parkingcharacters.SetActive(true);
        // Runs on this component, so it keeps going after this object's collider is disabled
        // below.
        StartCoroutine(keychange());
        parkingcamera.SetActive(true);
        parkingboydialouge.SetActive(false);
        fakeparkingboy.SetActive(false);
        myplayer.SetActive(false);
        parkingboypath.SetActive(false);
        arrow.SetActive(false);
        // Both triggers are turned off so the dialogue and hotel parking cannot fire again during
        // or after the cutscene.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        FindObjectOfType<HotelParkingScript>().gameObject.GetComponent<BoxCollider>().enabled = false;
        maincamerahandle.SetActive(false);
        // Three seconds covers the 1.2 second key swap with time to spare.
        Invoke("parkingboyscripthandler", 3); // handle all this actions by c# script only bec onclick wont work in cutscene
    }

    IEnumerator keychange()
    {
        businessmankey.SetActive(true);
        yield return new WaitForSeconds(1.2f);
        businessmankey.SetActive(false);
        valletboykey.SetActive(true);
    }

    // handle all this actions by c# script only bec onclick wont work in cutscene
    public void parkingboyscripthandler()
    {
        parkingcamera.SetActive(false);
        maincamerahandle.SetActive(true);
        parkingcharacters.SetActive(false);
        parkingboyoriginal.SetActive(true);
        finalparkingpath.SetActive(true);
    }


}
