/*
 * Launches a gib upward on start with force size, then stamps a wound decal at each contact with
 * Level geometry and removes the decal after 12 seconds; gore-tagged gibs destroy themselves on
 * that first Level contact.
 */
using UnityEngine;

public class gibScript : MonoBehaviour {
	public GameObject woundPreFab;
	public float size = 10.0f;
	
	
	// Use this for initialization
	void Start () {
		rigidbody.AddForceAtPosition(transform.up*size,transform.position);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnCollisionEnter(Collision collision){
	    foreach (ContactPoint contact in collision.contacts) {//at the contact point
			float offset = 0.03f;
		
			if(contact.otherCollider.gameObject.tag ==   "Level")
			{
			GameObject wound;
			// The 0.03 offset along the contact normal keeps the decal just off the surface.
			wound = Instantiate(woundPreFab,contact.point+(contact.normal*offset),Quaternion.LookRotation(-contact.normal)) as GameObject;
			
			wound.transform.parent = collision.transform;
		
			
			Destroy(wound,12);
			
			if(gameObject.tag == "gore")
			{
				Destroy(gameObject);
			}
			
			}
	    }
		

		
	}
	
	
}
