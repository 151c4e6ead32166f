using UnityEngine;

public class GUI_Controller : MonoBehaviour {


	public Vector3 scale;
	public float originalWidth = 1024f;
	public float originalHeight = 768f;
	public AudioClip btnsound;

	string hint = string.Empty;
	public static bool gamegui =true;
	public static bool start;
	public static bool pause;
	public static bool resume;
	public static bool missioncomplete;
	public static bool missionfailed;	

	
	public Texture BG;
	public Texture BirdCountBG;
	public Texture HintBG;
	public Texture MissionCompleteBG;
	public Texture MissionFailedBG;
	public Texture PauseBG;
	public Texture star1;
	public Texture star2;
	public Texture star3;

	public GUIStyle pausebtn;
	public GUIStyle ResumeBtn;
	public GUIStyle RestartBtn;
	public GUIStyle HomeBtn;
	public GUIStyle NextBtn;
	public GUIStyle StartBtn;
	public GUIStyle RateBtn;
	public GUIStyle backbtn;
	public GUIStyle BannerBtn;
	
	public GUIStyle hintstyle;

	bool BannerShow;
	bool AdStatus =true;

	int currentlevel;
	int levelplayed;
	int Cash;
	
	void Awake ()
	{		
		
		if (PlayerPrefs.GetInt ("level") == 1) {
			hint = "Hunt 1 Pigeon in this Level within Given time\nTip: Complete it in less time to Get 3 Stars.";
		}
		if (PlayerPrefs.GetInt ("level") == 2) {
			hint = "Hunt 2 Idle Pigeon in this Level within Given time.";
		}
		if (PlayerPrefs.GetInt ("level") == 3) {
			hint = "Hunt 2 Flying Pigeon in this Level within Given time.";
		}
		if (PlayerPrefs.GetInt ("level") == 4) {
			hint = "Hunt 4 Flying Pigeon in this Level within Given time.";
		}	
		else if(PlayerPrefs.GetInt("level") == 5 )
		{
			hint="Hunt 8 Flying Pigeon in this Level within given time";
		}
		if (PlayerPrefs.GetInt ("level") == 6) {
			hint = "Hunt 20 Flying Pigeon in this Level within Given time.";
		}

		HeyzapAds.start( "YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS );

		GoogleMobileAdsDemoScript.RequestInterstitial();
		gamegui = false;
		Time.timeScale =0;
		start = false;
		pause = false;
		resume = true;
		missioncomplete = false;
		missionfailed = false;
	}

	void Start ()
	{		

		currentlevel = PlayerPrefs.GetInt ("level");
		levelplayed = PlayerPrefs.GetInt ("PlayedLevels");

		checklevel ();

		BannerShow = false;
		AdStatus = true;
	}

	void checklevel ()
	{
		if (levelplayed < currentlevel) {
		
			PlayerPrefs.SetInt ("PlayedLevels", currentlevel);		
		}		
	}

	void OnGUI ()
	{	
		scale.x = Screen.width / originalWidth;
		scale.y = Screen.height / originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);	


		if (!start) {
				
			GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),BG);
			GUI.DrawTexture(new Rect(originalWidth/2 - 404, originalHeight/2 - 194.5f, 808,389),HintBG);
			GUI.Label(new Rect(originalWidth/2 -354, originalHeight/2 - 194.5f, 708,389),hint,hintstyle);
			if (GUI.Button(new Rect(originalWidth/2 - 104.5f, originalHeight/2 + 120, 210, 61), string.Empty, StartBtn)) {
				Time.timeScale =1;
				if (PlayerPrefs.GetInt ("sound") == 2) {
					audio.PlayOneShot (btnsound);
				}
				start =true;
				gamegui = true;
			}
		
		}
	
		if (start) {
	
			if(resume && gamegui){
				GUI.DrawTexture(new Rect(0, 20, 274, 65), BirdCountBG);
				GUI.Label(new Rect(0, 20, 174, 65),"  " + DeathCounter.DeadSoldier +" / " + DeathCounter.KillEnemy,hintstyle);	
				if (GUI.Button(new Rect(originalWidth -111, 112, 91,91), string.Empty, pausebtn)) {
					pause =true;
					GoogleMobileAdsDemoScript.ShowInterstitial();
					audio.Stop();
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					resume =false;
					gamegui = false;
				}	
			}	
			
		
			if (pause) {
				Time.timeScale=0;
				gamegui = false;
				resume = false;
				GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),BG);
				GUI.DrawTexture(new Rect(originalWidth/2 - 404, originalHeight/2 - 195,808,389),PauseBG);
				GUI.Label(new Rect(originalWidth/2 -354, originalHeight/2 - 194.5f, 708,389),"Tap To Resume Game",hintstyle);
				if (GUI.Button(new Rect(originalWidth/2 - 350, originalHeight/2 + 120, 210, 61), string.Empty, ResumeBtn)) {
					Time.timeScale =1;
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					gamegui = true;
					resume =true;
					pause =false;
				}	
				if (GUI.Button(new Rect(originalWidth/2 + 140, originalHeight/2 + 120, 210, 61), string.Empty, HomeBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel ("Menu");
				}
				if (GUI.Button(new Rect(originalWidth/2 - 104.5f, originalHeight/2 + 120, 210, 61), string.Empty, RestartBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel (Application.loadedLevel);
				}
		
			}
	

			if (missioncomplete){
			
				gamegui = false;
				if (AdStatus) {
					HZInterstitialAd.show("default");
					AdStatus = false;
				}
				GUI.DrawTexture(new Rect (0, 0, originalWidth, originalHeight), BG);
				GUI.DrawTexture(new Rect (originalWidth / 2 - 404, originalHeight / 2 - 195, 808, 389), MissionCompleteBG);				
				if (Score.Stars == 1) {
				
					GUI.DrawTexture (new Rect (originalWidth / 2 - 239, originalHeight / 2 - 71, 477, 142), star1);
				}
				if (Score.Stars == 2) {

					GUI.DrawTexture (new Rect (originalWidth / 2 - 239, originalHeight / 2 - 71, 477, 142), star2);
				}
				if (Score.Stars == 3) {

					GUI.DrawTexture (new Rect (originalWidth / 2 - 239, originalHeight / 2 - 71, 477, 142), star3);
				}				
				if (PlayerPrefs.GetInt ("level") == 1 && Score.Stars >= PlayerPrefs.GetInt("Level1")) {
					PlayerPrefs.SetInt ("Level1", Score.Stars);

				}
				if (PlayerPrefs.GetInt ("level") == 2 && Score.Stars >= PlayerPrefs.GetInt("Level2")) {
					
					PlayerPrefs.SetInt ("Level2", Score.Stars);
				}
				if (PlayerPrefs.GetInt ("level") == 3 && Score.Stars >= PlayerPrefs.GetInt("Level3")) {
					
					PlayerPrefs.SetInt ("Level3", Score.Stars);				
				}
				if (PlayerPrefs.GetInt ("level") == 4 && Score.Stars >= PlayerPrefs.GetInt("Level4")) {
					
					PlayerPrefs.SetInt ("Level4", Score.Stars);				
				}
				if (PlayerPrefs.GetInt ("level") == 5 && Score.Stars >= PlayerPrefs.GetInt("Level5")) {
					
					PlayerPrefs.SetInt ("Level5", Score.Stars);				
				}
				if (PlayerPrefs.GetInt ("level") == 6 && Score.Stars >= PlayerPrefs.GetInt("Level6")) {
					
					PlayerPrefs.SetInt ("Level6", Score.Stars);							
				}											
				if (GUI.Button(new Rect(originalWidth/2 - 350, originalHeight/2 + 120, 210, 61), string.Empty, NextBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					if(PlayerPrefs.GetInt ("level") == 6)
					{
						BannerShow = true;
					}
					else
					{
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel("Levels");
					}
				}		
				if (GUI.Button(new Rect(originalWidth/2 + 140, originalHeight/2 + 120, 210, 61), string.Empty, HomeBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel ("Menu");
				}	
				if (GUI.Button(new Rect(originalWidth/2 - 104.5f, originalHeight/2 + 120, 210, 61), string.Empty, RestartBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel (Application.loadedLevel);
				}			


				currentlevel = PlayerPrefs.GetInt ("level");
				currentlevel++;

				checklevel ();
			}

		
			if (missionfailed) {
				Time.timeScale = 0;
				gamegui = false;
				if (AdStatus) {
					GoogleMobileAdsDemoScript.ShowInterstitial();
					AdStatus = false;
				}
				GUI.DrawTexture(new Rect (0, 0, originalWidth, originalHeight), BG);
				GUI.DrawTexture(new Rect(originalWidth/2 - 404, originalHeight/2 - 195,808,389),MissionFailedBG);
				GUI.Label(new Rect(originalWidth/2 -354, originalHeight/2 - 194.5f, 708,389),"Better Luck Next Time",hintstyle);

							
				if (GUI.Button(new Rect(originalWidth/2 - 104.5f, originalHeight/2 + 120, 210, 61), string.Empty, RestartBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel (Application.loadedLevel);
				}	
				if (GUI.Button(new Rect(originalWidth/2 + 140, originalHeight/2 + 120, 210, 61), string.Empty, HomeBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel ("Menu");
				}	
				if (GUI.Button(new Rect(originalWidth/2 -350, originalHeight/2 + 120, 210, 61), string.Empty, RateBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.OpenURL ("market://details?id=com.Meldebex.BirdsShooting");
				}	
			}	

			if (BannerShow) {

				#if UNITY_EDITOR
				Application.LoadLevel("Menu");
				#endif

				GUI.DrawTexture(new Rect (0, 0, originalWidth, originalHeight), BG);
				GUI.Label (new Rect (originalWidth / 2 - 354, 60, 708, 50), "Check Out our Other Game", hintstyle);	
				if (GUI.Button(new Rect(0,originalHeight-600,originalWidth,500), string.Empty, BannerBtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();	
					#endif
					Application.OpenURL("market://details?id=com.Meldebex.SniperArmyWar");
				}		
				if (GUI.Button(new Rect(30, 45, 122,96), string.Empty, backbtn)) {
					if (PlayerPrefs.GetInt ("sound") == 2) {
						audio.PlayOneShot (btnsound);
					}
					#if UNITY_ANDROID
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					#elif UNITY_IPHONE
					Handheld.SetActivityIndicatorStyle(iOSActivityIndicatorStyle.BigGray);
					Handheld.StartActivityIndicator();
					#endif
					Application.LoadLevel("Levels");
				}
			}


		}	
		GUI.matrix = svMat;
	
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			pause = true;
		}	
	}

}
