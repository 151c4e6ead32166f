/*
 * Counts pigeon kills against a per-level target; when they match, waits three seconds, then marks
 * the mission complete in GUI_Controller unless it has failed.
 */
using UnityEngine;
using System.Collections;

public class DeathCounter : MonoBehaviour
{
	public static int DeadSoldier = 0;
	public static int KillEnemy;
	public static bool LevelUp;

	void Awake ()
	{
		LevelUp = false;
		DeadSoldier = 0;

		// Levels 1 to 6 need 1, 2, 2, 4, 8 and 20 kills; other levels keep the prior static value.
		if (PlayerPrefs.GetInt ("level") == 1) {
			KillEnemy = 1;
		} else if (PlayerPrefs.GetInt ("level") == 2) {
			KillEnemy = 2;
		} else if (PlayerPrefs.GetInt ("level") == 3) {
			KillEnemy = 2;
		} else if (PlayerPrefs.GetInt ("level") == 4) {
			KillEnemy = 4;
		} else if (PlayerPrefs.GetInt ("level") == 5) {
			KillEnemy = 8;
		} else if (PlayerPrefs.GetInt ("level") == 6) {
			KillEnemy = 20;
		}


	}

	void Update ()
	{
		if (DeadSoldier == KillEnemy) {

			LevelUp = true;
			StartCoroutine (Wait (3.0f));
		}
	}

	IEnumerator  Wait (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		if (!GUI_Controller.missionfailed) {
			GUI_Controller.missioncomplete = true;
			GUI_Controller.missionfailed = false;
		}
	}
}
