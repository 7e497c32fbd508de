/*
 * Opens an elevator's outer and inner door pairs once the player enters the trigger:
 * OnTriggerEnter sets the flag, and Update then slides the doors apart frame by frame.
 */
using UnityEngine;

public class ElevatorDoor : MonoBehaviour {
	public GameObject elevatorDoorLeft;
	public GameObject elevatorDoorRight;
	public GameObject elevatorInternalDoorLeft;
	public GameObject elevatorInternalDoorRight;
	public float openSpeed = 0.05f;
	public float openInternalSpeed = 0.03f;
	public float maxDistance = 80f;	//Опрделяем дистанцию, на какую раздвигаются двери лифта.
	private bool openDoor;
	private float distance;
	
	// Use this for initialization
	void Start () {
				
	}
	
	// Update is called once per frame
	void Update () {
		
		if(openDoor){
			elevatorDoorLeft.transform.Translate(Vector2.right*openSpeed);
			elevatorDoorRight.transform.Translate(Vector2.right*-openSpeed);
			elevatorInternalDoorLeft.transform.Translate(Vector2.right*openInternalSpeed);	
			elevatorInternalDoorRight.transform.Translate(Vector2.right*-openInternalSpeed);
			// Counts frames, not units: with the defaults the outer doors each move 0.05*80 = 4
			// units and the inner ones 2.4.
			distance++;
			
			if(distance>=maxDistance){
				openDoor=false;
			}
		}		
	}
	
	void OnTriggerEnter(Collider otherObj) {
		if (otherObj.gameObject.tag == "Player") {
			AudioSource.PlayClipAtPoint(elevatorInternalDoorRight.audio.clip, elevatorInternalDoorRight.transform.position);
			// distance stays at maxDistance after a full opening, so the doors open only once and
			// later entries only replay the sound.
			if(!openDoor && distance<maxDistance){
				openDoor = true;
				distance = 0;
			}
		}			
	}
}
