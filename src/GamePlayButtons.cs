/*
 * Runs the in-game pause menu. Escape or a click on the pause button opens the pause dialog,
 * freezes time, disables player input and shows an ad, with the static ads flag choosing which
 * call is made. The dialog's resume button undoes this, while restart and main menu reset the kill
 * count and load a scene. dialogShow is shared with BulletHit, which clears it to block pausing
 * while its own dialog is open. All mouse handling is skipped once PlayerHealthScript reports the
 * game complete or over.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class GamePlayButtons : MonoBehaviour

{
	public GameObject unityAds;
	RaycastHit hit;
	public GameObject pauseButton;
	public  AudioClip buttonClick;
	Camera Cam;
	/// <summary>
	/// True while no dialog is open; both ways of opening the pause dialog require it, so clearing
	/// it blocks reopening.
	/// </summary>
	public static bool dialogShow;
	public GameObject player;

	public GameObject dia_pause;
	public GameObject dia_missionfailed;
	public GameObject dia_missioncomp;

	public Sprite initPause;
	public Sprite initRes;
	public Sprite initResume;
	public Sprite initMain;
	public Sprite pressPause;
	public Sprite pressRes;
	public Sprite pressResume;
	public Sprite pressMain;

	public GameObject button_res;
	public GameObject button_rest;
	public GameObject button_main;
	public static bool isGamePaused;
	/// <summary>
	/// Shared with BulletHit and flipped on every ad shown, so the two classes alternate between ad
	/// calls through the same value.
	/// </summary>
	public static bool ads = true;
	public static bool ispaused = true;
	/// <summary>
	/// Static fields keep their values across scene loads, so Start resets isGamePaused and
	/// dialogShow whenever the scene starts; ads and ispaused are not reset here.
	/// </summary>
	void Start()
	{
		// The ray in Update comes from this object's camera, so the component must sit on a
		// camera.
		Cam = transform.camera;
		isGamePaused = false;
		dialogShow = true;

	}


	
	void Update()
	{
		// Setting dialogShow to false below means a second Escape press does nothing until resume,
		// restart or main menu sets it back to true.
		if(Input.GetKeyDown(KeyCode.Escape) && dialogShow==true)
		{
			player.GetComponent<FPSInputController>().enabled=false;
			ispaused=false;
			if(ads==true)
			{
				GameObject.Find("Admob").SendMessage("heyz");
				ads=false;
			}
			else
			{
				GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
				ads=true;
			}
			dia_pause.SetActive(true);
			pauseButton.SetActive(false);
			button_main.SetActive (true);
			button_res.SetActive(true);
			button_rest.SetActive(true);
			
			dialogShow =false;
			Time.timeScale=0f;
			isGamePaused=true;
		}

		// Built every frame but cast only on a mouse press or release.
		Ray ray = Cam.ScreenPointToRay(Input.mousePosition);
		if(PlayerHealthScript.isGamecomplete==false && PlayerHealthScript.isGameOver==false)
		{
			if(Input.GetMouseButtonUp(0))
			{
				if (Physics.Raycast (ray, out hit))
				{
					if(hit.collider.gameObject == pauseButton && dialogShow==true)
					{
						if(ads==true)
						{
							Advertisement.Show();
							ads=false;
						}
						else
						{
							GameObject.Find( "Admob" ).SendMessage("ShowInterstitial");
							ads=true;
						}
						pauseButton.GetComponent<SpriteRenderer>().sprite = initPause;
						player.GetComponent<FPSInputController>().enabled=false;
						ispaused=false;
						pauseButton.SetActive(false);
						dia_pause.SetActive(true);
						button_main.SetActive (true);
						button_res.SetActive(true);
						button_rest.SetActive(true);
						dialogShow =false;
						Time.timeScale=0f;
						isGamePaused=true;
						print ("paused started");
						
					}
					// Resume makes no dialogShow check. It restores the pause button, time scale
					// and player input, then hides the dialog and its buttons.
					if(hit.collider.gameObject == button_res)
					{
						dialogShow =true;
						pauseButton.SetActive(true);
						button_res.GetComponent<SpriteRenderer>().sprite = initResume;
						Time.timeScale = 1f;
						isGamePaused=false;
						player.GetComponent<FPSInputController>().enabled=true;
						ispaused=true;
						
						dia_pause.SetActive(false);
						button_main.SetActive (false);
						button_res.SetActive(false);
						button_rest.SetActive(false);
					}
					if(hit.collider.gameObject == button_rest)
					{
						dialogShow = true;
						pauseButton.SetActive(true);
						button_rest.GetComponent<SpriteRenderer>().sprite = initRes;
						Time.timeScale = 1f;
						player.GetComponent<FPSInputController>().enabled=true;
						ispaused=true;
						GamePlayScript.dieEnemy=0;
						// dieEnemy is static, so it is zeroed before the reload so the restarted
						// level's score begins at 0.
						Application.LoadLevel(Application.loadedLevel);
					}
					if(hit.collider.gameObject == button_main)
					{
						dialogShow = true;
						pauseButton.SetActive(true);
						button_main.GetComponent<SpriteRenderer>().sprite = initMain;
						Time.timeScale = 1f;
						GamePlayScript.dieEnemy=0;
						player.GetComponent<FPSInputController>().enabled=true;
						ispaused=true;
						Application.LoadLevel(0);
					}
				}
			}
			
			if(Input.GetMouseButtonDown(0))
			{
				if (Physics.Raycast (ray, out hit))
				{
					// The click sound plays for any collider the ray hits, not just the buttons.
					audio.PlayOneShot(buttonClick);
					
					
					if(hit.collider.gameObject == pauseButton)
					{
						pauseButton.GetComponent<SpriteRenderer>().sprite = pressPause;
						print ("paused started");
						
					}
					if(hit.collider.gameObject == button_res)
					{
						button_res.GetComponent<SpriteRenderer>().sprite = pressResume;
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
	}
}
