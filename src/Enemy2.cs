/*
 * Keeps an enemy on the ground, and while the player is within farDist it plays its attack
 * animation and shooting sound, shows a muzzle spark and faces the player. Each approach starts a
 * Decrease coroutine that calls PlayerHealthScript.HealthReduce after three seconds, and isHit
 * allows only one pending hit at a time. In scene index 2 a second coroutine starts on the same
 * frame, so two reductions land together. Entering an "empty"-tagged trigger starts one extra
 * delayed hit.
 */
using UnityEngine;
using System.Collections;

public class Enemy2 : MonoBehaviour {

	public float Speed = 15;
	int emptyEntered;
	public int attack;
	public Transform Myself;
	private float dinoSpeed = 2.0f;
	public float farDist;
	public string animationPlay;
	public AudioClip[] footstepSound;
	public Vector3 targetPosition;
	public int timethink;
	public Transform Target;
	public float distanceLimit;
	RaycastHit hit;
	bool isHit;
	PlayerHealthScript PHS;
	public string animationName;
	public Transform fireSpark;
	public bool fireSparkCheck;
	bool healthDecrease;
	public bool isPlayerStationary;
	public AudioClip enemyshootingSound;
	public AudioClip playerHitSound;
	int timeSpark;
	// Use this for initialization
	void Start()
	{
		Target = GameObject.FindGameObjectWithTag("Player").transform;
		PHS = GameObject.FindObjectOfType(typeof(PlayerHealthScript)) as PlayerHealthScript;



	}
	
	

	// Update is called once per frame
	void Update ()
	{
		Vector3 look=new Vector3(Target.position.x,transform.position.y,Target.position.z);
		
		// Counts down in frames. When it reaches 0, targetPosition gets a random point in a 400 by
		// 400 square and the countdown restarts at 100 to 499, because the integer Random.Range
		// excludes its maximum.
		if(timethink<=0)
		{
			targetPosition=new Vector3(Random.Range(-200,200),0,Random.Range(-200,200));
			timethink=Random.Range(100,500);
		}
		else
		{
			timethink--;
		}

		// Casts 10 units straight down. Only ground tagged "scene" snaps the enemy onto the hit
		// point, lifted by 0.1 * deltaTime.
		if (Physics.Raycast (transform.position, -Vector3.up, out hit, 10)) 
		{
			if(hit.collider.tag=="scene")
			transform.position = hit.point + Vector3.up *0.1f * Time.deltaTime;
		}
		if (CalculateDistance (transform.position, Target.position) > farDist)
		{
			healthDecrease=false;
			if(fireSpark)
			fireSpark.gameObject.SetActive(false);
			audio.Stop();
				} else
		{

			healthDecrease=true;

			transform.animation.CrossFade(animationName);
					if(GamePlayButtons.dialogShow==true)
					{
						if(audio.isPlaying==false && animation.isPlaying==true)
						{
							audio.clip=enemyshootingSound;
							audio.Play();
							Debug.Log("Out Side");
							if(fireSpark)
							fireSpark.gameObject.SetActive(true);
						}
					}

					transform.LookAt (look);

				}
		
		
		

		// isHit stays true until Decrease finishes, so staying in range triggers at most one hit
		// every three seconds.
		if (CalculateDistance (transform.position, Target.position) < farDist && isHit == false && healthDecrease==true)

		{
			Debug.Log("Enter in the Area");
			
			StartCoroutine("Decrease");
			isHit=true;
			if(Application.loadedLevel==2)
			{
				
				Debug.Log("Enter in the Area");
				
				StartCoroutine("Decrease");
				isHit=true;
			}
			else
			{
				Debug.Log("false");
			}

		}

							

	}
	public float CalculateDistance(Vector3 position,Vector3 target)
	{
		return Vector3.Distance(position,target);
		
	}
	/// <summary>
	/// Waits three seconds, applies the damage, then clears isHit so the next hit can be scheduled.
	/// </summary>
	IEnumerator Decrease()
	{
		yield return new WaitForSeconds(3);
		
		PHS.HealthReduce();
		isHit=false;
	}

	void OnTriggerEnter(Collider other)
	{

		Debug.Log("TriggerEnter");
		if(other.tag=="empty")
		{
			// emptyEntered limits the trigger-driven damage to the first entry into an
			// "empty"-tagged trigger.
			if(emptyEntered==0)
			{
				StartCoroutine("Decrease");
				isHit=true;

				emptyEntered=1;
				Debug.Log(emptyEntered);
			}
			else
			{
				Debug.Log("chal chal apna kam kar");
			}
		}
	}

}
