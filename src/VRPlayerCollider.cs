/*
 * Moves the VR player to PlayerSpawn when that object exists. Missile hits reduce
 * SmashTVGameController's health and show its blood overlay, and the player's height is kept
 * resting on platforms.
 */
using UnityEngine;

public class VRPlayerCollider : MonoBehaviour {
	
	GameObject gameController;

	// Use this for initialization
	void Start () {
		
		gameController = GameObject.Find("GameController");
		
		// for Dive - move to playerSpawn position
		GameObject spawnP = GameObject.Find("PlayerSpawn");
		if (spawnP) {
			transform.position = spawnP.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Missle") {
			gameController.GetComponent<SmashTVGameController>().hurtSound.Play();
			gameController.GetComponent<SmashTVGameController>().blood.SetActive(true);
			gameController.GetComponent<SmashTVGameController>().bloodTimer = 0.5f;
			
			// Each hit costs 10, so with the default playerHealth of 10 a single hit reaches 0 and
			// reloads the controller's stored level index.
			gameController.GetComponent<SmashTVGameController>().playerHealth-=10;
			
			if (gameController.GetComponent<SmashTVGameController>().playerHealth <= 0) {
				Application.LoadLevel(gameController.GetComponent<SmashTVGameController>().level);
				
			}
			Destroy (other.gameObject);
		}		
	}
	
	void OnTriggerStay(Collider other) {
		if (other.gameObject.tag == "Platform") {
			// Runs on every physics step while overlapping, pinning height to the platform's y
			// plus 0.5.
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, other.gameObject.transform.position.y +0.5f,
		gameObject.transform.position.z);
		}	
	}
}
