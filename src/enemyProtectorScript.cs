using UnityEngine;

public class enemyProtectorScript : MonoBehaviour {
	private GameObject playerMain;
	// Use this for initialization
	void Start () {
		playerMain = GameObject.Find("Player");
		
		// Lets the player pass through this collider while it still blocks other objects.
		Physics.IgnoreCollision(playerMain.collider, collider);
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
}
