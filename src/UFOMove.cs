/*
 * Drives one UFO through three phases: it spins toward a random AlienSpawn point, holds a beam
 * beneath it until an alien can be dropped, then flies at triple speed to a random UFOSpawnPoint,
 * where it is destroyed. The beam and aliencounter fields together select the phase. The
 * controller's alien counters change on the drop, and its UFO counter on removal.
 */
using UnityEngine;

public class UFOMove : MonoBehaviour {
	// object that moves
	private GameObject target;
	
	// destination that ufo will move to
	private GameObject endposition;
	
	// rotation and speed of rocket
	public float rocketTurnSpeed = 90f;
	public float rocketSpeed = 10f;
	
	public float turbulence = 10f; // lower numbers for a smoother ride, higher numbers for a bumpier one.
	public GameObject alienPreFab;
	public GameObject beamPreFab;
	private GameObject gameController;
	private bool beam;
	private int beamcount;
	private int aliencounter;
	private GameObject clonebeam;

	void Start () {
		target = GameObject.Find("AlienSpawn" + Random.Range(1,11));
		endposition = GameObject.Find("UFOSpawnPoint"  +Random.Range(1,11));
		gameController = GameObject.Find("GameController");
		beam=false;
		beamcount=0;
		aliencounter=0;
	}
	
	void Update () {
		
		// Move towards a target, then stop and create an alien.
		
		
		if (target.transform.position != transform.position && !beam && aliencounter==0) {
	 		transform.Rotate(0, 0, 2);
			// MoveTowards never overshoots, so the exact equality test eventually fails and the
			// beam phase begins.
			transform.position = Vector3.MoveTowards (transform.position, target.transform.position, rocketSpeed*Time.deltaTime);
			
		}
		else if (!beam && aliencounter==0) {
			Vector3 cloneposition = new Vector3 (transform.position.x, -4f, transform.position.z);
		 
		 	clonebeam = Instantiate(beamPreFab, cloneposition, Quaternion.Euler(270f,0f,0f)) as GameObject;
			beam=true;
			beamcount=0;
		}
		else if (beam && aliencounter == 0) {
			beamcount++;
			// beamcount counts frames, so the drop waits at least 20 frames; while totalalienCount
			// is at maxAliens, the beam stays.
			if (beamcount >= 20 && gameController.GetComponent<SmashTVGameController>().totalalienCount < gameController.GetComponent<SmashTVGameController>().maxAliens) {
				aliencounter = 1;
				Destroy(clonebeam);
				beam = false;
				transform.Rotate(0, 0, 2);
				Vector3 position = new Vector3 (transform.position.x, 0f, transform.position.z);
		 
		 		Instantiate(alienPreFab, position, Quaternion.identity);
				gameController.GetComponent<SmashTVGameController>().alienCount++;
				gameController.GetComponent<SmashTVGameController>().totalalienCount++;
			}
		}
		else {
			transform.Rotate(0, 0, 2);
			transform.position = Vector3.MoveTowards (transform.position, endposition.transform.position, 3*rocketSpeed*Time.deltaTime);
		
		}
		// Checked in every phase. Both the spawn point and the end point come from UFOSpawnPoint1
		// to 10, so if they match, the UFO is removed on its first frame.
		if (transform.position == endposition.transform.position) {
			Destroy(this.gameObject);
			gameController.GetComponent<SmashTVGameController>().ufoCount--;
		}
		
	
	}
	
	private Vector3 Distance () {
		return target.transform.position - transform.position;
	}
	
	private Vector3 Wiggle () {
		return Random.insideUnitSphere * turbulence;
	}
	
}
