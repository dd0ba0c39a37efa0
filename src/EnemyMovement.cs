/*
 * Makes an enemy turn toward the object tagged Player and walk forward at 3 units per second while
 * closer than 10 units. Farther away it does nothing.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
	Transform target;
	float moveSpeed = 3.0f;
	float rotationSpeed = 3.0f;
	float range = 10;
	/// <summary>
	/// range and range2 are both 10, so the turn-only branch runs only at a distance of exactly 10.
	/// stop defaults to 0, so the chase branch covers every distance above 0 and below 10.
	/// </summary>
	float range2 = 10;
	float stop;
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
	void Update()
	{
		float dist = Vector3.Distance(myTransform.position, target.transform.position);
		
		if (dist <= range2 && dist >= range)
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
			
		}
		
		else
			if (dist <= range && dist > stop)
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
		}
		
		else
			if (dist <= stop)
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation,Quaternion.LookRotation(target.position - myTransform.position),rotationSpeed * Time.deltaTime);
			
		}
		
		
	}
	
	
}
