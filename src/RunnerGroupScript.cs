/*
 * Spawns runner enemies on a timer from ground pieces near either edge of the view, pausing while
 * Common.IsBoss is set. A coroutine redraws the spawn interval between 1 and 3 s every 10 to 14 s.
 * AddEnemy picks a spot each time the counter passes that interval.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RunnerGroupScript : MonoBehaviour {

	public CameraCheckScript cameraCheckScript ;

	float timeCount;
	float timeAddEnemy = 3;
	public Transform heroTransform;
	// Use this for initialization
	void Start () {
		StartCoroutine (RandomNewTimeAddEnemy (0));
	}

	void FixedUpdate () {
		if(Common.IsBoss)
		{
			return ;
		}

		timeCount += Time.deltaTime;
		if (timeCount > timeAddEnemy) {
			timeCount = 0;
			AddEnemy();
		}
	}

	void AddEnemy()
	{
		List<GameObject> listGround = new List<GameObject> (cameraCheckScript.groundActives);
		//排除水里面
		for (int i = listGround.Count-1; i >= 0; i--) {
			if(listGround[i].tag == "WaterGround" || listGround[i].name == "Bridge")
			{
				listGround.RemoveAt(i);
			}
		}
		//求最左边和最右边
		float left = -100;
		float right = -100;
		// With no grounds both values stay -100. With one ground, right stays -100, so that piece
		// is only tested as the left edge.
		if (listGround.Count > 0) {
			left = listGround [0].transform.position.x;
		}
		if (listGround.Count > 1) {
			right = listGround [listGround.Count - 1].transform.position.x;
		}
		//排除不在两边的
		for (int i = listGround.Count-1; i >= 0; i--) {
			float x = listGround [i].transform.position.x;
			if(x != left && x!= right)
			{
				listGround.RemoveAt(i);
			}else{
				if(x == left)
				{
					// The left piece is kept only at or beyond camera x - ScreenSize.x + 0.96.
					// With camera x 10 and ScreenSize.x 6, it is kept only when x ≤ 4.96, and a
					// right piece only when x ≥ 15.04.
					if(x > Camera.main.transform.position.x - Common.ScreenSize.x+0.96f)
					{
						listGround.RemoveAt(i);
					}
				}
				if(x == right)
				{
					if(x < Camera.main.transform.position.x + Common.ScreenSize.x-0.96f)
					{
						listGround.RemoveAt(i);
					}	
				}
			}
		}
		if (listGround.Count > 0) {
			int ran = Random.Range(0,listGround.Count);
			GameObject ground = listGround[ran];

			BoxCollider2D box = ground.GetComponent<BoxCollider2D>();
		
			GameObject prefab = Resources.Load<GameObject> ("Prefab/EnemyRun");
			GameObject go = Instantiate (prefab) as GameObject;
			Vector3 pos = ground.transform.position;
			// Places the runner 0.545 above the top of the ground's collider, and turns it toward
			// the hero.
			pos.y += box.offset.y + box.size.y + 0.545f;
			pos.z = -3.3f;
			go.transform.parent  = this.transform;
			go.transform.position = pos;
			go.GetComponent<RunScript>().isMoveRight = heroTransform.position.x > pos.x;
		}



	}

	IEnumerator RandomNewTimeAddEnemy(float delay)
	{

		yield return new WaitForSeconds (delay);
		timeAddEnemy = Random.Range (1f,3f);
		// Random.Range with ints excludes 15, so the next redraw comes after 10 to 14 s.
		StartCoroutine (RandomNewTimeAddEnemy (Random.Range (10, 15)));
	}
}
