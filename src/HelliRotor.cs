using UnityEngine;

public class HelliRotor : MonoBehaviour 
{
	public float speed = 720;

	// Update is called once per frame
	void Update () 
	{
		// The rotor spins about its up axis until HelliFollow switches it off.
		transform.Rotate(Vector3.up, speed * Time.deltaTime);
	}
}
