using UnityEngine;

public class TriggerVase : MonoBehaviour {
	public GameObject vasePosition;
	public float upSpeed = 15f;
	public float rightSpeed = 10f;
	// Use this for initialization

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider otherObj){
		if (otherObj.gameObject.tag == "Player") {
			AudioSource.PlayClipAtPoint(vasePosition.audio.clip, vasePosition.transform.position);	//Вкючаем звук анимации
			// Assigning the velocity discards earlier motion; the push follows this trigger's
			// axes, not the vase's.
			vasePosition.rigidbody.velocity = transform.up * upSpeed;
			vasePosition.rigidbody.velocity += transform.right * rightSpeed;
		}				
	}
}
