using UnityEngine;

/// <summary>
/// Base of the enemies that the camera wakes when they come into view.
/// </summary>
public class EnemyScript : MonoBehaviour {
	[System.NonSerialized]
	public bool isActive;

	public virtual void Active () {
		isActive = true;
	}

	public virtual void Die () {
		Destroy (gameObject);
	}
}
