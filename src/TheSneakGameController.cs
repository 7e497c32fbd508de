/*
 * Holds the game state that other scripts read and change, such as cash, sound level, kills,
 * zombie count and bullet strength, and drives the ad banner and the restart screen. Awake fetches
 * the sounds and the ad object by name and then calls StartGame. Update hides the banner after a
 * delay outside VR and shows the restart screen when GameOver is set. OnGUI draws each readout
 * twice, once for each half of the screen.
 */
using UnityEngine;

using GoogleMobileAds.Api;

public class TheSneakGameController : MonoBehaviour {
	public static bool isVR;
	public static int difficultyLevel; 
	public int soundLevel;
	public int ZombieNumber = 20;
	public GameObject targetPreFab;
	public GameObject fatZombiePreFab;
	public GameObject copZombiePreFab;
	public GameObject femaleZombiePreFab;
	public GameObject silentZombiePreFab;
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
	public int ufoTimer = 400; 
	public float cashValue;
	public int score;
	public int startposx;
	public int startposy;
	public int startposz;
	public int zombieCount;
	public int ufoCount;
	public int maxZombies = 10;
	public int alienCount;
	public int maxAliens = 6;
	public int totalalienCount;
	public bool playerHasKey;
	public int playerHealth = 10;
	public int bulletStrength = 10;
	public int playerGun;
	public GameObject Gun1;
	public GameObject Gun2;
	public int kills;
	public int levelKills = 10;
	private int setUFO;
	public int level;
	private bool started;
	public int numberOfBullets;
	public bool GameOver;
	private float GameOverTimer;
	public float bloodTimer;
	public bool caughtInBeam;
	public GameObject playerMain;
	public float beamSpeed = 0.001f;
	private float beamUp;
	public float levitatePower = 650f;
	public AudioSource[] sounds;
	public AudioSource explodeSound;
	public AudioSource hurtSound;
	public AudioSource pickupGunSound;
	public bool testing;
	
	public GameObject adMobObject;
	public GameObject restartScreen;
	private float adTimer;
	private bool showAd;
	
	// Use this for initialization
	void Awake () 
	{
		// isVR is set true just before the check below, so in this method the banner is hidden
		// rather than shown.
		isVR = true;
		adMobObject = GameObject.Find ("adMobObject");
		adMobObject.GetComponent<adMobScript>().RequestBanner();
		if(isVR == false){
			adMobObject.GetComponent<adMobScript>().bannerView.Show ();
		}else
			{
			adMobObject.GetComponent<adMobScript>().bannerView.Hide ();
			}
		
		
		showAd = true;
		adTimer = 0.0f;
		
		// Needs at least three AudioSources, in component order: explosion, hurt, then gun pickup.
		sounds = GetComponents<AudioSource>();
		explodeSound = sounds[0];
		hurtSound = sounds[1];
		pickupGunSound = sounds[2];
		playerMain = GameObject.Find ("Player");
		playerHasKey = false;
				level = Application.loadedLevel;
		
		StartGame();
	}
	/// <summary>
	/// Also called by SneakPlayerScript when a Starter target is shot; outside VR it dims the
	/// ambient light to 0.2 grey.
	/// </summary>
	public void StartGame() {
		if(isVR == false){
			RenderSettings.ambientLight = new Color(0.2f,0.2f,0.2f,1f);
		}
		this.started = true;
		}
	
	// Update is called once per frame
	void Update () 
	{	
		// Outside VR the banner is hidden once it has been up for more than 5 seconds; clearing
		// showAd makes this happen only once.
		if(isVR == false && showAd){
				adTimer += Time.deltaTime;
			if(adTimer > 5.0f){
		
				adMobObject.GetComponent<adMobScript>().bannerView.Hide ();
				showAd = false;
				}
		}
		
		
		
		numberOfBullets = 0;
		if(numberOfBullets >= 1000){
			GameOver = true;}
		// GameOver is cleared after the restart screen is shown, so this block runs once each time
		// the flag is set.
		if(GameOver){
			adMobObject.GetComponent<adMobScript>().bannerView.Show ();
			restartScreen.SetActive(true);	
			GameOver = false;}
	}
	void OnGUI()
	{
		// Each readout is drawn twice, offset by half the screen width so both halves show it; the
		// two boxes mark the middle of each half.
		GUI.TextField(new Rect(10,60,100,20), "Value:"+ cashValue);
		GUI.TextField(new Rect(Screen.width / 2 + 10,60,100,20),"Value:" + cashValue);
		
		GUI.TextField(new Rect(20,100,100,20),"sound:" + soundLevel);
		GUI.TextField(new Rect(Screen.width / 2 + 10,100,100,20),"sound:" + soundLevel) ;
		GUI.Box(new Rect(Screen.width / 4 + 5,Screen.height / 2,10,10),string.Empty);
		GUI.Box(new Rect((Screen.width*3)/ 4 + 5,Screen.height / 2,10,10),string.Empty);
	}
}
