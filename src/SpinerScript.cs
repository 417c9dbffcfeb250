/*
 * A turret enemy that either pops between a hidden and a shown position or stands and fires bursts
 * at the hero in eight aim directions. Start sets up the muzzle offsets and, in hide mode, the
 * ChangeState loop. FixedUpdate either snaps to the current hide or show position or counts toward
 * the next shot. Aiming goes IndexAngle, Animation, Fire, BeginBullet, and in hide mode HideFire
 * fires once each time the turret shows. It does nothing until isActive is true, or while the hero
 * isn't ready or is dead.
 */
using UnityEngine;
using System.Collections;

public class SpinerScript : MonoBehaviour
{

	public bool isHide;
	public bool canRotate;

	private bool isDie;

	[System.NonSerialized]
	public bool isMoveHide = true;
	public Vector3 positionHide;
	public Vector3 positionShow;

	[System.NonSerialized]
	public bool isActive;

	public Transform heroTransform;

	Animator animator;

	float timeCountShot;
	float timeShotDelay = 0.5f;
	int numberBulletCount;
	public float timeResetShot = 2;
	public int numberBullet = 3;

	/// <summary>
	/// Muzzle offsets in local space, indexed by Fire. A child object placed at one of them gives
	/// the world spawn point, and it follows the localScale flip.
	/// </summary>
	Vector2[] gunPositions;
	GameObject gunPositionGO;

	
	// Use this for initialization
	void Start ()
	{
		animator = this.GetComponent<Animator> ();
		if (isHide) {
			animator.SetTrigger ("hide");
			this.transform.position = positionHide;
			StartCoroutine (ChangeState (3));
		}

		// After 2 s the body becomes kinematic, so forces and gravity no longer move it.
		StartCoroutine (ChangeToNonMove (2));

		gunPositions = new Vector2[5];
		gunPositions [0] = new Vector2 (-0.065f, 0.672f);
		gunPositions [1] = new Vector2 (0.466f, 0.573f);
		gunPositions [2] = new Vector2 (0.573f, 0.05f);
		gunPositions [3] = new Vector2 (0.466f, -0.513f);
		gunPositions [4] = new Vector2 (0.063f, -0.6f);

		gunPositionGO = new GameObject ();
		gunPositionGO.transform.parent = this.transform;
	
	}
	
	void FixedUpdate ()
	{
		if (transform.position.y < -2.3 * Common.ScreenSize.y) {
			Destroy (this.gameObject);
		}

		if (!HeroInfo.IsReadly || HeroInfo.IsDie) {
			return;
		}
		if (isDie) {
			return;
		}
		if (!isActive) {
			return;
		}
		if (isHide) {
			Vector3 v = this.transform.position;
			
			if (isMoveHide) {
				v = positionHide;
			} else {
				v = positionShow;
			}
			v.z = this.transform.position.z;
			this.transform.position = v;

		} else {
			timeCountShot += Time.deltaTime;
			// Shots come at least 0.5 s apart, up to numberBullet. Each shot zeroes the timer, so
			// the reset needs timeResetShot without a shot. With 3 shots and 2 s, the next burst
			// starts 2.5 s after the third shot.
			if (timeCountShot >= timeShotDelay && numberBulletCount < numberBullet) {
				numberBulletCount ++;
				timeCountShot = 0;
				Vector3 direction = heroTransform.position - this.transform.position;  
				// Adding 180 puts the angle in 0 to 360, with 0 pointing left. A hero straight
				// above gives 90 + 180 = 270.
				float angleDegrees = Mathf.Atan2(direction.y , direction.x) * Mathf.Rad2Deg + 180;  
				int index = IndexAngle(angleDegrees);
				Animation(index);
			}
			if (timeCountShot > timeResetShot) {
				numberBulletCount = 0;
				timeCountShot = 0;
			}

		}

	}

	IEnumerator ChangeToNonMove(float delay)
	{
		yield return new WaitForSeconds (delay);
		this.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Kinematic;
	}
	
	int IndexAngle(float angle)
	{
		int num = 8;
		float delta = 360 / num;
		for (int i = 1; i < num; i++) {
			// Sector i covers i × 45 ± 22.5 with open ends; anything else, including exact borders
			// such as 22.5, gives 0. For 270 the match is i = 6, giving up_1 and a fire angle of
			// 270.
			if (angle > i * delta - delta / 2 && angle < i * delta + delta / 2) {
				return i;
			}
		}
		return 0;
	}
	
