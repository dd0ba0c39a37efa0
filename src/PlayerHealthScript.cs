using UnityEngine;

public class PlayerHealthScript : MonoBehaviour 
{
	/// <summary>
	/// Set by BulletHit when the level is complete and here when health runs out; GamePlayButtons
	/// reads both. They are static, so they keep their values through LoadLevel until Start resets them.
	/// </summary>
	public static bool isGamecomplete;
	public static bool isGameOver;
	public int health;

	// Use this for initialization
	void Start ()
	{
		isGamecomplete = false;
		isGameOver = false;
	}

	// Called by Enemy2 each time it hurts the player.
	public void HealthReduce ()
	{
		health--;
		if(health<=0)
		{
			isGameOver = true;
		}
	}
}
