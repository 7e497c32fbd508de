using UnityEngine;

	/// <summary>
	/// Zombie that stays hidden until seen, then wanders, wakes when facing the player with clear
	/// sight, chases and bites.
	/// </summary>
	public class autoWalk: MonoBehaviour  
	{
	
	
	protected Animator animator;
	public float DirectionDampTime = .25f;
	private int turnDirection;
	public float turnDegrees=0.5f;
	public float maxVelocityChange = 10.0f;
	
	
	public float lookAtDistance = 25.0f;
	public float attackDistance = 1.0f;
	public float chaseRange = 15.0f;

	public float Damping = 6.0f;
	public float fov= 160.0f;	
	public float Distance;
	private GameObject Target;
	private GameObject Player;
	private GameObject gameController;
	private RaycastHit hit;
	public bool chaser=false;
	
	public int minHealth = 5;
	public int maxHealth = 10;
	public int health = 10;
	
	private bool isAwake = false;
	
	
	
	
	public float normSpeed = 1.0f;
	public float chaseSpeed = 1.4f;
	public float biteTime = 1.0f;
	float biteTimer;
	
	public AudioSource[] sounds;
	public AudioSource noise1;
	public AudioSource noise2;
	public AudioSource noise3;
	public AudioSource noiseBite;
	
	void Start () {
	
		animator = GetComponent<Animator>();
		
		Target = GameObject.Find("Player");
		Player = GameObject.Find("Player");
		gameController = GameObject.Find("GameController");
		
		chaser=false;
		
		// Int Random.Range excludes the maximum, so health is minHealth to maxHealth-1, 5 to 9 by
		// default.
		health =Random.Range(minHealth,maxHealth);
		
		
		sounds = GetComponents<AudioSource>();
	 	// Requires four AudioSources: two idle noises, the wake roar at index 2 and the bite at
	 	// index 3.
	 	noise1= sounds[0];
		noise2 = sounds[1];
		noise3 = sounds[2];
		noiseBite = sounds[3];
		
	}
	
	
	void Update () {
		
		
		
		
		GameObject go = transform.Find("MainMesh").gameObject;
		// Beyond 40 units the mesh is always hidden; closer, it stays hidden until first seen, and
		// once awake it stays visible.
		if ((Vector3.Distance(Target.transform.position, transform.position))>40.0f){
			go.SetActive(false);
		}
		else if((!isAwake) && (!LineOfSightDrawer(Target.transform)))
		{
			go.SetActive(false);
		}
		else
		{
			go.SetActive(true);
			isAwake = true;
		}
			
		
		
		// Nothing moves until woken, and all behaviour stops once the player is dead.
		if(isAwake && 
			(gameController.GetComponent<SmashTVGameController>().playerHealth>0)
			)
		{
		//handle movement changes to transform based on animation and user input.
		animator.SetBool("Rage", false);
		if (animator) {
			float speed = normSpeed;
			
		   AnimatorStateInfo state = animator.GetCurrentAnimatorStateInfo(0);
			turnDirection = 1;
			

		
		bool wakeUp = false;
		
		// Waking needs the player within 100 degrees of forward and an unblocked line; once chaser
		// is set the checks are skipped.
		if(islookAt() && (!chaser) && LineOfSightDrawer(Target.transform))
		{
			wakeUp = true;
		}
		
		if( chaser)
		{
			
			wakeUp = true;
		}
		
		if(wakeUp)	// if player is in vision range, stands up
		{
			
			
			Distance=Vector3.Distance(Target.transform.position, transform.position);
			
			if(Distance<lookAtDistance)
			{
				if(chaser != true)
				{
				 animator.SetBool("Rage", true);
						chaser=true;
						noise3.Play();
				}
			
						
				// Bites at most once every biteTime seconds.
				biteTimer -= Time.deltaTime;
				if(Distance<=attackDistance && biteTimer<=0f)
				{
					biteTimer = biteTime;
					gameController.GetComponent<SmashTVGameController>().blood.SetActive(true);
		
					// Keeps the blood overlay up briefly after each bite.
					gameController.GetComponent<SmashTVGameController>().bloodTimer = .5f;
		
					gameController.GetComponent<SmashTVGameController>().playerHealth--;
					
					
					
					
					
					noiseBite.Play();
					gameController.GetComponent<SmashTVGameController>().hurtSound.Play();
					
					// The GameOver check stops repeated death handling while bites continue.
					if(gameController.GetComponent<SmashTVGameController>().playerHealth<=0 && (!gameController.GetComponent<SmashTVGameController>().GameOver)){
						if(SmashTVGameController.isVR){
							Application.LoadLevel(gameController.GetComponent<SmashTVGameController>().level);
						}
						else
						{
							gameController.GetComponent<SmashTVGameController>().GameOver = true;
						}
					}
				
				}
				else
				{
					// A monster that is not biting clears the overlay once bloodTimer has run out.
					if(gameController.GetComponent<SmashTVGameController>().bloodTimer<=0f)
					gameController.GetComponent<SmashTVGameController>().blood.SetActive(false);
				}
				
				
			}
			
		}
		
		else
		{
		
		}
			
			
			if (!animator.GetBool("Rage"))
			{
				if(turnDirection != 0)
				{	 
					Vector3 aheadXZ = transform.forward;
	

					aheadXZ.y = 0f;
	
					aheadXZ = aheadXZ.normalized;
	
	
 
					Vector3 rightXZ = new Vector3(aheadXZ.z,0f,-1.0f*aheadXZ.x);
					if(chaser)
					{
						lookAt();
						speed = chaseSpeed;

					}
					else
					{					
						turnAngle();
						transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(aheadXZ,rightXZ*turnDirection,(turnDegrees)*Mathf.Deg2Rad*Time.deltaTime,1000f));
					}


				}
			
				animator.SetFloat("Speed", speed);


		

			
			
			
			}
			
			
			 if (state.nameHash == Animator.StringToHash("RunController.RageState"))
			 {
				 animator.SetFloat("Speed", 0);
			 
			 }
			 
			 // Speed is zeroed after being set above, so a dead monster stops regardless of chase
			 // state.
			 if(health <= 0)		// dead - lay on the ground forever
			 {
				animator.SetFloat("Speed", 0);
				
			}
			
			}
		} // end  if(isAwake && (gameController.GetComponent<SmashTVGameController>().playerHealth>0) 
		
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
	
	bool LineOfSightDrawer (Transform target)
	{
		// Cast from 1 unit above the feet so low floor geometry does not block sight.
		Vector3 eyePosition = new Vector3(transform.position.x, transform.position.y+1.0f, transform.position.z);
		if(Physics.Linecast (eyePosition, target.position, out hit))
		{
			// Sight holds when the first hit is not tagged Level; a Level hit, or no hit, counts
			// as blocked.
			if(hit.collider.gameObject.tag != "Level")
			{
			return true;
			}
		}
		
		
		return false;
	
	}
	
		
		
	public	void lookAt()
	{
	
	
		 //Possible to have monsters look towards the player  
			var lookAtRotation = Quaternion.LookRotation(Target.transform.position - transform.position);
        	transform.rotation = Quaternion.Slerp(transform.rotation, lookAtRotation, Time.deltaTime * Damping);
	
	
	}
		
	bool islookAt()
	{
		
		Vector3 heading = Target.transform.position - transform.position;

		  
 		  float angle = Vector3.Angle(heading,transform.forward);
		  
     	if(angle < 100){
        	return true;}
		
     	return false;
		
	}

	
	
	void turnAngle()
	{
		// Wander turning defaults to 12 degrees per second, raised to 90 when something on layer
		// mask 256 is within 1 unit ahead.
		turnDegrees = 12.0f;
		
		
		Ray aheadRay = new Ray(transform.position, transform.forward);

			RaycastHit aheadHit;
			if (Physics.Raycast(aheadRay, out aheadHit, 1.0f,256))
			{
				turnDegrees = 90.0f;
			}

		
	}
	
}
