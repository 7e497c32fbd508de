using UnityEngine;

public class WallCollider : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider other) {
		
		
		// Destroys projectiles tagged Missle, so they stop at walls. The tag must match the
		// prefab.
		if (other.gameObject.tag == "Missle") {
			Destroy (other.gameObject);
		}
		
	}
}
