/*
 * While Escape is held, calls a static Android Java quit method every physics step.
 */
using UnityEngine;

public class MainMenuScript : MonoBehaviour {
	void FixedUpdate () {
		if (Input.GetKey(KeyCode.Escape)){
			AndroidJavaClass jc = new AndroidJavaClass("com.soldier.contraclassic.CONTRA");
			jc.CallStatic("contraQuit");
		}
	}

}
