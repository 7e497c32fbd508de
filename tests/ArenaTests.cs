/*
 * Drives the arena scene through the host and checks its game rules: level start, HUD drawing, UFO
 * and alien drops, level completion, game over and restart, pickups, hazards, enemy chasing and
 * biting, and gibs. Each test rebuilds the scene through Arena or G.Fresh, so it does not inherit
 * another test's objects. Physics contacts are raised by hand with Touch or SendMessage, frames
 * are advanced with G.Run, and results are read from controller fields, Host.Drawn,
 * DummyClient.Log and sound play counts.
 */
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class ArenaTests
{
	// Scene 1 as the example builds it, with no zombies and no UFOs unless a test asks.
	static SmashTVGameController Arena(bool vr = false, int zombies = 0, bool paid = false)
	{
		G.Fresh();
		SmashTVGameController.isVR = vr;
		SmashTVGameController.isPaid = paid;
		Host.Load(1);
		SmashTVGameController c = G.Find<SmashTVGameController>("GameController");
		// These are set after loading but before the first G.Run, which is where the level starts
		// here: A1 finds one zombie on each of three spawn points after Arena(zombies: 3).
		c.ZombieNumber = zombies;
		c.ufoTimer = 1;
		G.Run(1);
		return c;
	}

	/// <summary>
	/// Looked up by name on every use, so it follows whichever scene is loaded at the time.
	/// </summary>
	static GameObject Player { get { return GameObject.Find("Player"); } }

	/// <summary>
	/// Raises the event by hand, passing other's Collider, so other needs a Collider; A8 passes
	/// OnTriggerStay and A9 relies on OnCollisionEnter paths elsewhere.
	/// </summary>
	static void Touch(GameObject go, GameObject other, string message = "OnTriggerEnter") { go.SendMessage(message, other.GetComponent<Collider>()); }

	[Fact]
	public void A1_LevelStartHidesScreensPicksTheRigAndSpawnsZombies()
	{
		SmashTVGameController c = Arena(zombies: 3);
		Assert.False(c.restartScreen.activeSelf || c.exitScreen.activeSelf || c.deathScreen.activeSelf || c.blood.activeSelf);
		Assert.Null(GameObject.Find("PlayerVR"));
		Assert.NotNull(GameObject.Find("FirstPersonPlayer"));
		Assert.True(c.Gun1.activeSelf && !c.Gun2.activeSelf);
		// A free game makes and loads one interstitial at start; with paid set (171) the log stays
		// empty.
		Assert.Equal(new[] { "interstitial made", "interstitial loaded" }, DummyClient.Log);
		Assert.Equal(1, c.level);
		for (int i = 1; i <= 3; i++)
			Assert.Equal(1, Object.FindObjectsOfType(typeof(autoWalk)).Count(z => ((autoWalk)z).transform.position == GameObject.Find("ZombieSpawn" + i).transform.position));
		// Ambient red is 0.2 in the flat game and 0 in VR (175).
		Assert.Equal(0.2f, RenderSettings.ambientLight.r);

		Arena(vr: true, paid: true);
		Assert.Null(GameObject.Find("FirstPersonPlayer"));
		Assert.NotNull(GameObject.Find("PlayerVR"));
		Assert.Empty(DummyClient.Log);
		Assert.Equal(0f, RenderSettings.ambientLight.r);

		// Scene 0 waits for StartGame.
		G.Fresh();
		// Slot 0 is given the arena layout; A4 shows it otherwise holds the menu. ZombieNumber is
		// left as the scene sets it, and StartGame then spawns 20.
		Host.Scenes[0] = Scenes.Arena;
		Host.Load(0);
		c = G.Find<SmashTVGameController>("GameController");
		G.Run(1);
		Assert.Empty(Object.FindObjectsOfType(typeof(autoWalk)));
		c.StartGame();
		Assert.Equal(20, Object.FindObjectsOfType(typeof(autoWalk)).Length);
	}

	[Fact]
	public void A2_HudShowsHealthAndCrosshairAndInVRBothHalvesAndLevelComplete()
	{
		Arena();
		G.Run(1);
		// Host.Drawn records GUI calls as type, rect and text; health is drawn at (20, 20) and the
		// crosshair is a 10x10 box at (405, 240).
		Assert.Contains("TextField (20, 20, 100x20) hp:10", Host.Drawn);
		Assert.Contains("Box (405, 240, 10x10) ", Host.Drawn);
		SmashTVGameController c = Arena(vr: true);
		G.Run(1);
		// In VR the HUD is drawn on both halves, so each entry appears twice.
		Assert.Equal(2, Host.Drawn.Count(d => d.EndsWith("hp:10")));
		Assert.Equal(2, Host.Drawn.Count(d => d.StartsWith("Box")));
		// Reaching levelKills replaces the health text with Level Complete on both halves.
		c.kills = c.levelKills;
		G.Run(1);
		Assert.Equal(2, Host.Drawn.Count(d => d.Contains("Level Complete")));
		Assert.DoesNotContain(Host.Drawn, d => d.Contains("hp:"));
	}

	/// <summary>
	/// Runs at most 1000 frames of 0.1 s (100 s of game time) until done holds, then returns done's
	/// last value so the test can assert it; a condition never met yields false instead of looping
	/// forever.
	/// </summary>
	static bool Until(System.Func<bool> done)
	{
		for (int i = 0; i < 1000 && !done(); i++) G.Run(1, 0.1f);
		return done();
	}

	[Fact]
	public void A3_UfoFliesBeamsDropsOneAlienLeavesAndIsCounted()
	{
		SmashTVGameController c = Arena();
		// A ufoTimer of 55 brings a UFO within Until's 100 s limit; it goes back to 1 once
		// ufoCount reaches 1.
		c.ufoTimer = 55;
		Assert.True(Until(() => c.ufoCount == 1));
		c.ufoTimer = 1;
		GameObject ufo = GameObject.Find("UFO(Clone)");
		// The UFO starts on one of UFOSpawnPoint1 to 10.
		Assert.Contains(Enumerable.Range(1, 10), i => GameObject.Find("UFOSpawnPoint" + i).transform.position == ufo.transform.position);
		// With totalalienCount at maxAliens the UFO still beams but drops nothing: after 30 more
		// frames alienCount is 0. Clearing the count lets one alien drop and the beam is gone a
		// frame later.
		c.totalalienCount = c.maxAliens;
		Assert.True(Until(() => GameObject.Find("Beam(Clone)")));
		// Before beaming, the UFO has reached one of AlienSpawn1 to 10.
		Assert.Contains(Enumerable.Range(1, 10), i => GameObject.Find("AlienSpawn" + i).transform.position == ufo.transform.position);
		G.Run(30, 0.1f);
		Assert.Equal(0, c.alienCount);
		c.totalalienCount = 0;
		G.Run(1, 0.1f);
		Assert.Null(GameObject.Find("Beam(Clone)"));
		// The alien lands straight below the UFO at ground height 0.
		G.Near(G.V(ufo.transform.position.x, 0f, ufo.transform.position.z), GameObject.Find("Alien(Clone)").transform.position);
		Assert.True(c.alienCount == 1 && c.totalalienCount == 1);
		// A destroyed object compares false in Unity, so this waits for the UFO to leave and be
		// destroyed, which drops ufoCount back to 0.
		Assert.True(Until(() => !ufo));
		Assert.Equal(0, c.ufoCount);
		Assert.Single(Object.FindObjectsOfType(typeof(autoAlienWalk)));
	}

	[Fact]
	public void A4_KillsAtLevelKillsLoadLevel0()
	{
		SmashTVGameController c = Arena();
		// One kill short keeps level 1; the kill that reaches levelKills loads level 0, the menu.
		c.kills = c.levelKills - 1;
		G.Run(1);
		Assert.Equal(1, Application.loadedLevel);
		c.kills++;
		G.Run(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("MenuScreen"));
	}

	[Fact]
	public void A5_GameOverShowsTheScreensOnceAndRestartButtonsLoad()
	{
		SmashTVGameController c = Arena();
		// GameOver is cleared each frame after it is handled; across 30 settings the interstitial
		// shows at least once but fewer than 30 times.
		for (int i = 0; i < 30; i++)
		{
			c.GameOver = true;
			G.Run(1);
			Assert.False(c.GameOver);
		}
		Assert.True(c.deathScreen.activeSelf && c.restartScreen.activeSelf && c.exitScreen.activeSelf);
		Assert.InRange(DummyClient.Log.Count(l => l == "interstitial shown"), 1, 29);
		// Clicking restartScreen reloads level 1 with a new controller; exitScreen (268) loads
		// level 0.
		GameObject.Find("restartScreen").SendMessage("OnMouseDown");
		G.Run(1);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotSame(c, G.Find<SmashTVGameController>("GameController"));
		G.Run(1);
		c = G.Find<SmashTVGameController>("GameController");
		c.GameOver = true;
		G.Run(2);
		GameObject.Find("exitScreen").SendMessage("OnMouseDown");
		G.Run(1);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void A6_BloodOverlayTimesOutAndTheBeamLiftsThePlayer()
	{
		SmashTVGameController c = Arena();
		c.blood.SetActive(true);
		// bloodTimer counts down with frame time: after four 0.1 s frames (0.4 s) the overlay is
		// still on, after seven (0.7 s) it is off.
		c.bloodTimer = 0.5f;
		G.Run(4, 0.1f);
		Assert.True(c.blood.activeSelf);
		G.Run(3, 0.1f);
		Assert.False(c.blood.activeSelf);
		// Each frame in the beam lifts the player by beamSpeed, so from height 1 two frames give 1
		// + 2 × beamSpeed.
		c.caughtInBeam = true;
		G.Run(2);
		Assert.Equal(1f + 2 * c.beamSpeed, Player.transform.position.y, 5);
	}

	[Fact]
	public void A7_PickupsGiveHealthKeyAndGuns()
	{
		SmashTVGameController c = Arena();
		GameObject health = G.Obj("Health"), key = G.Obj("Key"), other = G.Obj("Crate");
		health.AddComponent<healthScript>();
		key.AddComponent<keyScript>();
		other.AddComponent<Collider>();
		// Three gun pickups: gunType 0 to 2 with bulletStrength 3 to 5.
		shotgunScript[] guns = Enumerable.Range(0, 3).Select(t => { shotgunScript s = G.Obj("Gun" + t).AddComponent<shotgunScript>(); s.gunType = t; s.bulletStrength = 3 + t; return s; }).ToArray();
		G.Run(10);
		// After ten frames gun 2 has turned away from identity.
		Assert.NotEqual(Quaternion.identity.y, guns[2].transform.rotation.y);
		// Touched by a collider that is not the player, no pickup reacts or is removed.
		foreach (GameObject go in new[] { health, key, guns[1].gameObject }) Touch(go, other);
		G.Run(1);
		Assert.True(health && key && guns[1]);
		Assert.Equal(10, c.playerHealth);
		Assert.False(c.playerHasKey);
		Touch(health, Player);
		Touch(key, Player);
		Touch(guns[1].gameObject, Player);
		// Types 1 and 2 both show Gun2 and type 0 shows Gun1; bulletStrength is copied from the
		// pickup, and each gun pickup plays pickupGunSound once, 3 in all.
		Assert.True(c.playerGun == 1 && !c.Gun1.activeSelf && c.Gun2.activeSelf && c.bulletStrength == 4);
		Touch(guns[2].gameObject, Player);
		Assert.True(c.playerGun == 2 && !c.Gun1.activeSelf && c.Gun2.activeSelf && c.bulletStrength == 5);
		Touch(guns[0].gameObject, Player);
		Assert.True(c.playerGun == 0 && c.Gun1.activeSelf && !c.Gun2.activeSelf && c.bulletStrength == 3);
		Assert.Equal(3, c.pickupGunSound.plays);
		// The health pickup adds one, 10 to 11.
		Assert.True(c.playerHealth == 11 && c.playerHasKey);
		G.Run(1);
		// Picked-up objects read as false only after the next frame, as Unity destroys at frame
		// end.
		Assert.False(health || key || guns[0] || guns[1] || guns[2]);
	}

	[Fact]
	public void A8_KillerObjectsAndMissilesKillThePlayer()
	{
		foreach (bool vr in new[] { false, true })
		{
			// Checked flat and in VR: a VR kill reloads the scene instead of setting GameOver, so
			// the controller found after the frame is a new one.
			SmashTVGameController c = Arena(vr);
			GameObject killer = G.Obj("Spikes");
			killer.AddComponent<killerObjectScript>();
			missleCollider m = G.Obj("Missile").AddComponent<missleCollider>();
			G.Run(1);
			Touch(killer, Player);
			Assert.Equal(!vr, c.GameOver);
			c.GameOver = false;
			// A missile collision drops health from 10 to 0 and the missile is gone after the
			// frame.
			m.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = Player });
			Assert.Equal(0, c.playerHealth);
			Assert.Equal(!vr, c.GameOver);
			G.Run(1);
			Assert.Equal(vr, c != G.Find<SmashTVGameController>("GameController"));
			Assert.False(m);
		}
	}

	[Fact]
	public void A8_VRPlayerColliderAndWallsTakeMissilesAndPlatformsCarry()
	{
		G.Fresh();
		Host.Load(1);
		// PlayerSpawn is placed before the first frame, and the VR player starts on it at (5, 2,
		// 5).
		G.Obj("PlayerSpawn", 5f, 2f, 5f);
		SmashTVGameController.isVR = true;
		SmashTVGameController c = G.Find<SmashTVGameController>("GameController");
		G.Run(1);
		GameObject player = Player, missile = G.Obj("Missle", 0f, 0f, 0f, "Missle"), platform = G.Obj("Lift", 0f, 3f, 0f, "Platform"), wall = G.Obj("Wall");
		G.Near(G.V(5f, 2f, 5f), player.transform.position);
		foreach (GameObject go in new[] { missile, platform }) go.AddComponent<Collider>();
		wall.AddComponent<WallCollider>();
		// The wall ignores a platform; staying on the platform at y 3 sets the player to 3.5,
		// while staying in a missile does no damage, as only entering hurts.
		Touch(wall, platform);
		Touch(player, platform, "OnTriggerStay");
		Touch(player, missile, "OnTriggerStay");
		G.Near(G.V(5f, 3.5f, 5f), player.transform.position);
		// A missile entering costs 10 health (20 to 10), plays hurtSound once and shows blood for
		// 0.5 s.
		c.playerHealth = 20;
		Touch(player, missile);
		Assert.True(c.playerHealth == 10 && c.hurtSound.plays == 1 && c.blood.activeSelf && c.bloodTimer == 0.5f);
		G.Run(1);
		Assert.False(missile);
		Assert.True(platform);
		// A second missile takes the last 10 and the scene reloads with a new controller.
		Touch(player, G.Obj("Missle", 0f, 0f, 0f, "Missle").AddComponent<Collider>().gameObject);
		G.Run(1);
		Assert.NotSame(c, G.Find<SmashTVGameController>("GameController"));
		// Without a PlayerSpawn the player stays where it stands; walls take missiles.
		G.Run(1);
		G.Near(G.V(0f, 1f, 0f), Player.transform.position);
		missile = G.Obj("Missle", 0f, 0f, 0f, "Missle");
		missile.AddComponent<Collider>();
		wall = G.Obj("Wall");
		wall.AddComponent<WallCollider>();
		// A wall touched by a missile removes it.
		Touch(wall, missile);
		G.Run(1);
		Assert.False(missile);
	}

	[Fact]
	public void A9_BarrelDamagesByBandThenIsGone()
	{
		SmashTVGameController c = Arena();
		GameObject barrel = G.Obj("Barrel", 0f, 1f, 0.5f, "Barrel"), other = G.Obj("Barrel2", 0f, 1f, 4.5f, "Barrel");
		foreach (GameObject b in new[] { barrel, other }) { b.AddComponent<Collider>(); b.AddComponent<explosion>().explosionPrefab = Host.Prefab("Blast"); }
		// Distances from the barrel: zombie 2, alien 4 and the other barrel 4 along z; the player,
		// by the asserts, loses 50 (10 to -40).
		autoWalk zombie = G.Spawn(c.femaleAlienPreFab, 0f, 1f, 2.5f).GetComponent<autoWalk>();
		autoAlienWalk alien = G.Spawn(c.UFOPreFab.GetComponent<UFOMove>().alienPreFab, 0f, 1f, -3.5f).GetComponent<autoAlienWalk>();
		G.Run(1);
		zombie.health = 9;
		// Zero health sets the barrel off on the next frame.
		barrel.GetComponent<explosion>().health = 0f;
		G.Run(1);
		Assert.Equal(1, c.explodeSound.plays);
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		Assert.True(c.playerHealth == -40 && c.GameOver);
		Assert.Equal(3, alien.health);
		// The second barrel is damaged but survives at 98 rather than exploding in a chain.
		Assert.Equal(98f, other.GetComponent<explosion>().health);
		Assert.False(barrel || zombie);
		Assert.NotNull(GameObject.Find("Gore(Clone)"));
		// The zombie's ragdoll is thrown with the hips moving up at 4600.
		Assert.Equal(4600f, GameObject.Find("RagDoll(Clone)").transform.Find("MainMesh").Find("python").Find("hips").GetComponent<Rigidbody>().velocity.y);
		G.Run(1);
		// The death screen is active one frame after GameOver.
		Assert.True(c.deathScreen.activeSelf);
	}

	[Fact]
	public void A10_ZombieHidesWakesChasesAndBites()
	{
		SmashTVGameController c = Arena();
		autoWalk far = G.Spawn(c.femaleAlienPreFab, 0f, 0f, -45f).GetComponent<autoWalk>();
		autoWalk walled = G.Spawn(c.femaleAlienPreFab, 10f, 0f, -10f).GetComponent<autoWalk>();
		// This 1x3x1 box sits on the line from walled at (10, 0, -10) to the origin: the midpoint
		// (5, 0.5, -5) falls inside it. near, 10 away, has a clear line and far, 45 away, stays
		// hidden.
		G.Obj("Wall", 5f, 1.5f, -5f, "Level").AddComponent<Collider>().size = G.V(1f, 3f, 1f);
		autoWalk near = G.Spawn(c.femaleAlienPreFab, 0f, 0f, -10f).GetComponent<autoWalk>();
		G.Run(1);
		Assert.False(far.transform.Find("MainMesh").gameObject.activeSelf || walled.transform.Find("MainMesh").gameObject.activeSelf);
		// Waking shows the mesh, sets Rage, makes near a chaser and plays noise3 once; health then
		// lies between 5 and 9.
		Assert.True(near.transform.Find("MainMesh").gameObject.activeSelf && near.GetComponent<Animator>().GetBool("Rage") && near.chaser);
		Assert.Equal(1, near.noise3.plays);
		Assert.InRange(near.health, 5, 9);
		G.Run(1);
		// The chaser moves along +z toward the player at chaseSpeed, while the hidden walled
		// zombie stays still.
		Assert.Equal(near.chaseSpeed, near.GetComponent<Rigidbody>().velocity.z, 3);
		Assert.Equal(0, walled.GetComponent<Rigidbody>().velocity.magnitude);
		// At zero health the zombie stops.
		near.health = 0;
		G.Run(1);
		Assert.Equal(0, near.GetComponent<Rigidbody>().velocity.magnitude);

		foreach (bool vr in new[] { false, true })
		{
			c = Arena(vr);
			// A zombie 0.8 away bites once: health 2 to 1, blood, bite and hurt sounds. Ten more
			// frames bring no second bite; one 1 s frame lets it land, ending the game flat or
			// reloading in VR.
			autoWalk biter = G.Spawn(c.femaleAlienPreFab, 0f, 1f, -0.8f).GetComponent<autoWalk>();
			c.playerHealth = 2;
			G.Run(1);
			Assert.True(c.playerHealth == 1 && c.blood.activeSelf && biter.noiseBite.plays == 1 && c.hurtSound.plays == 1 && !c.GameOver);
			G.Run(10);
			Assert.True(c.playerHealth == 1 && biter.noiseBite.plays == 1);
			G.Run(1, 1f);
			Assert.Equal(!vr, c.GameOver);
			Assert.Equal(vr, c != G.Find<SmashTVGameController>("GameController"));
		}
	}

	[Fact]
	public void A11_AlienRagesChasesBitesAndReloadsAtZero()
	{
		SmashTVGameController c = Arena();
		GameObject prefab = c.UFOPreFab.GetComponent<UFOMove>().alienPreFab;
		autoAlienWalk alien = G.Spawn(prefab, 0f, 0f, -5f).GetComponent<autoAlienWalk>();
		G.Run(1);
		Assert.True(alien.GetComponent<Animator>().GetBool("Rage"));
		G.Run(1);
		// The raging alien walks at speed 2 from 5 away without biting.
		Assert.Equal(2f, alien.GetComponent<Rigidbody>().velocity.magnitude, 3);
		Assert.Equal(10, c.playerHealth);
		autoAlienWalk biter = G.Spawn(prefab, 0f, 1f, -1f).GetComponent<autoAlienWalk>();
		c.playerHealth = 2;
		G.Run(1);
		Assert.True(c.playerHealth == 1 && c.hurtSound.plays == 1 && biter.noiseBite.plays == 1);
		G.Run(10);
		Assert.True(c.playerHealth == 1 && biter.noiseBite.plays == 1);
		// After the wait the next bite takes the last point and the scene reloads, even in the
		// flat game.
		G.Run(1, 1f);
		Assert.NotSame(c, G.Find<SmashTVGameController>("GameController"));
	}

	/// <summary>
	/// The dog has a MainMesh child with an Animation, a Rigidbody and a Ball prefab with its own
	/// Rigidbody; speed 0 gives the dog that eats in A12.
	/// </summary>
	static GameObject Dog(float z, float speed = 1f)
	{
		GameObject dog = G.Obj("Dog", 0f, 0f, z);
		G.Obj("MainMesh").transform.parent = dog.transform;
		dog.transform.Find("MainMesh").gameObject.AddComponent<Animation>();
		dog.AddComponent<Rigidbody>();
		ZombieDogScript s = dog.AddComponent<ZombieDogScript>();
		s.speed = speed;
		s.ballPrefab = Host.Prefab("Ball");
		s.ballPrefab.AddComponent<Rigidbody>();
		return dog;
	}

	/// <summary>
	/// Last clip played on the dog's MainMesh, or null if none.
	/// </summary>
	static string Played(GameObject dog) { return dog.transform.Find("MainMesh").GetComponent<Animation>().played.LastOrDefault(); }

	[Fact]
	public void A12_ZombieDogBarksAndFiresEvery2sNearElseRoams()
	{
		Arena();
		// Dogs 5, 30 and 50 away; of the two at 30, one has speed 0.
		GameObject near = Dog(-5f), roamer = Dog(-30f), eater = Dog(-30f, 0f), far = Dog(-50f);
		// 19 frames of 0.1 s (1.9 s) give a bark but no ball; two more pass 2 s and the first ball
		// flies along +z.
		G.Run(19, 0.1f);
		Assert.Equal("bark", Played(near));
		Assert.Null(GameObject.Find("Ball(Clone)"));
		G.Run(2, 0.1f);
		Assert.True(GameObject.Find("Ball(Clone)").GetComponent<Rigidbody>().velocity.z > 0f);
		Assert.Equal("walk_injured", Played(roamer));
		Assert.Equal(1f, roamer.GetComponent<Rigidbody>().velocity.magnitude, 3);
		Assert.Equal("eat", Played(eater));
		Assert.False(far.transform.Find("MainMesh").gameObject.activeSelf);
		// 2 s more fire one more ball, 2 in all.
		G.Run(20, 0.1f);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(Rigidbody)).Count(r => ((Rigidbody)r).name == "Ball(Clone)"));
	}

	[Fact]
	public void A13_ShooterFiresWhenTheTimerRunsOutAtAPlayerInFrontOnly()
	{
		Arena();
		SmashTVGameController.difficultyLevel = 2;
		enemyShooter front = null;
		// Two shooters 8 away on -z, one facing the player at 0 degrees and one turned away at
		// 180, both with a fixed 3 s fire time.
		foreach (float turn in new[] { 0f, 180f })
		{
			GameObject go = G.Obj("Shooter", 0f, 0f, -8f);
			go.transform.rotation = Quaternion.Euler(0f, turn, 0f);
			enemyShooter s = go.AddComponent<enemyShooter>();
			s.minfireTime = s.maxfireTime = 3f;
			s.minShootDistance = 10f;
			s.ballPrefab = Host.Prefab("Ball");
			s.ballPrefab.AddComponent<Rigidbody>();
			front = front ?? s;
		}
		// At difficultyLevel 2 no ball is out after 0.9 s and exactly one, moving along +z, after
		// 1.1 s.
		G.Run(9, 0.1f);
		Assert.Null(GameObject.Find("Ball(Clone)"));
		G.Run(2, 0.1f);
		Assert.Single(Object.FindObjectsOfType(typeof(Rigidbody)));
		Assert.True(GameObject.Find("Ball(Clone)").GetComponent<Rigidbody>().velocity.z > 0f);
		// A lob's launch speed lands on the target after the given time.
		Vector3 from = G.V(0f, 1f, 0f), to = G.V(6f, 3f, 8f);
		// The method is private, so it is reached by reflection. The check uses from + v·t +
		// ½·g·t² with t = 2, where ½·g·4 is the gravity * 2f term.
		Vector3 v = (Vector3)typeof(enemyShooter).GetMethod("calculateBestThrowSpeed", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(front, new object[] { from, to, 2f });
		G.Near(to, from + v * 2f + Physics.gravity * 2f);
	}

	[Fact]
	public void A14_GibsLaunchAndLeaveWoundsOnTheLevel()
	{
		Arena();
		GameObject level = G.Obj("Floor", 0f, 0f, 0f, "Level");
		level.AddComponent<Collider>();
		GameObject gib = Host.Prefab("Gib");
		gib.AddComponent<Rigidbody>();
		gib.AddComponent<gibScript>().woundPreFab = Host.Prefab("Wound");
		// Both gibs come from one prefab; only gore is tagged gore.
		GameObject gore = G.Spawn(gib, 0f, 2f, 0f), plain = G.Spawn(gib, 1f, 2f, 0f);
		gore.tag = "gore";
		G.Run(1);
		// A spawned gib launches upward at 10.
		Assert.Equal(10f, gore.GetComponent<Rigidbody>().velocity.y);
		var hit = new Collision { transform = level.transform, contacts = new[] { new ContactPoint { point = G.V(0f, 0.5f, 0f), normal = Vector3.up, otherCollider = level.GetComponent<Collider>() } } };
		// The same level hit goes to both: the gore gib is destroyed and the plain one stays, and
		// each leaves one Wound under the level, 2 in all.
		gore.SendMessage("OnCollisionEnter", hit);
		plain.SendMessage("OnCollisionEnter", hit);
		G.Run(1);
		Assert.False(gore);
		Assert.True(plain);
		Assert.Equal(2, level.GetComponentsInChildren<Transform>().Count(t => t.name == "Wound(Clone)"));
		// Wounds go after 12 frames and one 12 s frame, leaving only the level's own Transform,
		// which GetComponentsInChildren includes.
		G.Run(12);
		G.Run(1, 12f);
		Assert.Single(level.GetComponentsInChildren<Transform>());
	}

	[Fact]
	public void A15_ThePlayerPassesThroughAProtector()
	{
		Arena();
		GameObject guard = G.Obj("Protector");
		guard.AddComponent<Collider>();
		guard.AddComponent<enemyProtectorScript>();
		G.Run(1);
		// The protector has the player's collider and its own ignore each other, recorded as the
		// one pair in Host.Ignored.
		Assert.Equal((Player.GetComponent<Collider>(), guard.GetComponent<Collider>()), Assert.Single(Host.Ignored));
	}
}
