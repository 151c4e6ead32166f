/*
 * Resets the saved pigeon tally on load, then activates four extra pigeons once Hit_Body's kills
 * raise that tally to four.
 */
using UnityEngine;

public class LevelFiveController : MonoBehaviour {

	public GameObject Pigeon5;
	public GameObject Pigeon6;
	public GameObject Pigeon7;
	public GameObject Pigeon8;
	
	void Awake () {

		PlayerPrefs.SetInt ("pigeon", 0);
	}
	
	void Update () {
	
		if (PlayerPrefs.GetInt ("pigeon") >= 4) {
			Pigeon5.SetActive(true);
			Pigeon6.SetActive(true);
			Pigeon7.SetActive(true);
			Pigeon8.SetActive(true);
		}
	}

}
