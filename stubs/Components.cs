// Stand-in for the Unity engine (see README): the components the scripts use. Nothing is drawn
// or heard; each keeps the state that the scripts set, for the host to read.
using System;

namespace UnityEngine {
	public enum RigidbodyType2D { Dynamic, Kinematic, Static }

	/// <summary>Moved by the frame's physics step (Engine).</summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public RigidbodyType2D bodyType;
		public float gravityScale = 1;
		public bool isKinematic {
			get { return bodyType == RigidbodyType2D.Kinematic; }
			set { bodyType = value ? RigidbodyType2D.Kinematic : RigidbodyType2D.Dynamic; }
		}
	}

	public abstract class Collider2D : Behaviour {
		public bool isTrigger;
		/// <summary>The corners, in the object's own space, of the box that the collider takes.</summary>
		internal abstract Vector2[] Corners ();
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 offset;
		public Vector2 size = new Vector2 (1, 1);
		internal override Vector2[] Corners () {
			Vector2 half = size * 0.5f;
			return new [] { offset - half, offset + half, offset + new Vector2 (half.x, -half.y), offset + new Vector2 (-half.x, half.y) };
		}
	}

	public class PolygonCollider2D : Collider2D {
		public Vector2[] points = new Vector2[0];
		internal override Vector2[] Corners () { return points; }
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	public class Camera : Behaviour {
		public float orthographicSize = 5;
		public float aspect = 1;
		/// <summary>The camera of the active object tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject go = Engine.Objects.Find (o => o.tag == "MainCamera" && o.activeInHierarchy);
				return go ? go.GetComponent<Camera> () : null;
			}
		}
	}

	/// <summary>Has no controller: triggers are recorded, and only a state set by Play is current.</summary>
	public class Animator : Behaviour {
		string state = "";
		/// <summary>The last trigger set, for the host.</summary>
		public string LastTrigger { get; private set; }
		public void SetTrigger (string name) { LastTrigger = name; }
		public void Play (string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo (state); }
	}

	public struct AnimatorStateInfo {
		readonly string state;
		internal AnimatorStateInfo (string state) { this.state = state; }
		public bool IsName (string name) { return state == name; }
	}

	public class Sprite : Object { }

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool enabled = true;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;
		public bool loop;
		public void Play () { }
		public void Pause () { }
	}

	public static class AudioListener {
		public static float volume = 1;
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Color color = new Color (1, 1, 1, 1);
		public Sprite sprite;
	}

	public class Text : Behaviour {
		public string text = "";
	}
}
