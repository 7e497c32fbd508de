/*
 * Sets up the title menu. It copies the inspector's paid and demo flags into
 * SmashTVGameController's static fields and shows the main title while hiding the other menu
 * objects. When unpaid it requests and shows a banner ad, and it caches two audio sources. With
 * testing on, it also sets VR mode and difficulty and loads a level directly.
 */
using UnityEngine;

public class MenuScript : MonoBehaviour {
	
	public bool testing;
	public bool isVR;
	public int difficulty;
	
	public Joystick startVRTouchPad;
	public Joystick startNormalTouchPad;
	public Joystick startExtremeTouchPad;
	
	public GameObject adMobObject;
	
	public GameObject MainTitle;
	public GameObject newGame;
	public GameObject continueGame;
	public GameObject VRmode;
	public GameObject VRmodeOn;
	public GameObject VRmodeOff;
	public int level=1;
	
	public AudioSource[] sounds;
	public AudioSource noise1;
	public AudioSource noise2;
	public GameObject mainTitlePrefab;
	public bool isPaid;
	public bool isDemo;

	void Start () {
		
		// Testing loads level straight away, but the rest of Start still runs this frame.
		if (testing) {
			SmashTVGameController.isVR= isVR;
			SmashTVGameController.difficultyLevel=difficulty;
			Application.LoadLevel(level);
		}
		
		SmashTVGameController.isPaid=isPaid;
		SmashTVGameController.isDemo=isDemo;
		MainTitle = GameObject.Find("MainTitle");
		newGame = GameObject.Find("newGame");
		continueGame = GameObject.Find("continueGame");
		VRmode = GameObject.Find("VRMode");
		VRmodeOn = GameObject.Find("VRModeOn");
		VRmodeOff = GameObject.Find("VRModeOff");
		MainTitle.SetActive(true);
		newGame.SetActive(false);
		continueGame.SetActive(false);
		VRmode.SetActive(false);
		VRmodeOn.SetActive(false);
		VRmodeOff.SetActive(false);
		
		adMobObject = GameObject.Find("adMobObject");
		
		if (!isPaid) {
			adMobObject.GetComponent<adMobScript>().RequestBanner();
			adMobObject.GetComponent<adMobScript>().bannerView.Show();
		}
		
		// Needs at least two AudioSource components on this object, which are taken in order.
		sounds = GetComponents<AudioSource>();
		noise1 = sounds[0];
		noise2 = sounds[1];
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyDown (KeyCode.Escape) && level==1) {
           	Application.Quit();
		}	
	
		
	}
}
