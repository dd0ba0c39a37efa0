using UnityEngine;

public class GamePlayScript : MonoBehaviour 
{
	/// <summary>
	/// Static kill count read by BulletHit for scoring; it is shared across scenes until it is
	/// explicitly reset.
	/// </summary>
	public static int dieEnemy;
	GameObject timer;
	Timer t;
	// Use this for initialization
	void Start ()
	{
		timer = new GameObject("timerForgame"); 
		timer.SetActive(false);
	}
	
	// Update is called once per frame
	void Update ()
	{

	}
}
