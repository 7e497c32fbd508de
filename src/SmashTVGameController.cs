/*
 * Runs a level. Awake hides the end screens and blood overlay, keeps either the VR or the
 * first-person rig, preloads an interstitial when unpaid, and caches sounds and guns; it then
 * starts play unless scene 0 is loaded. Update fades the blood overlay, lifts the player while
 * caughtInBeam is set, and shows the end screens when GameOver is raised. Once started, Update
 * also spawns UFOs at random and reloads after enough kills. Other scripts change its public
 * counters directly.
 */
using UnityEngine;

public class SmashTVGameController : MonoBehaviour {
	
	// bools
	public static bool isVR;
	/// <summary>
	/// Static fields outlive scene loads, so the values MenuScript writes before loading a level
	/// are the ones Awake reads here.
	/// </summary>
	public static bool isPaid;
	public static int difficultyLevel;
	public static bool isDemo;
	
		
	// GameObjects
	
	public GameObject femaleAlienPreFab;
	public GameObject player;
	public GameObject bloodPreFab;
	public GameObject bloodPreFab2;
	public GameObject gorePreFab;
	public GameObject ragDollPreFab;
	public GameObject UFOPreFab;
	private GameObject zombieSpawnPoint;
	private GameObject UFOposition;
	public GameObject blood;
	public GameObject startGameObject;
	public GameObject DiveFPSCam;
	
	// Universal Variables
	
	public int score;
	public int startposx;
	public int startposy;
	public int startposz;
	public int zombieCount;
	public int ufoCount;
	public int alienCount;
	public int totalalienCount;
	public int ZombieNumber=20; // Initial zombies
	public int ufoTimer=400; // lower number wait for ufo to appear
	public int maxZombies=10;
	public int maxAliens=6;
	public bool playerHasKey = false;
	public int playerGun = 0;
	public GameObject Gun1;
	public GameObject Gun2;
	public int kills;
	private int setUFO;
	public int level;
	public int playerHealth=10;
	private bool started=false;
	public int bulletStrength=10;
	public int numberOfBullets;
	public bool GameOver=false;
	private float GameOverTimer;
	public float bloodTimer=0f;
	
	// beam variables
	public bool caughtInBeam=false;
	public GameObject playerMain;
	public float beamSpeed=0.001f;
	private float beamUp;
	public float levitatePower=650f;
	public int levelKills=10;
	
	// sound variables
	public AudioSource[] sounds;
	public AudioSource explodeSound;
	public AudioSource hurtSound;
	public AudioSource pickupGunSound;
	public bool testing;
	public GameObject adMobObject;
	public GameObject restartScreen;
	public GameObject exitScreen;
	public GameObject deathScreen;
	
	private float adTimer;
	private bool showAd;

