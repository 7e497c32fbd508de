/*
 * A spinning weapon pickup: when the Player enters its trigger, it sets the
 * SmashTVGameController's gun type and bullet strength, plays the pickup sound and destroys
 * itself.
 */
using UnityEngine;

public class shotgunScript : MonoBehaviour {
	GameObject gameController;
	public float speed = 1.0f;
	public int bulletStrength = 3;
	public int gunType = 2;
	// Use this for initialization
	void Start () {
	
		gameController = GameObject.Find ("GameController");
	}
	
	// Update is called once per frame
	void Update () {
		// Turns speed degrees per second about the local up axis.
		transform.Rotate(Vector3.up * Time.deltaTime * speed);
		
	}
	void  OnTriggerEnter ( Collider other){
		if(other.gameObject.tag =="Player"){
			gameController.GetComponent<SmashTVGameController>().playerGun = gunType;
			// Only types 0 and 1 swap the visible gun; any other type, such as the default 2,
			// leaves both gun objects as they are.
			if(gunType == 0){
				gameController.GetComponent<SmashTVGameController>().Gun1.SetActive(true);
				gameController.GetComponent<SmashTVGameController>().Gun2.SetActive(false);
			}
			if(gunType == 1){
				gameController.GetComponent<SmashTVGameController>().Gun1.SetActive(false);
				gameController.GetComponent<SmashTVGameController>().Gun2.SetActive(true);
			}
			gameController.GetComponent<SmashTVGameController>().pickupGunSound.Play();
			gameController.GetComponent<SmashTVGameController>().bulletStrength = bulletStrength;
			Destroy (this.gameObject); 
		}
	}

}
