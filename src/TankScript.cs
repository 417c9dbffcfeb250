/*
 * Two tank enemies that turn a gun toward the hero in 30-degree steps and fire bursts of
 * numberBullet enemy bullets. Tank1Script wakes through Active, which opens both doors, shows the
 * gun after 0.8 s and starts aiming after another 0.8 s; its Die leaves a wreck sprite in place.
 * Tank2Script fires only while the snapped aim points left within 30 degrees and spawns bullets at
 * gunPosition. Its Die removes the whole object.
 */
using UnityEngine;
using System.Collections;

public class Tank1Script : EnemyScript
{
	public GameObject gunGO;
	public GameObject leftDoorGO;
	public GameObject rightDoorGO;

	public Transform heroTransform;

	float timeCountShot;
	float timeShotDelay = 0.5f;
	int numberBulletCount;
	public float timeResetShot = 2;
	public int numberBullet = 3;
	float rotateSpeed = 90;
	// Use this for initialization
	void Start ()
	{
	
	}
	
	void FixedUpdate ()
	{
		if (isActive) {
			Vector3 direction = heroTransform.position - this.transform.position;  
			float angleDegrees = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 180;  
			angleDegrees = AroundAngle(angleDegrees);
			float step = rotateSpeed * Time.deltaTime;
			// The gun turns at most 90 degrees per second toward the snapped angle, while Fire
			// uses the snapped angle directly.
			gunGO.transform.rotation = Quaternion.RotateTowards (gunGO.transform.rotation, Quaternion.Euler (0, 0, angleDegrees), step);
			timeCountShot += Time.deltaTime;
			// The reset is tried only when no shot fires, so after a burst the timer must pass
			// timeResetShot before the next burst can begin.
			if (timeCountShot > timeShotDelay && numberBulletCount < numberBullet) {
				timeCountShot = 0;
				numberBulletCount ++;
				Fire (angleDegrees);
			}else if(timeCountShot > timeResetShot)
			{
				numberBulletCount = 0;
				timeCountShot = 0;
			}
		}
	}
	public override void Active ()
	{
		leftDoorGO.GetComponent<Animator>().SetTrigger("open");
		rightDoorGO.GetComponent<Animator>().SetTrigger("open");

		StartCoroutine (GunOpen ());
	}

	IEnumerator GunOpen()
	{
		yield return new WaitForSeconds (0.8f);
		gunGO.SetActive (true);
		yield return new WaitForSeconds (0.8f);
		isActive = true;
	}

	float AroundAngle(float angle)
	{

		int num = 12;
		float delta = 360 / num;
		// Sector i covers i × 30 ± 15 with open ends and returns i × 30; anything else gives 0.
		// For a hero left and a bit up, direction (-1, 0.5), atan2 is about 153.4, plus 180 gives
		// 333.4, which snaps to 330.
		for (int i = 1; i < num; i++) {
			if (angle > i * delta - delta / 2 && angle < i * delta + delta / 2) {
				return i * delta;
			}
		}
		return 0;

	}

	void Fire(float angle)
	{
		gunGO.GetComponent<Animator> ().SetTrigger ("gun");
		GameObject prefab = Resources.Load<GameObject> ("Prefab/EnemyBulletN");
		Vector2 normalSpeed = new Vector2 (-3, 0);
		BeginBullet (prefab, Common.RotateDegrees (normalSpeed,angle),angle);
	}

	void BeginBullet(GameObject bulletClone, Vector2 speed, float angle = 0)
	{
		GameObject go = Instantiate (bulletClone) as GameObject;
		Vector3 pos = this.transform.position;
		pos.z = -3.5f;
		go.transform.position = pos;
		EnemyBulletScript ebs = go.GetComponent<EnemyBulletScript> ();

		go.transform.localRotation = Quaternion.Euler(new Vector3(1, 1, angle+180));

		// Without EnemyBulletScript the prefab is a group, and every child's HeroBulletScript gets
		// the speed.
		if (ebs) {
			ebs.StartFly (speed);
		} else {
			for (int i = 0; i < go.transform.childCount; i++) {
				go.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
			}
		}
	}

	public override void Die (){
		HeroInfo.Score += 300;
		// Stops the gun's animation, levels the gun and shows the wreck sprite. Destroy(this)
		// removes only this component, so the tank object stays.
		gunGO.GetComponent<Animator> ().enabled = false;
		gunGO.transform.localRotation = Quaternion.Euler(new Vector3(0, 0,0 ));
		gunGO.GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> (@"Image/Tank_1/tank_destroy");
		Destroy (this);
	}
}







public class Tank2Script : EnemyScript
{
	public GameObject gunGO;
	public GameObject gunShotGO;
	public Transform gunPosition;
	
	public Transform heroTransform;
	
	float timeCountShot;
	float timeShotDelay = 0.5f;
	int numberBulletCount;
	public float timeResetShot = 2;
	public int numberBullet = 3;
	float rotateSpeed = 90;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	void FixedUpdate ()
	{
		if (!isActive) {
			return ;
		}
		if (isActive) {
			Vector3 direction = heroTransform.position - this.transform.position;  
			float angleDegrees = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 180;  
			angleDegrees = AroundAngle(angleDegrees);
			timeCountShot += Time.deltaTime;
			// The snapped values that pass are 0, 30 and 330. A hero straight to the right gives
			// 180, so the gun holds still and no shot fires, though the timer keeps running.
			if (angleDegrees < 45 || angleDegrees > 315) {
				float step = rotateSpeed * Time.deltaTime;
				gunGO.transform.rotation = Quaternion.RotateTowards (gunGO.transform.rotation, Quaternion.Euler (0, 0, angleDegrees), step);
			
				if (timeCountShot > timeShotDelay && numberBulletCount < numberBullet) {
					timeCountShot = 0;
					numberBulletCount ++;
					Fire (angleDegrees);
				}else if(timeCountShot > timeResetShot)
				{
					numberBulletCount = 0;
					timeCountShot = 0;
				}
			}
		}
	}
	float AroundAngle(float angle)
	{
		
		int num = 12;
		float delta = 360 / num;
		for (int i = 1; i < num; i++) {
			if (angle > i * delta - delta / 2 && angle < i * delta + delta / 2) {
				return i * delta;
			}
		}
		return 0;
		
	}
	
	void Fire(float angle)
	{
		gunShotGO.GetComponent<Animator> ().SetTrigger ("gun");
		GameObject prefab = Resources.Load<GameObject> ("Prefab/EnemyBulletN");
		Vector2 normalSpeed = new Vector2 (-3, 0);
		BeginBullet (prefab, Common.RotateDegrees (normalSpeed,angle),angle);
	}
	
	void BeginBullet(GameObject bulletClone, Vector2 speed, float angle = 0)
	{
		GameObject go = Instantiate (bulletClone) as GameObject;
		// Bullets start at gunPosition rather than at the tank's own position as in Tank1Script.
		Vector3 pos = gunPosition.position;
		pos.z = -3.5f;
		go.transform.position = pos;
		EnemyBulletScript ebs = go.GetComponent<EnemyBulletScript> ();
		
		go.transform.localRotation = Quaternion.Euler(new Vector3(1, 1, angle+180));
		
		if (ebs) {
			ebs.StartFly (speed);
		} else {
			for (int i = 0; i < go.transform.childCount; i++) {
				go.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
			}
		}
	}
	
	public override void Die (){
		HeroInfo.Score += 500;
		// Removes the whole tank. HitScript calls this after the last explosion's delay.
		Destroy (this.gameObject);
	}
}
