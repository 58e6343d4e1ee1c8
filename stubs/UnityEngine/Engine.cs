// Stand-in for the Unity engine (UnityEngine): the host's frame loop, time, saved preferences and
// scene loads. Engine is the one part that is not Unity's: it does what the host does for a scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		class Pending
		{
			public float time;
			public MonoBehaviour owner;
			public string method;
			public float repeatRate;
			public IEnumerator routine;
		}

		internal static List<GameObject> scene = new List<GameObject> ();
		static List<Pending> pending = new List<Pending> ();

		// One frame: Start once and then Update for each enabled MonoBehaviour on an active object,
		// then every Invoke and coroutine whose (scaled) time has come.
		public static void Frame (float seconds)
		{
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (GameObject gameObject in scene.ToArray ())
				foreach (MonoBehaviour behaviour in gameObject.components.OfType<MonoBehaviour> ().ToArray ())
					if (gameObject.activeInHierarchy && behaviour.enabled) {
						if (!behaviour.started) {
							behaviour.started = true;
							behaviour.Call ("Start");
						}
						behaviour.Call ("Update");
					}
			foreach (Pending due in pending.Where (p => p.time <= Time.time).OrderBy (p => p.time).ToArray ()) {
				if (!pending.Remove (due)) continue;
				if (due.routine != null) {
					Resume (due.routine);
				} else if (!due.owner.Call (due.method)) {
					Console.WriteLine ("Trying to Invoke method: " + due.owner.GetType ().Name + "." + due.method + " couldn't be called.");
				} else if (due.repeatRate > 0) {
					due.time += due.repeatRate;
					pending.Add (due);
				}
			}
		}

		// Empties the scene and drops pending Invokes and coroutines.
		public static void Reset ()
		{
			scene.Clear ();
			pending.Clear ();
		}

		internal static void Schedule (MonoBehaviour owner, string method, float delay, float repeatRate, IEnumerator routine)
		{
			pending.Add (new Pending { time = Time.time + delay, owner = owner, method = method, repeatRate = repeatRate, routine = routine });
		}

		internal static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				Schedule (null, null, routine.Current is WaitForSeconds wait ? wait.seconds : 0, 0, routine);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float fixedTime => time;
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values = new Dictionary<string, object> ();

		public static int GetInt (string key, int defaultValue = 0) => values.TryGetValue (key, out object value) ? (int)value : defaultValue;

		public static void SetInt (string key, int value) { values[key] = value; }

		public static float GetFloat (string key, float defaultValue = 0) => values.TryGetValue (key, out object value) ? (float)value : defaultValue;

		public static void SetFloat (string key, float value) { values[key] = value; }

		public static void DeleteAll () { values.Clear (); }
	}

	// Scenes are not written, so a load is recorded as a request; a scene's index is the order in
	// which it was first asked for.
	public static class Application
	{
		static List<string> scenes = new List<string> ();
		public static int loadedLevel { get; private set; } = -1;
		public static string loadedLevelName { get; private set; } = "";

		public static void LoadLevel (string name)
		{
			if (!scenes.Contains (name)) scenes.Add (name);
			LoadLevel (scenes.IndexOf (name));
		}

		public static void LoadLevel (int index)
		{
			loadedLevel = index;
			loadedLevelName = scenes[index];
		}
	}
}
