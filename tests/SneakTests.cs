/*
 * Runs the Sneak level's controller and laser on top of the arena scene. Sneak loads scene 1,
 * adjusts two arena settings, adds TheSneakGameController to the same GameController and runs a
 * frame so its start-up code runs. Laser builds a SneakPlayerScript aimed down +z, taking its gore
 * and ragdoll prefabs from the arena controller. Fire holds Fire1 for one frame and releases it
 * for one, so each call is one press. Remove destroys an object and runs a frame so it is gone
 * before the next shot. Targets stand 5 along z in the laser's line, and their tag decides how a
 * hit is handled.
 */
using System.Linq;
using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

public class SneakTests
{
	// The arena scene whose GameController also carries TheSneakGameController, as the Sneak level's does.
	static TheSneakGameController Sneak()
	{
		G.Fresh();
		Host.Load(1);
		GameObject gc = GameObject.Find("GameController");
		gc.GetComponent<SmashTVGameController>().ZombieNumber = 0;
		gc.GetComponent<SmashTVGameController>().ufoTimer = 1;
		TheSneakGameController s = gc.AddComponent<TheSneakGameController>();
		// Assigned before the first frame, since S5 expects this object to be activated at game
		// over.
		s.restartScreen = GameObject.Find("restartScreen");
		G.Run(1);
		return s;
	}

	// A laser whose camera stands x along from the Player, looking down +z.
	static SneakPlayerScript Laser(float x = 0f)
	{
		GameObject laser = G.Obj("Laser", x, 1f, 0f);
		laser.AddComponent<LineRenderer>();
		laser.AddComponent<AudioSource>();
		SneakPlayerScript p = laser.AddComponent<SneakPlayerScript>();
		p.mobile = false;
		p.inputCamera = G.Obj("Camera", x, 1f, 0f);
		p.spawnPoint = G.Obj("GunEnd", x + 0.5f, 1f, 0f);
		p.explosionPreFab = Host.Prefab("Blast");
		p.explosion2PreFab = Host.Prefab("Blast2");
		SmashTVGameController c = G.Find<SmashTVGameController>("GameController");
		p.gorePreFab = c.gorePreFab;
		p.ragDollPreFab = c.ragDollPreFab;
		G.Run(1);
		return p;
	}

	static void Fire() { Host.Buttons.Add("Fire1"); G.Run(1); Host.Buttons.Clear(); G.Run(1); }

	static void Remove(GameObject t) { Object.Destroy(t); G.Run(1); }

	static GameObject Target(string tag, float x = 0f)
	{
		GameObject t = G.Obj(tag, x, 1f, 5f, tag);
		t.AddComponent<Collider>();
		t.AddComponent<Rigidbody>();
		return t;
	}

	[Fact]
	public void S1_StartForcesVRHidesTheBannerAndTakesItsSounds()
	{
		// Set false first, so reading true afterwards shows that start-up forces it.
		TheSneakGameController.isVR = false;
		TheSneakGameController s = Sneak();
		Assert.True(TheSneakGameController.isVR);
		Assert.Equal(new[] { "banner made at Top", "banner loaded", "banner hidden" }, DummyClient.Log.Where(l => l.StartsWith("banner")));
		AudioSource[] sounds = s.GetComponents<AudioSource>();
		// The three AudioSources on the GameController are taken in order: explode, hurt, gun
		// pickup.
		Assert.True(s.explodeSound == sounds[0] && s.hurtSound == sounds[1] && s.pickupGunSound == sounds[2]);
		Assert.Equal(1, s.level);
	}

	[Fact]
	public void S2_OnePressFiresOneShotAndTheLineShowsOneFrame()
	{
		TheSneakGameController s = Sneak();
		SneakPlayerScript p = Laser();
		LineRenderer line = p.GetComponent<LineRenderer>();
		Host.Buttons.Add("Fire1");
		G.Run(1);
		Assert.True(s.numberOfBullets == 1 && line.enabled);
		// With nothing hit, the line runs from the gun end at x 0.5 to 15 further along z.
		G.Near(G.V(0.5f, 1f, 0f), line.positions[0]);
		G.Near(G.V(0.5f, 1f, 15f), line.positions[1]);
		G.Run(1);
		// numberOfBullets counts only the current frame's shots, and the line hides on the next
		// frame.
		Assert.False(s.numberOfBullets == 1 || line.enabled);
		int shots = 0;
		// Holding Fire1 without autoFire never fires again.
		for (int i = 0; i < 20; i++) { G.Run(1); shots += s.numberOfBullets; }
		Assert.Equal(0, shots);
		p.autoFire = true;
		p.maxFireTime = 0.05f;
		for (int i = 0; i < 20; i++) { G.Run(1); shots += s.numberOfBullets; }
		// With autoFire and a 0.05 s repeat, 20 frames of 0.02 s (0.4 s) fire 7 times.
		Assert.Equal(7, shots);
		Host.Buttons.Clear();
		p.autoFire = false;
		G.Run(1);
		// Jump and the Cardboard trigger each fire one shot as well.
		Host.Buttons.Add("Jump");
		G.Run(1);
		Assert.Equal(1, s.numberOfBullets);
		Host.Buttons.Clear();
		G.Run(1);
		Cardboard.SDK.CardboardTriggered = true;
		G.Run(1);
		Assert.Equal(1, s.numberOfBullets);
		Cardboard.SDK.CardboardTriggered = false;
		G.Run(1);
		// In mobile mode Fire1 is ignored.
		p.mobile = true;
		Host.Buttons.Add("Fire1");
		G.Run(1);
		Assert.Equal(0, s.numberOfBullets);
	}

