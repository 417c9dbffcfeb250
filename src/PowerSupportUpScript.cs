using UnityEngine;

/// <summary>
/// The pickup a power-up throws: it flies up, falls and stays on the ground until the hero takes it.
/// </summary>
public class PowerSupportUpScript : MonoBehaviour {
	public HeroBulletType bulletType;

	public void BeginFly (Vector3 pos) {
		transform.position = pos;
		GetComponent<Rigidbody2D> ().velocity = new Vector2 (0, 5);
	}

	void FixedUpdate () {
		if (Common.OutScreen (transform.position)) {
			Destroy (gameObject);
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "Ground" || coll.gameObject.tag == "GroundMoveDown" || coll.gameObject.tag == "WaterGround") {
			Rigidbody2D rigid2D = GetComponent<Rigidbody2D> ();
			rigid2D.velocity = Vector2.zero;
			rigid2D.isKinematic = true;
		}
	}

	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.gameObject.name == "HeroCheck") {
			coll.GetComponent<HeroCheckScript> ().SetBulletType (bulletType);
			Destroy (gameObject);
		}
	}
}
