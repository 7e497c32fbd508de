/*
 * Kills the player outright on a collision with a Player-tagged object while the game is not
 * already over, by zeroing health and then reloading the level in VR or setting GameOver
 * otherwise.
 */
using UnityEngine;

public class missleCollider : MonoBehaviour {
	private GameObject gameController;
	private GameObject player;
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController");
		player = GameObject.Find("MissleTarget");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
      void OnCollisionEnter(Collision other)
    {
	
        if(other.gameObject.tag ==  "Player" && (!gameController.GetComponent<SmashTVGameController>().GameOver))
		{
			
			gameController.GetComponent<SmashTVGameController>().playerHealth = 0;
			
			
             if(gameController.GetComponent<SmashTVGameController>().playerHealth<=0)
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
			// Runs after every collision and removes only this component, not the projectile, so
			// it can hit at most once.
			Destroy(this);
    }
	
}
