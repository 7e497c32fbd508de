/*
 * Turns an object into a barrel that blows up once its health reaches zero, playing a sound and an
 * effect and damaging everything within farAreaEffect by distance tier. Players lose health and
 * may reach game over, and Enemy objects take damage, bleed, and become gore and a ragdoll when
 * killed. Alien objects lose health, and other barrels lose health so they explode in their own
 * next Update, which chains explosions. Blood decals are placed by casting rays in a spread of
 * directions from the victim's hips.
 */
using UnityEngine;


public class explosion : MonoBehaviour {
	
	public GameObject explosionPrefab;
	public float closeAreaEffect = 1.0f;	//size of explosion damage
	public float mediumAreaEffect = 2.5f;	//size of explosion damage
	public float farAreaEffect = 5.0f;	//size of explosion damage

	public float closeDamage = 50.0f;
	public float mediumDamage = 10.0f;
	public float farDamage = 2.0f;
	
		
	public float health = 100.0f;
	
	private Transform explosive;
	
	
    public int DIRECTIONS_COUNT = 4;
	
    public float MAX_DISTANCE = 2.0f;
	
	
	private GameObject gameController;
	
	GameObject gorePreFab;
	GameObject ragDollPreFab;
	GameObject bloodPreFab;
	GameObject bloodPreFab2;
	
	/// <summary>
	/// Stays false until Start has fetched the prefabs, and is cleared before exploding so that one
	/// object explodes only once.
	/// </summary>
	bool alive=false;
	
	void Awake () {
		explosive=transform;
		
		
	
	}
	
	// Use this for initialization
	void Start () {
		gameController = GameObject.Find("GameController");
		
		
		gorePreFab = gameController.GetComponent<SmashTVGameController>().gorePreFab;
		ragDollPreFab = gameController.GetComponent<SmashTVGameController>().ragDollPreFab;
		
		bloodPreFab = gameController.GetComponent<SmashTVGameController>().bloodPreFab;
		bloodPreFab2 = gameController.GetComponent<SmashTVGameController>().bloodPreFab2;
		
		alive=true;
	}
	
