/*
 * Tracks the score from the shared kill count and saves a new high score when it is beaten. When a
 * level's score threshold is met after this object has touched a collider named "finish", it shows
 * the mission-complete dialog, shows an interstitial ad, disables player input, saves the next
 * unlocked level and freezes time. The collision callbacks set finishPoint and Update consumes it,
 * so the completion block runs once per touch. Static flags in GamePlayButtons, GamePlayScript and
 * PlayerHealthScript are shared with those classes to block pausing and reset the kill count.
 * While time is frozen, Update raycasts from Cam to handle the dialog's next-level, restart and
 * main-menu buttons.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class BulletHit : MonoBehaviour

{
	public GameObject unityAds;
	/// <summary>
	/// Running total shown on scoreCal. It grows only through ScoreIncrease and is kept apart from
	/// score, which Update recomputes every frame.
	/// </summary>
	public int scoreUp;
	/// <summary>
	/// Set by either collision callback and cleared after the completion block runs. It stays true
	/// if the score is still short, so reaching the score later completes the level without a
	/// second touch.
	/// </summary>
	bool finishPoint;
	/// <summary>
	/// Recomputed every frame as GamePlayScript.dieEnemy * 85, so it is derived rather than
	/// accumulated; for example, 8 kills give 680.
	/// </summary>
	public int score;
	public TextMesh scoreCal;
	public Sprite initLevel;
	public Sprite pressLevel;
	public Sprite initMain;
	public Sprite pressMain;
	public Sprite initRes;
	public Sprite pressRes;
	/// <summary>
	/// Picks which threshold and unlock number Update applies. As a public field it can be set per
	/// scene in the Inspector.
	/// </summary>
	public LevelSelect levelSelect;
	public GameObject dia_missionComplete;
	public GameObject paused;

	/// <summary>
	/// Private and never reassigned, so it stays true and the completion checks depend only on
	/// score and finishPoint.
	/// </summary>
	bool continueLevel=true;
	GameObject[] Enemies;
	public bool isDestroy;
	public AudioClip audio_CompleteMission;

	/// <summary>
	/// Turns the mouse position into the ray that hit-tests the dialog buttons, so each button
	/// needs a collider for the raycast to find it.
	/// </summary>
	public Camera Cam;
	RaycastHit hit;
	public  AudioClip buttonClick;

	public GameObject button_level;
	public GameObject button_rest;
	public GameObject button_main;
	/// <summary>
	/// Every threshold in Update is 85 points times a kill count: 8 kills for Level1, 10 for
	/// Level2, then one more per level up to 18 for Level10.
	/// </summary>
	public enum LevelSelect
	{
		Level1,
		Level2,
		Level3,
		Level4,
		Level5,
		Level6,
		Level7,
		Level8,
		Level9,
		Level10


	};

	void Start ()
	{

	}
	static bool ads = true;
	/// <summary>
	/// Unity keeps calling Update while Time.timeScale is 0, which is what lets the dialog buttons
	/// respond after completion has frozen time.
	/// </summary>
	void Update()
	{
		score = GamePlayScript.dieEnemy * 85;
		
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so on first play any positive score
		// becomes the saved high score.
		if (score > PlayerPrefs.GetInt("highScore"))
		{
			PlayerPrefs.SetInt("highScore", score);
		}
		Enemies=GameObject.FindGameObjectsWithTag("Enemy");
		
		switch (levelSelect)
		{
						
		// Level1 completes at 680 points (8 kills). It shows the dialog and its three buttons,
		// hides the pause panel, marks the game complete, shows an ad, stops player input, unlocks
		// level 2 and freezes time.
		case LevelSelect.Level1:
			if (score >= 680 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				// With dialogShow false, GamePlayButtons will not open its pause dialog from
				// Escape or the pause button while this dialog is up.
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);

				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);
				// GamePlayButtons skips all of its mouse handling while isGamecomplete is true, so
				// only this class's buttons respond.
				PlayerHealthScript.isGamecomplete = true;
				// Both branches show the same interstitial and differ only in how they flip the
				// static ads flag that GamePlayButtons also reads.
				if (GamePlayButtons.ads)
				{
					// The message reaches its receiver only if the scene holds an object with
					// exactly this name.
					GameObject.Find("Admob").SendMessage("ShowInterstitial");
					GamePlayButtons.ads = false;
				}
				else
				{
					GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
					GamePlayButtons.ads = true;
				}

				// The movement script is looked up on this same GameObject, so this component must
				// sit on the player.
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				// Unlocks the next level by storing its number, unless a higher level is already
				// unlocked, so replaying an earlier level keeps the saved unlock.
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 2));
				// Freezes physics and time-scaled motion. Every button handler below sets the
				// scale back to 1 before loading a scene, because timeScale is global and outlives
				// the load.
				Time.timeScale = 0f;
				// Clearing the flag stops this block from running again on the next frame while
				// the score still meets the threshold.
				finishPoint = false;
				
			}
			break;
				
		// Same steps as Level1 at 850 points (10 kills), but the ad goes through
		// Advertisement.Show and level 3 is unlocked.
		case LevelSelect.Level2:
			if (score >= 850 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					Advertisement.Show();
					GamePlayButtons.ads = false;
				}
				else
				{
					Advertisement.Show();
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 3));
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;
		// Completes at 935 points (11 kills) and unlocks level 4.
		case LevelSelect.Level3:
			if (score >= 935 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);

				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					GameObject.Find("Admob").SendMessage("ShowInterstitial");
					GamePlayButtons.ads = false;
				}
				else
				{
					GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 4));
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;
		// Completes at 1020 points (12 kills) and unlocks level 5.
		case LevelSelect.Level4:
			if (score >= 1020 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					GameObject.Find("Admob").SendMessage("ShowInterstitial");
					GamePlayButtons.ads = false;
				}
				else
				{
					GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 5));
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;
		// Completes at 1105 points (13 kills), uses Advertisement.Show and unlocks level 6.
		case LevelSelect.Level5:
			if (score >= 1105 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					Advertisement.Show();
					GamePlayButtons.ads = false;
				}
				else
				{
					Advertisement.Show();
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 6));
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;
		// Completes at 1190 points (14 kills) and unlocks level 7.
		case LevelSelect.Level6:
			if (score >= 1190 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;
				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					GameObject.Find("Admob").SendMessage("ShowInterstitial");
					GamePlayButtons.ads = false;
				}
				else
				{
					GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 7));
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;
		// Completes at 1275 points (15 kills), uses Advertisement.Show and unlocks level 8.
		case LevelSelect.Level7:
			if (score >= 1275 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);

				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					Advertisement.Show();
					GamePlayButtons.ads = false;
				}
				else
				{
					Advertisement.Show();
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 8));
				finishPoint = false;
				Time.timeScale = 0f;

				
			}
			break;
		// Completes at 1360 points (16 kills) and unlocks level 9.
		case LevelSelect.Level8:
			if (score >= 1360 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);
				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					GameObject.Find("Admob").SendMessage("ShowInterstitial");
					GamePlayButtons.ads = false;
				}
				else
				{
					GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 9));
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;
		// Completes at 1445 points (17 kills), uses Advertisement.Show and unlocks level 10.
		case LevelSelect.Level9:
			if (score >= 1445 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				button_level.SetActive(true);
				button_main.SetActive (true);
				button_rest.SetActive(true);

				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					Advertisement.Show();
					GamePlayButtons.ads = false;
				}
				else
				{
					Advertisement.Show();
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
						
				
				
				PlayerPrefs.SetInt ("levels", Mathf.Max (PlayerPrefs.GetInt ("levels"), 10));
				finishPoint = false;

				Time.timeScale = 0f;
				
			}
			break;
		// Final level at 1530 points (18 kills). It does not activate button_level and saves no
		// unlock, so only restart and main menu are offered.
		case LevelSelect.Level10:
			if (score >= 1530 && finishPoint && continueLevel==true) 
			{
				dia_missionComplete.SetActive(true);
				GamePlayButtons.dialogShow = false;


				paused.SetActive(false);
				
				
				button_main.SetActive (true);
				button_rest.SetActive(true);

				PlayerHealthScript.isGamecomplete = true;
				if (GamePlayButtons.ads)
				{
					GameObject.Find("Admob").SendMessage("ShowInterstitial");
					GamePlayButtons.ads = false;
				}
				else
				{
					GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
					GamePlayButtons.ads = true;
				}
				
				gameObject.GetComponent<FPSInputController>().enabled = false;
				
				
				
				
				finishPoint = false;
				Time.timeScale = 0f;
				
			}
			break;

		}
		// The ray is built every frame but cast only on the frame the mouse button is pressed or
		// released.
		Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
		// Actions fire on release while pressed sprites are set on press, so a button shows its
		// pressed image until release swaps it back or a scene loads.
		if(Input.GetMouseButtonUp(0))
		{

			if (Physics.Raycast (ray, out hit))
			{
				// Loads the next scene by build index + 1, so the build order must follow level
				// order. dieEnemy is reset first because it is static and would otherwise carry
				// into the new level.
				if(hit.collider.gameObject == button_level)
				{
					button_level.GetComponent<SpriteRenderer>().sprite = initLevel;
					GamePlayButtons.dialogShow =true;
					Time.timeScale = 1f;
					dia_missionComplete.SetActive(false);
					button_level.SetActive(false);
					button_main.SetActive (false);
					button_rest.SetActive(false);
					GamePlayScript.dieEnemy=0;
					Application.LoadLevel(Application.loadedLevel+1);
				}
				// Reloads the current scene index, starting the level over from zero kills.
				if(hit.collider.gameObject == button_rest)
				{
					button_rest.GetComponent<SpriteRenderer>().sprite = initRes;
					Time.timeScale = 1f;
					GamePlayScript.dieEnemy=0;
					GamePlayButtons.dialogShow =true;
					Application.LoadLevel(Application.loadedLevel);
				}
				// Scene index 0 is loaded as the main menu.
				if(hit.collider.gameObject == button_main)
				{
					button_main.GetComponent<SpriteRenderer>().sprite = initMain;
					Time.timeScale = 1f;
					GamePlayScript.dieEnemy=0;
					GamePlayButtons.dialogShow =true;
					Application.LoadLevel(0);
				}
			}
		}
		if(Input.GetMouseButtonDown(0))
		{
			
			if (Physics.Raycast (ray, out hit))
			{
				if(hit.collider.gameObject == button_level)
				{
					button_level.GetComponent<SpriteRenderer>().sprite = pressLevel;
					
				}
				if(hit.collider.gameObject == button_rest)
				{
					button_rest.GetComponent<SpriteRenderer>().sprite = pressRes;
				}
				if(hit.collider.gameObject == button_main)
				{
					button_main.GetComponent<SpriteRenderer>().sprite = pressMain;
				}
				
			}
			
		}
	}

	void OnGUI()
	{
	}

	/// <summary>
	/// The collider's name must be exactly "finish"; collisions with anything else only log.
	/// </summary>
	void OnCollisionEnter(Collision col)
	{
		Debug.Log("col");
		if(col.collider.name=="finish")
		{
			finishPoint=true;
		}
	}
	/// <summary>
	/// Fires when a CharacterController on this object runs into a collider while moving. This
	/// gives a second way for the finish to be detected besides rigidbody collisions.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		Debug.Log("hit");
		if(hit.collider.name=="finish")
		{
			finishPoint=true;
		}
		
	}
	
	/// <summary>
	/// The label shows scoreUp, the total just given, so it counts the kill that called this.
	/// </summary>
	public void ScoreIncrease(int points)
	{
		// Nothing in this class resets scoreUp, so the total starts over only when a scene load
		// creates a fresh component.
		scoreUp = scoreUp + points;

		scoreCal.text = "Score : "+scoreUp.ToString();
	}


}
