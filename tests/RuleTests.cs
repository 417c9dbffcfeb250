/*
 * Loads the game scene through the World helpers, sets up static state or object positions,
 * advances frames, then checks scores, spawned clones and bullet angles. Each test calls Game
 * first, which resets the engine and reloads the scene, so no test depends on another.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static World;

/// <summary>The rules the game rests on, where a play test does not reach them.</summary>
public class RuleTests {
	[Fact]
	public void EachGameStartsWithFullLivesNoScoreAndNoBoss () {
		// Stale values are set first so the asserts prove that Game resets them.
		HeroInfo.Score = 1200;
		HeroInfo.Heath = 1;
		HeroInfo.IsGameFinish = true;
		Common.IsBoss = true;
		Game ();
		Assert.Equal (0, HeroInfo.Score);
		Assert.Equal (5, HeroInfo.Heath);
		Assert.False (HeroInfo.IsGameFinish);
		Assert.False (Common.IsBoss);
	}

	[Fact]
	public void HitScriptCountsOnlyWhileActiveAndEndsItsEnemyOnce () {
		Game ();
		HitScript hit = Get<HitScript> ("Tank2");
		// These six hits land before the hero moves to x 48 and must not count, so five later hits
		// still leave the tank alive.
		hit.Hit (6);
		Put (48);
		for (int i = 0; i < 5; i++) {
			hit.Hit (1);
		}
		Run (0.5f);
		Assert.Empty (All ("Explosive(Clone)"));
		for (int i = 0; i < 3; i++) {
			hit.Hit (1);
		}
		Run (0.5f);
		// After the eighth counted hit, four explosions, 500 points and the tank gone show it
		// ended once.
		Assert.Equal (4, All ("Explosive(Clone)").Length);
		Assert.Equal (500, HeroInfo.Score);
		Assert.False (GameObject.Find ("Tank2"));
	}

	[Fact]
	public void RunnersSpawnOnlyOnEdgeGroundOutOfWaterAndOffTheBridge () {
		Game (runners: true);
		Put (33, Scenes.WaterTop + 0.65f);
		HashSet<float> spawns = new HashSet<float> ();
		for (int i = 0; i < 4; i++) {
			GameObject runner = Await ("EnemyRun(Clone)", 3.1f);
			spawns.Add (runner.transform.position.x);
			// A runner spawned left of the hero must move right.
			Assert.Equal (runner.transform.position.x < 33, runner.GetComponent<RunScript> ().isMoveRight);
			Object.Destroy (runner);
		}
		// Four spawns produce only these two x positions.
		Assert.Equal (new HashSet<float> { 26.5f, 39.5f }, spawns);
	}

	[Fact]
	public void SpinersAimInEightSectorsTowardTheHero () {
		Game (settle: 2.1f);
		Put (6);
		Transform spiner = GameObject.Find ("Spiner").transform;
		// Where the spiner stands from the hero, and the way its bullet flies.
		(float x, float y, float angle)[] sectors = { (4, 0.15f, 180), (3, 3, -135), (-0.2f, -4, 90), (-3, 2.5f, -45) };
		foreach ((float x, float y, float angle) in sectors) {
			spiner.position = Hero.transform.position + new Vector3 (x, y, 0);
			GameObject bullet = Await ("EnemyBulletN(Clone)", 3);
			Assert.Equal (angle, Angle (Velocity (bullet)));
			Object.Destroy (bullet);
		}
	}

	[Fact]
	public void Tank2FiresOnlyWithin45DegreesOfLeft () {
		Game ();
		Put (47);
		Transform tank = GameObject.Find ("Tank2").transform;
		tank.position = Hero.transform.position + new Vector3 (2, -4.6f, 0);
		// From the tank, the hero at (-2, 4.6) is about 66 degrees above left, outside the range;
		// at (-5, 2.5) it is about 27 degrees, so a bullet is expected.
		Assert.Null (Await ("EnemyBulletN(Clone)", 1.5f));
		tank.position = Hero.transform.position + new Vector3 (5, -2.5f, 0);
		Assert.Equal (150, Angle (Velocity (Await ("EnemyBulletN(Clone)", 1.5f))));
	}
}
