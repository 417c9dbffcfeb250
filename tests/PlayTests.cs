/*
 * Plays the game end to end through the World helpers. Each test starts with Menu or Game,
 * advances time with Run, and feeds the stick and the on-screen buttons. It then checks positions,
 * velocities, scores and the lines the stubs print. Application.OpenURL prints "[url] " plus the
 * link, and AndroidJavaClass prints "[android] class.method", so leaving the app is read back from
 * Log. Game state is read through statics such as Common, HeroInfo and Time.timeScale.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static World;

/// <summary>One test a part of the game, played through the scenes as the start builds them.</summary>
public class PlayTests {
	[Fact]
	public void MainMenuFadesTheIconCyclesTheTextAndShowsTheAdEverySecondOpening () {
		Menu ();
		Image icon = Get<Image> ("IconPress");
		Text text = Get<Text> ("TextLoading");
		// Colours are compared by ToString, rounded to two decimals per channel, so the fade must
		// change a rounded channel within one second.
		Color first = icon.color;
		Run (1);
		Assert.NotEqual (first.ToString (), icon.color.ToString ());
		// The dots advance about every two seconds: two at 2.1 s, three at 4.1 s and one again at
		// 6.1 s, so the count wraps after three.
		Run (1.1f);
		Assert.Equal ("Loading..", text.text);
		Run (2);
		Assert.Equal ("Loading...", text.text);
		Run (2);
		Assert.Equal ("Loading.", text.text);

		// Clearing the log leaves only the two reopenings to count, and they must give exactly one
		// ad.
		Log.GetStringBuilder ().Clear ();
		for (int i = 0; i < 2; i++) {
			Engine.Load ("MainMenuScene");
			Run (0.02f);
		}
		Assert.Equal (1, Logged ("[ad] home_ss"));
	}

	[Fact]
	public void SoundButtonsToggleTheVolumeTheMenuIconAndThePauseLabel () {
		Menu ();
		Run (0.02f);
		Image icon = Get<Image> ("IconSound");
		Assert.Equal ("Image/Scene/icon_sound_on", icon.sprite.name);
		Press ("sound");
		Assert.Equal ("Image/Scene/icon_sound_off", icon.sprite.name);
		Assert.Equal (0, AudioListener.volume);

		// The sound choice outlives the scene change, so the game's pause label reads Off after
		// the menu button turned sound off.
		Engine.Load ("GamePlayScene");
		Run (0.02f);
		Press ("pause");
		Run (0.02f);
		Text label = Get<Text> ("TextSound");
		Assert.Equal ("Sound:Off", label.text);
		Press ("sound");
		Assert.Equal ("Sound:On", label.text);
		Assert.Equal (1, AudioListener.volume);
		Assert.True (Common.IsSoundOn);
	}

	[Fact]
	public void PlayShowsTheLoadingBannerThenLoadsTheGame () {
		Menu ();
		Run (0.02f);
		// The stub's Find only matches active objects and gives nothing otherwise, and the bool
		// conversion turns that into false.
		Assert.False (GameObject.Find ("LoadingBanner"));
		Press ("play");
		Assert.True (GameObject.Find ("LoadingBanner"));
		// LoadScene only records the name, so one short Run is needed before the new scene is
		// active.
		Run (0.02f);
		Assert.Equal ("GamePlayScene", SceneManager.GetActiveScene ().name);
		Assert.True (GameObject.Find ("Hero"));
	}

	[Fact]
	public void RateOpensTheStorePageAndShareCarriesTheText () {
		Menu ();
		Run (0.02f);
		Press ("rate");
		Assert.Equal (1, Logged ("[url] market://details?id=" + Application.identifier));
		Assert.True (Common.IsRated);
		Press ("share");
		// The last printed URL line is the share link, which carries the store link
		// percent-encoded in its u parameter.
		string share = Log.ToString ().Split ('\n').Last (l => l.StartsWith ("[url] "));
		Assert.StartsWith ("[url] https://www.facebook.com/sharer/sharer.php?u=market%3A%2F%2Fdetails%3Fid%3D", share);
		Assert.Contains ("&quote=", share);
		Assert.Contains ("Play%20with%20me%21%21", share);
	}

	[Fact]
	public void BackKeyOnTheMenuQuitsThroughTheJavaSide () {
		Menu ();
		// First shows that nothing calls the Java side on its own; only the held Escape key brings
		// the quit call.
		Run (0.1f);
		Assert.DoesNotContain ("[android]", Log.ToString ());
		Input.SetKey (KeyCode.Escape, true);
		Run (0.02f);
		Assert.Matches (@"\[android\] [\w.]+\.contraQuit", Log.ToString ());
	}

	[Fact]
	public void HeroDropsInInvulnerableForTwoSecondsAndLands () {
		Game (settle: 0.02f);
		GameObject sign = GameObject.Find ("Imperishable");
		// The hero starts at y 3 and defended. At 1.22 s it stands on the ground with the sign
		// shown, and by 2.04 s both are off.
		Assert.Equal (3, Hero.transform.position.y, 1);
		Assert.True (HeroInfo.IsDefense);
		Run (1.2f);
		Assert.Equal (Standing, Hero.transform.position.y, 2);
		Assert.True (sign.activeSelf);
		Run (0.82f);
		Assert.False (sign.activeSelf);
		Assert.False (HeroInfo.IsDefense);
	}

	[Fact]
	public void StickAimsEightWaysRunsFacesAndLies () {
		Game ();
		HeroScript script = Hero.GetComponent<HeroScript> ();
		(float x, float y, float angle)[] aims = {
			(1, 0, 0), (1, 1, 35), (0, 1, 90), (-1, 1, 145), (-1, 0, 180), (-1, -1, -145), (1, -1, -35), (0.9f, 0.3f, 0) };
		// Diagonals are expected at 35 and 145 degrees, not 45, and a stick of (0.9, 0.3) counts
		// as plain right.
		foreach ((float x, float y, float angle) in aims) {
			Stick (x, y);
			Run (0.02f);
			Press ("fire");
			Assert.Equal (angle, Angle (Velocity (script.listBullets.Last ())));
		}
		Stick (0, 1);
		Run (0.02f);
		Assert.Equal (0.6546f, script.gunTransform.localPosition.y, 3);

		// Running left gives an x speed of -2 and mirrors the hero with localScale.x -1, which
		// puts the gun 0.55 left of the hero.
		Stick (-1, 0);
		Run (0.2f);
		Assert.Equal (-2, Velocity (Hero).x);
		Assert.Equal (-1, Hero.transform.localScale.x);
		Assert.Equal (Hero.transform.position.x - 0.55f, script.gunTransform.position.x, 3);
		// A stick of 0.004 each way counts as centred: the hero stops but keeps facing left.
		Stick (0.004f, 0.004f);
		Run (0.1f);
		Assert.Equal (0, Velocity (Hero).x);
		Assert.Equal (-1, Hero.transform.localScale.x);

		// Lying shrinks the check collider to about 0.3463 high, and a shot then flies level, at
		// 180 degrees while facing left.
		Stick (0, -1);
		Run (0.1f);
		Assert.Equal (0.3462992f, Check.GetComponent<BoxCollider2D> ().size.y, 4);
		Assert.Equal ("lie", Get<Animator> ("TopBody").LastTrigger);
		Press ("fire");
		Assert.Equal (180, Angle (Velocity (script.listBullets.Last ())));
	}

	[Fact]
	public void JumpLandsOnTheLedgeAndDownJumpDropsThroughIt () {
		Game ();
		Put (14);
		Press ("jump");
		Assert.Equal (8, Velocity (Hero).y);
		Run (0.3f);
		// A second press in the air does not renew the rise: gravity has already cut the speed
		// below 8.
		Press ("jump");
		Assert.True (Velocity (Hero).y < 8);
		Run (1);
		Assert.Equal (0.65f, Hero.transform.position.y, 2);

		// From the ledge at y 0.65, down plus jump drops the hero through it to ground level.
		Stick (0, -1);
		Run (0.04f);
		Press ("jump");
		Run (0.8f);
		Assert.Equal (Standing, Hero.transform.position.y, 2);
	}

	[Fact]
	public void EachWeaponFiresItsWayAndBulletsLeavePastTheScreen () {
		Game ();
		Stick (0, 1);
		Run (0.02f);
		Press ("fire");
		Run (0.5f);
		Assert.Single (All ("HeroBulletN(Clone)"));

		// M keeps firing while fire is held, three bullets in 0.5 s. After release its upward
		// bullets leave above the screen within a second more.
		Arm (HeroBulletType.M);
		Press ("fire");
		Run (0.5f);
		Assert.Equal (3, All ("HeroBulletM(Clone)").Length);
		Press ("release");
		Run (0.3f);
		Assert.All (All ("HeroBulletM(Clone)"), b => Assert.True (b.transform.position.y > 1));
		Run (1);
		Assert.Empty (All ("HeroBulletM(Clone)"));

		// The S spread is five bullets 8 degrees apart around straight up. They carry the M clone
		// name, which is unambiguous because the earlier M bullets are gone.
		Arm (HeroBulletType.S);
		Press ("fire");
		Assert.Equal (new float[] { 74, 82, 90, 98, 106 }, All ("HeroBulletM(Clone)").Select (b => Angle (Velocity (b))).OrderBy (a => a));

		Arm (HeroBulletType.L);
		Press ("fire");
		GameObject[] laser = All ("HeroBulletL");
		Assert.Equal (3, laser.Length);
		Assert.All (laser, b => Assert.Null (b.transform.parent));
		Assert.All (laser, b => Assert.Equal (90, Angle (Velocity (b))));

		Arm (HeroBulletType.F);
		Press ("fire");
		Transform spin = All ("HeroBulletF(Clone)").Single ().transform;
		// The world point of local x minus the position gives the bullet's x direction, so a
		// changed angle after one frame shows the F bullet turning.
		Vector2 side = spin.TransformPoint (new Vector3 (1, 0, 0)) - spin.position;
		Run (0.02f);
		Vector2 turned = spin.TransformPoint (new Vector3 (1, 0, 0)) - spin.position;
		Assert.NotEqual (Angle (side), Angle (turned));
		Run (1);
		Assert.Empty (All ("HeroBulletF(Clone)"));
		Assert.Empty (All ("HeroBulletL"));
	}

	[Fact]
	public void PowerUpsThrowPickupsThatChangeTheWeaponButR () {
		Game ();
		// After the first shot, a pickup of kind M rises and then rests with its centre 0.25 above
		// the ground top.
		Press ("fire");
		Run (1.1f);
		GameObject pickup = GameObject.Find ("PowerUp(Clone)");
		Assert.Equal (HeroBulletType.M, pickup.GetComponent<PowerSupportUpScript> ().bulletType);
		Assert.True (Velocity (pickup).y > 0);
		Run (1.2f);
		Assert.Equal (Scenes.GroundTop + 0.25f, pickup.transform.position.y, 2);
		Stick (1, 0);
		// Walking into the pickup arms M and leaves the pickup comparing false, as a destroyed
		// object does.
		Run (3);
		Assert.Equal (HeroBulletType.M, Weapon);
		Assert.False (pickup);

		Stick (0, 1);
		PowerUpFlyScript carrier = Get<PowerUpFlyScript> ("PowerUpCarrier");
		// Waits at most 200 frames of 0.02 s, four seconds, until the carrier is within 0.3 left
		// of the hero, then shoots it from below.
		for (int i = 0; i < 200 && carrier.Position ().x < Hero.transform.position.x - 0.3f; i++) {
			Run (0.02f);
		}
		Press ("fire");
		Assert.Equal (HeroBulletType.S, Await ("PowerUp(Clone)", 1).GetComponent<PowerSupportUpScript> ().bulletType);
		Assert.False (carrier);

		Stick (0, 0);
		// Firing right from x 57 leaves the weapon at M and no pickup after 2.5 s.
		Put (57);
		Stick (1, 0);
		Run (0.02f);
		Press ("fire");
		Run (2.5f);
		Assert.Equal (HeroBulletType.M, Weapon);
		Assert.Empty (All ("PowerUp(Clone)"));
	}

	[Fact]
	public void WaterSplashesLowersTheBodyBlocksJumpingAndHidesOnDown () {
		Game ();
		// Walking into the water from x 29.5 makes one splash and lowers the top body by 0.6.
		Put (29.5f);
		Stick (1, 0);
		Run (0.9f);
		Transform top = GameObject.Find ("TopBody").transform;
		Assert.Single (All ("WaterAnimation(Clone)"));
		Assert.Equal (-0.6f, top.localPosition.y, 3);
		Stick (0, 0);
		Press ("jump");
		Run (0.1f);
		Assert.Equal (0, Velocity (Hero).y);
		// In the water, jumping gives no rise, and down hides the top body and disables the check
		// collider.
		Stick (0, -1);
		Run (0.04f);
		Assert.False (top.GetComponent<SpriteRenderer> ().enabled);
		Assert.False (Check.GetComponent<BoxCollider2D> ().enabled);

		Stick (1, 0);
		// Once the hero is out, both come back, and Find no longer sees Water.
		Run (3);
		Assert.Equal (0, top.localPosition.y, 3);
		Assert.True (Check.GetComponent<BoxCollider2D> ().enabled);
		Assert.False (GameObject.Find ("Water"));
	}

	[Fact]
	public void DeathTakesALifeAndTheHeroDropsBackInUntilTheGameIsOver () {
		Game ();
		Arm (HeroBulletType.M);
		HeroCheckScript check = Check.GetComponent<HeroCheckScript> ();
		// Walking from x 21 costs one life. The hero returns at x 18 with the plain gun and is
		// shielded and ready one second later.
		Put (21);
		Run (1.5f);
		Assert.Equal (4, HeroInfo.Heath);
		Assert.Equal (18, Hero.transform.position.x, 2);
		Assert.Equal (HeroBulletType.N, Weapon);
		Assert.False (HeroInfo.IsReadly);
		Run (1);
		Assert.True (HeroInfo.IsReadly);
		Assert.True (GameObject.Find ("Imperishable"));

		// Die(false) during the shield takes no life, but after 2.1 s it takes one. Three
		// Die(true) calls then take the last three and end the game.
		check.Die (false);
		Assert.Equal (4, HeroInfo.Heath);
		Run (2.1f);
		check.Die (false);
		Assert.Equal (3, HeroInfo.Heath);
		for (int i = 0; i < 3; i++) {
			check.Die (true);
		}
		Run (2.1f);
		Assert.Equal (0, HeroInfo.Heath);
		Assert.StartsWith ("Game Over", Get<Text> ("TextGameEnd").text);
	}

	[Fact]
	public void FinishShowsTheWinBannerAndTheHeroRunsOnByItself () {
		Game ();
		// Reaching x 65.8 ends the game at once: win text with score 0, the rate panel and no fire
		// button. The hero then runs right at 2 by itself.
		Put (65.8f);
		Assert.True (HeroInfo.IsGameFinish);
		Assert.Equal ("You Win! Score: 0", Get<Text> ("TextGameEnd").text);
		Assert.True (GameObject.Find ("RatePannel"));
		Assert.Null (Scenes.OnScreen ("fire"));
		Run (0.5f);
		Assert.Equal (2, Velocity (Hero).x);
		Assert.True (Hero.transform.position.x > 66.5f);
	}

	[Fact]
	public void RunnersComeFromTheEdgeTurnOrJumpDieToABulletSplashOutAndKillOnTouch () {
		Game (runners: true, settle: 0);
		// With no settle time, the first runner is caught as it appears, 5.04 to 7 from the
		// camera's x and heading toward the hero.
		GameObject runner = Await ("EnemyRun(Clone)", 3.1f);
		float x = runner.transform.position.x;
		Assert.InRange (System.Math.Abs (x - Camera.main.transform.position.x), 5.04f, 7);
		Assert.Equal (Hero.transform.position.x > x, runner.GetComponent<RunScript> ().isMoveRight);
		// With IsBoss set, no runner appears for four seconds. The one placed 1.5 right of the
		// hero dies to one shot for 100 and one explosion.
		Common.IsBoss = true;
		runner.transform.position = new Vector3 (Hero.transform.position.x + 1.5f, Scenes.GroundTop + 0.545f, 0);
		runner.GetComponent<RunScript> ().isMoveRight = false;
		Stick (1, 0);
		Run (0.02f);
		Press ("fire");
		Run (0.3f);
		Assert.Equal (100, HeroInfo.Score);
		Assert.False (runner);
		Assert.Single (All ("Explosive(Clone)"));
		Assert.Null (Await ("EnemyRun(Clone)", 4));

		Stick (0, 0);
		Put (16);
		// Within 0.4 s, the runner set near the hero must be moving left or rising.
		RunScript turner = Runner (18.6f, Scenes.GroundTop + 0.545f);
		Run (0.4f);
		Assert.True (!turner.isMoveRight || Velocity (turner.gameObject).y > 0);

		Put (29);
		// A runner set at y 0 near x 32.5 is gone within a second, leaving one splash.
		RunScript swimmer = Runner (32.5f, 0);
		Run (1);
		Assert.False (swimmer);
		Assert.Single (All ("WaterAnimation(Clone)"));

		Runner (Hero.transform.position.x - 1, Scenes.GroundTop + 0.545f);
		Run (1);
		Assert.Equal (4, HeroInfo.Heath);
	}

	/// <summary>
	/// Instantiate returns Object, so the copy of the registered prefab is cast back to GameObject.
	/// </summary>
	static RunScript Runner (float x, float y) {
		GameObject runner = (GameObject)Object.Instantiate (Resources.Load<GameObject> ("Prefab/EnemyRun"));
		runner.transform.position = new Vector3 (x, y, 0);
		return runner.GetComponent<RunScript> ();
	}

	[Fact]
	public void SpinersWakeInViewShootInBurstsAndDieToABullet () {
		Game ();
		SpinerScript spiner = Get<SpinerScript> ("Spiner");
		Assert.False (spiner.isActive);
		Put (4);
		Assert.True (spiner.isActive);
		GameObject bullet = Await ("EnemyBulletN(Clone)", 0.6f);
		// The spiner wakes at x 4 and fires left at 3. The velocity is compared through the
		// rounded ToString.
		Assert.Equal (new Vector2 (-3, 0).ToString (), Velocity (bullet).ToString ());
		Run (1.1f);
		Assert.Equal (3, All ("EnemyBulletN(Clone)").Length);
		// One bullet of the burst of three hits the hero, leaving two bullets and health 4.
		Run (0.8f);
		Assert.Equal (4, HeroInfo.Heath);
		Assert.Equal (2, All ("EnemyBulletN(Clone)").Length);

		Run (3.5f);
		Stick (1, 0);
		Run (0.02f);
		Press ("fire");
		Run (2);
		Assert.Equal (500, HeroInfo.Score);
		Assert.False (spiner);
	}

	[Fact]
	public void TheHidingSpinerIsImmuneHiddenThenPopsUpFiresAndDies () {
		Game (settle: 0.02f);
		// Lying at x 37, the hero's bullet passes the spiner hidden 0.3 below the ground top and
		// scores nothing.
		Put (37);
		Stick (1, 0);
		Run (0.02f);
		Stick (0, -1);
		Run (0.02f);
		SpinerScript spiner = Get<SpinerScript> ("SpinerHide");
		Press ("fire");
		Run (0.8f);
		Assert.Equal (Scenes.GroundTop - 0.3f, spiner.transform.position.y, 2);
		Assert.True (All ("HeroBulletN(Clone)").Single ().transform.position.x > 41);
		Assert.Equal (0, HeroInfo.Score);

		// The spiner rises to 0.5 above the ground, plays show and fires within 0.5 s; one shot
		// then kills it for 500.
		Run (2.2f);
		Assert.Equal (Scenes.GroundTop + 0.5f, spiner.transform.position.y, 2);
		Assert.Equal ("show", spiner.GetComponent<Animator> ().LastTrigger);
		Assert.NotNull (Await ("EnemyBulletN(Clone)", 0.5f));
		Press ("fire");
		Run (0.6f);
		Assert.Equal (500, HeroInfo.Score);
		Assert.False (spiner);
	}

	[Fact]
	public void TanksOpenTurnFireAndEndAsAWreckOrAfterTheirExplosions () {
		Game ();
		Put (43);
		Tank1Script tank1 = Get<Tank1Script> ("Tank1");
		Assert.Equal ("open", tank1.leftDoorGO.GetComponent<Animator> ().LastTrigger);
		Assert.False (tank1.gunGO.activeSelf);
		Run (0.9f);
		Assert.True (tank1.gunGO.activeSelf);
		Arm (HeroBulletType.M);
		Stick (0, -1);
		Run (0.02f);
		Press ("fire");
		Assert.NotNull (Await ("EnemyBulletN(Clone)", 1.5f));
		Run (2);
		// The script is gone, yet Tank1 is still found with the wreck sprite, since a destroyed
		// component compares false while its object stays.
		Assert.False (tank1);
		Assert.Equal ("Image/Tank_1/tank_destroy", GameObject.Find ("Tank1").transform.GetChild (0).GetComponent<SpriteRenderer> ().sprite.name);
		Assert.Equal (300, HeroInfo.Score);
		Assert.Equal (3, All ("Explosive(Clone)").Length);

		// The second tank fires at x 50 but not at 53.5. Killing it adds 500 and four explosions,
		// for 800 and 7.
		Press ("release");
		Put (53.5f);
		Run (1.5f);
		Assert.Empty (All ("EnemyBulletN(Clone)"));
		Put (50);
		Assert.NotNull (Await ("EnemyBulletN(Clone)", 1));
		Press ("fire");
		Run (1.1f);
		Press ("release");
		Run (1);
		Assert.False (GameObject.Find ("Tank2"));
		Assert.Equal (800, HeroInfo.Score);
		Assert.Equal (7, All ("Explosive(Clone)").Length);

		// Four shots 0.3 s apart from x 54 destroy the barrier, with one more explosion.
		Stick (0, 0);
		Put (54);
		for (int i = 0; i < 4; i++) {
			Press ("fire");
			Run (0.3f);
		}
		Assert.False (GameObject.Find ("Barrier"));
		Assert.Equal (8, All ("Explosive(Clone)").Length);
	}

	[Fact]
	public void CameraFollowsTheHeroRightwardsToItsEndAndTheBackdropScrollsAtHalfItsSpeed () {
		Game ();
		Transform camera = Camera.main.transform;
		Transform backdrop = GameObject.Find ("Mountain").transform;
		Stick (1, 0);
		Run (3);
		// The camera trails the hero by at most 0.1, the backdrop sits at half the camera's x, and
		// walking left leaves the camera still.
		Assert.InRange (Hero.transform.position.x - camera.position.x, 0, 0.1f);
		Assert.Equal (0.5f * camera.position.x, backdrop.position.x, 2);
		Stick (-1, 0);
		Run (0.1f);
		float x = camera.position.x;
		Run (1);
		Assert.Equal (x, camera.position.x);
		Assert.False (Common.IsBoss);
		// At x 70 the camera stops at 62, the carrier is removed and IsBoss is set.
		Put (70);
		Assert.Equal (62, camera.position.x);
		Assert.False (GameObject.Find ("PowerUpCarrier"));
		Assert.True (Common.IsBoss);
	}

	[Fact]
	public void PauseFreezesTheGameHidesTheControlsAndLeadsHome () {
		Game ();
		Stick (1, 0);
		Press ("pause");
		// Pause freezes the hero though the stick is held right. The stub's Vector3 equality
		// allows a tiny distance.
		Assert.Equal (0, Time.timeScale);
		Assert.Null (Scenes.OnScreen ("fire"));
		Vector3 position = Hero.transform.position;
		Run (1);
		Assert.Equal (position, Hero.transform.position);
		Press ("resume");
		Assert.NotNull (Scenes.OnScreen ("fire"));
		Run (0.2f);
		Assert.NotEqual (position, Hero.transform.position);

		Press ("pause");
		// Menu returns home, restores timeScale to 1 and calls the Java side's home method.
		Press ("menu");
		Run (0.02f);
		Assert.Equal ("MainMenuScene", SceneManager.GetActiveScene ().name);
		Assert.Equal (1, Time.timeScale);
		Assert.Matches (@"\[android\] [\w.]+\.contraGotoHome", Log.ToString ());
	}

	[Fact]
	public void RatePanelOpensTheStoreOnYesAndEitherAnswerMarksRated () {
		Game ();
		Put (65.8f);
		Press ("yes");
		Assert.Equal (1, Logged ("[url] market://details?id=" + Application.identifier));
		Assert.True (Common.IsRated);
		Assert.Null (Scenes.OnScreen ("no"));

		Game ();
		Put (65.8f);
		Press ("no");
		Assert.Equal (0, Logged ("[url] market://details?id=" + Application.identifier));
		Assert.True (Common.IsRated);
		// Once rated, finishing a new game no longer shows the yes button.
		Engine.Load ("GamePlayScene");
		Run (1.2f);
		GameObject.Find ("Hero").transform.position = new Vector3 (65.8f, Standing, 0);
		Run (0.04f);
		Assert.True (HeroInfo.IsGameFinish);
		Assert.Null (Scenes.OnScreen ("yes"));
	}
}
