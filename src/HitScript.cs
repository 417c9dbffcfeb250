/*
 * Counts damage on an enemy and, once it reaches heath, plays staggered explosions and ends Tank1
 * and Tank2 enemies. Hit ends Tank1Script at once and drops the collider, while Remove ends
 * Tank2Script only after the last explosion's delay.
 */
using UnityEngine;
using System.Collections;

public class HitScript : MonoBehaviour {
	public MonoBehaviour removeScript;
	public int numberEX;

	public int  heath;

	int numberBullet = 0;
	// Use this for initialization
	void Start () {
		
	}
	
	public void Hit(int numer)
	{
		this.GetComponent<AudioSource> ().Play ();
		EnemyScript eS = GetComponent<EnemyScript> ();
		if (!eS.isActive) {
			return;
		}

		// Further hits are ignored once the total reaches heath, and the total only grows, so Hit
		// reaches Die just once.
		if(numberBullet >= heath)
		{
			return;
		}

		numberBullet+=numer;
		if (numberBullet >= heath) {
			Die();

			Tank1Script t1s = GetComponent<Tank1Script>();
			if(t1s)
			{
				t1s.Die();
			}

			Destroy(GetComponent<BoxCollider2D>());
		}
	}

	public void Die()
	{
		float delay = 0;
		// Explosions land 0.1 s apart. numberEX = 3 gives 0.1, 0.2 and 0.3, and Remove then waits
		// 0.3 s; numberEX = 0 removes at once.
		for(int i = 0;i < numberEX;i++)
		{
			delay += 0.1f;
			StartCoroutine(Explosive(delay,RandomPos()));
		}

		StartCoroutine (Remove (delay));
	}

	IEnumerator Explosive(float delay,Vector3 position)
	{
		yield return new WaitForSeconds (delay);

		GameObject prefab = Resources.Load<GameObject> ("Prefab/Explosive");
		GameObject go = Instantiate (prefab) as GameObject;
		position.z = -4;
		go.transform.position = position;
	}

	IEnumerator Remove(float delay)
	{
		yield return new WaitForSeconds (delay);
		{
			Tank2Script t2s = GetComponent<Tank2Script>();
			if(t2s)
			{
				t2s.Die();
			}
		}
	}

	Vector2 RandomPos()
	{
		Vector2 position = transform.position;
		Vector2 deltaOffest = new Vector2 (0.6f, 0.6f);
		return new Vector2 (Random.Range( position.x - deltaOffest.x , position.x + deltaOffest.x), Random.Range( position.y - deltaOffest.y , position.y + deltaOffest.y));
	}
}
