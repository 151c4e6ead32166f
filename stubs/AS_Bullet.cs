// Stand-in for the sniper-bullet asset, which can't be had here: the bullet, and the handler that
// the asset runs on an object its ray hits. Both report what they do.
using UnityEngine;

public class AS_Bullet : MonoBehaviour
{
}

public class AS_BulletHiter : MonoBehaviour
{
	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet)
	{
		Debug.Log ("bullet hit " + hit.collider.gameObject.name);
	}

	public void AddAudio (Vector3 point)
	{
		Debug.Log ("hit sound at " + point);
	}
}
