using UnityEngine;

/// <summary>
/// An enemy that hero bullets wear down: after heath hits it explodes and goes.
/// </summary>
public class ControlHeathScript : MonoBehaviour {
	public int heath;
	int numberHit;

	public void IncNumber (int number) {
		if (numberHit >= heath) {
			return;
		}
		numberHit += number;
		if (numberHit >= heath) {
			GameObject prefab = Resources.Load<GameObject> ("Prefab/Explosive");
			GameObject go = Instantiate (prefab) as GameObject;
			go.transform.position = transform.position;
			Destroy (gameObject);
		}
	}
}
