using UnityEngine;

/// <summary>
/// On the game scene's canvas: starts a game, and shows or hides the controls and the banners.
/// </summary>
public class GamePlayControlScript : MonoBehaviour {
	public static GamePlayControlScript Instance;

	public GameObject controlGO;						// on-screen controls
	public GameObject pauseBannerGO;
	public GameObject gameEndBannerGO;
	public UnityEngine.UI.Text gameEndText;
	public GameObject ratePannelGO;

	void Awake () {
		Instance = this;
	}

	void Start () {
		HeroInfo.Init ();
		Common.IsBoss = false;
		pauseBannerGO.SetActive (false);
		gameEndBannerGO.SetActive (false);
		ratePannelGO.SetActive (false);
	}

	public void ShowControl (bool show) {
		controlGO.SetActive (show);
	}

	public void ButtonPauseClicked () {
		Time.timeScale = 0;
		pauseBannerGO.SetActive (true);
		ShowControl (false);
	}

	public void ShowGameEnd (bool isWin) {
		// On a win the hero runs on by itself (HeroScript).
		if (isWin) {
			HeroInfo.IsGameFinish = true;
		}
		ShowControl (false);
		gameEndBannerGO.SetActive (true);
		gameEndText.text = (isWin ? "You Win!" : "Game Over") + " Score: " + HeroInfo.Score;
		if (!Common.IsRated) {
			ratePannelGO.SetActive (true);
		}
	}
}
