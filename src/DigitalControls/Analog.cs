using UnityEngine;

namespace DigitalControls
{
	/// <summary>
	/// Both equals 3, so test single directions with a bit mask rather than equality.
	/// </summary>
	[System.Flags]
	public enum ControlMovementDirection {
		Horizontal	= 1 << 0,
		Vertical	= 1 << 1,
		Both		= Horizontal | Vertical
	};



/** indicates digit directions */
/*
8 directions e.g. RIGHT, UPRIGHT, UP, UPLEFT, LEFT, DOWNLEFT, DOWN, DOWNRIGHT
*/
public enum DigitDir {RIGHT=0, UPRIGHT=1, UP=2, UPLEFT=3, LEFT=4, DOWNLEFT=5, DOWN=6, DOWNRIGHT=7, TOTAL=8};

/**  DigitType */
public enum DigitType
{
	/** digit is only in 4 way directions*/
	DIGIT_4WAYS = 0,

	/** digit is only in 8 way directions*/
	DIGIT_8WAYS = 1,

};

}
