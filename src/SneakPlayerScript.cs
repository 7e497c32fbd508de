/*
 * Fires a one-frame hitscan laser for the player and applies its effects to whatever it hits,
 * chosen by the tag of the hit rigidbody. Update turns held fire input into shots, laserFire
 * restarts the FireLaser coroutine, and FireLaser raycasts along the camera's view while drawing
 * the beam from the gun's spawn point. Hits change state on the TheSneakGameController found by
 * name at Start, such as cash, kills and zombieCount. Killed enemies leave gore, a ragdoll and
 * blood decals placed by GetSphereDirections.
 */
using UnityEngine;
using System.Collections;

public class SneakPlayerScript : MonoBehaviour {
	LineRenderer line;
	public GameObject explosionPreFab;
	public GameObject explosion2PreFab;
	public GameObject gorePreFab;
	public GameObject targetPreFab;
	public GameObject bloodPreFab;
	public GameObject bloodPreFab2;
	public GameObject decalHitWall;
	public GameObject ragDollPreFab;
	public GameObject player;
	public float fireTimer;
	public GameObject gameController;
	public float size = 15.0f;
	public float maxFireTime = 50.0f;
	private GameObject zombieSpawnPoint;
	public GameObject spawnPoint;
	public GameObject spawnPoint1;
	public GameObject spawnPoint2;
	public GameObject inputCamera;
	public bool mobile = true;
	public bool fireGun;
	public bool autoFire;
	public AudioSource[] sounds;
	public AudioSource gun1;
	public GameObject gunObject;
	public GameObject MuzzleFlash;
	public GameObject MuzzleFlash2;
	public bool hasAnimation = true;
	public int		DIRECTIONS_COUNT = 4;
	
	/// <summary>
	/// Longest distance a blood-spatter ray travels from its origin when looking for a surface.
	/// </summary>
	public float		MAX_DISTANCE = 2.0f;
	// Use this for initialization
	void Start () {
		line = gameObject.GetComponent<LineRenderer>();
		line.enabled = false;
		gameController = GameObject.Find ("GameController");
		sounds = GetComponents<AudioSource>();
		// Needs at least one AudioSource on this object; the first in component order is used as
		// the gun sound.
		gun1 = sounds[0];
	}
	
	// Update is called once per frame
	void Update () {
		// Input is read only when mobile is false; with mobile set, this method fires nothing.
		if(!mobile){
			if(Input.GetButton("Fire1") || Input.GetButton("Jump") || Cardboard.SDK.CardboardTriggered){
				// The timer is reset only on the press edge, so a held button starts one shot
				// rather than one every frame.
				if(!fireGun){ 
					fireGun = true;
					fireTimer = 0.0f;
				}
			}
			else
			{
				fireGun = false;
			}
		
		if(fireGun){
		// The exact comparison works because the timer is only ever set to the literal 0, which is
		// true on the first frame of a press and after each auto-fire reset.
		if(fireTimer == 0.0f){
			
				gameController.GetComponent<TheSneakGameController>().numberOfBullets += 1;
			
			laserFire();
		}
			fireTimer += Time.deltaTime;
			// With autoFire, a held button fires again once more than maxFireTime seconds have
			// built up; the default of 50 means a repeat after about 50 seconds.
			if(fireTimer > maxFireTime && autoFire ){
				fireTimer = 0.0f;
			}
	}
		}
}