	// Update is called once per frame
	void Update () {
	
		
		
		
		if(alive && health<=0)
		{	//boom
			alive=false;
			explode();
			Destroy(gameObject);	//destroy self
				
		}
		
	
	}
	
	
	void explode(){

			gameController.GetComponent<SmashTVGameController>().explodeSound.Play();
		
			//make explosion particle & add damage to stuff
			GameObject explosion = Instantiate(explosionPrefab, explosive.position, explosive.rotation) as GameObject;
			Destroy(explosion,.5f);
			
			
			// Tiers use the distance to each collider's transform, so a collider that reaches into
			// the sphere while its transform lies beyond farAreaEffect still takes farDamage. With
			// the defaults, a transform 0.8 away takes 50, one 2.0 away takes 10, and one 4.0 away
			// takes 2.
			Collider[] colliders = Physics.OverlapSphere(explosive.position, farAreaEffect);
			
				for(int i = 0; i < colliders.Length; i++)
			{
				
				
				
				
				float distance = Vector3.Distance(colliders[i].transform.position,explosive.position);
				
				float damage = farDamage;
				if(distance <= closeAreaEffect)
				{
					damage = closeDamage;
				}
				else if(distance <= mediumAreaEffect)
				{
					damage = mediumDamage;
				}
				
				
				
				
				if(colliders[i].gameObject.tag =="Player"){
					
					
					gameController.GetComponent<SmashTVGameController>().playerHealth -= (int)damage;
	
        			// The GameOver check keeps several hits from repeating the death handling; in
        			// VR the level reloads, otherwise only the flag is set.
        			if(gameController.GetComponent<SmashTVGameController>().playerHealth<=0 && (!gameController.GetComponent<SmashTVGameController>().GameOver))
					{
						if(SmashTVGameController.isVR){
							Application.LoadLevel(gameController.GetComponent<SmashTVGameController>().level);
						}
						else
						{
							gameController.GetComponent<SmashTVGameController>().GameOver = true;
						}
					}
				}
				
				
				
				
				
			
				
				
			
				
				if(colliders[i].gameObject.tag ==  "Enemy")
				{
					
					colliders[i].gameObject.GetComponent<autoWalk>().health -= (int)damage;
					
					SplatterBlood(colliders[i].transform.Find("MainMesh").Find("python").Find("hips").position);
					
					// A killed enemy gets a second splatter, gore kept for 10 seconds, and a
					// ragdoll kept for 15 seconds that is thrown upward at its hips, before the
					// enemy object is removed.
					if(colliders[i].gameObject.GetComponent<autoWalk>().health <=0 )
					{
							SplatterBlood(colliders[i].transform.Find("MainMesh").Find("python").Find("hips").position);
					
		
						GameObject goreMesh = Instantiate(gorePreFab, colliders[i].transform.position, transform.rotation) as GameObject;
		
						Destroy(goreMesh, 10);
						
						GameObject ragDollBase = Instantiate(ragDollPreFab, colliders[i].transform.position, colliders[i].transform.rotation) as GameObject;
						
						ragDollBase.transform.Find("MainMesh").Find("python").Find("hips").rigidbody.AddForceAtPosition(transform.up*4600.0f,colliders[i].transform.position);
						Destroy(ragDollBase,15);
							
						Destroy(colliders[i].gameObject);

					}
					
				}
				
				
				
				
				
				if(colliders[i].gameObject.tag ==  "Alien")
				{
					colliders[i].gameObject.GetComponent<autoAlienWalk>().health -= (int)damage;
					
				}
				
				
				
				
				if(colliders[i].gameObject.tag ==  "Barrel")
				{
					
					colliders[i].gameObject.GetComponent<explosion>().health -= (int)damage;
					
				}

			}
			
			
		
	}

public void SplatterBlood(Vector3 origin)
        {

            GetSphereDirections(origin, DIRECTIONS_COUNT);

        }

        private void GetSphereDirections(Vector3 origin, int numDirections)
        {
					// The ray count is drawn at random from 5 to 29.
					numDirections = Random.Range(5,30);
                    // code for evenly distributing numDirections on a unit sphere

                    Vector3[] directions = new Vector3[numDirections];

                    // Spreads rays in a golden-angle spiral: y steps evenly from near -1 to near
                    // 1, and the azimuth turns by the golden angle for each ray. With 5 rays, step
                    // is 0.4 and y runs -0.8, -0.4, 0, 0.4, 0.8.
                    float goldenAngle = Mathf.PI * (3 - Mathf.Sqrt(5));
                    float step = 2f / numDirections;

                    for (int i = 0; i < numDirections; i++)
                    {
                        float y = i * step - 1 + step / 2;
                        float radius = Mathf.Sqrt(1 - y * y);
                        float azimuth = i * goldenAngle;

                        float x = Mathf.Cos(azimuth) * radius;
                        float z = Mathf.Sin(azimuth) * radius;

                        directions[i] = new Vector3(x, y, z);

                        RaycastHit hit;

                        if (Physics.Raycast(origin, directions[i], out hit,MAX_DISTANCE,256))
                        {
                            float offset = 0.01f;
							GameObject bloodDecal;
	
							// Range(0,3) yields 0, 1 or 2, so the first blood prefab is used about
							// one time in three.
							if(Random.Range(0,3)>=2)
							{
								// The decal sits 0.01 off the surface, faces into it, and is
								// parented to the hit object so it moves with it.
								bloodDecal = Instantiate(bloodPreFab,hit.point+(hit.normal*offset),Quaternion.LookRotation(-hit.normal)) as GameObject;
							}
							else
							{
								bloodDecal = Instantiate(bloodPreFab2,hit.point+(hit.normal*offset),Quaternion.LookRotation(-hit.normal)) as GameObject;
							}
							
							bloodDecal.transform.parent = hit.transform;	
				
                        }

                    }

        }		//end sphereCast

	
}
