/*
 * Builds level n's scene for the stub engine: a camera, a row of UI boxes, the player with gun and
 * bullet, ground and markers, a run of enemies, a helicopter, and the gameplay and ad objects. It
 * then wires each script's fields to those objects. Engine.Load calls Build after clearing the old
 * objects. The ui list is kept outside Engine, and Program's status line reads it.
 */
using System.Collections.Generic;
using UnityEngine;

// Stands in for the level scene files, which are not written: builds level n's objects with the
// scripts on them, where the scripts expect them. Missing art is a blank, named Sprite.
public static class LevelScene
{
	/// <summary>
	/// Level n makes threshold[n-1] / 85 enemies: level 1 gives 680 / 85 = 8 and level 10 gives
	/// 1530 / 85 = 18; a level above 10 has no entry here.
	/// </summary>
	static readonly int[] threshold = { 680, 850, 935, 1020, 1105, 1190, 1275, 1360, 1445, 1530 };
	// The dialogs and buttons, each in its own place in front of the camera.
	public static readonly List<GameObject> ui = new List<GameObject>();

	static GameObject Put(string name, Vector3 at)
	{
		GameObject o = new GameObject(name);
		o.transform.position = at;
		return o;
	}

	static GameObject Solid(string name, Vector3 at, string tag = "Untagged")
	{
		GameObject o = Put(name, at);
		o.tag = tag;
		o.AddComponent<Collider>();
		return o;
	}

	static GameObject Ui(string name, bool shown)
	{
		// The slot is the count before this box is added, so the tenth box, mainMenu, sits at x =
		// 18. Boxes are 2 apart and 1 wide, so the camera's forward ray from that box's screen
		// point meets this box first.
		GameObject o = Solid(name, new Vector3(2 * ui.Count, 100, 5));
		o.AddComponent<SpriteRenderer>().sprite = Art(name);
		o.SetActive(shown);
		ui.Add(o);
		return o;
	}

	static Sprite Art(string name) => new Sprite { name = name };
	static Sprite Shown(GameObject button) => button.GetComponent<SpriteRenderer>().sprite;
	static Sprite Pressed(GameObject button) => Art(button.name + " pressed");

