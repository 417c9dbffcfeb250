/*
 * Drives the hero's upper-body Animator by setting triggers, each taken from a fixed table that
 * pairs an Animator state name with a trigger parameter. Most public methods first check the
 * current state on layer 0 and return early if it already matches, so calling them every frame
 * doesn't keep re-firing the trigger. Ide, Run, Lie and LookUp1 also record lastAnimation, which
 * Unfire replays to leave a shot pose. Rotate and UnRotate spin the transform and then restore it.
 */
using UnityEngine;

public class HeroTopBodyScript : MonoBehaviour {

	private struct HeroTopAnimatorDefine {
		public string name;
		public string parameter;
		public HeroTopAnimatorDefine(string name, string parameter) {
			this.name = name;
			this.parameter = parameter;
		}
	}

	public GameObject rotateTarget;

	public Animator topAnimator;

	private enum HeroTopAnimatorType {
		Ide,
		Run,
		Lie,
		Jump,
		ShotNormal,
		ShotUp1,
		ShotUp2,
		ShotDown1,
		ShotDown2,
		LookUp1,
		LookUp2,
		LookDown1,
		LookDown2,
		Die
	}
	/// <summary>
	/// Holds Ide (value 0) until one of the recording methods runs.
	/// </summary>
	private HeroTopAnimatorType lastAnimation;

	/// <summary>
	/// Replaces any Animator assigned in the inspector with the one on this object.
	/// </summary>
	void Start () {
		topAnimator = GetComponent<Animator> ();
	}