	// Use this for initialization
	void Awake () {
		
		// get GameOver activation screen and hide it at start
		restartScreen = GameObject.Find("restartScreen");
		// GameObject.Find only returns active objects, so each screen is found before it is
		// hidden.
		restartScreen.SetActive(false);
		exitScreen = GameObject.Find("exitScreen");
		exitScreen.SetActive(false);
		deathScreen = GameObject.Find("DeathScreen");
		deathScreen.SetActive(false);
		
		
		// Exactly one player rig stays active, and the other is switched off for this scene.
		if (isVR) {
			GameObject.Find("FirstPersonPlayer").SetActive(false);
		}
		else {
			GameObject.Find("PlayerVR").SetActive(false);
		}
		
		adMobObject = GameObject.Find("adMobObject");
		if (!isPaid) {
			// Requested at level start so that an interstitial may already be loaded when the
			// game-over branch checks IsLoaded.
			adMobObject.GetComponent<adMobScript>().RequestInterstitial();
		}
		showAd = true;
		adTimer=0f;

		
		// sounds
		sounds = GetComponents<AudioSource>();
		// Needs at least three AudioSource components here, which are used by position.
		explodeSound = sounds[0];
		hurtSound = sounds[1];
		pickupGunSound = sounds[2];
		
		// hud variables
		blood=GameObject.Find("BloodScreen");
		blood.SetActive(false);
		
		playerMain = GameObject.Find("Player");
		
		// guns
		Gun1 = GameObject.Find("Gun");
		Gun2 = GameObject.Find("AssaultGun");
		Gun1.SetActive(true);
		Gun2.SetActive(false);
		
		// key
		playerHasKey = false;
		
		// level
		level= Application.loadedLevel;
		// Scene index 0 leaves started false, so no UFOs spawn and no kill check runs; any other
		// scene starts immediately.
		if (level == 0) {
			started=false;
		}
		else {
			StartGame();
		}
	}
	
	
	public void StartGame () {
		
		// light up scenary for first person shooter
		if (!isVR) {
			RenderSettings.ambientLight = new Color(0.20f, 0.20f, 0.20f,1.0f);
		}
		
		// gun
		playerGun = 0;
		if (playerGun == 0) {
			Gun1.SetActive(true);
			Gun2.SetActive(false);
		}
		if (playerGun == 1) {
			Gun1.SetActive(false);
			Gun2.SetActive(true);
		}
	
		
		started = true;
		
		// Needs objects named ZombieSpawn1 through ZombieSpawnN; with the default of 20, one alien
		// spawns at each of twenty points.
		for (int i=1;i<=ZombieNumber;i++) {
			zombieSpawnPoint = GameObject.Find("ZombieSpawn"+i);
			Instantiate(femaleAlienPreFab, zombieSpawnPoint.transform.position, Quaternion.identity);
		
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		
		if (!isPaid && !isVR) {
			if (showAd) {
				adTimer+=Time.deltaTime;
				if (adTimer >5f) {
					showAd=false;
				}
			}
		}
		
		// remove blood overlay on screen
		if (blood.activeSelf) {
			// Counts down only while the overlay is active; VRPlayerCollider sets 0.5, so the
			// overlay hides about half a second after a hit.
			if (bloodTimer<=0f) {
				blood.SetActive(false);
			}
			else {
				bloodTimer-=Time.deltaTime;
			}
		}
		
		// beam
		if (caughtInBeam) {
			beamUp=beamSpeed;
			// Moves beamSpeed units per frame, not per second, so the rise rate follows the frame
			// rate.
			playerMain.transform.Translate(Vector3.up*beamUp);
		}
		
		// millions of bullets
		
		numberOfBullets=0;
		
		
		// display game over
		
		if (numberOfBullets >= 1000) {
			GameOver = true;
		}
		
		if (GameOver) {
			// Integer Random.Range(1, 4) yields 1 to 3, so an interstitial shows on about one game
			// over in three, and only when unpaid and loaded.
			if (!isPaid && Random.Range(1, 4) ==3 && adMobObject.GetComponent<adMobScript>().interstitial.IsLoaded()) {
			adMobObject.GetComponent<adMobScript>().interstitial.Show();
			}
			deathScreen.SetActive(true);
			restartScreen.SetActive(true);
			exitScreen.SetActive(true);
			// Cleared at once so that the ad roll and screen activation happen once per raise of
			// GameOver.
			GameOver = false;
		}
		
		if (started) {
			
			
		// Instantiate UFO
		
			setUFO = Random.Range(1,ufoTimer);
			// Random.Range(1, 400) yields 1 to 399, so a UFO appears on about one frame in 399 by
			// default. It is capped at three live UFOs and at alienCount below maxAliens.
			if (setUFO == 54 && ufoCount<3 && alienCount<maxAliens) {
				UFOposition = GameObject.Find("UFOSpawnPoint" + Random.Range(1,11));
				Instantiate(UFOPreFab, UFOposition.transform.position, Quaternion.Euler(270f,0f,0f));
				ufoCount++;
				setUFO = Random.Range(1,ufoTimer+2);
			}
			// progress to next level
			if (level == 0 && kills >=levelKills) {
					Application.LoadLevel(0);
			}
			
			// progress to next level
			if (level == 1 && kills >=levelKills) {
					Application.LoadLevel(0);
			}				 
		}
	}
	
	
	// Heads up display of score, health etc.
	
	void OnGUI() {
		
	// VR draws each element twice, once per screen half; the level-complete text replaces the HUD
	// once kills reach levelKills.
	if (isVR) {	
		if (kills >= levelKills || numberOfBullets>=1000){
			GUI.TextArea(new Rect( Screen.width/4  + 10,Screen.height/2, 140,60),"  Level Complete\n\nLoading Next Level...");
			GUI.TextArea(new Rect( 3 * Screen.width/4 + 10,Screen.height/2, 140, 60),"  Level Complete\n\nLoading Next Level...");
		}
		else {
			GUI.TextField(new Rect(20, 100, 100, 20),"hp:" + playerHealth);
			
			GUI.TextField(new Rect(Screen.width/2 +10, 100, 100, 20),"hp:" + playerHealth);
		
			// left screen
			GUI.Box(new Rect(Screen.width/4  + 5,Screen.height/2,10,10),string.Empty);
												
			
			
		
			//right screen
		
			GUI.Box(new Rect(3 * Screen.width/4  +5,Screen.height/2,10,10),string.Empty);
		}
			
	}
		else {
		// Crosshair gui element
			GUI.Box(new Rect(Screen.width/2  +5,Screen.height/2,10,10),string.Empty);
			
			
			GUI.TextField(new Rect(20, 20, 100, 20),"hp:" + playerHealth);
		}
		
	}
}
