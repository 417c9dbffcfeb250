/*
 * Drives a ground runner enemy that walks, turns or jumps at random on marked spots and dies to
 * hero bullets. Grounding is tracked by listGround: landings add to it, Jump clears it, and
 * isGround is true while it holds anything. FixedUpdate moves the runner only while grounded. It
 * picks a random action once the runner is grounded after touching a JumpOrRotate trigger, and it
 * mirrors the sprite by horizontal velocity.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RunScript : MonoBehaviour {

	public bool isMoveRight = true;

	public float jumpPower1 = 2;
	public float jumpPower2 = 3;

	private bool isDie;

	public List<GameObject>listGround;

	private bool isRandomNext;

	private Rigidbody2D rigid2D;

	public float speed;

	// Use this for initialization
	void Start () {
		listGround = new List<GameObject> ();
		rigid2D = GetComponent<Rigidbody2D>();
	}

	float timeCountGround;
	Vector3 oldPosition;

	void FixedUpdate () {
		if (Common.OutScreen (this.transform.position)) {
			Destroy(this.gameObject);
		}
		if (isDie) {
			return;
		}

		if (isGround && isRandomNext) {
			isRandomNext = false;
			RandomNext();
		} else {
			Move();
		}

		this.transform.localScale = new Vector3(rigid2D.velocity.x < 0 ? -1 : 1, 1, 1);

		//碰撞失败，自杀
		if (!isGround) {
			if(this.oldPosition != this.transform.position)
			{
				oldPosition = this.transform.position;
				timeCountGround = 0;
			}else{

				timeCountGround += Time.deltaTime;
				// When the runner is airborne and has not moved for over 0.2 s, a null entry is
				// added. This makes isGround true, so Move can push the runner again.
				if(timeCountGround > 0.2 && oldPosition == this.transform.position)
				{
					this.listGround.Add(null);
					Move();
				}
			}
		}
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (coll.gameObject.tag == "JumpOrRotate") {
			isRandomNext = true;
		}
		if (coll.gameObject.tag == "HeroBullet") {
			HeroInfo.Score += 100;
			StartCoroutine(Die(0.2f));
		}
		if (!HeroInfo.IsReadly || HeroInfo.IsDie) {
			return;
		}
		if (coll.gameObject.name == "HeroCheck") {
			coll.gameObject.GetComponent<HeroCheckScript>().Die(false);
		}
	}
	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Ground" || coll.gameObject.tag == "GroundMoveDown" || coll.gameObject.tag == "WaterGround") {
			// Only landings while falling or resting count, so touching ground while rising
			// doesn't end a jump.
			if(this.rigid2D.velocity.y <= 0.001f)
			{
				listGround.Add(coll.gameObject);
			
				this.GetComponent<Animator>().SetTrigger("run");
				this.rigid2D.velocity = new Vector2(0,0);



				// Landing on water ground spawns a splash 0.3 above that ground's position and
				// removes the runner.
				if(coll.gameObject.tag == "WaterGround")
				{
					GameObject perfab = Resources.Load<GameObject>("Prefab/WaterAnimation");
					GameObject waterObject = Instantiate(perfab) as GameObject;
					Vector3 pos = this.transform.position;
					pos.y = coll.gameObject.transform.position.y+0.3f;
					waterObject.transform.position = pos;

					Destroy(this.gameObject);
				}
			}
		}
	}

	void RandomNext()
	{
	
		// The float range is 1 to 5. Below 2 (a quarter of draws) the runner turns and walks, from
		// 2 to 4 (half) it does the low jump, and the rest do the high jump.
		float seed = Random.Range (1f, 5f);
		if (seed < 2) {
			this.isMoveRight = !this.isMoveRight;
			Move();
		} else if (seed < 4) {
			Jump(true);
		} else {
			Jump(false);
		}
	}

	void Move()
	{
		if (isGround) {
			rigid2D.velocity = new Vector2(this.isMoveRight ? speed : -speed,this.rigid2D.velocity.y);
		}
	}
	//true or false 是跳低跳高
	void Jump(bool jump1)
	{
		// Clearing makes isGround false, so Move does nothing until the next landing.
		this.listGround.Clear ();


		this.GetComponent<Animator>().SetTrigger("jump");
		Vector2 velocity = this.rigid2D.velocity;
		velocity.y = jump1 ? this.jumpPower1:this.jumpPower2;
		velocity.x = this.isMoveRight ? speed : -speed;
		this.rigid2D.velocity = velocity;
	}




	IEnumerator Die(float delay)
	{
		isDie = true;
		this.GetComponent<Animator> ().SetTrigger ("die");
		// Pops up and back against the facing, so facing right gives (-1, 4). The collider is
		// removed so no more hits or kills land.
		Vector2 velocity = new Vector2 (this.transform.localScale.x > 0 ? -1:1, 4);
		this.GetComponent<Rigidbody2D> ().velocity = velocity;
		Destroy (this.GetComponent<BoxCollider2D> ());
		yield return new WaitForSeconds (delay);
		GameObject prefab = Resources.Load<GameObject> ("Prefab/Explosive");
		GameObject go = Instantiate (prefab) as GameObject;
		go.transform.position = this.transform.position;
		Destroy (this.gameObject);
	}

	bool isGround
	{
		get{
			return listGround.Count > 0;
		}
	}
}
