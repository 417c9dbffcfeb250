/*
 * Moves one hero bullet and decides what happens when it touches something. A spawner calls
 * StartFly, which fetches the Rigidbody2D and sets the velocity. Each physics step then destroys
 * the bullet once it strays out of range of the camera. On a trigger contact the bullet explodes
 * on enemies and replaces PowerUp or PowerUpFly objects with a flying support object. It also
 * calls Hit on any HitScript it touches.
 */
using UnityEngine;
public class HeroBulletScript : MonoBehaviour {
	private Rigidbody2D rigid2D;
	// Use this for initialization
	void Start () {
		
	}

	void FixedUpdate () {
		Vector2 screenSize = Common.ScreenSize;

		Vector2 mapPosition = transform.position;
		Vector2 cameraPosition = Camera.main.transform.position;
		// Out of range means more than Common.ScreenSize away from the main camera's position on
		// either axis.
		if(mapPosition.x < (cameraPosition.x - screenSize.x) || 
		   mapPosition.x > (cameraPosition.x + screenSize.x) || 
		   mapPosition.y < (cameraPosition.y - screenSize.y) || 
		   mapPosition.y > (cameraPosition.y + screenSize.y))
		{
			Destroy(this.gameObject);
		}
	}

	public void StartFly(Vector2 speed){
		rigid2D = GetComponent<Rigidbody2D>();
		rigid2D.velocity = speed;
	}

	void OnTriggerEnter2D(Collider2D coll) {
		if(coll.gameObject.tag=="Enemy"){
			// A spinner whose isMoveHide is set lets the bullet pass with no effect.
			SpinerScript spiner = coll.GetComponent<SpinerScript>();
			if(spiner && spiner.isMoveHide){
				return;
			}
			ControlHeathScript heath = coll.GetComponent<ControlHeathScript>();
			if(heath){
				heath.IncNumber(1);
			}
			BulletEx();
		}

		// Destroy is deferred to the end of the frame, so after BulletEx these checks and the
		// HitScript call below still run for the same contact.
		if(coll.gameObject.name=="PowerUp"){
			AddPowerUpSuport( coll.gameObject.transform.position, coll.GetComponent<PowerUpScript>().bulletType);
			Destroy (coll.gameObject);
		}

		if(coll.gameObject.name=="PowerUpFly" && coll.transform.parent){
			PowerUpFlyScript powerUpFly = coll.transform.parent.GetComponent<PowerUpFlyScript>();
			AddPowerUpSuport(powerUpFly.Position(), powerUpFly.bulletType);
			Destroy (powerUpFly.gameObject);
		}

		HitScript hit = coll.GetComponent<HitScript>();
		if(hit){
			hit.Hit(1);
		}
	}

	private void AddPowerUpSuport(Vector3 pos, HeroBulletType type){
		GameObject powerUpSupportPF = Resources.Load<GameObject>("Prefab/PowerUp");
		GameObject powerUpSupport = GameObject.Instantiate(powerUpSupportPF) as GameObject;

		PowerSupportUpScript powerup = powerUpSupport.GetComponent<PowerSupportUpScript>();
		powerup.bulletType = type;

		powerup.BeginFly(pos);		 
	}
	
	private void BulletEx(){
		GameObject bulletExPF = Resources.Load<GameObject>("Prefab/BulletExplosive");
		GameObject bulletEx = GameObject.Instantiate(bulletExPF) as GameObject;
		bulletEx.transform.position = transform.position;
		Destroy(this.gameObject);
	}

}
