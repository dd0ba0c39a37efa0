using UnityEngine;
using System.Collections;

public class HelliFollow : MonoBehaviour {

	public Transform target;
	public Transform target2;
	public Transform enemy;
	public Transform mySelf;
	public float speed;
	public bool isFollow; 
	public bool IsFollow
	{
		get{ return isFollow;}
		set{isFollow=value;}
	}
	float distance;
	public bool checkCol;
	public bool fadeOutMusicCheck;
	bool colCheck;
	private float audio1Volume = 1f;
	void Start () 
	{
		mySelf=transform;

	}
	
	// Update is called once per frame
	void Update () 
	{
		if(fadeOutMusicCheck==true)
		{
			FadeOut();
		}
			
	}

	void OnCollisionEnter(Collision col)
	{
		// Only the first collision re-enables player movement and starts the rotor shutdown.
		if(colCheck==false)
		{
			colCheck=true;
			target.gameObject.GetComponent<FPSInputController>().enabled=true;
			fadeOutMusicCheck=true;
			StartCoroutine("HelliFanOff",3f);
			gameObject.rigidbody.isKinematic=true;
		}
	}
	IEnumerator HelliFanOff(float t)
	{
		yield return new WaitForSeconds(t);
		target2.gameObject.GetComponent<HelliRotor>().enabled=false;
	}
	void FadeOut()
	{

		// The volume falls by 0.2 per second, so it goes from 1 to below 0.1 in about 4.5 seconds.
		// Each step is applied to the helicopter's own audio source.
		if (audio1Volume > 0.1f) {
			audio1Volume -= 0.2f * Time.deltaTime;
			audio.volume = audio1Volume;
		} 
		else
		{
			fadeOutMusicCheck=false;
		}
	}
}
