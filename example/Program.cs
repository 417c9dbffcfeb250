// The start: does the host's part (prefabs, scenes, frames, input) and reads one command a line.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Program {
	public static void Main () {
		// Invariant culture makes "0.5" parse and "0.00" format with a dot whatever the machine's
		// locale, so scripts and replies read the same everywhere.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The package of the Java class that the scripts call.
		Application.identifier = "com.soldier.contraclassic";
		// A fixed seed makes every run with the same commands give the same output.
		UnityEngine.Random.InitState (1);
		Scenes.Register ();
		Engine.Load ("MainMenuScene");
		string line;
		// Input ends the program. Blank lines and lines starting with "#" are skipped.
		while ((line = Console.ReadLine ()) != null) {
			line = line.Trim ();
			if (line.Length > 0 && !line.StartsWith ("#")) {
				string reply = Command (line.Split (' ', StringSplitOptions.RemoveEmptyEntries));
				if (reply != null) {
					Console.WriteLine (reply);
				}
			}
		}
	}

	static string Command (string[] words) {
		float x, y;
		int frames;
		// words is never empty here, because the line is non-empty after Trim and
		// RemoveEmptyEntries keeps at least one word.
		switch (words [0]) {
		case "wait":
			if (words.Length != 2 || !int.TryParse (words [1], out frames) || frames < 0) {
				// A bad argument breaks out of the switch and is reported as an unknown command.
				break;
			}
			Engine.Run (frames);
			return null;
		case "stick":
			if (words.Length != 3 || !float.TryParse (words [1], out x) || !float.TryParse (words [2], out y)) {
				break;
			}
			Input.SetAxis ("Horizontal", Math.Clamp (x, -1, 1));
			Input.SetAxis ("Vertical", Math.Clamp (y, -1, 1));
			return null;
		case "back":
			// Escape is held for exactly one frame, so scripts see it go down and up once.
			Input.SetKey (KeyCode.Escape, true);
			Engine.Run ();
			Input.SetKey (KeyCode.Escape, false);
			return null;
		case "fire":
		case "release":
		case "jump":
			if (words.Length != 1) {
				break;
			}
			return Press (words [0]);
		case "click":
			// The three in-game buttons take only their own bare commands.
			if (words.Length != 2 || words [1] == "fire" || words [1] == "release" || words [1] == "jump") {
				break;
			}
			return Press (words [1]);
		case "show":
			return Screen ();
		case "status":
			return Status ();
		}
		return "unknown command: " + string.Join (" ", words);
	}

	static string Press (string name) {
		Scenes.Button button = Scenes.OnScreen (name);
		if (button == null) {
			return "no button on screen: " + name;
		}
		button.Press ();
		// Objects destroyed by the handler are removed now, so a following "show" or "status" no
		// longer lists them.
		Engine.FlushDestroys ();
		return null;
	}

	static string Status () {
		string status = string.Format ("scene={0} t={1:0.00}", SceneManager.GetActiveScene ().name, Time.time);
		GameObject hero = GameObject.Find ("Hero");
		if (hero) {
			status += string.Format (" hero={0} weapon={1} score={2} lives={3} camera={4:0.00}", hero.transform.position,
				hero.GetComponent<HeroScript> ().BulletType, HeroInfo.Score, HeroInfo.Heath, Camera.main.transform.position.x);
		}
		return status;
	}

	/// <summary>A line per active object in view, and per active object of the canvas.</summary>
	static string Screen () {
		Vector2 center = Camera.main.transform.position;
		Vector2 size = Common.ScreenSize;
		return string.Join (Environment.NewLine, Engine.SceneObjects.Where (go => go.activeInHierarchy).Select (go => {
			Vector2 p = go.transform.position;
			Text text = go.GetComponent<Text> ();
			Image image = go.GetComponent<Image> ();
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
			Animator animator = go.GetComponent<Animator> ();
			// Canvas text and images are always listed. Other objects more than one screen size
			// from the camera centre on either axis are left out.
			if (!text && !image && (Math.Abs (p.x - center.x) > size.x || Math.Abs (p.y - center.y) > size.y)) {
				return null;
			}
			string line = go.name + " " + p;
			if (text) {
				line += " text=\"" + text.text + "\"";
			}
			if (image) {
				line += " image=" + (image.sprite ? image.sprite.name : "none") + " " + image.color;
			}
			if (sprite) {
				line += " sprite=" + (sprite.enabled ? "on" : "off") + (sprite.sprite ? " " + sprite.sprite.name : "");
			}
			if (animator && animator.LastTrigger != null) {
				line += " anim=" + animator.LastTrigger;
			}
			return line;
		}).Where (line => line != null));
	}
}
