using UnityEngine;

public class EnemyDot : MonoBehaviour {
	public Transform enemyDot;
	public Vector3 vec;
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{
		vec.x = enemyDot.position.x;
		// The object follows the target's x only; y and z stay fixed.
		transform.position = new Vector3( vec.x, transform.position.y, transform.position.z); 
	}
}
