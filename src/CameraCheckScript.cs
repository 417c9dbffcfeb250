using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// On the main camera, whose trigger box is the view: follows the hero rightwards, keeps the
/// grounds in view and wakes the enemies that come into view.
/// </summary>
public class CameraCheckScript : MonoBehaviour {
	public Transform heroTransform;
	public float endX;

	public List<GameObject> groundActives = new List<GameObject> ();
	private List<EnemyScript> enemyActives = new List<EnemyScript> ();

	void FixedUpdate () {
		Vector3 pos = transform.position;
		// Never left, never past endX.
		if (heroTransform.position.x > pos.x) {
			pos.x = Mathf.Min (heroTransform.position.x, endX);
			transform.position = pos;
		}
		if (pos.x >= endX) {
			Common.IsBoss = true;
		}
	}

	void OnTriggerEnter2D (Collider2D coll) {
		if (IsGround (coll.gameObject) && !groundActives.Contains (coll.gameObject)) {
			groundActives.Add (coll.gameObject);
		}
		EnemyScript enemy = coll.GetComponent<EnemyScript> ();
		if (enemy && !enemyActives.Contains (enemy)) {
			enemyActives.Add (enemy);
			enemy.Active ();
		}
		SpinerScript spiner = coll.GetComponent<SpinerScript> ();
		if (spiner) {
			spiner.isActive = true;
		}
	}

	void OnTriggerExit2D (Collider2D coll) {
		groundActives.Remove (coll.gameObject);
	}

	bool IsGround (GameObject go) {
		return go.tag == "Ground" || go.tag == "GroundMoveDown" || go.tag == "WaterGround";
	}

	/// <summary>
	/// Where the hero drops back in.
	/// </summary>
	public float PositionReborn () {
		return transform.position.x - Common.ScreenSize.x / 2;
	}
}
