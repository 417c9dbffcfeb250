// Stand-in for the Unity engine (see README): the host's part. It runs frames (scripts, the
// physics step, coroutines, destroys, scene loads), copies prefabs and loads scenes that the host
// registers. The physics are boxes only: see Physics below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	public static class Engine {
		public const float FrameTime = 0.02f;
		internal static readonly List<GameObject> Objects = new List<GameObject> ();
		static readonly List<Object> destroyQueue = new List<Object> ();
		static readonly List<Coroutine> coroutines = new List<Coroutine> ();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();
		internal static string pendingScene;
		internal static string sceneName = "";

		/// <summary>Every live object of the scene, children included.</summary>
		public static IReadOnlyList<GameObject> SceneObjects { get { return Objects; } }

		/// <summary>Registers the builder that makes the named scene's objects.</summary>
		public static void RegisterScene (string name, Action build) { scenes [name] = build; }

		/// <summary>Empties the world: objects, scenes, resources, time, input and settings.</summary>
		public static void Reset () {
			Clear ();
			scenes.Clear ();
			Resources.registered.Clear ();
			PlayerPrefs.values.Clear ();
			Input.Clear ();
			Time.now = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			sceneName = "";
		}

		static void Clear () {
			foreach (GameObject go in Objects) {
				go.destroyed = true;
			}
			Objects.Clear ();
			destroyQueue.Clear ();
			coroutines.Clear ();
			Physics.contacts.Clear ();
			pendingScene = null;
		}

		/// <summary>
		/// Replaces the scene with the named one at once. Its scripts start before anything else can
		/// reach them, as they would before the next frame's first update.
		/// </summary>
		public static void Load (string name) {
			Clear ();
			sceneName = name;
			scenes [name] ();
			Debug.Log ("[scene] " + name);
			StartScripts ();
		}

		/// <summary>Runs frames of FrameTime game time each, scaled by Time.timeScale.</summary>
		public static void Run (int frames = 1) {
			for (int i = 0; i < frames; i++) {
				float dt = FrameTime * Time.timeScale;
				Time.deltaTime = dt;
				StartScripts ();
				if (dt > 0) {
					Time.now += dt;
					Broadcast ("FixedUpdate");
					Physics.Step (dt);
					StartScripts ();
				}
				Broadcast ("Update");
				RunCoroutines ();
				FlushDestroys ();
				if (pendingScene != null) {
					Load (pendingScene);
				}
			}
		}

		internal static void Join (GameObject go) { Objects.Add (go); }

		internal static void MakePrefab (GameObject prefab) {
			prefab.isPrefab = true;
			Objects.Remove (prefab);
			foreach (Transform child in prefab.transform.children) {
				MakePrefab (child.gameObject);
			}
		}

		static bool Runs (MonoBehaviour script) {
			return script && script.enabled && !script.gameObject.isPrefab && script.gameObject.activeInHierarchy;
		}

		internal static void Awake (MonoBehaviour script) {
			if (Runs (script) && !script.awoken) {
				script.awoken = true;
				Call (script, "Awake", null);
			}
		}

		static IEnumerable<MonoBehaviour> Scripts () {
			return Objects.ToArray ().SelectMany (go => go.components.ToArray ()).OfType<MonoBehaviour> ().Where (Runs);
		}

		static void StartScripts () {
			foreach (MonoBehaviour script in Scripts ().Where (s => !s.started)) {
				Awake (script);
				script.started = true;
				Call (script, "Start", null);
			}
		}

		static void Broadcast (string message) {
			foreach (MonoBehaviour script in Scripts ().Where (s => s.started)) {
				if (Runs (script)) {
					Call (script, message, null);
				}
			}
		}

		/// <summary>Sends a message to each running script of go.</summary>
		internal static void Send (GameObject go, string message, object argument) {
			foreach (MonoBehaviour script in go.components.ToArray ().OfType<MonoBehaviour> ().Where (Runs)) {
				Call (script, message, argument);
			}
		}

		/// <summary>Calls a method of the script by name, of any access, with the argument if it takes one.</summary>
		internal static void Call (MonoBehaviour script, string name, object argument) {
			if (script == null) {
				return;
			}
			Type type = script.GetType ();
			if (!methods.TryGetValue ((type, name), out MethodInfo method)) {
				for (Type t = type; method == null && t != typeof (MonoBehaviour); t = t.BaseType) {
					method = t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault (m => m.Name == name && m.GetParameters ().Length <= 1);
				}
				methods [(type, name)] = method;
			}
			try {
				method?.Invoke (script, method.GetParameters ().Length == 0 ? null : new [] { argument });
			} catch (TargetInvocationException e) {
				ExceptionDispatchInfo.Capture (e.InnerException).Throw ();
			}
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine) {
			Coroutine coroutine = new Coroutine { routine = routine, owner = owner };
			Advance (coroutine);
			if (!coroutine.done) {
				coroutines.Add (coroutine);
			}
			return coroutine;
		}

		/// <summary>Runs the routine to its next yield; WaitForSeconds counts game time.</summary>
		static void Advance (Coroutine coroutine) {
			if (!coroutine.routine.MoveNext ()) {
				coroutine.done = true;
				return;
			}
			WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
			coroutine.wakeTime = Time.now + (wait != null ? wait.seconds : 0);
		}

		static void RunCoroutines () {
			foreach (Coroutine coroutine in coroutines.ToArray ()) {
				if (!coroutine.done && coroutine.owner && Time.now + 1e-6 >= coroutine.wakeTime) {
					Advance (coroutine);
				}
				if (coroutine.done || !coroutine.owner) {
					coroutines.Remove (coroutine);
				}
			}
		}

		internal static void Destroy (Object obj) {
			if (obj) {
				destroyQueue.Add (obj);
			}
		}

		/// <summary>Carries out the destroys asked for so far; the frame does it at its end.</summary>
		public static void FlushDestroys () {
			foreach (Object obj in destroyQueue.ToArray ()) {
				if (obj is GameObject go) {
					DestroyTree (go);
				} else if (obj is Component component && component.gameObject) {
					component.gameObject.components.Remove (component);
					component.destroyed = true;
				}
			}
			destroyQueue.Clear ();
		}

		static void DestroyTree (GameObject go) {
			go.destroyed = true;
			Objects.Remove (go);
			go.transform.SetParent (null);
			foreach (Transform child in go.transform.children.ToArray ()) {
				DestroyTree (child.gameObject);
			}
		}

		/// <summary>
		/// Copies the object and its children ("(Clone)" after the root's name) into the scene. Fields
		/// are copied but for [NonSerialized] ones; a reference into the copied tree points at the copy,
		/// and a list is a new list.
		/// </summary>
		internal static GameObject Clone (GameObject original) {
			Dictionary<Object, Object> copies = new Dictionary<Object, Object> (ReferenceEqualityComparer.Instance);
			GameObject root = CloneTree (original, null, copies);
			root.name = original.name + "(Clone)";
			foreach (KeyValuePair<Object, Object> pair in copies.ToArray ()) {
				if (pair.Key is Component) {
					for (Type t = pair.Key.GetType (); t != typeof (Component); t = t.BaseType) {
						foreach (FieldInfo field in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
							if (!field.IsDefined (typeof (NonSerializedAttribute))) {
								field.SetValue (pair.Value, CopyOf (field.GetValue (pair.Key), copies));
							}
						}
					}
				}
			}
			foreach (Object copy in copies.Values) {
				Awake (copy as MonoBehaviour);
			}
			return root;
		}

		static GameObject CloneTree (GameObject original, GameObject parent, Dictionary<Object, Object> copies) {
			GameObject copy = new GameObject (original.name) { tag = original.tag };
			copy.SetActive (original.activeSelf);
			copy.transform.SetParent (parent ? parent.transform : null);
			copies [original] = copy;
			copies [original.transform] = copy.transform;
			foreach (Component component in original.components.Where (c => !(c is Transform))) {
				Component clone = (Component)Activator.CreateInstance (component.GetType ());
				copy.Attach (clone);
				copies [component] = clone;
			}
			foreach (Transform child in original.transform.children) {
				CloneTree (child.gameObject, copy, copies);
			}
			return copy;
		}

		static object CopyOf (object value, Dictionary<Object, Object> copies) {
			if (value is Object obj && copies.TryGetValue (obj, out Object copy)) {
				return copy;
			}
			if (value is IList list && value.GetType ().IsGenericType) {
				IList newList = (IList)Activator.CreateInstance (value.GetType ());
				foreach (object item in list) {
					newList.Add (CopyOf (item, copies));
				}
				return newList;
			}
			return value;
		}
	}
}
