/*
 * Drives the player hero. Each frame, input sets an aim direction. Physics steps move the body,
 * flip its facing, pick animations and reshape the body collider, and collisions decide grounding,
 * water and landing after death. Firing spawns bullet prefabs along the aim angle, and the M type
 * keeps refiring through a coroutine while the button is held. Die knocks the hero back and lowers
 * HeroInfo.Heath, and Reset later drops it in again above the camera with a short spell of
 * invulnerability, with IsDie, IsReadly and IsDefense gating behavior here and in HeroCheckScript.
 */
using UnityEngine;
using DigitalControls;
using System.Collections;
using System.Collections.Generic;

public class HeroScript : MonoBehaviour {
	/// <summary>
	/// Set false by a jump, a spawn or a respawn, and set true only when OnCollisionEnter2D sees a
	/// landing on a ground tag.
	/// </summary>
	private bool isGround = true;
	private bool isGameOver = false;
	private bool isReset = false;
	/// <summary>
	/// True only after landing on a GroundMoveDown surface; Jump consumes it to drop through
	/// instead of jumping.
	/// </summary>
	private bool canMoveDown = false;	
	/// <summary>
	/// Marks a drop-through in progress: it holds the idle pose and skips the airborne jump
	/// animation until the next landing clears it.
	/// </summary>
	private bool isJumpDown = false;
	private bool isFire = false;						// để bắn khi giữ ngón tay theo ý muốn
	private HeroBulletType bulletType;					// bullet (bullet type)

	public Transform gunTransform;						// gun left
	public GameObject heroCheckGO;						// body hero
	public CameraCheckScript cameraCheckScript;			// camera check
	public GameObject imperishableGO;					// hero bất tử
	public List<GameObject> listBullets;				// array bullet

	private Rigidbody2D rigid2D;						// body
	private PolygonCollider2D polyColl;					// của hero
	private BoxCollider2D boxColl;						// body

	/// <summary>
	/// Aim direction computed from the stick in Update; Node means no input.
	/// </summary>
	private Directory directory;						// hướng đầu
	private HeroTopBodyScript topBodyScript;			// top body
	private HeroBottomBodyScript bottomBodyScript;		
	private float jumpPower = 8;						// jump force

	/// <summary>
	/// Local gun offsets, indexed 0 to 4 by UpdateGunPosition.
	/// </summary>
	private Vector2[] gunPositions;						// vector 2 for hero gun

	private enum Directory{ 
		Node = 0,
		Up = 1,
		Down = 2,
		Right = 3,
		Left = 4,
		UpRight = 5,
		UpLeft = 6,
		DownRight = 7,
		DownLeft = 8,
	}

	/// <summary>
	/// Holds at most one pending M auto-fire, since BeginBullet stops and clears every entry before
	/// adding a new one.
	/// </summary>
	private List<Coroutine> listBulletMCoroutine;		// danh sách các coroutine autobullet application M stop

	// Use this for initialization
	void Start () {
		listBullets = new List<GameObject>();
		directory = Directory.Node;
		
		topBodyScript = GetComponentInChildren<HeroTopBodyScript>();
		bottomBodyScript = GetComponentInChildren<HeroBottomBodyScript>();
		rigid2D = GetComponent<Rigidbody2D>();
		polyColl = GetComponent<PolygonCollider2D>();
		boxColl = heroCheckGO.GetComponent<BoxCollider2D>();

		gunPositions = new Vector2[5];
		gunPositions[0] = new Vector2(0.0073f, 0.6546f);		// up
		gunPositions[1] = new Vector2(0.5000f, 0.5200f);		// up 2
		gunPositions[2] = new Vector2(0.5500f,-0.0510f);		// left + right
		gunPositions[3] = new Vector2(0.4847f,-0.3504f);		// low
		gunPositions[4] = new Vector2(0.8496f,-0.4714f);		// lie + low 2

		// A spawn starts invulnerable; DisableDefense turns this off 2 seconds later.
		HeroInfo.IsDefense = true;
		imperishableGO.SetActive(true);

		// The hero appears one Common.ScreenSize.y above the camera and falls in while airborne.
		// The leg sprite stays hidden until a landing shows it again.
		Vector3 pos = this.transform.position;
		pos.y = Camera.main.transform.position.y+Common.ScreenSize.y;
		this.transform.position = pos;
		this.isGround = false;
		bottomBodyScript.ShowSpriteRenderer(false);
		topBodyScript.Jump();

		StartCoroutine(DisableDefense(2f));

		listBulletMCoroutine = new List<Coroutine>();
	}


