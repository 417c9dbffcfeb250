// Stand-in for the Unity engine (see README): the physics step. Bodies move by their velocity,
// dynamic ones under gravity; colliders are the boxes round their corners. A pair (with a
// Rigidbody2D on one side, never two of one hierarchy) that starts to overlap gets the enter
// messages, and a trigger pair the exit ones when it stops. The one thing resolved is a landing: a
// dynamic body falling into a solid collider without a body, its bottom within that box's top
// half, is set on top of it; a body rising through such a collider meets it only by landing.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	static class Physics {
		const float Gravity = -9.81f, Touch = 0.001f;

		struct Box {
			public float minX, minY, maxX, maxY;
			public bool Overlaps (Box o) {
				return minX < o.maxX + Touch && o.minX < maxX + Touch && minY < o.maxY + Touch && o.minY < maxY + Touch;
			}
		}

		internal class Contact {
			public Collider2D a, b;
			public bool trigger, seen;
		}

		static Collider2D[] colliders;
		static Rigidbody2D[] bodies;
		static Box[] boxes;

		internal static readonly Dictionary<(Collider2D, Collider2D), Contact> contacts =
			new Dictionary<(Collider2D, Collider2D), Contact> (new PairComparer ());

		class PairComparer : IEqualityComparer<(Collider2D, Collider2D)> {
			public bool Equals ((Collider2D, Collider2D) x, (Collider2D, Collider2D) y) {
				return ReferenceEquals (x.Item1, y.Item1) && ReferenceEquals (x.Item2, y.Item2);
			}
			public int GetHashCode ((Collider2D, Collider2D) pair) {
				return System.HashCode.Combine (System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (pair.Item1),
					System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode (pair.Item2));
			}
		}

		static Box BoxOf (Collider2D collider) {
			Box box = new Box { minX = float.MaxValue, minY = float.MaxValue, maxX = float.MinValue, maxY = float.MinValue };
			foreach (Vector2 corner in collider.Corners ()) {
				Vector3 p = collider.transform.TransformPoint (corner);
				box.minX = Math.Min (box.minX, p.x);
				box.minY = Math.Min (box.minY, p.y);
				box.maxX = Math.Max (box.maxX, p.x);
				box.maxY = Math.Max (box.maxY, p.y);
			}
			return box;
		}

		static Rigidbody2D BodyOf (Collider2D collider) {
			for (Transform t = collider.transform; t; t = t.parent) {
				Rigidbody2D body = t.GetComponent<Rigidbody2D> ();
				if (body) {
					return body;
				}
			}
			return null;
		}

		static Transform Root (Transform t) { return t.parent ? Root (t.parent) : t; }

		static bool Dynamic (Rigidbody2D body) { return body && body.bodyType == RigidbodyType2D.Dynamic; }

		internal static void Step (float dt) {
			foreach (Rigidbody2D body in Engine.Objects.Where (go => go.activeInHierarchy).Select (go => go.GetComponent<Rigidbody2D> ()).Where (b => b).ToArray ()) {
				if (Dynamic (body)) {
					body.velocity.y += Gravity * body.gravityScale * dt;
				}
				if (body.velocity.x != 0 || body.velocity.y != 0) {
					body.transform.position += (Vector3)(body.velocity * dt);
				}
			}

			colliders = Engine.Objects.Where (go => go.activeInHierarchy)
				.SelectMany (go => go.components.OfType<Collider2D> ()).Where (c => c.enabled).ToArray ();
			bodies = colliders.Select (BodyOf).ToArray ();
			boxes = colliders.Select (BoxOf).ToArray ();
			Transform[] roots = colliders.Select (c => Root (c.transform)).ToArray ();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					if ((bodies [i] || bodies [j]) && roots [i] != roots [j] && boxes [i].Overlaps (boxes [j])) {
						Meet (i, j);
					}
				}
			}

			foreach (KeyValuePair<(Collider2D, Collider2D), Contact> pair in contacts.ToArray ()) {
				Contact contact = pair.Value;
				if (!contact.seen) {
					contacts.Remove (pair.Key);
					if (contact.trigger) {
						Send (contact.a, contact.b, "OnTriggerExit2D");
						Send (contact.b, contact.a, "OnTriggerExit2D");
					}
				}
				contact.seen = false;
			}
		}

		static void Meet (int i, int j) {
			Collider2D a = colliders [i], b = colliders [j];
			bool trigger = a.isTrigger || b.isTrigger;
			if (!trigger && (!bodies [i] || !bodies [j])) {
				// A solid collider without a body: a dynamic body meets it only by landing on it.
				int mover = bodies [i] ? i : j, solid = i + j - mover;
				if (Dynamic (bodies [mover]) && !Land (mover, boxes [solid])) {
					return;
				}
			}
			if (contacts.TryGetValue ((a, b), out Contact known)) {
				known.seen = true;
				return;
			}
			contacts [(a, b)] = new Contact { a = a, b = b, trigger = trigger, seen = true };
			string message = trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D";
			Send (a, b, message);
			Send (b, a, message);
		}

		static bool Land (int mover, Box ground) {
			Rigidbody2D body = bodies [mover];
			float bottom = boxes [mover].minY;
			if (body.velocity.y > 0 || bottom < ground.maxY - (ground.maxY - ground.minY) / 2) {
				return false;
			}
			body.transform.position += new Vector3 (0, ground.maxY - bottom, 0);
			body.velocity.y = 0;
			boxes [mover] = BoxOf (colliders [mover]);
			return true;
		}

		static void Send (Collider2D to, Collider2D other, string message) {
			if (to && to.gameObject.activeInHierarchy) {
				object argument = message == "OnCollisionEnter2D" ? new Collision2D { gameObject = other.gameObject } : (object)other;
				Engine.Send (to.gameObject, message, argument);
			}
		}
	}
}