	[Fact]
	public void S3_LaserHitsActOnWhatTheyHit()
	{
		TheSneakGameController s = Sneak();
		Laser();
		GameObject t = Target("Valuable");
		Fire();
		// A Valuable adds 1 to cashValue and is destroyed.
		Assert.Equal(1f, s.cashValue);
		Assert.False(t);

		t = Target("Starter");
		// The Starter hit is made with isVR off, and it sets the ambient light's red to 0.2.
		TheSneakGameController.isVR = false;
		Fire();
		Assert.Equal(0.2f, RenderSettings.ambientLight.r);
		Remove(t);

		cubeScript cube = Target("CubeTarget").AddComponent<cubeScript>();
		Fire();
		// A cube hit leaves its health at 4, spawns a Blast and pushes the cube at 15 along z. At
		// health 0 the next hit destroys it.
		Assert.True(cube.health == 4 && GameObject.Find("Blast(Clone)"));
		Assert.Equal(15f, cube.rigidbody.velocity.z);
		cube.health = 0;
		Fire();
		Assert.False(cube);

		explosion barrel = Target("Barrel").AddComponent<explosion>();
		Fire();
		// A barrel hit drops its health to 90 and spawns a Blast2.
		Assert.Equal(90f, barrel.health);
		Assert.NotNull(GameObject.Find("Blast2(Clone)"));
		Remove(barrel.gameObject);

		GameObject button = Target("Button"), door = G.Obj("Door");
		button.AddComponent<Renderer>();
		button.AddComponent<AudioSource>();
		button.AddComponent<buttonScript>().door = door;
		Fire();
		// A button hit starts its door rising and turns the button green.
		Assert.True(door.transform.position.y > 0f);
		Assert.Equal(Color.green.g, button.GetComponent<Renderer>().material.color.g);
		Remove(button);

		SmashTVGameController c = G.Find<SmashTVGameController>("GameController");
		autoWalk hidden = G.Spawn(c.femaleAlienPreFab, 100f, 1f, 5f).GetComponent<autoWalk>();
		autoWalk seen = G.Spawn(c.femaleAlienPreFab, 0f, 1f, 5f).GetComponent<autoWalk>();
		// Both aliens start at 15. One press takes 10 from the alien at x 0 and nothing from the
		// one at x 100, even with a second laser placed at that x.
		Laser(100f);
		G.Run(1);
		hidden.health = seen.health = 15;
		Fire();
		Assert.Equal(15, hidden.health);
		Assert.Equal(5, seen.health);
		Fire();
		Assert.False(seen);
		// A kill adds one to kills, takes zombieCount from 0 to -1 and leaves a ragdoll.
		Assert.True(s.kills == 1 && s.zombieCount == -1 && GameObject.Find("RagDoll(Clone)"));
	}

	[Fact]
	public void S4_NoiseAddsToSoundLevelAndTheHudShowsBothHalves()
	{
		TheSneakGameController s = Sneak();
		GameObject walker = G.Obj("Walker"), noisy = G.Obj("Bottles", 0f, 0f, 0f, "noisyObject"), quiet = G.Obj("Rug");
		noisy.AddComponent<Collider>();
		quiet.AddComponent<Collider>();
		noisyObjectScript n = walker.AddComponent<noisyObjectScript>();
		G.Run(1);
		// The untagged rug adds nothing. The three contact messages with the noisyObject-tagged
		// object raise soundLevel to 2 in total, and with objectExtraNoisy one more stay adds 1.
		foreach (GameObject other in new[] { quiet, noisy })
		{
			walker.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
			walker.SendMessage("OnTriggerStay", other.GetComponent<Collider>());
			walker.SendMessage("OnControllerColliderHit", new ControllerColliderHit { gameObject = other });
		}
		Assert.Equal(2, s.soundLevel);
		n.objectExtraNoisy = true;
		walker.SendMessage("OnTriggerStay", noisy.GetComponent<Collider>());
		Assert.Equal(3, s.soundLevel);
		s.cashValue = 2;
		G.Run(1);
		// The HUD draws each value twice, once per half of the screen, with the boxes at x 205 and
		// 605.
		Assert.Equal(2, Host.Drawn.Count(d => d.EndsWith("Value:2")));
		Assert.Equal(2, Host.Drawn.Count(d => d.EndsWith("sound:3")));
		Assert.True(Host.Drawn.Contains("Box (205, 240, 10x10) ") && Host.Drawn.Contains("Box (605, 240, 10x10) "));
	}

	[Fact]
	public void S5_GameOverShowsTheBannerAndRestartScreenOnce()
	{
		TheSneakGameController s = Sneak();
		// GameOver is consumed: after three frames it is false again, the restart screen is active
		// and the banner has been shown once.
		s.GameOver = true;
		G.Run(3);
		Assert.True(s.restartScreen.activeSelf);
		Assert.False(s.GameOver);
		Assert.Equal(1, DummyClient.Log.Count(l => l == "banner shown"));
	}
}