	void Animation(int index)
	{
		string trigger = string.Empty;
		if (index == 0) {
			trigger = "normal";
		}
		if (index == 1) {
			trigger = "down_2";
		}
		if (index == 2) {
			trigger = "down_1";
		}
		if (index == 3) {
			trigger = "down_2";
		}
		if (index == 4) {
			trigger = "normal";
		}
		if (index == 5) {
			trigger = "up_2";
		}
		if (index == 6) {
			trigger = "up_1";
		}
		if (index == 7) {
			trigger = "up_2";
		}
		float angle = index * 45;
		animator.SetTrigger (trigger);
		Fire (angle);
	}

	void Fire(float angle)
	{
		float scaleX = this.transform.position.x > heroTransform.position.x ? -1 : 1;
		this.transform.localScale = new Vector3 (scaleX, 1, 1);

		// Picks the muzzle by angle: 270 (up) uses offset 0, 90 (down) offset 4, and 0 or 180
		// offset 2.
		int num = 2;
		if (angle == 90) {
			num = 4;
		}
		if (angle == 270) {
			num = 0;
		}
		if (angle == 45 || angle == 135) {
			num = 3;
		}
		if (angle == 225 || angle == 315) {
			num = 1;
		}

		gunPositionGO.transform.localPosition = gunPositions [num];

		GameObject prefab = Resources.Load<GameObject> ("Prefab/EnemyBulletN");
		Vector2 normalSpeed = new Vector2 (-3, 0);
		BeginBullet (prefab, Common.RotateDegrees (normalSpeed,angle),angle);
	}

	void BeginBullet(GameObject bulletClone, Vector2 speed, float angle = 0)
	{
		GameObject go = Instantiate (bulletClone) as GameObject;
		Vector3 pos = gunPositionGO.transform.position;
		pos.z = -3.5f;
		go.transform.position = pos;
		EnemyBulletScript ebs = go.GetComponent<EnemyBulletScript> ();

		go.transform.localRotation = Quaternion.Euler(new Vector3(1, 1, angle+180));

		if (ebs) {
			ebs.StartFly (speed);
		} else {
			// A prefab without EnemyBulletScript is a group, and each child's HeroBulletScript
			// gets the same speed.
			for (int i = 0; i < go.transform.childCount; i++) {
				go.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
			}
		}
	}


	IEnumerator ChangeState(float delay)
	{
		yield return new WaitForSeconds (delay);
		// Starting from hidden, the first call shows the turret. While active it stays shown 3 s
		// and hidden 2 s; while inactive both phases last 3 s.
		isMoveHide = !isMoveHide;
		float delay1 = 3;
		if (isActive) {
			if (isMoveHide) {
				animator.SetTrigger ("hide");
				delay1 = 2;
			} else {
				animator.SetTrigger ("show");
				StartCoroutine(HideFire(0.4f));
			}
		}
		StartCoroutine (ChangeState (delay1));
	}

	IEnumerator HideFire(float delay)
	{
		yield return new WaitForSeconds (delay);
		if (canRotate) {
			Vector3 direction = heroTransform.position - this.transform.position;  
			float angleDegrees = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg + 180;  
			int index = IndexAngle (angleDegrees);
			Animation (index);
		} else {
			// Without canRotate it fires only sideways: 0 when the hero is to the left, 180 when
			// to the right.
			float angle =  heroTransform.position.x < this.transform.position.x ? 0 : 180;
			Fire (angle);
		}
	}

	IEnumerator Die(float delay)
	{
		isDie = true;
		Vector2 velocity = new Vector2 (this.transform.localScale.x > 0 ? -1:1, 4);
		this.GetComponent<Rigidbody2D> ().velocity = velocity;
		Destroy (this.GetComponent<BoxCollider2D> ());
		yield return new WaitForSeconds (delay);
		GameObject prefab = Resources.Load<GameObject> ("Prefab/Explosive");
		GameObject go = Instantiate (prefab) as GameObject;
		go.transform.position = this.transform.position;
		Destroy (this.gameObject);
	}

	public void Die() {
		StartCoroutine (Die (0.2f));
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// While hidden it can neither be hit nor hurt the hero.
		if (isHide && isMoveHide) {
			return ;
		}
		if (coll.gameObject.tag == "HeroBullet") {
			HeroInfo.Score += 500;
			StartCoroutine(Die(0.2f));
		}
		if (!HeroInfo.IsReadly || HeroInfo.IsDie) {
			return;
		}
		if (coll.gameObject.name == "HeroCheck") {
			coll.gameObject.GetComponent<HeroCheckScript>().Die(false);
		}
	}
}
