/*
 * Six bullet kinds with explicit values 0 through 5.
 */
using UnityEngine;

public enum HeroBulletType {
	N = 0,
	M = 1,
	F = 2,
	S = 3,
	L = 4,
	R = 5
}
