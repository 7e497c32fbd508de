using UnityEngine;

public class healthScript : MonoBehaviour {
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
			// Adds one health with no upper limit, then removes the pickup.
			gameController.GetComponent<SmashTVGameController>().playerHealth++;
			Destroy(gameObject);
		}
		
		
	}
}
