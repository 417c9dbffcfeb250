using UnityEngine;

/// <summary>
/// Flies at the velocity StartFly gives; takes a life when it touches the hero, then goes.
/// </summary>
public class EnemyBulletScript : MonoBehaviour {
	private Rigidbody2D rigid2D;

	void FixedUpdate () {
		Vector2 screenSize = Common.ScreenSize;
		Vector2 mapPosition = transform.position;
		Vector2 cameraPosition = Camera.main.transform.position;
		if (Mathf.Abs (mapPosition.x - cameraPosition.x) > screenSize.x || Mathf.Abs (mapPosition.y - cameraPosition.y) > screenSize.y) {
			Destroy (gameObject);
		}
	}

	public void StartFly (Vector2 speed) {
		// Called right after Instantiate, before Start.
		rigid2D = GetComponent<Rigidbody2D> ();
		rigid2D.velocity = speed;
	}

	void OnTriggerEnter2D (Collider2D coll) {
		if (coll.gameObject.name == "HeroCheck" && HeroInfo.IsReadly && !HeroInfo.IsDie) {
			coll.GetComponent<HeroCheckScript> ().Die (false);
			Destroy (gameObject);
		}
	}
}