	// * Dieu khien
	// hướng
	void Update () {
		if(HeroInfo.IsDie){
			return;
		}
		if(HeroInfo.IsGameFinish){
			return;
		}
		float axisX = DigitalControls.DigitalInput.GetAxis("Horizontal");
		float axisY = DigitalControls.DigitalInput.GetAxis("Vertical");
		// Vector2.Angle is unsigned, from 0 to 180 against the right axis, so the vertical sign is
		// read from axisY. With the 25 degree band, stick (0.7, 0.7) gives 45, which is outside
		// every band, so the direction is UpRight. Stick (0, -1) gives 90, which is inside 65 to
		// 115 with axisY negative, so the direction is Down.
		float angle = Vector2.Angle(new Vector2(axisX, axisY), new Vector2(1f, 0f));
		float offsetAngle = 25f;

		// in water & down pressed
		if(bottomBodyScript.isWater && axisY < -0.5f){
			// Holding down in water submerges the hero: the upper body is hidden, the body box is
			// off and firing stops. The early return leaves the gun where it was.
			topBodyScript.GetComponent<SpriteRenderer>().enabled = false;
			boxColl.enabled = false;
			directory = Directory.Node;
			isFire = false;
			return;
		}
		// Turned back on every frame, so releasing down undoes the submerged state.
		boxColl.enabled = true;
		topBodyScript.GetComponent<SpriteRenderer>().enabled = true;
		if (Mathf.Abs(axisX) < 0.005 && Mathf.Abs(axisY) <= 0.005) {
			directory = Directory.Node;
		} else if (angle < offsetAngle) {
			directory = HeroScript.Directory.Right;
		} else if (angle > 180f - offsetAngle) {
			directory = HeroScript.Directory.Left;
		} else if (angle > 90f - offsetAngle && angle < 90f + offsetAngle) {
			if(axisY > 0){
				directory = HeroScript.Directory.Up;
			}else{
				directory = HeroScript.Directory.Down;
			}
		} else if (axisX > 0 && axisY > 0) {
			directory = HeroScript.Directory.UpRight;
		} else if (axisX > 0 && axisY < 0) {
			directory = HeroScript.Directory.DownRight;
		} else if (axisX < 0 && axisY > 0) {
			directory = HeroScript.Directory.UpLeft;
		} else if (axisX < 0 && axisY < 0) {
			directory = HeroScript.Directory.DownLeft;
		}

		UpdateGunPosition();
	}

	void FixedUpdate(){
		// After the finish, input is ignored and the hero runs right on its own.
		if(HeroInfo.IsGameFinish){
			MoveRight();
			topBodyScript.Run();
			bottomBodyScript.Run();
			return;
		}
		listBullets.Remove(null);


		if(HeroInfo.IsDie){
			float Y = transform.position.y;
			float cameraY = Camera.main.transform.position.y;
			// A dead hero respawns once it falls one screen height below the camera. isReset keeps
			// later steps from starting a second Reset until Die clears it.
			if(!isReset){
				if(Y < (cameraY - Common.ScreenSize.y)){
					// chet thi khi roi khoi camera -> reset position
					rigid2D.velocity = new Vector2(0f, 0f);
					StartCoroutine(Reset(0.5f));
				}
			}
			return;
		}
		Move();

		// Facing follows horizontal velocity, and at zero the last facing stays. BeginBullet reads
		// the facing from localScale.x.
		if(rigid2D.velocity.x>0)
		{
			transform.localScale = new Vector3(1f, 1f, 1f);
		}
		else if(rigid2D.velocity.x<0)
		{
			transform.localScale = new Vector3(-1f, 1f, 1f);
		}

		if(isJumpDown){
			topBodyScript.Ide();
			bottomBodyScript.Ide();
		}

		// In the air, Lie applies the small square box whatever its argument, because it tests
		// isGround first.
		if(!isGround){
			Lie(true);
			if(!isJumpDown){
				topBodyScript.Jump();
				topBodyScript.Rotate();
			}
		}else{
			Lie(false);
			if(directory == Directory.Node){
				topBodyScript.Ide();
				bottomBodyScript.Ide();
			}
			if(directory == Directory.Right){
				topBodyScript.Run();
				bottomBodyScript.Run();
			}
			if(directory == Directory.Left){
				topBodyScript.Run();
				bottomBodyScript.Run();
			}
			// This overrides the Lie(false) above in the same step, so a grounded down press ends
			// with the low flat box. Lying is skipped in water and during a drop-through.
			if(!isJumpDown && !bottomBodyScript.isWater && directory == Directory.Down){
				topBodyScript.Lie();
				Lie(true);
				bottomBodyScript.Lie();
			}
			if(directory == Directory.Up){
				topBodyScript.LookUp1();
				bottomBodyScript.Ide();
			}
			if(directory == Directory.UpRight){
				topBodyScript.LookUp2();
				bottomBodyScript.Run();
			}
			if(directory == Directory.UpLeft){
				topBodyScript.LookUp2();
				bottomBodyScript.Run();
			}
			if(!bottomBodyScript.isWater && directory == Directory.DownRight){
				topBodyScript.LookDown2();
				bottomBodyScript.Run();
			}
			if(!bottomBodyScript.isWater && directory == Directory.DownLeft){
				topBodyScript.LookDown2();
				bottomBodyScript.Run();
			}
		}
	}

