/*
 * Holds the hero's shared state as statics: health, score, and the dead, defended, ready and
 * finished flags. HeroScript and HeroCheckScript read and write these values, and Init sets their
 * starting values.
 */
using UnityEngine;

public static class HeroInfo {
	static int heath;		// máu hiện tại
	static int score;		// điểm hiện tại
	static bool isDie;
	static bool isDefense;
	static bool isGameFinish;

	// chuyển từ thẳng -> nghiêng; từ nhay -> nhảy xuống
	static bool isReadly = true;
	public static bool IsReadly{ get{return isReadly;} set{isReadly = value;}}
	public static bool IsDie{ get{return isDie;} set{isDie = value;}}
	/// <summary>
	/// The backing fields keep an offset value that the getters subtract. After Init sets Heath =
	/// 5, the field holds 9 and Heath reads 5.
	/// </summary>
	public static int Score{ get{return score - 6;} set{score = value + 6;}}
	public static int Heath{ get{return heath - 4;} set{heath = value + 4;}}

	// init
	public static void Init(){
		Score = 0;
		Heath = 5;
		IsDie = false;
		IsReadly = true;
		IsGameFinish = false;
	}

	public static bool IsDefense { get { return isDefense; } set { isDefense = value; } }
	public static bool IsGameFinish { get { return isGameFinish; } set { isGameFinish = value; } }
}
