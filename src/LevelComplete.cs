/*
 * Static counters that completion triggers increase and that GameManager and PlayerController
 * compare with per-level targets. Because they are static, every instance shares them and they
 * persist across scene loads. Awake here resets all of them except level_Four_Number.
 */
using UnityEngine;

public class LevelComplete : MonoBehaviour {
	public static int number = 0;
	public static int level_Four_Number;
	public static int level_Five_Number;
	public static int level_Six_Number;
	public static int level_Seven_Number;
	

	void Awake () {
		number = 0;
		level_Five_Number = 0;
		level_Six_Number = 0;
		level_Seven_Number = 0;
	}

	void IncrementNumber () {
		number = number + 1;
	}

	public static void IncrementNumber_N () {
		number = number + 1;
	}

	public void Level_Four_Completion () {
		level_Four_Number = level_Four_Number + 1;
	}
}
