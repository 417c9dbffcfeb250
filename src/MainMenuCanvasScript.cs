/*
 * Animates the main menu: the press icon fades toward a random colour and picks a new target about
 * every two seconds, while the loading label cycles its dots on the same beat. The buttons hand
 * share, rate and sound off to Common, and Play shows a banner while the game scene loads
 * asynchronously.
 */
using UnityEngine;

public class MainMenuCanvasScript : MonoBehaviour {

	public UnityEngine.UI.Image iconPress;
	public UnityEngine.UI.Image iconSound;
	public UnityEngine.UI.Text loadding;

	private Color fromColor;
	private Color toColor;
	private float timeCount;

	public GameObject loadingBanner;

	void Start () {
		fromColor = iconPress.color;
		toColor = RandomColor ();
		LoadSound ();

		Common.ShowCBAds ("home_ss", 2);
		loadingBanner.SetActive (false);
	}
	
	void FixedUpdate () {
		// Halving deltaTime makes each fade last about two seconds.
		timeCount += Time.deltaTime / 2;
		if (timeCount > 1) {
			timeCount = 0;
			// Starting the next fade from the current colour with timeCount at 0 avoids a visible
			// jump.
			fromColor = iconPress.color;
			toColor = RandomColor ();
			UpdateTextLoading ();
		}
		iconPress.color = Color.Lerp (fromColor, toColor, timeCount);
	}

	Color RandomColor () {
		Color color;
		color.r = Random.Range (0f, 1f);
		color.g = Random.Range (0f, 1f);
		color.b = Random.Range (0f, 1f);
		// Alternates alpha. toColor starts with alpha 0, so the first call gives 0.5, then 1, 0.5
		// and so on.
		color.a = (toColor.a == 0.5f) ? 1f : 0.5f;
		return color;
	}

	void UpdateTextLoading () {
		string str = loadding.text;
		// Tests "..." before "..", because any text containing "..." also contains "..". Any other
		// text becomes "Loading..".
		if (str.Contains ("...")) {
			str = "Loading.";
		} else if (str.Contains ("..")) {
			str = "Loading...";
		} else {
			str = "Loading..";
		}
		loadding.text = str;
	}

	public void ButtonFacebookClicked () {
		Common.OpenShare ("I'm Play Contra Legaxy. Play with me!!");
	}

	public void ButtonRateClicked () {
		Common.OpenRate ();
		Common.IsRated = true;
	}

	public void ButtonPlayClicked () {
		loadingBanner.SetActive (true);
		UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("GamePlayScene");
	}

	public void ButtonSoundClicked () {
		Common.IsSoundOn = !Common.IsSoundOn;

		LoadSound ();
	}

	void LoadSound () {
		Common.ChangeAudioVolume ();
		string fileName = (Common.IsSoundOn) ? "icon_sound_on" : "icon_sound_off";
		iconSound.GetComponent<UnityEngine.UI.Image> ().sprite = Resources.Load<Sprite> ("Image/Scene/" + fileName);

	}
}
