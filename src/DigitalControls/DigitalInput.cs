using UnityEngine;

namespace DigitalControls
{
	/// <summary>
	/// The on-screen stick's axes.
	/// </summary>
	public static class DigitalInput {
		public static float GetAxis (string name) {
			return Input.GetAxis (name);
		}
	}
}
