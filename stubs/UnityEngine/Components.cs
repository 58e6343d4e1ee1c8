// Stand-in for the Unity engine (UnityEngine): values, assets and the built-in components that the
// game's scripts touch. Nothing is rendered, simulated or played; each keeps the state it is given.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
	}

	// Keeps the Euler angles it was made from.
	public struct Quaternion
	{
		public Vector3 eulerAngles;

		public static Quaternion Euler (float x, float y, float z) => new Quaternion { eulerAngles = new Vector3 (x, y, z) };
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Random
	{
		static System.Random generator = new System.Random ();

		public static float Range (float min, float max) => min + (float)generator.NextDouble () * (max - min);
	}

	public class Sprite : Object { }

	public class Material : Object { }

	public class Rigidbody : Component
	{
		public bool isKinematic;
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public float speed = 1;

		public void SetBool (string name, bool value) { bools[name] = value; }

		public bool GetBool (string name) => bools.GetValueOrDefault (name);
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play () { isPlaying = true; }

		public void Stop () { isPlaying = false; }
	}

	public class LensFlare : Behaviour { }

	public class TextMesh : Component
	{
		public string text;
	}
}
