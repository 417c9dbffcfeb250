using UnityEngine;

/// <summary>
/// The flying power-up carrier: flies right with a small up-and-down wave until a hero bullet hits
/// its child trigger "PowerUpFly".
/// </summary>
public class PowerUpFlyScript : MonoBehaviour {
	public HeroBulletType bulletType;
	public float speed = 1.5f;

	float startY;
	float timeCount;

	void Start () {
		startY = transform.position.y;
	}

	void FixedUpdate () {
		if (Common.OutScreen (transform.position)) {
			Destroy (gameObject);
		}
		timeCount += Time.deltaTime;
		Vector3 pos = transform.position;
		pos.x += speed * Time.deltaTime;
		pos.y = startY + 0.3f * Mathf.Sin (timeCount * 4);
		transform.position = pos;
	}

	public Vector3 Position () {
		return transform.position;
	}
}
