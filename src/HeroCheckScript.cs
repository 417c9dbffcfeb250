/*
 * Mirrors the hero's transform every physics step and reacts to level triggers by name. "Down"
 * forces the hero's death, "RemoveWater" destroys the water object and the trigger, and
 * "ShowGameFinish" calls ShowGameEnd(true), where HeroScript's game-over path passes false.
 */
using UnityEngine;

public class HeroCheckScript : MonoBehaviour {

	public Transform heroTransform;
	public GameObject waterGO;

	void FixedUpdate(){
		transform.position = heroTransform.position;
		transform.rotation = heroTransform.rotation;
		transform.localScale = heroTransform.localScale;
	}

	void OnTriggerEnter2D(Collider2D coll) {
		// Triggers are ignored while dead, and after a respawn until a landing sets IsReadly
		// again.
		if(!HeroInfo.IsReadly || HeroInfo.IsDie){
			return;
		}
		if(coll.gameObject.name=="Down"){
			Die(true);
		}
		if(coll.gameObject.name == "RemoveWater"){
			RemoveWater();
			Destroy(coll.gameObject);
		}
		if(coll.gameObject.name == "ShowGameFinish"){
			GamePlayControlScript.Instance.ShowGameEnd(true);
		}
	}

	public void Die(bool force = false){
		heroTransform.gameObject.GetComponent<HeroScript>().Die(force);
	}

	private void RemoveWater(){
		Destroy(waterGO);
	}

	public void SetBulletType(HeroBulletType type){
		heroTransform.GetComponent<HeroScript>().BulletType = type;
	}
}
