/*
 * Each frame, activates the child MainMesh only while a layer-masked linecast from this object
 * toward the Player object first hits a Player-tagged collider, and deactivates it otherwise.
 */
using UnityEngine;

public class lightEnablerScript : MonoBehaviour {
	
	private GameObject Target;
	private RaycastHit hit;
		
	// Use this for initialization
	void Start () {
		
			Target = GameObject.Find("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
		// Requires a child named MainMesh.
		GameObject go = transform.Find("MainMesh").gameObject;
		if(LineOfSightDrawer(Target.transform))
		{
			go.SetActive(true);
		}
		else{
			go.SetActive(false);
		}
	
	}
		
	bool LineOfSightDrawer (Transform target)
	{
		Debug.DrawRay(transform.position, target.position);
		if(Physics.Linecast (transform.position, target.position, out hit, 768))
		{
			if(hit.collider.gameObject.tag == "Player")
			{
			return true;
			}
		}
		
		
		return false;
	
	}
	
	
}
