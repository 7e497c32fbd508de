/*
 * Raises the assigned door by distance units while the player is inside this trigger and lowers it
 * back once they leave, using open as the state: 0 idle, 1 opening, 2 closing.
 */
using UnityEngine;

public class doorScript : MonoBehaviour {
	public GameObject door;
	public float openSpeed = 1.0f; 
	public float distance = 4.0f;//meters to move
	float minHeight;
	float maxHeight;
	float open;
		
	public AudioSource[] sounds;
	public AudioSource noise1;
	
	
	// Use this for initialization
	void Start () 
	{
			minHeight = door.transform.position.y;
			maxHeight = door.transform.position.y + distance;
			open = 0.0f;
			
			sounds = GetComponents<AudioSource>();

	
			noise1 = sounds[0];
	}
	void Update () {
	
		if(open == 0.0f)
		{
			return;
		}
		
		if(open == 1.0f)
		{
			// Moves openSpeed units per frame, so with openSpeed 1 and distance 4 the door reaches
			// its top in four frames.
			if(door.transform.position.y < maxHeight)
			door.transform.Translate(0.0f,openSpeed,0.0f);
		
		}
		
		if(open == 2.0f)
		{
			if(door.transform.position.y > minHeight)
			door.transform.Translate(0.0f,-1.0f*openSpeed,0.0f);
		}
		
		// Snaps a door that went below its start height back to it, so closing ends exactly at
		// minHeight and the state returns to idle.
		if(door.transform.position.y < minHeight)
		{
			door.transform.position = new Vector3(door.transform.position.x, minHeight, door.transform.position.z);
			
		}
		
		if(open == 2.0f)
		{
			if(door.transform.position.y <= minHeight)
			{
				open = 0.0f;
			}		
		}
	
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.tag ==  "Player")
		{
			
			open = 1.0f;
			noise1.Play();
			
		}
		
		
	}
	
	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.tag ==  "Player")
		{	
			open = 2.0f;
			noise1.Play();
		}
		
		
	}
}
