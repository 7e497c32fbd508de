/*
 * Opens a door when the button is shot: openFromButton starts the door rising from idle, and
 * Update moves it each frame between its starting height and that height plus distance. open holds
 * the state, with 0 idle, 1 raising and 2 lowering.
 */
using UnityEngine;

public class buttonScript : MonoBehaviour {
	public GameObject door;
	public float openSpeed = 1.0f;
	private float minHeight;
	private float maxHeight;
	public float distance = 4.0f;
	private float open;
	public AudioSource[] sounds;
	public AudioSource noise1;
	// Use this for initialization
	void Start () {
		minHeight = door.transform.position.y;
		maxHeight = door.transform.position.y + distance;
		open = 0.0f;
		sounds = GetComponents<AudioSource>();
		noise1 = sounds[0];
	}
	
	// Update is called once per frame
	void Update () {
		if(open == 0){
			return;
		}
		if(open == 1){
			// Moves openSpeed units per frame, not per second; for example, a start height of 1, a
			// distance of 4 and a speed of 1 stop the door at 5 after four frames.
			if(door.transform.position.y < maxHeight){
			door.transform.Translate(0,openSpeed,0);}
			
		}
		if(open == 2){
			if(door.transform.position.y > minHeight){
				door.transform.Translate(0,-openSpeed,0);
			}
		
		}
		if(door.transform.position.y < minHeight)
		{
			door.transform.position = new Vector3(door.transform.position.x,minHeight,door.transform.position.z);
		}
		if(open == 2){
			if(door.transform.position.y <= minHeight){
				open = 0.0f;
				}
		}
			
	}
	public void openFromButton(){
		// Acts only from idle, so repeated hits while the door moves neither replay the sound nor
		// restart the motion.
		if(open == 0){
			open = 1.0f;
			noise1.Play();
			gameObject.renderer.material.color = Color.green;
			}
	}
	}
