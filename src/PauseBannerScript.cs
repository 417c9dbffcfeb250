/*
 * Pause menu: both resume and leaving reset Time.timeScale to 1, so neither play nor the next
 * scene starts frozen. The sound toggle flips Common's flag and updates the label.
 */
using UnityEngine;

public class PauseBannerScript : MonoBehaviour {

	public UnityEngine.UI.Text textSound;

	void Start () {
		LoadSound ();
	}

	public void ButtonResumeClicked () {
		Time.timeScale = 1;
		gameObject.SetActive (false);
		GamePlayControlScript.Instance.ShowControl (true);
	}

	public void ButtonMainMenuClicked () {
		Time.timeScale = 1;
		// LoadScene completes later, so the calls below still run in this scene.
		UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenuScene");
		GamePlayControlScript.Instance.ShowControl (true);
		myGotoHome ();

	}

	public void ButtonSoundClicked () {
		Common.IsSoundOn = !Common.IsSoundOn;
		LoadSound ();
	}

	void LoadSound () {
		Common.ChangeAudioVolume ();
		textSound.text = (Common.IsSoundOn) ? "Sound:On" : "Sound:Off";
	}

	public void myGotoHome() {
		AndroidJavaClass jc = new AndroidJavaClass("com.soldier.contraclassic.CONTRA");
		jc.CallStatic("contraGotoHome");
	}

}
