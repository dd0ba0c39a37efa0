using UnityEngine;

public class EnemybulletShooter : MonoBehaviour 
{

	public Transform spawner;
	public Transform bullet;
	float timetofire;
	// Use this for initialization
	void Start () {
		timetofire=Time.time;
	}

	
	// Update is called once per frame
	void Update () 
	{
		// Fire is rate-limited to one shot per 0.5 seconds of game time, triggered by the Return
		// key.
		if(Input.GetKeyDown("return")&&timetofire+0.5f<Time.time)
		{
			GameObject bullet1=Instantiate(bullet.gameObject,spawner.transform.position,spawner.transform.rotation) as GameObject;
			bullet1.rigidbody.velocity=transform.forward*100;
			timetofire=Time.time;
		}
	}
}
