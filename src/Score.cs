using UnityEngine;

public class Score : MonoBehaviour {
	public static int Stars=0;
	
	// Update is called once per frame
	void Update () {
		// Later checks override earlier ones, so exactly 50 gives 2 stars and exactly 30 gives 1
		// star.
		if (Timer.percent>=50)
		{
			Stars = 3;
		}
		if (Timer.percent>=30 && Timer.percent<=50)
		{
			Stars = 2;
		}
		if (Timer.percent<=30)
		{
			Stars = 1;
		}
	}
}
