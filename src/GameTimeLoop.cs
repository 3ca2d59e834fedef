/*
 * Checks once a second whether the local date differs from the saved one and, when it does, runs
 * the save data's daily reset.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameTimeLoop : MonoBehaviour {

	// Use this for initialization
	void Awake () {
		StartCoroutine (TimeLoop ());
	}

	IEnumerator TimeLoop()
	{
		while (true) {
			if (IsNewDaya ()) {
				SaveData.GetInstance ().NewDayReset ();
			}
			yield return new WaitForSeconds (1);
		}
	}

	private bool IsNewDaya()
	{
		GameOtherDataSD other = SaveData.GetInstance ().GetGameOtherData ();
		if (other != null) {
			int day = (int)DateTime.Now.DayOfWeek;
			int yearDay = DateTime.Now.DayOfYear;
			// Either value changing counts as a new day, and the new pair is saved before
			// returning true, so the reset runs once per change.
			if (other.WeekDay != day || other.Day != yearDay) {
				other.WeekDay = day;
				other.Day = yearDay;
				SaveData.GetInstance().SaveGameOtherData ();
				return true;
			}
		}
		return false;
	}
}
