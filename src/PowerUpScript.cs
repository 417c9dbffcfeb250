using UnityEngine;

/// <summary>
/// The power-up sensor: a hero bullet that hits it throws a pickup of this bullet type.
/// </summary>
public class PowerUpScript : MonoBehaviour {
	public HeroBulletType bulletType;
}