	public void ButtonFire(){
		if(HeroInfo.IsDie){
			return;
		}
		if(HeroInfo.IsGameFinish){
			return;
		}
		// isFire stays set until release only for the M type; BeginBullet clears it for the other
		// types, so each press fires once.
		isFire = true;
		BeginBullet();
	}

	public void ButtonFireRelease(){
		isFire = false;
	}

	public void ButtonJump(){
		if(HeroInfo.IsDie){
			return;
		}
		if(HeroInfo.IsGameFinish){
			return;
		}
		// A jump needs ground contact and is blocked in water.
		if(!bottomBodyScript.isWater){
			if(isGround){
				Jump();
			}
		}
	}


	// khi nằm
	private void Lie(bool lie){
		// Three box shapes: a small square in the air, a tall standing box, and a wide low box
		// when lying. In water the box offset is left to OnWaterEnter and OnWaterExit.
		if(!bottomBodyScript.isWater){
			if(!isGround){
				boxColl.offset = new Vector2(0.02256393f, -0.1f);
				boxColl.size = new Vector2(0.4606150f, 0.4606150f);
			}else if(!lie){
				boxColl.offset = new Vector2(0.02256393f, -0.1635336f);
				boxColl.size = new Vector2(0.4606150f, 0.9204433f);
			}else{
				boxColl.offset = new Vector2(0.19f, -0.4506056f);
				boxColl.size = new Vector2(0.8114808f, 0.3462992f);
			}
		}
	}

	// move
	private void MoveLeft(){
		// Both branches give 2, so the speed is the same on the ground and in the air.
		float x = isGround ? 2f : 2f;
		rigid2D.velocity = new Vector2(-x, rigid2D.velocity.y);
	}

	// move
	private void MoveRight(){
		float x = isGround ? 2f : 2f;
		rigid2D.velocity = new Vector2(x, rigid2D.velocity.y);
	}

	// unmove
	private void UnMove(){
		rigid2D.velocity = new Vector2(0f, rigid2D.velocity.y);
	}

	// jump
	private void Jump(){
		// On a GroundMoveDown surface with down held, the hero drops through instead of jumping.
		// No upward velocity is set, and MoveDown turns the polygon collider off after 0.04 s and
		// back on 0.2 s later. Clearing canMoveDown means a new landing is needed before another
		// drop.
		if(canMoveDown && directory == Directory.Down){
			// chạy chậm
			topBodyScript.Ide();
			bottomBodyScript.Ide();
			isJumpDown = true;
			canMoveDown = false;
			StartCoroutine(MoveDown());
		}else{
			isJumpDown = false;
			rigid2D.velocity = new Vector2(rigid2D.velocity.x, jumpPower);
			topBodyScript.Jump();
			bottomBodyScript.ShowSpriteRenderer(false);
		}
		isGround = false;
	}

	// move down
	private IEnumerator MoveDown(){
		yield return new WaitForSeconds(0.04f);
		GetComponent<PolygonCollider2D>().enabled = false;
		StartCoroutine(ShowPolygonCollider2D(true));
	}

	// show PolygonCollider2D
	private IEnumerator ShowPolygonCollider2D(bool show){
		yield return new WaitForSeconds(0.2f);
		GetComponent<PolygonCollider2D>().enabled = show;
	}

	// true if press left
	private bool IsControlMoveLeft(){
		if(directory == Directory.Left){
			return true;
		}else if(directory == Directory.UpLeft){
			return true;
		}else if(directory == Directory.DownLeft){
			return true;
		}
		return false;
	}

