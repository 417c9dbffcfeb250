// Stand-in for the Unity engine (see README): time, input, resources, settings and the device.
// What would reach the browser or the device's Java side is printed as one line instead.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Time {
		internal static double now;
		public static float time { get { return (float)now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape }

	public static class Input {
		static readonly Dictionary<string, float> axes = new Dictionary<string, float> ();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode> ();

		public static float GetAxis (string axisName) { return axes.TryGetValue (axisName, out float value) ? value : 0; }
		public static bool GetKey (KeyCode key) { return keys.Contains (key); }

		/// <summary>The host's part: holds an axis at a value.</summary>
		public static void SetAxis (string axisName, float value) { axes [axisName] = value; }

		/// <summary>The host's part: holds a key down or lets it go.</summary>
		public static void SetKey (KeyCode key, bool down) {
			if (down) {
				keys.Add (key);
			} else {
				keys.Remove (key);
			}
		}

		internal static void Clear () {
			axes.Clear ();
			keys.Clear ();
		}
	}

	public static class Resources {
		internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object> ();

		/// <summary>The host's part: what Load gives for path. A GameObject becomes a prefab, out of the scene.</summary>
		public static void Register (string path, Object asset) {
			registered [path] = asset;
			if (asset is GameObject prefab) {
				Engine.MakePrefab (prefab);
			}
		}

		/// <summary>A sprite or clip that was not registered is a blank one named by its path.</summary>
		public static T Load<T> (string path) where T : Object, new() {
			if (registered.TryGetValue (path, out Object asset)) {
				return asset as T;
			}
			if (typeof (T) == typeof (Sprite) || typeof (T) == typeof (AudioClip)) {
				return new T { name = path };
			}
			return null;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Coroutine {
		internal System.Collections.IEnumerator routine;
		internal MonoBehaviour owner;
		internal double wakeTime;
		internal bool done;
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class RangeAttribute : Attribute {
		public RangeAttribute (float min, float max) { }
	}

	public static class Debug {
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Application {
		/// <summary>Set by the host.</summary>
		public static string identifier = "";
		public static void OpenURL (string url) { Debug.Log ("[url] " + url); }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int> ();
		public static int GetInt (string key, int defaultValue) { return values.TryGetValue (key, out int value) ? value : defaultValue; }
		public static void SetInt (string key, int value) { values [key] = value; }
	}

	/// <summary>The device's Java side: a static call prints "[android] class.method".</summary>
	public class AndroidJavaClass {
		readonly string className;
		public AndroidJavaClass (string className) { this.className = className; }
		public void CallStatic (string methodName, params object[] args) { Debug.Log ("[android] " + className + "." + methodName); }
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	/// <summary>A load happens at the end of the frame (Engine).</summary>
	public static class SceneManager {
		public static void LoadScene (string sceneName) { Engine.pendingScene = sceneName; }
		public static void LoadSceneAsync (string sceneName) { Engine.pendingScene = sceneName; }
		public static Scene GetActiveScene () { return new Scene { name = Engine.sceneName }; }
	}
}