	public void  laserFire(){
	// Stopping first keeps an earlier shot's coroutine from hiding the beam that the new shot has
	// just shown.
	StopCoroutine("FireLaser");
	StartCoroutine("FireLaser");
	}
	IEnumerator FireLaser () {
		line.enabled = true;
		// Hits are found along the camera's view, while the visible beam starts at the gun, so the
		// two rays need not line up.
		Ray laserVRRay = new Ray(inputCamera.transform.position, inputCamera.transform.forward);
		Ray gunRay = new Ray(spawnPoint.transform.position,spawnPoint.transform.forward);
		RaycastHit hit;

		line.SetPosition(0,gunRay.origin);
		// Ray length is capped at size; on a miss the beam is drawn to the point size units along
		// the gun ray.
		if (Physics.Raycast(laserVRRay, out hit, size)) {
			line.SetPosition(1,hit.point);

			// Each tag test reads the tag of the hit rigidbody, so a collider with no rigidbody
			// triggers none of these effects.
			if( hit.rigidbody && hit.rigidbody.tag == "Valuable"){
				TheSneakGameController sneakGC = gameController.GetComponent<TheSneakGameController>();
					sneakGC.cashValue = sneakGC.cashValue + 1;
				Destroy (hit.transform.gameObject);
			}
			if( hit.rigidbody && hit.rigidbody.tag == "Starter"){
				gameController.GetComponent<TheSneakGameController>().StartGame();
			}
			if( hit.rigidbody && hit.rigidbody.tag == "CubeTarget"){
				GameObject cubeExplosion = Instantiate(explosionPreFab, hit.point, spawnPoint.transform.rotation) as GameObject;
				Destroy(cubeExplosion,0.5f);
			hit.rigidbody.AddForceAtPosition(spawnPoint.transform.forward * size,hit.point );	// add force onto target object
				cubeScript hitcube = hit.transform.gameObject.GetComponent<cubeScript>();
				hitcube.health = hitcube.health - 1;
				// With cubeScript's default health of 5, each hit removes 1, and the cube is
				// destroyed on the sixth hit, when health reaches -1.
				if(hit.transform.gameObject.GetComponent<cubeScript>().health < 0){
					GameObject bigcubeExplosion = Instantiate(explosionPreFab, hit.point, spawnPoint.transform.rotation) as GameObject;
					Destroy (hit.transform.gameObject);
					Destroy(bigcubeExplosion,0.5f);
				}
				
				
			}
			
			if( hit.rigidbody && hit.rigidbody.tag == "Barrel"){
				
				GameObject barrelExplosion = Instantiate(explosion2PreFab, hit.point, spawnPoint.transform.rotation) as GameObject;
				
				Destroy(barrelExplosion,0.5f);
				hit.rigidbody.AddForceAtPosition(spawnPoint.transform.forward * size,hit.point );	// add force onto target object
				
					explosion hitbarrel = hit.transform.gameObject.GetComponent<explosion>();
					hitbarrel.health = hitbarrel.health - gameController.GetComponent<TheSneakGameController>().bulletStrength;
			}
			if( hit.rigidbody && hit.rigidbody.tag == "Button"){
				hit.transform.gameObject.GetComponent<buttonScript>().openFromButton();
			}
			// Only enemies whose MainMesh child is active take damage; the lookup expects that
			// child to exist.
			if( hit.rigidbody && hit.rigidbody.tag == "Enemy" && hit.transform.Find("MainMesh").gameObject.activeSelf){
				autoWalk mob = hit.transform.gameObject.GetComponent<autoWalk>();
				
				mob.health = mob.health - gameController.GetComponent<TheSneakGameController>().bulletStrength;	
			GameObject exploMob = Instantiate(explosionPreFab, hit.point, spawnPoint.transform.rotation) as GameObject;
			Destroy(exploMob,0.5f);
				SplatterBlood(hit.transform.Find("MainMesh").Find("python").Find("hips").position);
				// On a kill the controller's kills go up and zombieCount goes down, and a ragdoll
				// replaces the enemy, pushed at its hips along this object's forward.
				if(hit.transform.gameObject.GetComponent<autoWalk>().health <= 0){
					hit.rigidbody.AddForceAtPosition(spawnPoint.transform.forward * size,hit.point );
				SplatterBlood(hit.transform.Find("MainMesh").Find("python").Find("hips").position);
				GameObject goreMesh = Instantiate(gorePreFab, hit.point, spawnPoint.transform.rotation) as GameObject;
				Destroy(goreMesh,10f);
				TheSneakGameController gc = gameController.GetComponent<TheSneakGameController>();
				gc.kills = gc.kills + 1;
				gc.zombieCount -= 1;
				GameObject ragDollBase = Instantiate(ragDollPreFab, hit.transform.position , hit.transform.rotation) as GameObject;
				
				ragDollBase.transform.Find("MainMesh").Find("python").Find("hips").rigidbody.AddForceAtPosition(transform.forward * 2500,hit.transform.position);	
				Destroy(ragDollBase, 15.0f);
				
				Destroy (hit.transform.gameObject);
			}
			}
			
		} else
			line.SetPosition(1,gunRay.GetPoint(size));
		// The beam stays visible for one frame and is then hidden.
		yield return null;
		
		line.enabled = false;
		
	}
	
