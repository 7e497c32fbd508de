/*
 * Shows this object's renderer only while a layer-masked linecast from it toward the Player object
 * hits a Player-tagged collider first, and rechecks this every frame.
 */
using UnityEngine;

public class cullingScript : MonoBehaviour {
	private GameObject Target;
	private RaycastHit hit;
		
	// Use this for initialization
	void Start () {
		
			Target = GameObject.Find("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		if(LineOfSightDrawer(Target.transform))
		{
			renderer.enabled = true;
		}
		else{
			renderer.enabled = false;
		}
	
	}
	
		bool LineOfSightDrawer (Transform target)
	{
		// A miss, or a first hit on anything not tagged Player, hides the renderer.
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