	public static void Build(int level)
	{
		// Engine.Load empties the scene but not this list, so it is cleared here; level 0, the
		// menu, stays empty.
		ui.Clear();
		if (level == 0)
			return;
		GameObject camera = Put("Camera", new Vector3(0, 100, 0));
		GameObject pause = Ui("pauseButton", true), pauseDialog = Ui("pauseDialog", false);
		GameObject resume = Ui("resume", false), pauseRestart = Ui("pauseRestart", false), pauseMain = Ui("pauseMainMenu", false);
		GameObject failed = Ui("missionFailed", false), complete = Ui("missionComplete", false);
		GameObject next = Ui("nextLevel", false), restart = Ui("restart", false), main = Ui("mainMenu", false);
		GameObject label = Solid("scoreLabel", new Vector3(-2, 100, 5));
		label.AddComponent<TextMesh>().text = "Score : 0";

		GameObject player = Solid("Player", Vector3.zero, "Player");
		// Awake runs inside AddComponent, before the fields below are set; Start waits for the
		// first frame, after Build has filled them.
		BulletHit hit = player.AddComponent<BulletHit>();
		// Level 1 maps to the enum value 0.
		hit.levelSelect = (BulletHit.LevelSelect)(level - 1);
		hit.Cam = camera.AddComponent<Camera>();
		hit.paused = pause;
		hit.dia_missionComplete = complete;
		hit.button_level = next;
		hit.button_rest = restart;
		hit.button_main = main;
		hit.scoreCal = label.GetComponent<TextMesh>();
		// Each init/press pair is the box's own sprite plus a new sprite named after it, such as
		// "nextLevel pressed".
		hit.initLevel = Shown(next);
		hit.pressLevel = Pressed(next);
		hit.initRes = Shown(restart);
		hit.pressRes = Pressed(restart);
		hit.initMain = Shown(main);
		hit.pressMain = Pressed(main);
		player.AddComponent<FPSInputController>();
		player.AddComponent<PlayerHealthScript>().health = 10;
		EnemybulletShooter gun = Put("gun", Vector3.zero).AddComponent<EnemybulletShooter>();
		gun.spawner = Put("spawner", new Vector3(0, 0, 2)).transform;
		GameObject bullet = Solid("bullet", new Vector3(0, 0, 2), "Bullet");
		bullet.AddComponent<Rigidbody>();
		gun.bullet = bullet.transform;

		camera.AddComponent<AudioSource>();
		GamePlayButtons buttons = camera.AddComponent<GamePlayButtons>();
		buttons.player = player;
		buttons.pauseButton = pause;
		buttons.dia_pause = pauseDialog;
		buttons.dia_missionfailed = failed;
		buttons.dia_missioncomp = complete;
		buttons.button_res = resume;
		buttons.button_rest = pauseRestart;
		buttons.button_main = pauseMain;
		buttons.initPause = Shown(pause);
		buttons.pressPause = Pressed(pause);
		buttons.initResume = Shown(resume);
		buttons.pressResume = Pressed(resume);
		buttons.initRes = Shown(pauseRestart);
		buttons.pressRes = Pressed(pauseRestart);
		buttons.initMain = Shown(pauseMain);
		buttons.pressMain = Pressed(pauseMain);
		buttons.buttonClick = new AudioClip { name = "click" };

		Solid("finish", new Vector3(0, 0, -20));
		// The ground's top face lies at y = 0: its centre is at -0.5 and it is one unit thick.
		Solid("ground", new Vector3(0, -0.5f, 0), "scene").GetComponent<Collider>().size = new Vector3(2000, 1, 2000);
		Solid("empty", new Vector3(0, 0, -40), "empty");

		// Enough enemies for the level's threshold, in turn shooting, chasing and walking.
		for (int i = 1; i <= threshold[level - 1] / 85; i++)
		{
			// Enemy i takes its kind from (i - 1) % 3, giving Shooter1, Chaser2, Walker3, Shooter4
			// and so on, 40 units apart along x; the i % 3 tests below pick the same kinds.
			GameObject enemy = Solid(new[] { "Shooter", "Chaser", "Walker" }[(i - 1) % 3] + i, new Vector3(40 * i, 0, 40), "Enemy");
			enemy.AddComponent<CollisionDetection>();
			if (i % 3 == 1)
			{
				enemy.AddComponent<AudioSource>();
				enemy.AddComponent<Animation>();
				GameObject spark = Put("spark" + i, enemy.transform.position);
				spark.SetActive(false);
				Enemy2 shooter = enemy.AddComponent<Enemy2>();
				shooter.farDist = 20;
				shooter.animationName = "shoot";
				shooter.fireSpark = spark.transform;
				shooter.enemyshootingSound = new AudioClip { name = "shooting" };
			}
			else if (i % 3 == 2)
				enemy.AddComponent<EnemyMovement>();
			else
			{
				EnemyMovement2 walker = enemy.AddComponent<EnemyMovement2>();
				walker.minRange = 2;
				walker.maxRange = 8;
			}
		}
		// Chaser2 exists in levels 1 to 10, since each has at least 8 enemies; Find must run after
		// the loop, as it only sees objects already built.
		Put("radarDot", new Vector3(0, 20, 0)).AddComponent<EnemyDot>().enemyDot = GameObject.Find("Chaser2").transform;

		GameObject helicopter = Solid("helicopter", new Vector3(0, 30, 10));
		helicopter.AddComponent<Rigidbody>();
		AudioSource sound = helicopter.AddComponent<AudioSource>();
		sound.clip = new AudioClip { name = "helicopter" };
		sound.Play();
		helicopter.AddComponent<HelliEffect>();
		HelliFollow follow = helicopter.AddComponent<HelliFollow>();
		follow.target = player.transform;
		follow.target2 = Put("rotor", new Vector3(0, 32, 10)).transform;
		follow.target2.gameObject.AddComponent<HelliRotor>();

		Put("gameplay", Vector3.zero).AddComponent<GamePlayScript>();
		Put("Admob", Vector3.zero).AddComponent<Admob>();
	}
}