	void UpdateLightMap( Vector2 lightmapCoord ) {
		Texture2D lightmap = LightmapSettings.lightmaps[0].lightmapFar;
		Color colour = lightmap.GetPixelBilinear(lightmapCoord.x,lightmapCoord.y);
		Debug.Log(colour);
		lightmap.SetPixel((int)(lightmapCoord.x * lightmap.width),(int)(lightmapCoord.y * lightmap.height),Color.red);
		lightmap.Apply();
		
	}
	public void  SplatterBlood(Vector3 origin){
		GetSphereDirections(origin, DIRECTIONS_COUNT);
	}
		private void GetSphereDirections(Vector3 origin, int numDirections) 
	{
		int attempts = 0;
			// The count is redrawn at random from 5 to 29 on each call, replacing the argument.
			numDirections = Random.Range(5,30);
		Vector3[] directions = new Vector3[numDirections];
		
		// Golden angle in radians, about 2.4; stepping the azimuth by it spreads the points around
		// the sphere.
		float goldenAngle = Mathf.PI * (3f - Mathf.Sqrt(5f));
		float step = 2f/numDirections;
			// Up to 30 random directions are tried; the first ray that hits a surface places a
			// decal and ends the loop by setting attempts to 30.
			while(attempts < 30) 
		{
				attempts++;
				// Picks an index from 1 to numDirections - 1. For example, numDirections 10 gives
				// step 0.2, and index 3 yields y = 0.6 - 1 + 0.1 = -0.3 and radius sqrt(0.91),
				// about 0.95.
				int irand = Random.Range(1,numDirections);
				float y  = irand * step - 1f + step/2f;
				float radius = Mathf.Sqrt(1f - y*y);
				float azimuth = irand * goldenAngle;
			float x = Mathf.Cos(azimuth) * radius;
				float z = Mathf.Sin(azimuth) * radius;
			directions[irand] = new Vector3(x, y, z);
				
			RaycastHit hitinfo;
			// Only colliders on the layers in mask 256 are considered.
			if(Physics.Raycast(origin, directions[irand], out hitinfo , MAX_DISTANCE, 256)){
			
				// The decal is lifted slightly off the surface and rotated to face into it.
				float bloodOffset = 0.01f;
				GameObject bloodDecal;
					// Random.Range(0,3) returns 0, 1 or 2, so bloodPreFab is picked one time in
					// three and bloodPreFab2 otherwise.
					if(Random.Range(0,3) >= 2){
				bloodDecal = Instantiate(bloodPreFab, hitinfo.point + hitinfo.normal * bloodOffset, Quaternion.LookRotation(-hitinfo.normal))  as GameObject;}
					else
						bloodDecal = Instantiate(bloodPreFab2, hitinfo.point + hitinfo.normal * bloodOffset, Quaternion.LookRotation(-hitinfo.normal))  as GameObject;
				// Parenting makes the decal move with the object it landed on.
				bloodDecal.transform.parent = hitinfo.transform;
				// One decal in three is removed after 20 seconds; the rest stay.
				if(Random.Range(0,3) >= 2)
				Destroy(bloodDecal,20f);
				attempts = 30;
				
			
			}
	}
			
	}
}