	public void Ide () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.Ide })) {
			return;
		}
		lastAnimation = HeroTopAnimatorType.Ide;
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.Ide).parameter);
	}

	public void Run () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.Run })) {
			return;
		}
		lastAnimation = HeroTopAnimatorType.Run;
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.Run).parameter);
	}

	public void Lie () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.Lie })) {
			return;
		}
		lastAnimation = HeroTopAnimatorType.Lie;
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.Lie).parameter);
	}

	/// <summary>
	/// Has no state check, so it sets the trigger on every call.
	/// </summary>
	public void Jump () {
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.Jump).parameter);
	}

	public void LookUp1 () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.LookUp1 })) {
			return;
		}
		lastAnimation = HeroTopAnimatorType.LookUp1;
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.LookUp1).parameter);
	}

	/// <summary>
	/// Unlike LookUp1, this and both LookDown methods leave lastAnimation unchanged, so a later
	/// Unfire returns to the pose recorded before them.
	/// </summary>
	public void LookUp2 () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.LookUp2 })) {
			return;
		}
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.LookUp2).parameter);
	}

	public void LookDown1 () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.LookDown1 })) {
			return;
		}
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.LookDown1).parameter);
	}

	public void LookDown2 () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.LookDown2 })) {
			return;
		}
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.LookDown2).parameter);
	}

	public void Die () {
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (HeroTopAnimatorType.Die).parameter);
	}

	/// <summary>
	/// Compares the trigger name with its matching state name directly, including shot_lie, which
	/// has no table entry. It skips only when that shot state is already playing. Any other name,
	/// including one the Animator lacks, goes straight to SetTrigger.
	/// </summary>
	public void Fire (string name) {
		if (topAnimator.GetCurrentAnimatorStateInfo (0).IsName ("TopShotNormal") && name == "shot_normal") {
			return;
		}
		if (topAnimator.GetCurrentAnimatorStateInfo (0).IsName ("TopShotUp1") && name == "shot_up_1") {
			return;
		}
		if (topAnimator.GetCurrentAnimatorStateInfo (0).IsName ("TopShotUp2") && name == "shot_up_2") {
			return;
		}
		if (topAnimator.GetCurrentAnimatorStateInfo (0).IsName ("TopShotDown1") && name == "shot_down_1") {
			return;
		}
		if (topAnimator.GetCurrentAnimatorStateInfo (0).IsName ("TopShotDown2") && name == "shot_down_2") {
			return;
		}
		if (topAnimator.GetCurrentAnimatorStateInfo (0).IsName ("TopShotLie") && name == "shot_lie") {
			return;
		}
		topAnimator.SetTrigger (name);
	}

	/// <summary>
	/// Keeps the jump pose while the jump state plays. Otherwise it re-sets the trigger for
	/// lastAnimation.
	/// </summary>
	public void Unfire () {
		if (IsAnimatorStages (new HeroTopAnimatorType[] { HeroTopAnimatorType.Jump })) {
			return;
		}
		topAnimator.SetTrigger (HeroTopAnimatorDefineWithType (lastAnimation).parameter);
	}

	/// <summary>
	/// Spins about the world z axis through its own position at -1440 degrees per second, scaled by
	/// deltaTime. At a deltaTime of 0.02 that is -28.8 degrees per call, so it must be called every
	/// frame to keep turning.
	/// </summary>
	public void Rotate () {
		Vector3 forward = new Vector3 (0f, 0f, 1f);
		Vector3 target = transform.position;
		transform.RotateAround (target, forward, -720 * 2 * Time.deltaTime);
	}

	/// <summary>
	/// Zeroes local rotation and position, undoing every turn Rotate has built up.
	/// </summary>
	public void UnRotate () {
		transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, 0));
		transform.localPosition = new Vector3 (0, 0, 0);
	}

	private bool IsAnimatorStage(string name) {
		return topAnimator.GetCurrentAnimatorStateInfo (0).IsName (name);
	}

	/// <summary>
	/// Returns true if the current layer-0 state matches the state name of any listed type. An
	/// empty array returns false.
	/// </summary>
	private bool IsAnimatorStages(HeroTopAnimatorType[] types) {
		for (int i = 0; i < types.Length; i++) {
			HeroTopAnimatorDefine define = HeroTopAnimatorDefineWithType (types [i]);
			if (IsAnimatorStage (define.name)) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// Every enum member has its own case, so the empty default is reached only by cast values
	/// outside the enum.
	/// </summary>
	private static HeroTopAnimatorDefine HeroTopAnimatorDefineWithType(HeroTopAnimatorType type) {
		switch (type) {
		case HeroTopAnimatorType.Ide:
			return new HeroTopAnimatorDefine ("TopIde", "ide");
		case HeroTopAnimatorType.Run:
			return new HeroTopAnimatorDefine ("TopRun", "run");
		case HeroTopAnimatorType.Lie:
			return new HeroTopAnimatorDefine ("TopLie", "lie");
		case HeroTopAnimatorType.Jump:
			return new HeroTopAnimatorDefine ("TopJump", "jump");
		case HeroTopAnimatorType.ShotNormal:
			return new HeroTopAnimatorDefine ("TopShotNormal", "shot_normal");
		case HeroTopAnimatorType.ShotUp1:
			return new HeroTopAnimatorDefine ("TopShotUp1", "shot_up_1");
		case HeroTopAnimatorType.ShotUp2:
			return new HeroTopAnimatorDefine ("TopShotUp2", "shot_up_2");
		case HeroTopAnimatorType.ShotDown1:
			return new HeroTopAnimatorDefine ("TopShotDown1", "shot_down_1");
		case HeroTopAnimatorType.ShotDown2:
			return new HeroTopAnimatorDefine ("TopShotDown2", "shot_down_2");
		case HeroTopAnimatorType.LookUp1:
			return new HeroTopAnimatorDefine ("TopLookUp1", "lookup1");
		case HeroTopAnimatorType.LookUp2:
			return new HeroTopAnimatorDefine ("TopLookUp2", "lookup2");
		case HeroTopAnimatorType.LookDown1:
			return new HeroTopAnimatorDefine ("TopLookDown1", "lookdown1");
		case HeroTopAnimatorType.LookDown2:
			return new HeroTopAnimatorDefine ("TopLookDown2", "lookdown2");
		case HeroTopAnimatorType.Die:
			return new HeroTopAnimatorDefine ("TopDie", "die");
		default:
			return new HeroTopAnimatorDefine (string.Empty, string.Empty);
		}
	}
}
