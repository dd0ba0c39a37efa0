using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Called when code does any collision
	void OnCollisionEnter(Collision collision)
	{
		// The 0.8 second delay leaves the object in the scene briefly after a bullet hits it.
		if (collision.collider.tag == "Bullet")
		{
			Destroy(transform.gameObject, 0.8f);
		}
	}
}
