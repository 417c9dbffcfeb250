/*
 * Two sprite behaviours for the hero. The first plays lower-body animations by firing Animator
 * triggers; the second spins and mirrors a bullet by its horizontal velocity. In the first, each
 * public action looks up its state name and trigger through HeroBottomAnimatorDefineWithType,
 * checks layer 0's current state against that name, and fires the trigger only when the animator
 * is not already there. While isWater is true, only Water goes through.
 */
using UnityEngine;

public class HeroBottomBodyScript : MonoBehaviour
{
	/// <summary>
	/// Not saved or shown in the Inspector. While true, Ide, Run and Lie return at once, so none of
	/// them can replace the water animation.
	/// </summary>
	[System.NonSerialized]
	public bool isWater;
	private Animator animator;
	
	void Start ()
	{
		animator = GetComponent<Animator> ();
	}

	public void Ide ()
	{

		if (isWater || IsAnimatorStages (new HeroBottomAnimatorType[]{HeroBottomAnimatorType.Ide})) {
			return;
		}
		// Ide is the only action that turns the sprite back on, undoing ShowSpriteRenderer(false).
		this.GetComponent<SpriteRenderer>().enabled = true;
		animator.SetTrigger (HeroBottomAnimatorDefineWithType (HeroBottomAnimatorType.Ide).parameter);
	}
	public void Run ()
	{
		if (isWater || IsAnimatorStages (new HeroBottomAnimatorType[]{HeroBottomAnimatorType.Run})) {
			return;
		}

		animator.SetTrigger (HeroBottomAnimatorDefineWithType (HeroBottomAnimatorType.Run).parameter);
	}

	public void Lie ()
	{

		if (isWater || IsAnimatorStages (new HeroBottomAnimatorType[]{HeroBottomAnimatorType.Lie})) {
			return;
		}
		

		animator.SetTrigger (HeroBottomAnimatorDefineWithType (HeroBottomAnimatorType.Lie).parameter);
	}
	
	public void Water ()
	{
		if (IsAnimatorStages (new HeroBottomAnimatorType[]{HeroBottomAnimatorType.Water})) {
			return;
		}

		animator.SetTrigger (HeroBottomAnimatorDefineWithType (HeroBottomAnimatorType.Water).parameter);
	}

	public void ShowSpriteRenderer(bool show)
	{
		this.GetComponent<SpriteRenderer>().enabled = show;
	}

	enum HeroBottomAnimatorType
	{
		Ide,
		Run,
		Lie,
		Jump,
		Water,
	}
	
	struct HeroBottomAnimatorDefine
	{
		public string name;
		public string parameter;
		
		public HeroBottomAnimatorDefine (string name, string parameter)
		{
			this.name = name;
			this.parameter = parameter;
		}
	}
	
	bool IsAnimatorStage (string name)
	{
		return animator.GetCurrentAnimatorStateInfo (0).IsName (name);
	}
	
	/// <summary>
	/// True if layer 0 is in any of the listed states; an empty array gives false.
	/// </summary>
	bool IsAnimatorStages (HeroBottomAnimatorType[] types)
	{
		for (int i =0; i < types.Length; i++) {
			HeroBottomAnimatorDefine hbad = HeroBottomAnimatorDefineWithType (types [i]);
			if (IsAnimatorStage (hbad.name)) {
				return true;
			}
		}
		return false;
	}
	
	static HeroBottomAnimatorDefine HeroBottomAnimatorDefineWithType (HeroBottomAnimatorType type)
	{	
		switch (type) {
		case	HeroBottomAnimatorType.Ide:
			return new HeroBottomAnimatorDefine ("BottomIde", "ide");

		case	HeroBottomAnimatorType.Run:
			return new HeroBottomAnimatorDefine ("BottomRun", "run");
		case	HeroBottomAnimatorType.Lie:
			return new HeroBottomAnimatorDefine ("BottomLie", "lie");
		
		case	HeroBottomAnimatorType.Jump:
			return new HeroBottomAnimatorDefine ("BottomJump", "jump");
		case	HeroBottomAnimatorType.Water:
			return new HeroBottomAnimatorDefine ("BottomWater", "water");


		default:
			return new HeroBottomAnimatorDefine (string.Empty, string.Empty);
		}
	}
}






public class HeroBulletFScript : MonoBehaviour
{
	Rigidbody2D rigid2D;
	public GameObject circle;
	
	void Start ()
	{
		rigid2D = GetComponent<Rigidbody2D> ();
	}
	
	void FixedUpdate ()
	{
		Vector3 dir = new Vector3 (0.0f, 0.0f, 1.0f); //up
		Vector3 pos = this.transform.position; //point
		// Moving left gives +1, otherwise -1. With a 0.02 s step the bullet turns 2 × 720 × 0.02 =
		// 28.8 degrees.
		float direction = rigid2D.velocity.x < 0 ? 1:-1;
		
		this.transform.RotateAround (pos, dir, direction * 2.0f * 720.0f * Time.deltaTime);
		
		// Mirrors the sprite, so moving left gives a scale x of -1 and moving right gives 1.
		this.transform.localScale = new Vector3 (-direction, 1, 1);
	}
}