	// true if press right
	private bool IsControlMoveRight(){
		if(directory == Directory.Right){
			return true;
		}else if(directory == Directory.UpRight){
			return true;
		}else if(directory == Directory.DownRight){
			return true;
		}
		return false;
	}

	// điều khiển di chuyển
	private void Move(){
		// Steering applies only on the ground or while rising. Once the hero is falling, its
		// horizontal velocity from the rise is kept.
		if(isGround || (!isGround && rigid2D.velocity.y > 0)){
			if(IsControlMoveRight()){
				MoveRight();
			}else if(IsControlMoveLeft()){
				MoveLeft();
			}else{
				UnMove();
			}
		}
	}


	private void ComeBack(){
		StartCoroutine(Reset(1));
	}

	void OnCollisionEnter2D(Collision2D coll) {
		if(coll.gameObject.tag=="Ground" || coll.gameObject.tag=="GroundMoveDown" || coll.gameObject.tag=="WaterGround"){
			// A vertical speed at or below 0.001 counts as a landing, so touching ground while
			// still rising does not ground the hero.
			if(rigid2D.velocity.y <= 0.001){
				// A dead hero that lands is frozen as kinematic with its polygon collider off, and
				// ComeBack respawns it after 1 second. The off-camera check in FixedUpdate is the
				// other path to Reset.
				if(HeroInfo.IsDie){
					polyColl.enabled = false;
					rigid2D.isKinematic = true;
					rigid2D.velocity = new Vector2(0f, 0f);
					ComeBack();
					return;
				}else{
					// The first landing after a respawn restores IsReadly, so HeroCheckScript
					// reacts to triggers again, and it grants another 2 seconds of
					// invulnerability.
					if(!HeroInfo.IsReadly){
						HeroInfo.IsReadly = true;
						imperishableGO.SetActive(true);
						StartCoroutine(DisableDefense(2f));
					}
					isGround = true;
					isJumpDown = false;
					topBodyScript.UnRotate();
					bottomBodyScript.ShowSpriteRenderer(true);

					canMoveDown = coll.gameObject.tag == "GroundMoveDown";
					PlaySound("Jump");
				}
			}
		}
		if(coll.gameObject.tag=="WaterGround"){
			// The splash spawns only when entering water from dry ground, 0.8 below the hero.
			if(!bottomBodyScript.isWater){
				GameObject waterAnimationPF = Resources.Load<GameObject>("Prefab/WaterAnimation");
				GameObject waterAnimation = GameObject.Instantiate(waterAnimationPF) as GameObject;

				Vector3 pos = transform.position;
				pos.y -= 0.8f;
				waterAnimation.transform.position = pos;
			}

			OnWaterEnter();
			bottomBodyScript.isWater = true;
			bottomBodyScript.Water();
		}else{
			// Leaving the water needs a collision with a dry ground tag; any other contact keeps
			// the water state.
			if(bottomBodyScript.isWater){
				if(coll.gameObject.tag=="Ground" || coll.gameObject.tag=="GroundMoveDown"){
					OnWaterExit();
					bottomBodyScript.Ide();
					bottomBodyScript.isWater = false;
				}
			}
		}
	}

	private void OnWaterEnter(){
		// Lowers the body box and both body sprites to the same local y. OnWaterExit restores the
		// standing box offset that Lie uses.
		boxColl.offset = new Vector2(boxColl.offset.x, -0.6f);
		MoveTransition(topBodyScript.gameObject.transform, -0.6f);
		MoveTransition(bottomBodyScript.gameObject.transform, -0.6f);
	}

	private void OnWaterExit(){
		boxColl.offset = new Vector2(boxColl.offset.x, -0.1635336f);
		MoveTransition(topBodyScript.gameObject.transform, 0f);
		MoveTransition(bottomBodyScript.gameObject.transform, 0f);
	}

	// hàm di chuyển
	private void MoveTransition(Transform transformMove, float Y){
		Vector3 pos = transformMove.localPosition;
		pos.y = Y;
		transformMove.localPosition = pos;
	}

	// update gun position for gun
	private void UpdateGunPosition(){
		// Node keeps the default index 2. For example, UpLeft gives index 1, the second
		// gunPositions entry.
		int index = 2;

		if(directory == Directory.Up){
			index = 0;
		}
		if(directory == Directory.UpRight || directory == Directory.UpLeft){
			index = 1;
		}
		if(directory == Directory.Left || directory == Directory.Right){
			index = 2;
		}
		if(directory == Directory.DownLeft || directory == Directory.DownRight){
			index = 3;
		}
		if(directory == Directory.Down){
			index = 4;
		}
		gunTransform.localPosition = gunPositions[index];
	}

