using UnityEngine;

// The bus's driving physics is the engine's; GameplayScript only declares a field of this type.
public class BikeControl : MonoBehaviour {
}
