// The host's part: the two scenes and the prefabs, built the way the engine's scene and prefab
// files would hold them (objects, tags, components, inspector values, button wiring).
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes {
	/// <summary>An on-screen button: pressing it sends method (with value) to target.</summary>
	public class Button {
		public string name;
		public GameObject go, target;
		public string method;
		public object value;

		public void Press () {
			target.SendMessage (method, value);
		}
	}

	/// <summary>
	/// This list is cleared when each scene is built, so only the current scene's buttons can be
	/// pressed.
	/// </summary>
	public static readonly List<Button> Buttons = new List<Button> ();

	public const float GroundTop = -2, WaterTop = -2.4f;

	public static void Register () {
		RegisterPrefabs ();
		Engine.RegisterScene ("MainMenuScene", MainMenu);
		Engine.RegisterScene ("GamePlayScene", GamePlay);
	}

	/// <summary>The button of that name that is on screen, or null.</summary>
	public static Button OnScreen (string name) {
		// The object must be active in the hierarchy, so buttons on a hidden banner don't count.
		// Where two buttons share a name ("menu", "sound"), the first one visible wins.
		return Buttons.Find (b => b.name == name && b.go && b.go.activeInHierarchy);
	}

	static GameObject Make (string name, float x, float y, Transform parent = null, string tag = "Untagged") {
		GameObject go = new GameObject (name) { tag = tag };
		// The parent is set before localPosition, so x and y are relative to the parent. The
		// parent setter keeps the world position, and the line after overrides it.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector3 (x, y, 0);
		return go;
	}

	static GameObject Show (GameObject go, string sprite) {
		go.AddComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite> ("Image/" + sprite);
		return go;
	}

	static BoxCollider2D Box (GameObject go, float width, float height, bool trigger = false) {
		BoxCollider2D box = go.AddComponent<BoxCollider2D> ();
		box.size = new Vector2 (width, height);
		box.isTrigger = trigger;
		return box;
	}

	static Rigidbody2D Body (GameObject go, bool kinematic, float gravityScale = 1) {
		Rigidbody2D body = go.AddComponent<Rigidbody2D> ();
		body.isKinematic = kinematic;
		body.gravityScale = gravityScale;
		return body;
	}

	static GameObject UI (string name, Transform parent, string sprite = null) {
		GameObject go = Make (name, 0, 0, parent);
		if (sprite != null) {
			go.AddComponent<Image> ().sprite = Resources.Load<Sprite> ("Image/UI/" + sprite);
		}
		return go;
	}

	static Text Label (string name, Transform parent, string text) {
		Text label = UI (name, parent).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Wire (string name, Transform parent, GameObject target, string method, object value = null) {
		GameObject go = UI ("Button_" + name, parent, "button_" + name);
		Buttons.Add (new Button { name = name, go = go, target = target, method = method, value = value });
		return go;
	}

	static Camera MainCamera () {
		GameObject go = Make ("Main Camera", 0, 0, null, "MainCamera");
		Camera camera = go.AddComponent<Camera> ();
		// Size 3 and aspect 2 give a view 6 high and 12 wide, which the camera's 12 by 6 trigger
		// box in GamePlay matches.
		camera.orthographicSize = 3;
		camera.aspect = 2;
		return camera;
	}

	static void MainMenu () {
		Buttons.Clear ();
		MainCamera ();
		GameObject canvas = UI ("Canvas", null);
		MainMenuCanvasScript menu = canvas.AddComponent<MainMenuCanvasScript> ();
		canvas.AddComponent<MainMenuScript> ();
		menu.iconPress = UI ("IconPress", canvas.transform, "icon_press").GetComponent<Image> ();
		menu.iconSound = UI ("IconSound", canvas.transform, "icon_sound_on").GetComponent<Image> ();
		menu.loadding = Label ("TextLoading", canvas.transform, "Loading.");
		menu.loadingBanner = UI ("LoadingBanner", canvas.transform, "loading");
		Wire ("play", canvas.transform, canvas, "ButtonPlayClicked");
		Wire ("sound", canvas.transform, canvas, "ButtonSoundClicked");
		Wire ("rate", canvas.transform, canvas, "ButtonRateClicked");
		Wire ("share", canvas.transform, canvas, "ButtonFacebookClicked");
	}

	static void GamePlay () {
		Buttons.Clear ();
		Camera camera = MainCamera ();
		Box (camera.gameObject, 12, 6, true);
		Body (camera.gameObject, true);
		CameraCheckScript cameraCheck = camera.gameObject.AddComponent<CameraCheckScript> ();
		// The camera stops following at x 62, before the finish trigger at 66.
		cameraCheck.endX = 62;

		GameObject backdrop = Show (Make ("Mountain", 0, 1, camera.transform), "Scene/mountain");
		backdrop.AddComponent<MountainContrainScript> ().speed = 0.5f;

		// The level, left to right: tiles one unit wide whose tops are at GroundTop.
		for (int x = -8; x < 80; x++) {
			// Tiles 30 to 34 form the water bed. Their tops are at WaterTop, -2.4, which is 0.4
			// below the ground.
			if (x >= 30 && x < 35) {
				Box (Show (Make ("WaterGround", x + 0.5f, WaterTop - 0.5f, null, "WaterGround"), "Scene/water_ground"), 1, 1);
			} else if ((x < 20 || x >= 22) && (x < 27 || x >= 30)) {
				Box (Show (Make ("Ground", x + 0.5f, GroundTop - 0.5f, null, "Ground"), "Scene/ground"), 1, 1);
			}
		}
		Box (Show (Make ("Bridge", 28.5f, GroundTop - 0.5f, null, "Ground"), "Scene/bridge"), 3, 1);
		// The top of the ledge is at -0.15 + 0.15 = 0 and it spans x 13 to 17. A hero landing
		// there stands at y 0.65.
		Box (Show (Make ("Ledge", 15, -0.15f, null, "GroundMoveDown"), "Scene/ledge"), 4, 0.3f);
		GameObject water = Show (Make ("Water", 32.5f, WaterTop + 0.1f), "Scene/water");
		// This trigger spans x 20 to 22 below the pit.
		Box (Make ("Down", 21, -4.5f), 2, 1, true);
		// These two triggers stand just outside the pit's edges, at x 19.5 and 22.5.
		Box (Make ("JumpOrRotate", 19.5f, -1.5f, null, "JumpOrRotate"), 0.5f, 1, true);
		Box (Make ("JumpOrRotate", 22.5f, -1.5f, null, "JumpOrRotate"), 0.5f, 1, true);
		Box (Make ("RemoveWater", 36, -1.5f), 0.5f, 2, true);
		Box (Make ("ShowGameFinish", 66, -1), 0.5f, 4, true);

		// The hero needs cameraCheck, and cameraCheck gets the hero's transform back afterwards,
		// so these two lines stay in this order.
		Transform hero = Hero (cameraCheck, water);
		cameraCheck.heroTransform = hero;

		PowerUp (3, HeroBulletType.M);
		PowerUp (26, HeroBulletType.L);
		PowerUp (38, HeroBulletType.F);
		PowerUp (59, HeroBulletType.R);
		// The carrier starts at x -9, left of the first tile at -8.
		GameObject carrier = Show (Make ("PowerUpCarrier", -9, 0.5f), "Item/power_fly");
		PowerUpFlyScript fly = carrier.AddComponent<PowerUpFlyScript> ();
		fly.bulletType = HeroBulletType.S;
		fly.speed = 1.5f;
		Box (Make ("PowerUpFly", 0, 0, carrier.transform), 0.8f, 0.5f, true);

		Spiner ("Spiner", 10, hero, false);
		SpinerScript hiding = Spiner ("SpinerHide", 40, hero, true);
		// Show height -1.5 puts the bottom of its 1-high box on the ground. At hide height -2.3 it
		// is below the ground top.
		hiding.positionShow = new Vector3 (40, GroundTop + 0.5f, 0);
		hiding.positionHide = new Vector3 (40, GroundTop - 0.3f, 0);
		// Zero gravity keeps it at whatever height the script sets.
		hiding.GetComponent<Rigidbody2D> ().gravityScale = 0;

		GameObject tank1 = Tank ("Tank1", 46, 3);
		Tank1Script t1 = tank1.AddComponent<Tank1Script> ();
		t1.heroTransform = hero;
		t1.gunGO = Show (Make ("Gun", 0, 0.5f, tank1.transform), "Tank_1/gun");
		t1.gunGO.AddComponent<Animator> ();
		t1.gunGO.SetActive (false);
		t1.leftDoorGO = Show (Make ("LeftDoor", -0.4f, 0.3f, tank1.transform), "Tank_1/door");
		t1.leftDoorGO.AddComponent<Animator> ();
		t1.rightDoorGO = Show (Make ("RightDoor", 0.4f, 0.3f, tank1.transform), "Tank_1/door");
		t1.rightDoorGO.AddComponent<Animator> ();

		GameObject tank2 = Tank ("Tank2", 52, 4);
		Tank2Script t2 = tank2.AddComponent<Tank2Script> ();
		t2.heroTransform = hero;
		t2.gunGO = Show (Make ("Gun", -0.3f, 0.5f, tank2.transform), "Tank_2/gun");
		t2.gunShotGO = Show (Make ("GunShot", -0.8f, 0, t2.gunGO.transform), "Tank_2/gun_shot");
		t2.gunShotGO.AddComponent<Animator> ();
		t2.gunPosition = Make ("GunPosition", -0.8f, 0, t2.gunGO.transform).transform;

		GameObject barrier = Show (Make ("Barrier", 56, GroundTop + 0.6f, null, "Enemy"), "Enemy/barrier");
		Box (barrier, 0.6f, 1.2f, true);
		// Four hits take the barrier down.
		barrier.AddComponent<ControlHeathScript> ().heath = 4;

		RunnerGroupScript runners = Make ("RunnerGroup", 0, 0).AddComponent<RunnerGroupScript> ();
		runners.cameraCheckScript = cameraCheck;
		runners.heroTransform = hero;

		// Canvas finds "Hero" by name, so it must run after Hero has been built.
		Canvas ();
	}

	static Transform Hero (CameraCheckScript cameraCheck, GameObject water) {
		GameObject hero = Make ("Hero", -3, 0);
		HeroScript script = hero.AddComponent<HeroScript> ();
		Body (hero, false);
		// The bottom of the collider is 0.65 below the origin, so a hero standing on a surface has
		// y = top + 0.65. On the ground that is -1.35.
		hero.AddComponent<PolygonCollider2D> ().points = new [] {
			new Vector2 (-0.3f, -0.65f), new Vector2 (0.3f, -0.65f), new Vector2 (0.3f, 0.55f), new Vector2 (-0.3f, 0.55f) };
		hero.AddComponent<AudioSource> ();
		GameObject top = Show (Make ("TopBody", 0, 0, hero.transform), "Hero/top");
		HeroTopBodyScript topScript = top.AddComponent<HeroTopBodyScript> ();
		topScript.topAnimator = top.AddComponent<Animator> ();
		GameObject bottom = Show (Make ("BottomBody", 0, 0, hero.transform), "Hero/bottom");
		bottom.AddComponent<HeroBottomBodyScript> ();
		bottom.AddComponent<Animator> ();
		script.gunTransform = Make ("Gun", 0.55f, -0.051f, hero.transform).transform;
		script.imperishableGO = Show (Make ("Imperishable", 0, 0, hero.transform), "Hero/imperishable");
		script.cameraCheckScript = cameraCheck;

		GameObject check = Make ("HeroCheck", -3, 0);
		HeroCheckScript checkScript = check.AddComponent<HeroCheckScript> ();
		checkScript.heroTransform = hero.transform;
		checkScript.waterGO = water;
		// The check object is separate from the hero. It starts at the same place and has its own
		// kinematic body.
		BoxCollider2D box = Box (check, 0.460615f, 0.9204433f, true);
		box.offset = new Vector2 (0.02256393f, -0.1635336f);
		Body (check, true);
		script.heroCheckGO = check;
		return hero.transform;
	}

	static void PowerUp (float x, HeroBulletType type) {
		// At y -1.4 the sensor sits 0.6 above the ground top.
		GameObject sensor = Show (Make ("PowerUp", x, GroundTop + 0.6f), "Item/power_up");
		Box (sensor, 0.6f, 0.6f, true);
		sensor.AddComponent<PowerUpScript> ().bulletType = type;
	}

	static SpinerScript Spiner (string name, float x, Transform hero, bool hide) {
		// y -1.5 rests the 1-high box on the ground.
		GameObject go = Show (Make (name, x, GroundTop + 0.5f, null, "Enemy"), "Enemy/spiner");
		SpinerScript spiner = go.AddComponent<SpinerScript> ();
		spiner.heroTransform = hero;
		spiner.isHide = hide;
		go.AddComponent<Animator> ();
		Body (go, false);
		Box (go, 1, 1);
		return spiner;
	}

	static GameObject Tank (string name, float x, int numberEX) {
		// "Tank1" becomes "Tank_1/body".
		GameObject tank = Show (Make (name, x, GroundTop + 0.5f, null, "Enemy"), name.Replace ("Tank", "Tank_") + "/body");
		Box (tank, 1.6f, 1, true);
		tank.AddComponent<AudioSource> ();
		HitScript hit = tank.AddComponent<HitScript> ();
		hit.numberEX = numberEX;
		// numberEX is 3 for Tank1 and 4 for Tank2.
		hit.heath = 6;
		return tank;
	}

	static void Canvas () {
		GameObject canvas = UI ("Canvas", null);
		GamePlayControlScript control = canvas.AddComponent<GamePlayControlScript> ();
		GameObject hero = GameObject.Find ("Hero");

		control.controlGO = UI ("Controls", canvas.transform);
		GameObject fire = Wire ("fire", control.controlGO.transform, hero, "ButtonFire");
		// "release" shares the fire button's object, so both are shown and hidden together.
		Buttons.Add (new Button { name = "release", go = fire, target = hero, method = "ButtonFireRelease" });
		Wire ("jump", control.controlGO.transform, hero, "ButtonJump");
		Wire ("pause", control.controlGO.transform, canvas, "ButtonPauseClicked");

		GameObject pause = control.pauseBannerGO = UI ("PauseBanner", canvas.transform, "pause_banner");
		pause.AddComponent<PauseBannerScript> ().textSound = Label ("TextSound", pause.transform, "Sound:On");
		// The game-end "menu" also targets the pause banner, which is what handles
		// ButtonMainMenuClicked.
		Wire ("resume", pause.transform, pause, "ButtonResumeClicked");
		Wire ("menu", pause.transform, pause, "ButtonMainMenuClicked");
		Wire ("sound", pause.transform, pause, "ButtonSoundClicked");

		control.gameEndBannerGO = UI ("GameEndBanner", canvas.transform, "game_end_banner");
		control.gameEndText = Label ("TextGameEnd", control.gameEndBannerGO.transform, "");
		Wire ("menu", control.gameEndBannerGO.transform, pause, "ButtonMainMenuClicked");

		GameObject rate = control.ratePannelGO = UI ("RatePannel", canvas.transform, "rate_pannel");
		rate.AddComponent<RatePannelScript> ();
		Wire ("yes", rate.transform, rate, "ButtonClicked", true);
		Wire ("no", rate.transform, rate, "ButtonClicked", false);
	}

	static void RegisterPrefabs () {
		string[] bullets = { "HeroBulletN", "HeroBulletM", "HeroBulletF" };
		foreach (string name in bullets) {
			GameObject bullet = Bullet (name, "HeroBullet");
			bullet.AddComponent<HeroBulletScript> ();
			if (name == "HeroBulletF") {
				bullet.AddComponent<HeroBulletFScript> ().circle = Show (Make ("Circle", 0, 0, bullet.transform), "Bullet/circle");
			}
			Resources.Register ("Prefab/" + name, bullet);
		}
		GameObject group = Make ("HeroBulletLGroup", 0, 0);
		for (int i = 0; i < 3; i++) {
			// The three laser parts sit at x 0, -0.25 and -0.5 inside one group.
			Bullet ("HeroBulletL", "HeroBullet", group.transform, -0.25f * i).AddComponent<HeroBulletScript> ();
		}
		Resources.Register ("Prefab/HeroBulletLGroup", group);
		GameObject enemyBullet = Bullet ("EnemyBulletN", "EnemyBullet");
		enemyBullet.AddComponent<EnemyBulletScript> ();
		Resources.Register ("Prefab/EnemyBulletN", enemyBullet);

		foreach (string name in new [] { "Explosive", "BulletExplosive", "WaterAnimation" }) {
			GameObject effect = Show (Make (name, 0, 0), "Effect/" + name);
			effect.AddComponent<Animator> ();
			Resources.Register ("Prefab/" + name, effect);
		}

		GameObject runner = Show (Make ("EnemyRun", 0, 0, null, "Enemy"), "Enemy/run");
		RunScript run = runner.AddComponent<RunScript> ();
		run.speed = 1.5f;
		run.jumpPower1 = 4;
		run.jumpPower2 = 6;
		runner.AddComponent<Animator> ();
		Body (runner, false);
		Box (runner, 0.6f, 1.09f);
		Resources.Register ("Prefab/EnemyRun", runner);

		// The drop keeps the name "PowerUp" like the level sensors. Only its clones are
		// "PowerUp(Clone)".
		GameObject pickup = Show (Make ("PowerUp", 0, 0), "Item/power_support");
		pickup.AddComponent<PowerSupportUpScript> ();
		Body (pickup, false);
		Box (pickup, 0.5f, 0.5f);
		Resources.Register ("Prefab/PowerUp", pickup);
	}

	static GameObject Bullet (string name, string tag, Transform parent = null, float x = 0) {
		GameObject bullet = Show (Make (name, x, 0, parent, tag), "Bullet/" + name);
		// Gravity 0 keeps bullets flying straight.
		Body (bullet, false, 0);
		Box (bullet, 0.2f, 0.2f, true);
		return bullet;
	}
}
