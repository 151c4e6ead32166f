/*
 * Counts down a per-level time limit and draws it as an MM:SS label, scaled from a 1024x768 layout
 * to the current screen. Awake picks the limit from the saved "level" preference. While
 * GUI_Controller.start is set, Update adds up elapsed time and publishes the remaining share as
 * the static percent. OnGUI turns elapsed time into remaining seconds, colours the label red near
 * the end and plays a warning once. When time runs out it sets GUI_Controller.missionfailed.
 */
using UnityEngine;
using System.Collections;

public class Timer : MonoBehaviour {

	public float originalWidth = 1024;  // define here the original resolution
	public float originalHeight = 768;
	public Vector3 scale;
	public bool sound = true;
	public AudioClip timesound;
	public Texture TimerTexture;
	public GUIStyle timerstyle;


	private float startTime;
	
	public static float restSeconds;
	private float displaySeconds;
	private float displayMinutes;
	private int countDownSeconds;
	
	public static float percent;
	private int roundedRestSeconds;
	public static float timeSinceStart;
	
	private string labeltext;
	
	/// <summary>
	/// Levels 1 to 6 map to 20, 30, 30, 40, 80 and 180 seconds; any other value leaves
	/// countDownSeconds at zero.
	/// </summary>
	void Awake() {
		if (PlayerPrefs.GetInt("level") == 1)
		{
			countDownSeconds = 20;
		}
		else if(PlayerPrefs.GetInt("level") == 2)
		{
			countDownSeconds = 30;
		}
		else if(PlayerPrefs.GetInt("level") == 3)
		{
			countDownSeconds = 30;
		}
		else if(PlayerPrefs.GetInt("level") == 4)
		{
			countDownSeconds = 40;
		}
		else if(PlayerPrefs.GetInt("level") == 5)
		{
			countDownSeconds = 80;
		}
		else if(PlayerPrefs.GetInt("level") == 6)
		{
			countDownSeconds = 180;
		}
	}
	// Use this for initialization
	void Start () {
		sound = true;
		timeSinceStart = 0;
		restSeconds = countDownSeconds;
		// Rounding up keeps 0.2 seconds showing as 00:01. For 75.3 seconds, the ceiling is 76,
		// giving 16 seconds and 1 minute by integer division, which formats as "01:16".
		roundedRestSeconds = Mathf.CeilToInt(restSeconds);
		displaySeconds = roundedRestSeconds % 60;
		displayMinutes = roundedRestSeconds / 60;
		labeltext = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
	}
	
	// Update is called once per frame
	void Update () {
		if (GUI_Controller.start)
		{
			timeSinceStart += Time.deltaTime;
			// restSeconds is set in OnGUI, so this uses the most recent value drawn. For example,
			// 15 of 30 seconds left gives 50.
			percent = restSeconds / countDownSeconds * 100f;
		}
	}
	
	
	
	
	void OnGUI()
	{
			scale.x = Screen.width/originalWidth; // calculate h scale
			scale.y = Screen.height/originalHeight; // calculate v scale
			scale.z = 1;
			// Kept so the scaled matrix can be swapped back after drawing.
			var svMat = GUI.matrix; // save current matrix
			// substitute matrix - only scale is altered from standard
			GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);

			if (GUI_Controller.start && !GUI_Controller.missioncomplete && !GUI_Controller.missionfailed && GUI_Controller.resume)
			{
				GUI.DrawTexture(new Rect(originalWidth-274, 20, 274, 65), TimerTexture);
				// Once restSeconds drops below zero it is no longer recomputed, so it stays just
				// under zero.
				if (restSeconds>=0)
				{
					restSeconds = countDownSeconds - timeSinceStart;
				}
				
				if(DeathCounter.LevelUp){
					audio.Stop ();
				}
				if (restSeconds <= 4)
				{
					timerstyle.normal.textColor =Color.red;
					// Clearing sound means the warning plays at most once per Start, and only when
					// the "sound" preference is 2.
					if (sound)
					{
						if (PlayerPrefs.GetInt("sound") ==2 )
						{
							audio.PlayOneShot(timesound);
						}
						sound=false;
					}
				}
				
				if (restSeconds <= 0 && !DeathCounter.LevelUp)
				{
					// wait yields for zero seconds, so missionfailed is set on a later frame.
					// After that, this block stops running.
					StartCoroutine(wait());


				}
				roundedRestSeconds = Mathf.CeilToInt(restSeconds);
				displaySeconds = roundedRestSeconds % 60;
				displayMinutes = roundedRestSeconds / 60;
				labeltext = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds);
				GUI.Label (new Rect(originalWidth-240,20,274,65), labeltext, timerstyle);
				
				GUI.matrix = svMat;	
			}

	}

	IEnumerator wait(){
		yield return new WaitForSeconds (0f);

		GUI_Controller.missionfailed = true;
	}
	

}
