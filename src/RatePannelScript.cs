/*
 * Closes the rating prompt, opening the rating page only when asked, and marks the game rated in
 * both cases.
 */
using UnityEngine;

public class RatePannelScript : MonoBehaviour {

	void Start () {
	
	}

	public void ButtonClicked (bool openRate) {
		if (openRate == true) {
			Common.OpenRate ();
		} 
		Common.IsRated = true;
		Destroy (gameObject);
	}
}
