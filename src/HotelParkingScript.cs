using UnityEngine;

// The hotel parking trigger; ParkingboyScript finds it to switch its BoxCollider off.
public class HotelParkingScript : MonoBehaviour {
}