	// bắn
	private void Fire(){
		string name = "shot_normal";
		if(directory == Directory.Up){
			name = "shot_up_1";
		}
		if(directory == Directory.UpRight || directory == Directory.UpLeft){
			name = "shot_up_2";
		}
		if(directory == Directory.Left || directory == Directory.Right){
			name = "shot_normal";
		}
		if(directory == Directory.DownLeft || directory == Directory.DownRight){
			name = "shot_down_2";
		}
		if(directory == Directory.Down){
			name = "shot_lie";
		}
		topBodyScript.Fire(name);
	}

	// tu dong ban
	private IEnumerator AutoBullet(float delay){
		yield return new WaitForSeconds(delay);
		// BeginBullet returns at once if fire was released during the delay, which ends the
		// repeat.
		BeginBullet();
	}

	// hàm hỗ trợ
	private void BeginBullet(){
		if(!isFire){
			return;
		}
		GameObject bulletClone = null;
		Vector2 speed = new Vector2(5, 0);
		// The default angle follows facing: 0 when localScale.x is 1, otherwise 180, and each
		// direction then overrides it. Down changes the angle only in the air, so a lying shot
		// goes straight ahead. The (5, 0) speed is then turned through Common.RotateDegrees.
		float angle = transform.localScale.x == 1 ? 0 : 180;
		if(directory == Directory.Up){
			angle = 90;
		}else if(directory == Directory.UpRight){
			angle = 35;
		}else if(directory == Directory.UpLeft){
			angle = 145;
		}else if(directory == Directory.Left){
			angle = 180;
		}else if(directory == Directory.Right){
			angle = 0;
		}else if(directory == Directory.DownRight){
			angle = -35;
		}else if(directory == Directory.DownLeft){
			angle = -145;
		}else if(directory == Directory.Down && !isGround){
			angle = -90;
		}

		if(this.bulletType == HeroBulletType.N){
			PlaySound("GunN");
			bulletClone = Resources.Load<GameObject>("Prefab/HeroBulletN");
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle), angle);
		}
		if(bulletType == HeroBulletType.M){
			PlaySound("GunM");
			bulletClone = Resources.Load<GameObject>("Prefab/HeroBulletM");
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle), angle);
		}
		// S fires five HeroBulletM shots at offsets 0, ±8 and ±16 degrees. All five share the
		// center rotation, so only their velocities fan out.
		if(bulletType == HeroBulletType.S){
			PlaySound("GunS");
			bulletClone = Resources.Load<GameObject>("Prefab/HeroBulletM");
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle), angle);
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle - 8), angle);
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle + 8), angle);
			
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle - 16), angle);
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle + 16), angle);
		}
		if(bulletType == HeroBulletType.L){
			PlaySound("GunL");
			bulletClone = Resources.Load<GameObject>("Prefab/HeroBulletLGroup");
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle), angle);
		}
		if(bulletType == HeroBulletType.F){
			PlaySound("GunF");
			bulletClone = Resources.Load<GameObject>("Prefab/HeroBulletF");
			// The F bullet is given rotation 0 whatever the aim; only its velocity is turned.
			BeginBullet(0f, bulletClone, Common.RotateDegrees(speed, angle),0);
		}
		// For M, pending auto-fire is stopped before one new shot is queued 0.2 s later, so
		// repeated presses never stack timers. Holding fire therefore gives the first shot plus
		// one every 0.2 s until release.
		if(bulletType == HeroBulletType.M){
			if(isFire){
				for (int i = 0; i < listBulletMCoroutine.Count; i++) {
					StopCoroutine(listBulletMCoroutine[i]);
				}
				listBulletMCoroutine.Clear();
				Coroutine coroutine = StartCoroutine(AutoBullet(0.2f));
				listBulletMCoroutine.Add(coroutine);
			}
		}else{
			isFire = false;
		}
	}

	private void BeginBullet(float delay, GameObject bulletClone, Vector2 speed, float angle = 0){
		GameObject bullet = GameObject.Instantiate(bulletClone) as GameObject;

		listBullets.Add(bullet);
		Vector3 pos = this.gunTransform.transform.position;
		// Airborne shots start at the hero's own position rather than the gun, and z is fixed at
		// -7.
		if(!isGround){
			pos = transform.position;
		}
		pos.z = -7f;
		bullet.transform.position = pos;

		HeroBulletScript script = bullet.GetComponent<HeroBulletScript>();
		
		bullet.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
		if(script){
			script.StartFly(speed);
		}else{
			// A prefab without HeroBulletScript on its root is a group: each child is launched and
			// moved to the group's parent. The loop runs backwards so the index stays valid as
			// reparenting shrinks childCount. The empty group object stays in listBullets.
			for(int i = bullet.transform.childCount-1; i>=0; i--){
				bullet.transform.GetChild(i).GetComponent<HeroBulletScript>().StartFly(speed);
				bullet.transform.GetChild(i).parent = bullet.transform.parent;
			}
		}
	}

	// bỏ bắn
	private IEnumerator UnFire(float delay){
		yield return new WaitForSeconds(delay);
		isFire = false;
	}

	// die
	public void Die(bool force = false){
		// Invulnerability blocks death unless force is set, which HeroCheckScript does for the
		// "Down" trigger. Once the game is over, later calls do nothing, so Heath stops at 0.
		if(HeroInfo.IsDefense && !force){
			return;
		}
		if(isGameOver){
			return;
		}
		PlaySound("Die");
		HeroInfo.Heath -= 1;
		// Starting from Init's 5, the fifth death reaches 0 and shows the game end 2 seconds
		// later. The hero still goes through the death fall.
		if(HeroInfo.Heath == 0){
			StartCoroutine(GameOver());
			isGameOver = true;
		}
		isReset = false;
		HeroInfo.IsDie = true;
		topBodyScript.UnRotate();
		topBodyScript.Die();
		isFire = false;
		// Knockback goes against the facing: facing right, with scale x of 1, gives velocity (-3,
		// 5).
		Vector2 speed = new Vector2(transform.localScale.x>0 ? -3 : 3, 5);
		rigid2D.velocity = speed;

		bottomBodyScript.ShowSpriteRenderer(false);
	}

	// reset
	private IEnumerator Reset(float delay){
		// Set before the wait so that FixedUpdate does not start another Reset during the delay.
		isReset = true;
		yield return new WaitForSeconds(delay);
		// After game over nothing is restored and the hero stays as it fell.
		if(!isGameOver){
			rigid2D.velocity = new Vector2(0f, 0f);
			Vector3 pos = this.transform.position;
			pos.y = Camera.main.transform.position.y+Common.ScreenSize.y;
			pos.x = cameraCheckScript.PositionReborn();
			this.transform.position = pos;
			// A respawn resets the weapon to N and drops the hero from one screen height above the
			// camera, at the x from PositionReborn. IsReadly is left false so the next landing
			// grants the 2 second defense.
			this.bulletType = HeroBulletType.N;
			this.isGround = false;
			isJumpDown = false;
			polyColl.enabled = true;
			rigid2D.isKinematic = false;
			topBodyScript.Jump();
			HeroInfo.IsDie = false;
			HeroInfo.IsReadly = false;
			HeroInfo.IsDefense = true;
		}
	}

	private int MaxBulletWithType(HeroBulletType type){
		int[] array = {4, 6, 4, 8, 4};
		return  array[(int)type];
	}

	// setter, getter
	public HeroBulletType BulletType{
		get{ return this.bulletType; }
		set{ 
			// The sound plays on every set, but an R value leaves the current type unchanged.
			// HeroCheckScript.SetBulletType goes through here.
			PlaySound("PowerUp");
			if(value != HeroBulletType.R)
				this.bulletType = value;
		}
	}

	// move speed
	public float MoveSpeed(){
		// Signed horizontal velocity, negative while moving left.
		return rigid2D.velocity.x;
	}

	// disable defense
	IEnumerator DisableDefense(float delay){
		yield return new WaitForSeconds(delay);
		// Ends the invulnerability granted at spawn or at the first landing after a respawn.
		HeroInfo.IsDefense = false;
		imperishableGO.SetActive(false);
	}

	// game over
	IEnumerator GameOver(){
		yield return new WaitForSeconds(2f);
		GamePlayControlScript.Instance.ShowGameEnd(false);
	}

	// play sound
	private void PlaySound(string name, bool loop = false){
		// One AudioSource is shared, so a new sound replaces and restarts whatever clip was
		// playing. Clips load from Resources under Sound/.
		AudioSource audio = GetComponent<AudioSource>();
		audio.clip = Resources.Load<AudioClip>("Sound/" + name);
		audio.loop = loop;
		audio.Play();
	}

	// stop sound
	private void StopSound(){
		AudioSource audio = GetComponent<AudioSource>();
		audio.Pause();
	}
}
