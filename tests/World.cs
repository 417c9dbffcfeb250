using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Builds a world through example/Scenes.cs and drives it as the host would.</summary>
static class World {
	public static StringWriter Log;
	public static GameObject Hero, Check;
	public const float Standing = Scenes.GroundTop + 0.65f;

	public static void Menu () {
		Open ("MainMenuScene");
	}

	/// <summary>The game scene, run for settle seconds; runners only when asked for.</summary>
	public static void Game (bool runners = false, float settle = 1.2f) {
		Open ("GamePlayScene");
		GameObject.Find ("RunnerGroup").SetActive (runners);
		Hero = GameObject.Find ("Hero");
		Check = GameObject.Find ("HeroCheck");
		Run (settle);
	}

	static void Open (string scene) {
		Engine.Reset ();
		Scenes.Register ();
		UnityEngine.Random.InitState (1);
		Log = new StringWriter ();
		Console.SetOut (Log);
		Engine.Load (scene);
	}

	public static void Run (float seconds) {
		Engine.Run ((int)Math.Round (seconds / Engine.FrameTime));
	}

	public static void Press (string button) {
		Scenes.OnScreen (button).Press ();
		Engine.FlushDestroys ();
	}

	public static void Stick (float x, float y) {
		Input.SetAxis ("Horizontal", x);
		Input.SetAxis ("Vertical", y);
	}

	/// <summary>Puts the hero at x (standing on the ground); the camera follows it rightwards.</summary>
	public static void Put (float x, float y = Standing) {
		Hero.transform.position = new Vector3 (x, y, 0);
		Engine.Run (2);
	}

	public static GameObject[] All (string name) {
		return Engine.SceneObjects.Where (go => go.name == name).ToArray ();
	}

	public static T Get<T> (string name) {
		return GameObject.Find (name).GetComponent<T> ();
	}

	public static Vector2 Velocity (GameObject go) {
		return go.GetComponent<Rigidbody2D> ().velocity;
	}

	public static HeroBulletType Weapon { get { return Hero.GetComponent<HeroScript> ().BulletType; } }

	public static void Arm (HeroBulletType type) {
		Check.GetComponent<HeroCheckScript> ().SetBulletType (type);
	}

	public static int Logged (string line) {
		return Log.ToString ().Split ('\n').Count (l => l.Trim () == line);
	}

	/// <summary>Runs frame by frame until what appears, for at most seconds; returns it.</summary>
	public static GameObject Await (string name, float seconds) {
		GameObject[] before = All (name);
		for (int i = 0; i < seconds / Engine.FrameTime; i++) {
			Engine.Run ();
			GameObject found = All (name).FirstOrDefault (go => !before.Contains (go));
			if (found) {
				return found;
			}
		}
		return null;
	}

	/// <summary>The angle in whole degrees, above -180 up to 180, of v.</summary>
	public static float Angle (Vector2 v) {
		float angle = (float)Math.Round (Math.Atan2 (v.y, v.x) * 180 / Math.PI);
		return angle == -180 ? 180 : angle;
	}
}
