using UnityEngine;




	/// <summary>
	/// Wanders by turning slowly, wakes with a rage pose once the player is close and in sight,
	/// then chases and bites at most once every biteTime seconds while within attackDistance.
	/// </summary>
	public class autoAlienWalk: MonoBehaviour  {
	
	
	protected Animator animator;
	public float DirectionDampTime = .25f;
	private int turnDirection;
	public float turnDegrees=0.5f;
	public float maxVelocityChange = 10.0f;
	
	
	public float lookAtDistance = 25.0f;
	public float attackDistance = 1.5f;
	public float chaseRange = 15.0f;

	public float Damping = 6.0f;
	public float fov= 160.0f;	
	public float Distance;
	private GameObject Target;
	private GameObject gameController;
	private RaycastHit hit;
	private bool chaser=false;
	
	public int health = 5;
	public float biteTime = 1.0f;
	float biteTimer;


	
	public AudioSource[] sounds;
	public AudioSource noise1;
	public AudioSource noiseBite;
	void Start () {
	
		animator = GetComponent<Animator>();
		
		Target = GameObject.Find("ZombieTarget");
		
		gameController = GameObject.Find("GameController");
		
		chaser=false;
		
		sounds = GetComponents<AudioSource>();
	
	
		// Assumes at least two AudioSource components, in this order: index 0 is ambient noise,
		// index 1 is the bite.
		noise1= sounds[0];
		noiseBite = sounds[1];
		
		
		
	}
	

	
	void Update () {
		//handle movement changes to transform based on animation and user input.
		animator.SetBool("Rage", false);
		if (animator) {
			float speed = 1.0f;
			
		   AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
			turnDirection = 1;
			
		
		
		// Linecast returns true when anything is hit, so a wall between the monster and target
		// still counts as sight here.
		if(LineOfSight(Target.transform))	// if player is in vision range, stands up
		{
			Distance=Vector3.Distance(Target.transform.position, transform.position);
			
			if(Distance<lookAtDistance)
			{
				// Rage is only triggered the first time; after that chaser stays true and the
				// monster keeps chasing even out of sight.
				if(chaser != true)
				{
				 animator.SetBool("Rage", true);
						chaser=true;
				}
			
						
				// Bites at most once every biteTime seconds.
				biteTimer -= Time.deltaTime;
				if(Distance<=attackDistance && biteTimer<=0f)
				{
					biteTimer = biteTime;
					gameController.GetComponent<SmashTVGameController>().playerHealth--;
					
					gameController.GetComponent<SmashTVGameController>().hurtSound.Play();
					
					noiseBite.Play();
					
					
					
					if(gameController.GetComponent<SmashTVGameController>().playerHealth<=0)
					{
						Application.LoadLevel(gameController.GetComponent<SmashTVGameController>().level);
					}
					
				
				}
				
				
			}
			
		}
		
		else
		{
		}
			
			
			// Rage was cleared at the top of Update, so this only skips movement on the single
			// frame rage is raised.
			if (!animator.GetBool("Rage"))
			{
				if(turnDirection != 0)
				{	
					Vector3 aheadXZ = transform.forward;
	

					aheadXZ.y = 0f;
	
					aheadXZ = aheadXZ.normalized;
	
	
 
					// Perpendicular to aheadXZ in the ground plane, used as the turn target so the
					// monster circles.
					Vector3 rightXZ = new Vector3(aheadXZ.z,0f,-1.0f*aheadXZ.x);
					if(chaser)
					{
						lookAt();
						speed = 2.0f;

					}
					else
					{					
						transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(aheadXZ,rightXZ*turnDirection,(turnDegrees)*Mathf.Deg2Rad*Time.deltaTime,1000f));
					}


				}
			
				animator.SetFloat("Speed", speed);


		

			
			
			
			}
			
			
			 // Holds the monster still while the rage animation plays.
			 if (state.nameHash == Animator.StringToHash("RunController.RageState"))
			 {
				 animator.SetFloat("Speed", 0);
			 
			 }
			
		}
	}

	void OnAnimatorMove ()
	{
		//handles the main movement of the character based on animation speed setting
		//we do not want the animator to handle position gain change, as we want the animation speed to 
		//directly relate to actual ground speed so that it matches up visually 
		Animator animator = GetComponent<Animator>();
		if (animator) {
			//gain new velocity
			rigidbody.velocity = transform.forward*animator.GetFloat("Speed");
			}
		}
		
		
		bool LineOfSight (Transform target)
	{
		
		if(Physics.Linecast (transform.position, target.position, out hit))
		{
			

			
			return true;
		}
		
		
		return false;
	
	}
	
	
	void lookAt()
	{
	
		 /* Possible to have monsters look towards the player  */
			var lookAtRotation = Quaternion.LookRotation(Target.transform.position - transform.position);
        	transform.rotation = Quaternion.Slerp(transform.rotation, lookAtRotation, Time.deltaTime * Damping);
	
	
	}
		
		

}
