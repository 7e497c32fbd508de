/*
 * Handles clicks on menu buttons, choosing the action by typeOfButton: showing the new-game panel,
 * starting or continuing from the saved level, toggling VR mode, quitting, or opening a store
 * page. It works through the MenuScript component on the object named MenuScreen, found in Start,
 * and shares state through SmashTVGameController's static fields and the currentLevel PlayerPrefs
 * key.
 */
using UnityEngine;

public class MenuClickScript : MonoBehaviour {

	public int level = 1;
	public int typeOfButton;	//0=NewGameState, 1=StartGame, 2=ContinueGame, 3=VRmodeOn/Off, 4=ExitGame, 5=OtherGame
	private GameObject menuscript;
	
	// Use this for initialization
	void Start () {
		menuscript = GameObject.Find("MenuScreen");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown ()
	{
		if (typeOfButton == 0) {

			menuscript.GetComponent<MenuScript> ().MainTitle.SetActive(false);
			menuscript.GetComponent<MenuScript> ().newGame.SetActive(true);
			// Continue is offered only when a saved level beyond the first exists.
			if(PlayerPrefs.HasKey("currentLevel") && PlayerPrefs.GetInt("currentLevel") > 1){
				menuscript.GetComponent<MenuScript> ().continueGame.SetActive(true);
			}

			if (SmashTVGameController.isPaid) {
				menuscript.GetComponent<MenuScript> ().VRmode.SetActive(true);
				menuscript.GetComponent<MenuScript> ().VRmodeOff.SetActive(true);
			}

			menuscript.GetComponent<MenuScript> ().noise1.Play ();

		}
		if (typeOfButton == 1) {
			menuscript.GetComponent<MenuScript> ().noise1.Play();
			level = 1;
			// Resets saved progress to level 1 before loading scene build index 1.
			PlayerPrefs.SetInt("currentLevel", level);
			SmashTVGameController.difficultyLevel = 0;
			if(!SmashTVGameController.isPaid){
				menuscript.GetComponent<MenuScript> ().adMobObject.GetComponent<adMobScript>().bannerView.Hide();
			}
			Application.LoadLevel(level);
		}
		if (typeOfButton == 2) {
			menuscript.GetComponent<MenuScript> ().noise1.Play();

			// With no saved key play resumes from scene 1; otherwise the stored value is used
			// directly as the build index.
			if(PlayerPrefs.HasKey("currentLevel")){
				level = PlayerPrefs.GetInt("currentLevel");
			}else{
				level = 1;
			}

			SmashTVGameController.difficultyLevel = 0;
			if(!SmashTVGameController.isPaid){
				menuscript.GetComponent<MenuScript> ().adMobObject.GetComponent<adMobScript>().bannerView.Hide();
			}
			Application.LoadLevel(level);
		}
		if (typeOfButton == 3) {
			// Unpaid builds send the player to the store instead of toggling VR; paid builds flip
			// isVR and show the matching on/off button.
			if(!SmashTVGameController.isPaid){
				Application.OpenURL("http://play.google.com/store/apps/details?id=com.example.fullversion");
			}else{
				if(SmashTVGameController.isVR){
					SmashTVGameController.isVR = false;
				}else{
					SmashTVGameController.isVR = true;
				}
				
				if(SmashTVGameController.isVR){
					menuscript.GetComponent<MenuScript> ().VRmodeOn.SetActive(true);
					menuscript.GetComponent<MenuScript> ().VRmodeOff.SetActive(false);
				}else{
					menuscript.GetComponent<MenuScript> ().VRmodeOn.SetActive(false);
					menuscript.GetComponent<MenuScript> ().VRmodeOff.SetActive(true);
				}
			}
		}

		if (typeOfButton == 4) {
			Application.Quit();
		}

		if (typeOfButton == 5) {
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame");
		}
	}
}
