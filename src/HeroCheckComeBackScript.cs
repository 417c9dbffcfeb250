using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Holds a list of objects set in the inspector; no behaviour of its own.
/// </summary>
public class HeroCheckComeBackScript : MonoBehaviour {

	public List<GameObject> listActive;

	// Use this for initialization
	void Start () {
	
	}

}
