using UnityEngine;

public class keyScript : MonoBehaviour {

	private GameObject gameController;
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
			// Sets the flag and consumes the key; picking up more keys has no extra effect.
			gameController.GetComponent<SmashTVGameController>().playerHasKey = true;
			Destroy(gameObject);
		}
		
		
	}
}
