/*
 * Detects the player's bus parking inside this trigger and runs the arrival sequence. While a
 * Player collider stays inside, Update fills parkingImage, and leaving the trigger resets it. A
 * full gauge calls ActivateParking once, which moves the buses to this spot, switches to the
 * parking camera and, after 1.5 s, starts the first passenger walking. When the static
 * PassengerCount reaches 1, Update calls GameplayScript.ShowGameComplete, and only once.
 */
using UnityEngine;
using UnityEngine.UI;
using SWS;

public class FinalPositionScript : MonoBehaviour {

	bool isInParkingPosition;
	bool isReadyTostartParking;
	public Image parkingImage;

	public GameObject MainCamera;
	public GameObject ParkingCamera;
	public GameObject[] Buses;
	public static int PassengerCount;
	bool isPassengerIsInTheBus = false;
	public GameObject Characters;
	// Use this for initialization
	void Start () {

		GameObject carObj = GameObject.Find ("Cars");
		// Needs a Cars object with at least four children and a Buses array with at least four
		// slots.
		for (int i = 0; i < 4; i++) {
			Buses[i] =  carObj.transform.GetChild(i).gameObject;
		}
		// PassengerCount is static, so it keeps its value across scene loads unless reset here.
		PassengerCount = 0;
		isPassengerIsInTheBus = false;
		isInParkingPosition = false;
		isReadyTostartParking = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (isInParkingPosition == true && parkingImage.fillAmount < 1 && isReadyTostartParking == false) {
			// The fill grows by frame time, so the gauge fills after about one second of staying
			// inside.
			parkingImage.fillAmount += Time.deltaTime;
		} else if (isInParkingPosition == true && isReadyTostartParking == false) {
			// ActivateParking sets isReadyTostartParking to true, so this runs only once.
			ActivateParking();
		}

		if (PassengerCount == 1 && isPassengerIsInTheBus == false) {
			DriveBusAgain();
		}
	}

	void DriveBusAgain(){
		isPassengerIsInTheBus = true;
		GameObject.FindObjectOfType<GameplayScript>().ShowGameComplete ();

	}

	void ActivateParking()
	{
		parkingImage.fillAmount = 0;
		isReadyTostartParking = true;
		foreach (GameObject bus in Buses) {
			// Each bus keeps its own height and takes only this trigger's x and z. Making it
			// kinematic stops physics from moving it afterwards.
			bus.transform.position = new Vector3(transform.position.x,bus.transform.position.y,transform.position.z);
			bus.transform.rotation = transform.rotation;
			bus.GetComponent<Rigidbody>().isKinematic = true;
		}
		MainCamera.SetActive (false);
		ParkingCamera.SetActive (true);

		transform.Find ("arrow").gameObject.SetActive (false);
		transform.GetChild (0).gameObject.SetActive (false);
		// Called by name after 1.5 s of scaled time, so renaming DoorOpenButtonClicked breaks this
		// call.
		Invoke ("DoorOpenButtonClicked", 1.5f);

	}

	public void DoorOpenButtonClicked()
	{
		Characters.SetActive (true);

		GameObject passengers = transform.Find ("Characters").gameObject;
		passengers.transform.GetChild (0).GetComponent<splineMove> ().enabled = true;
		passengers.transform.GetChild (0).GetComponent<Animator> ().SetBool ("walk", true);
	}

	void OnTriggerEnter(Collider other){

		if(other.GetComponent<Collider>().tag.Equals("Player")){
			isInParkingPosition = true;
			parkingImage.gameObject.SetActive(true);
		}
	}
	void OnTriggerExit(Collider other){
		if(other.GetComponent<Collider>().tag.Equals("Player")){
			isInParkingPosition = false;
			parkingImage.fillAmount = 0;
			parkingImage.gameObject.SetActive(false);
		}
	}
}
