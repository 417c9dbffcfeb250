/*
 * Each physics step, shifts this object along x opposite to the main camera's x movement, scaled
 * by speed. For example, a camera move of +0.5 with speed 2 moves it by -1.
 */
using UnityEngine;

public class MountainContrainScript : MonoBehaviour {

	[Range(0,1)]
	public float delta;

	public float speed = 1;
	Vector3 lastCameraPos;

	void Start () {
		lastCameraPos = Camera.main.transform.position;
	}
	
	void FixedUpdate () {
		UpdateMountain ();
		// Stored after the update, so the next delta covers exactly one step.
		lastCameraPos = Camera.main.transform.position;
	}

	void UpdateMountain () {
		Vector3 cameraPos = Camera.main.transform.position;
		Vector3 deltaPos = cameraPos - lastCameraPos;
		deltaPos = deltaPos * speed;
		Vector3 pos = transform.position;
		pos.x = pos.x - deltaPos.x;
		transform.position = pos;
	}

	void AddMountain (float positionX) {

	}
}
