using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Called when code does any collision
	void OnCollisionEnter(Collision collision)
	{
		// The 0.8 second delay leaves the object in the scene briefly after a bullet hits it.
		// The kill counts at once, and its 85 points go to the player's score label.
		if (collision.collider.tag == "Bullet")
		{
			Destroy(transform.gameObject, 0.8f);
			GamePlayScript.dieEnemy++;
			(GameObject.FindObjectOfType(typeof(BulletHit)) as BulletHit).ScoreIncrease(85);
		}
	}
}
