using UnityEngine;

public class ZombieDogScript : MonoBehaviour {
	
	// BASIC VARIABLES
	
	// navigation and state object variables
	private GameObject Target;
	private bool chaser;
	
	// movement variables
	// This defines how quickly character can change direction.
	public float DirectionDampTime = 0.25f;
   
	// This is how quickly the zombie turns around when he hits a wall, measured in degrees per second.
	public float turnDegrees = 0.5f;
   
	// To avoid having the character stepping from one direction to the other instantly, we make him turn initially in a random direction.
	//A value of 1 causes the zobie to turn right, a value of -1 makes him turn left.
	private int turnDirection = 1;
   
	// This variable helps us prevent the character from bashing into walls and spinning out of control.
	// By limiting the amount that the zombie's velocity can change by in one frame, we can avoid this problem.
	public float maxVelocityChange = 10f;
	// This is how fast the zombie walks forward.
	public float speed = 1f;
	// Distance when zombie starts chasing the player.
	public float lookAtDistance = 15f;
	// How quickly the zombie turns around to chase the player.
	public float Damping = 6f;
	
	// raycast hit for line of sight
	RaycastHit hit;
	
	// attack variables
	public int health=10;
	public GameObject ballPrefab;
	public float minBulletSpeed = 5;
    public float maxBulletSpeed = 10;
    public float minfireTime =5;
    public float maxfireTime =15;
	public float shootTimer =2;
	
	// Accuracy variables - allows different levels of accuracy - messed with it a bit, 1 jjust above inmpossible to escape
	public float errorMargin = 0.5f;

	// Distance between enemy and target
	public float Distance;

	// Initialisation
	void Start () {
		// Locating the player.
		Target = GameObject.Find("ZombieTarget");
	}
	
	// Update is called once per frame
	void Update () {
		// Requires a child named MainMesh carrying a legacy Animation component.
		GameObject mainMesh = transform.Find("MainMesh").gameObject;
		// enable or disable zombie mesh if player within a certain distance
		if (Vector3.Distance(Target.transform.position, transform.position) > 40) {
			mainMesh.SetActive(false);
		}
		else {
			// Beyond 40 units the mesh is hidden. Closer in, it shows only with line of sight, set
			// just below.
			if (!LineOfSight(Target.transform)) {
				mainMesh.SetActive(false);
			}
		}
		
		// if player is within a certain distance, turn on LookAt and change to aggressive mode and do damage, firing has to be accurate.
		// else will roam around ruins looking for a kill.
		
		// face and fire at the player if line of sight and within certian distance
		// set flag to true
		chaser = false;
		if (LineOfSight(Target.transform)) {
			Distance = Vector3.Distance(Target.transform.position,transform.position);
			mainMesh.SetActive(Distance <= 40);
			
			// Within lookAtDistance the dog stops roaming. It turns to the player, barks, and
			// fires each time shootTimer runs out.
			if (Distance < lookAtDistance) {
				lookAt();
				mainMesh.animation.Play("bark");
				chaser = true;
				shootTimer-=Time.deltaTime;
	        	//On this next line, we're checking to see to see if the shootTimer has gone below zero.
		 		//If it has, we know we're ready to fire, so we call the fireProjectile function, then reset the firetimer back. 
	        	if (shootTimer < 0)	
		    	{
					
					// Restarts at a fixed 2 seconds, and the timer pauses whenever the player is
					// out of range or sight.
					shootTimer = 2;
					fireProjectileStraight();


		    	}
				
				// Returning skips the roaming code, so velocity is not reassigned while chasing.
				return;
			}
		}
		// if chaser is false zombie roams
		if (!chaser) {
			
			// A speed of 0 gives a stationary dog playing the eat animation instead of walking.
			if (speed != 0) {
				mainMesh.animation.Play("walk_injured");
			}
			else {
				mainMesh.animation.Play("eat");
			}
		
			//We'll begin by storing our current forwards vector.  We'll also zero out the y-coordinate to keep the zombie level.
		    Vector3 forwards = transform.forward;
		    forwards.y = 0.0f;
		    // Now, we'll normalize it to make sure the magnitude is 1.0f.
		    forwards = forwards.normalized;
		    //Next, we'll calculate a new vector pointing perpendicular to the previous ve'll use it to correct movement if we hit an object.
		
		    Vector3 right = new Vector3(forwards.z, 0.0f, -forwards.x);
		
		    // Rotate objects to face their direction of movement.
		    // We'll do this by using RotateTowards and set up our turn speed based on our turnDegrees
		    // variable and the framerate-independent Time.deltaTime property.
		
		    transform.rotation = Quaternion.LookRotation( Vector3.RotateTowards(forwards, right*turnDirection, turnDegrees*Mathf.Deg2Rad*Time.deltaTime, 1000.0f));
		
		    //we'll set the zombie's velocity to his facing multiplied by whatever speed (or zero if he's stopped)
		    // For collision detection to work it has to be done on a rigidbody. 
		    rigidbody.velocity = (forwards*speed);
		}
	}
	
	// Check to see if the player is within line of sight
	// A linecast will allow the zombie to see through walls - checks for collision with level
	bool LineOfSight(Transform target)
	{
		// Any first hit not tagged Level counts as seen, not only the target. If the line hits
		// nothing, the result is false.
		if(Physics.Linecast(transform.position, target.position, out hit) && hit.collider.gameObject.tag != "Level")
		{
			return (true);
		}
		else
		{
			return (false);
		}
	}
	
	//*********************************************
	//   This code causes the AI to lookAt the target.
	//**********************************************
	void lookAt() 
    {
         //get the target's position from the enemy's position to work out the direction to look.
         Quaternion rotation = Quaternion.LookRotation(Target.transform.position - transform.position);
         //Slerp towards the select rotation.
		// Time.deltatime makes the character rotate at the same speed regardless of framrate.
         transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * Damping);
    }
	
	//*********************************************
	//   This code is for the Zombie AI to fire a projectile
	//**********************************************
	void fireProjectileStraight() {
		// create a clone from prefab for the ball
		Vector3 cloneposition = new Vector3(transform.position.x,transform.position.y+1,transform.position.z);
		 //create another instance of the missle this.gameobject will give more tuage for the missle
		Quaternion rotation = Quaternion.LookRotation( Target.transform.position - transform.position ); // works only as a look rotation
		//create a clone and destroy after 5 seconds
		GameObject clone;
		 
		 // Fired one unit above the pivot. The aim point is the target plus a random offset within
		 // errorMargin, so at 0.5 a shot misses by up to 0.5 units, at a random speed between min
		 // and max.
		 clone = Instantiate(ballPrefab, cloneposition, rotation) as GameObject;
		
		//Set the velocity of the clone to fire toward the target
		// Account for accuracy by adding a random position in a sphere around the targert
		clone.rigidbody.velocity = (Target.transform.position+Random.insideUnitSphere*errorMargin-cloneposition).normalized*Random.Range(minBulletSpeed,maxBulletSpeed);			
		// Projectiles expire after 5 seconds unless a wall or the VR player destroys them first.
		Destroy(clone,5);
		
	}
}
