// Stand-in for the Unity engine (see README): objects, components and the transform tree.
// A destroyed object compares equal to null, as in the engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public class Object {
		[NonSerialized] internal bool destroyed;
		public virtual string name { get; set; }

		internal virtual bool IsGone { get { return destroyed; } }

		public static bool operator == (Object a, Object b) {
			bool aNull = ReferenceEquals (a, null) || a.IsGone;
			bool bNull = ReferenceEquals (b, null) || b.IsGone;
			return aNull || bNull ? aNull && bNull : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return o != null; }
		public override bool Equals (object other) { return (other == null || other is Object) && this == (Object)other; }
		public override int GetHashCode () { return base.GetHashCode (); }

		/// <summary>Copies a GameObject and its children into the scene.</summary>
		public static Object Instantiate (Object original) { return Engine.Clone ((GameObject)original); }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void Destroy (Object obj) { Engine.Destroy (obj); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component> ();
		[NonSerialized] internal bool isPrefab;
		bool active = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject () : this ("New Game Object") { }

		public GameObject (string name) {
			this.name = name;
			transform = new Transform ();
			Attach (transform);
			Engine.Join (this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag, so scripts get no OnEnable or OnDisable, unlike Unity, which sends
		/// them when activity changes.
		/// </summary>
		public void SetActive (bool value) { active = value; }

		internal void Attach (Component component) {
			component.gameObject = this;
			components.Add (component);
		}

		public T AddComponent<T> () where T : Component, new() {
			T component = new T ();
			Attach (component);
			Engine.Awake (component as MonoBehaviour);
			return component;
		}

		public T GetComponent<T> () {
			foreach (Component component in components) {
				if (component is T found && !component.destroyed) {
					return found;
				}
			}
			return default (T);
		}

		/// <summary>
		/// Inactive children are searched too in this stub, while Unity's GetComponentInChildren
		/// without arguments skips inactive objects.
		/// </summary>
		public T GetComponentInChildren<T> () {
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++) {
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			}
			return found;
		}

		/// <summary>Calls the named method, with value when it takes one, on each script here.</summary>
		public void SendMessage (string methodName, object value = null) {
			foreach (Component component in components.ToArray ()) {
				Engine.Call (component as MonoBehaviour, methodName, value);
			}
		}

		public static GameObject Find (string name) {
			return Engine.Objects.Find (go => go.name == name && go.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		internal override bool IsGone { get { return destroyed || gameObject.destroyed; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
		public T GetComponentInChildren<T> () { return gameObject.GetComponentInChildren<T> (); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken, started;

		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine (this, routine); }

		public void StopCoroutine (Coroutine routine) {
			if (routine != null) {
				routine.done = true;
			}
		}
	}

	/// <summary>Position, turn about z and scale, each relative to the parent.</summary>
	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		[NonSerialized] Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform> ();

		public Vector3 position {
			get { return parentTransform ? parentTransform.TransformPoint (localPosition) : localPosition; }
			set { localPosition = parentTransform ? parentTransform.InverseTransformPoint (value) : value; }
		}

		public Quaternion rotation {
			get { return Quaternion.Euler (0, 0, localRotation.z + (parentTransform ? parentTransform.rotation.z : 0)); }
			set { localRotation = Quaternion.Euler (0, 0, value.z - (parentTransform ? parentTransform.rotation.z : 0)); }
		}

		/// <summary>Setting it keeps the world position and turn.</summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				SetParent (value);
				position = worldPosition;
				rotation = worldRotation;
			}
		}

		internal void SetParent (Transform value) {
			if (parentTransform) {
				parentTransform.children.Remove (this);
			}
			parentTransform = value;
			if (value) {
				value.children.Add (this);
			}
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild (int index) { return children [index]; }

		public Vector3 TransformPoint (Vector3 point) {
			Vector3 scaled = new Vector3 (point.x * localScale.x, point.y * localScale.y, point.z * localScale.z);
			Vector3 local = localRotation.Rotate (scaled) + localPosition;
			return parentTransform ? parentTransform.TransformPoint (local) : local;
		}

		internal Vector3 InverseTransformPoint (Vector3 point) {
			Vector3 local = parentTransform ? parentTransform.InverseTransformPoint (point) : point;
			local = Quaternion.Euler (0, 0, -localRotation.z).Rotate (local - localPosition);
			return new Vector3 (Divide (local.x, localScale.x), Divide (local.y, localScale.y), Divide (local.z, localScale.z));
		}

		static float Divide (float value, float scale) { return scale == 0 ? 0 : value / scale; }

		/// <summary>Turns the transform by angle degrees about an axis through point.</summary>
		public void RotateAround (Vector3 point, Vector3 axis, float angle) {
			// Only the sign of axis.z is read, so the turn is always about z, unlike Unity, which
			// turns about the full axis.
			Quaternion turn = Quaternion.Euler (0, 0, axis.z < 0 ? -angle : angle);
			position = turn.Rotate (position - point) + point;
			rotation = Quaternion.Euler (0, 0, rotation.z + turn.z);
		}
	}
}
