/*
 * Makes an enemy face the object tagged Player and move toward it at one unit per second, but only
 * while the distance lies between minRange and maxRange inclusive; outside that band it stays
 * still.
 */
using UnityEngine;

public class EnemyMovement2 : MonoBehaviour 
{

	Transform target;
	public int maxRange;
	public int minRange;
	Transform myTransform;
	
	void Awake()
	
	{
		myTransform = transform;
	}
	
	void Start()
	{
		target = GameObject.FindWithTag("Player").transform;
		
	}



	// Update is called once per frame
	void Update ()
	{
		float dist = Vector3.Distance(myTransform.position, target.transform.position);
		
		if (dist <= maxRange && dist >= minRange)
		{
			Debug.Log ("enemies close");
			transform.LookAt (target);
			transform.Translate (Vector3.forward * Time.deltaTime);

		}
	}
}
