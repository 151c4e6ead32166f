/*
 * Sets up the level scene from the saved "level" number: one of six level roots is activated and
 * the player is moved to a start point. Levels 1 to 3 share LevelOnePos and levels 4 to 6 share
 * LevelThreePos. This runs in Awake, so the layout is in place before any Start method runs.
 */
using UnityEngine;

public class LevelController : MonoBehaviour {
public GameObject Level1;
	public GameObject Level2;
	public GameObject Level3;
	public GameObject Level4;	
	public GameObject Level5;	
	public GameObject Level6;	

	public Transform LevelOnePos;
	public Transform LevelThreePos;	
	public Transform Player;	

		void Awake () {
		
		// Each branch sets all six roots explicitly, which overrides whatever active state they
		// had in the scene. A level outside 1 to 6 matches no branch, so the roots and the player
		// stay as placed.
		if(PlayerPrefs.GetInt("level") == 1){
			Level1.SetActive(true);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);

			Player.position=LevelOnePos.position;
			Player.rotation=LevelOnePos.rotation;

		}else if(PlayerPrefs.GetInt("level") == 2){
			Level1.SetActive(false);
			Level2.SetActive(true);
			Level3.SetActive(false);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);

			Player.position=LevelOnePos.position;
			Player.rotation=LevelOnePos.rotation;

		}else if(PlayerPrefs.GetInt("level") == 3){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(true);
			Level4.SetActive(false);
			Level5.SetActive(false);
			Level6.SetActive(false);
			
			Player.position=LevelOnePos.position;
			Player.rotation=LevelOnePos.rotation;

		}else if(PlayerPrefs.GetInt("level") == 4){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(true);	
			Level5.SetActive(false);
			Level6.SetActive(false);
			
			// From level 4 on, the player starts at LevelThreePos instead.
			Player.position=LevelThreePos.position;
			Player.rotation=LevelThreePos.rotation;

		}else if(PlayerPrefs.GetInt("level") == 5){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);	
			Level5.SetActive(true);	
			Level6.SetActive(false);
			
			Player.position=LevelThreePos.position;
			Player.rotation=LevelThreePos.rotation;

		}else if(PlayerPrefs.GetInt("level") == 6){
			Level1.SetActive(false);
			Level2.SetActive(false);
			Level3.SetActive(false);
			Level4.SetActive(false);	
			Level5.SetActive(false);	
			Level6.SetActive(true);
			
			Player.position=LevelThreePos.position;
			Player.rotation=LevelThreePos.rotation;
			
		}
	}
	
	void Update () {
	
	}
}
