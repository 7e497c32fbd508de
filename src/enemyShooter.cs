using UnityEngine;

public class enemyShooter : MonoBehaviour {
	public float minBulletSpeed = 1.0f;
  	public float maxBulletSpeed = 10.0f;
  	public float minfireTime = 5.0f;
	public float maxfireTime = 15.0f;
	
	public float minlobTime = 5.0f;
	public float maxlobTime = 15.0f;
	
	public float minShootDistance = 5.0f;
	public float maxShootDistance = 15.0f;
	public GameObject ballPrefab; 
	public GameObject ballPrefab2;
	float timer;
	public float errorMargin = 2.0f;
	float ShootDistance;
	
	private GameObject player;
	private GameObject gameController;
	private RaycastHit hit;
	private float distance;
	
	// Use this for initialization
	void Start () {
		
		
		gameController = GameObject.Find("GameController");
		
		if(SmashTVGameController.isVR){
			player = GameObject.Find("Player");
		}
		else
		{
			player = GameObject.Find("MissleTarget");
		}
		
		// Shorter delays at higher difficulty; a negative result is raised to 1 second.
		timer = Random.Range(minfireTime,maxfireTime);
		timer -= SmashTVGameController.difficultyLevel;
		if(timer < 0)
		{
			timer = 1.0f;
		}
		
		ShootDistance = Random.Range(minShootDistance,maxShootDistance);
		
	}
	
	// Update is called once per frame
	void Update () {
	 
		// The timer only runs while the player is within 100 degrees of forward.
		if(!islookAt()){
			return;
		}
	 	timer -= Time.deltaTime;		//fire after a timer is up
		if(timer <= 0)
		{
			
				timer = Random.Range(minfireTime,maxfireTime);
				timer -= SmashTVGameController.difficultyLevel;
				if(timer < 0)
				{
					timer = 1.0f;
				}
			
			distance=Vector3.Distance(player.transform.position, transform.position);
			
			if(LineOfSight(player.transform) && (distance < ShootDistance))
			{
				// Int Random.Range excludes the maximum, so this is always 1 and only straight
				// shots fire.
				int shootType = Random.Range(1,2);
			
				if(shootType == 1)
				{
					fireProjectileStraight();
				}
				else
				{
					fireProjectileLob();
				}
			}
		}		
	}
	
	
	bool LineOfSight (Transform target)
	{
		
		Vector3 eyePosition = new Vector3(transform.position.x, transform.position.y+1.0f, transform.position.z);
		
		if(Physics.Linecast (eyePosition, target.position, out hit))
		{
			if(hit.collider.gameObject.tag != "Level")
			{
			return true;
			}
		}
		
		
		return false;
	
	}
	
	
	void fireProjectileStraight (){	//standard shooting projectile

					
		GameObject bulletMesh;
		Vector3 bulletSpawn = new Vector3(transform.position.x,transform.position.y+1.0f,transform.position.z);
		Quaternion rotate;

		
		rotate = Quaternion.LookRotation(player.transform.position - transform.position);
		
		// Random.Range(0,4) is at most 3, so ballPrefab2 is never chosen.
		if(Random.Range(0,4) >=30)
		{
			bulletMesh = Instantiate(ballPrefab2, bulletSpawn, rotate) as GameObject;	//this can be the gold projectile
		
		}
		else
		{
			bulletMesh = Instantiate(ballPrefab, bulletSpawn, rotate) as GameObject;
		}

		// Aim is jittered by up to errorMargin units around the player; speed is random within its
		// range.
		bulletMesh.rigidbody.velocity = (player.transform.position + Random.insideUnitSphere * errorMargin  - bulletSpawn).normalized * Random.Range(minBulletSpeed,maxBulletSpeed);
		
		Destroy(bulletMesh, 5);


}

	void fireProjectileLob (){


		Vector3 bulletSpawn = new Vector3(transform.position.x,transform.position.y+1.0f,transform.position.z);

		// Flight time comes from minlobTime..maxlobTime; longer times give higher arcs.
		Vector3 velocity=calculateBestThrowSpeed(bulletSpawn,player.transform.position+ Random.insideUnitSphere * errorMargin, Random.Range(minlobTime,maxlobTime));
		
		
		GameObject bulletMesh = Instantiate(ballPrefab, bulletSpawn, transform.rotation) as GameObject;
		
		
		// VelocityChange ignores mass, so the computed launch speed is applied exactly.
		bulletMesh.rigidbody.AddForce(velocity, ForceMode.VelocityChange);
		Destroy(bulletMesh, 5);

}

/*
 * The origin point where we are throwing from
 * The target that we are throwing at
 * How long it will take for the ball to reach the target
 */
Vector3 calculateBestThrowSpeed(Vector3 origin, Vector3 target, float timeToTarget) {

    //calculate vectors
    Vector3 toTarget =  target - origin;
    Vector3  toTargetXZ = toTarget;
        toTargetXZ.y = 0;

        //calculate xz and y
        float y = toTarget.y;
        float xz = toTargetXZ.magnitude;

        //calculate starting speeds for xz and y. Physics forumulase deltaX = v0 * t + 1/2 * a * t * t
        //where a is "-gravity" but only on the y plane, and a is 0 in xz plane.
        //so xz = v0xz * t => v0xz = xz / t
        //and y = v0y * t - 1/2 * gravity * t * t => v0y * t = y + 1/2 * gravity * t * t => v0y = y / t + 1/2 * gravity * t
        float t = timeToTarget;
        // Example: y=0, t=2, gravity 9.81 gives v0y=9.81 so the ball rises and returns to height 0
        // after 2 seconds.
        float v0y = y / t + 0.5f * Physics.gravity.magnitude * t;
        float v0xz = xz / t;

        //create result vector for calculated starting speeds
        Vector3 result = toTargetXZ.normalized;        
        result *= v0xz;// get direction of xz but with magnitude 1
        result.y = v0y;// set proper y

    return result;

}

		
	
		
		bool islookAt()
	{
		
			Vector3 heading = player.transform.position - transform.position;

		  
 		  float angle = Vector3.Angle(heading,transform.forward);
		  
     	if(angle < 100){
        	return true;}
		
     	return false;
	
	}

		
	
	
	
}
