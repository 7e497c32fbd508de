/*
 * Raises the controller's soundLevel by one when this object touches something tagged noisyObject,
 * either through a CharacterController hit or on entering a trigger, and on every physics step
 * inside that trigger when objectExtraNoisy is set.
 */
using UnityEngine;

public class noisyObjectScript : MonoBehaviour {
	public GameObject gameController;
	public bool objectExtraNoisy;

	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnControllerColliderHit(ControllerColliderHit hit){
		if(hit.gameObject.tag == "noisyObject"){
			gameController.GetComponent<TheSneakGameController>().soundLevel += 1;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.gameObject.tag == "noisyObject"){
			gameController.GetComponent<TheSneakGameController>().soundLevel += 1;
		}
	}
	void OnTriggerStay(Collider other){
		if(other.gameObject.tag == "noisyObject"){
			if(objectExtraNoisy)
			gameController.GetComponent<TheSneakGameController>().soundLevel += 1;
		}
	}
}
