// Stand-in for the SWS path mover (splineMove) that the passengers walk with: only its enabled flag
// is used; nothing moves.
using UnityEngine;

namespace SWS
{
	public class splineMove : MonoBehaviour { }
}
