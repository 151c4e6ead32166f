using UnityEngine;

public class Hit_Body : AS_BulletHiter {

	public static int bulletCount;
	public static string killedname =string.Empty;
	
	void Start ()
	{
		bulletCount = 0;
		killedname = string.Empty;
	}
	
	public override void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		
		// Only Enemy-tagged hits are counted, once: the pigeon is killed and its collider disabled.
		// Audio and the base handler run for every hit.
		if (hit.collider.gameObject.tag == "Enemy") {
			killedname = hit.collider.gameObject.name;
			bulletCount++;
			DeathCounter.DeadSoldier++;
			PlayerPrefs.SetInt ("pigeon", PlayerPrefs.GetInt ("pigeon") + 1);
			hit.collider.enabled = false;
		}



		AddAudio (hit.point);
		base.OnHit (hit, bullet);
	}
}
