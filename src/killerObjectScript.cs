/*
 * Ends the game when a Player-tagged collider enters this trigger: in VR the level reloads at
 * once, otherwise the controller's GameOver flag is set.
 */
using UnityEngine;

public class killerObjectScript : MonoBehaviour {
	
	public GameObject gameController;
	
	// Use this for initialization
	void Start () {
		
		gameController = GameObject.Find("GameController");
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag ==  "Player")
		{
			if(SmashTVGameController.isVR){
				Application.LoadLevel(gameController.GetComponent<SmashTVGameController>().level);
			}
			else
			{
				gameController.GetComponent<SmashTVGameController>().GameOver = true;
			}
		}
		
		
	}
	
}
