/*
 * Exercises the small level scripts one at a time on hand-built objects, with trigger messages
 * sent directly through SendMessage and time advanced by G.Run. Its default step of 0.02 seconds
 * sets the per-frame distances below. Walkers makes a Player-tagged object and an untagged Crate,
 * both with colliders, so trigger tests can show that only the Player counts. Most checks read
 * positions, sound play counts or Host's recorded clips, lines and drawing after a fixed number of
 * frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PiecesTests
{
	/// <summary>
	/// Rebuilt by every Walkers call after G.Fresh, so no test sees a previous test's objects.
	/// </summary>
	static GameObject player, crate;

	// A Player and something else that can walk into triggers.
	static void Walkers()
	{
		G.Fresh();
		player = G.Obj("Player", 0f, 1f, 0f, "Player");
		crate = G.Obj("Crate");
		player.AddComponent<Collider>();
		crate.AddComponent<Collider>();
	}

	/// <summary>
	/// Passes the other object's Collider as the message argument, as a trigger handler receives
	/// it.
	/// </summary>
	static void Send(GameObject go, string message, GameObject other) { go.SendMessage(message, other.GetComponent<Collider>()); }

	static float Y(GameObject go) { return go.transform.position.y; }

	[Fact]
	public void E1_DoorRisesForThePlayerAndSinksBackWhenLeft()
	{
		Walkers();
		GameObject door = G.Obj("Door", 0f, 0.5f, 0f), trigger = G.Obj("DoorTrigger");
		AudioSource sound = trigger.AddComponent<AudioSource>();
		trigger.AddComponent<doorScript>().door = door;
		G.Run(1);
		// The crate is ignored and the door stays at its starting 0.5.
		Send(trigger, "OnTriggerEnter", crate);
		G.Run(2);
		Assert.Equal(0.5f, Y(door));
		Send(trigger, "OnTriggerEnter", player);
		G.Run(2);
		// The door rises 1 per frame: 0.5 + 2 = 2.5. After five more frames it stops at 4.5, 4
		// above its start, rather than reaching 7.5.
		Assert.Equal(2.5f, Y(door));
		G.Run(5);
		Assert.Equal(4.5f, Y(door));
		Send(trigger, "OnTriggerExit", crate);
		G.Run(1);
		Assert.Equal(4.5f, Y(door));
		// Only the player's exit lowers the door, at the same rate, back to 0.5. One sound plays
		// on the rise and one on the fall.
		Send(trigger, "OnTriggerExit", player);
		G.Run(2);
		Assert.Equal(2.5f, Y(door));
		G.Run(5);
		Assert.Equal(0.5f, Y(door));
		Assert.Equal(2, sound.plays);
	}

	[Fact]
	public void E2_ButtonOpensItsDoorOnlyWhenIdle()
	{
		G.Fresh();
		GameObject door = G.Obj("Door"), button = G.Obj("Button");
		button.AddComponent<Renderer>();
		AudioSource sound = button.AddComponent<AudioSource>();
		buttonScript b = button.AddComponent<buttonScript>();
		b.door = door;
		// Nothing moves until openFromButton is called.
		G.Run(2);
		Assert.Equal(0f, Y(door));
		b.openFromButton();
		G.Run(2);
		// The second call lands while the door is still rising and is ignored. The door ends 4 up,
		// one sound plays and the button turns green.
		b.openFromButton();
		G.Run(5);
		Assert.Equal(4f, Y(door));
		Assert.Equal(1, sound.plays);
		Assert.Equal(Color.green.r, button.GetComponent<Renderer>().material.color.r);
	}

	[Fact]
	public void E3_ElevatorDoorsSlideApartOnceWithTheSoundOnEachEnter()
	{
		Walkers();
		GameObject[] doors = Enumerable.Range(0, 4).Select(i => G.Obj("ElevatorDoor" + i)).ToArray();
		doors[3].AddComponent<AudioSource>().clip = new AudioClip();
		ElevatorDoor e = G.Obj("Elevator").AddComponent<ElevatorDoor>();
		e.elevatorDoorLeft = doors[0]; e.elevatorDoorRight = doors[1]; e.elevatorInternalDoorLeft = doors[2]; e.elevatorInternalDoorRight = doors[3];
		// Three enters are sent: crate, player, player. Only the player's enters play the clip,
		// giving two plays, and the doors end at the same positions after the second player enter.
		e.maxDistance = 4f;
		Send(e.gameObject, "OnTriggerEnter", crate);
		Send(e.gameObject, "OnTriggerEnter", player);
		G.Run(10);
		Send(e.gameObject, "OnTriggerEnter", player);
		G.Run(10);
		// Rounded to 4 places because the positions build up from many small float steps. Outer
		// doors end at x ±0.2 and inner doors at ±0.12.
		Assert.Equal(new[] { 0.2f, -0.2f, 0.12f, -0.12f }, doors.Select(d => (float)System.Math.Round(d.transform.position.x, 4)));
		Assert.Equal(2, Host.ClipsPlayed.Count(c => c.clip == doors[3].GetComponent<AudioSource>().clip));
	}

	[Fact]
	public void E4_LiftGoesDownFirstWaitsAtEachLimitAndTurnsBack()
	{
		G.Fresh();
		elevatorScript lift = G.Obj("Lift").AddComponent<elevatorScript>();
		lift.minHeight = -2f;
		lift.maxHeight = 2f;
		lift.stopTime = 1f;
		lift.speed = 2f;
		// With 0.5 s steps and speed 2, the lift moves 1 per sample. It starts downward,
		// overshoots each limit by one step (to -3 and 3), repeats that height once, then heads
		// the other way.
		float[] ys = Enumerable.Range(0, 16).Select(i => { G.Run(1, 0.5f); return Y(lift.gameObject); }).ToArray();
		Assert.Equal(new float[] { -1, -2, -3, -3, -2, -1, 0, 1, 2, 3, 3, 2, 1, 0, -1, -2 }, ys);
	}

	[Fact]
	public void E5_LockerOpensAndVaseIsPushedForThePlayer()
	{
		Walkers();
		GameObject locker = G.Obj("Locker", 1f, 0f, 0f), vase = G.Obj("Vase", 2f, 0f, 0f);
		locker.AddComponent<AudioSource>().clip = new AudioClip();
		locker.AddComponent<Animation>();
		vase.AddComponent<AudioSource>().clip = new AudioClip();
		vase.AddComponent<Rigidbody>();
		GameObject lockerTrigger = G.Obj("LockerTrigger"), vaseTrigger = G.Obj("VaseTrigger");
		lockerTrigger.AddComponent<TriggerLocker>().lockerPosition = locker;
		vaseTrigger.AddComponent<TriggerVase>().vasePosition = vase;
		// Each trigger gets the crate first, then the player. Only the player's enters play a
		// clip, at the object's position, and the locker's Open animation plays once.
		foreach (GameObject other in new[] { crate, player }) { Send(lockerTrigger, "OnTriggerEnter", other); Send(vaseTrigger, "OnTriggerEnter", other); }
		Assert.Equal(new[] { (locker.audio.clip, locker.transform.position), (vase.audio.clip, vase.transform.position) }, Host.ClipsPlayed);
		Assert.Equal("Open", Assert.Single(locker.animation.played));
		// The vase, at x 2, is given a velocity of (10, 15, 0).
		G.Near(G.V(10f, 15f, 0f), vase.rigidbody.velocity);
	}

	[Fact]
	public void E6_ShownOnlyWithAClearLineToThePlayer()
	{
		Walkers();
		// The line-of-sight check ignores the wall on its default layer 0. Moving the wall to
		// layer 8 blocks the line from both objects at z -10 to the player, which hides the
		// renderer and the lamp's MainMesh child.
		player.layer = 9;
		GameObject culled = G.Obj("Statue", 0f, 1f, -10f), lit = G.Obj("Lamp", 2f, 1f, -10f), wall = G.Obj("Wall", 0f, 1f, -5f);
		wall.AddComponent<Collider>().size = G.V(20f, 5f, 1f);
		Renderer r = culled.AddComponent<Renderer>();
		culled.AddComponent<cullingScript>();
		// lightEnablerScript acts on a child named MainMesh, so one is parented under the lamp.
		G.Obj("MainMesh").transform.parent = lit.transform;
		lit.AddComponent<lightEnablerScript>();
		G.Run(1);
		Assert.True(r.enabled && lit.transform.Find("MainMesh").gameObject.activeSelf);
		wall.layer = 8;
		G.Run(1);
		Assert.False(r.enabled || lit.transform.Find("MainMesh").gameObject.activeSelf);
	}

	[Fact]
	public void E7_FlickerIsTheMeanOfTheLast20SamplesAndTogglesOnlyWhenAsked()
	{
		G.Fresh();
		GameObject lamp = G.Obj("Lamp"), steady = G.Obj("Steady");
		Light light = lamp.AddComponent<Light>();
		steady.AddComponent<Light>();
		lightFlickerScript f = lamp.AddComponent<lightFlickerScript>();
		steady.AddComponent<lightFlickerScript>();
		// After one frame the intensity must be between 0.001 and 0.1, and on later frames between
		// 0 and strength.
		f.strength = 2f;
		f.isFlicker = true;
		G.Run(1);
		Assert.InRange(light.intensity, 0.001f, 0.1f);
		bool toggled = false;
		// Over 200 frames the flickering light must switch off at least once, while the light
		// without isFlicker stays on every frame.
		for (int i = 0; i < 200; i++) { G.Run(1); toggled |= !light.enabled; Assert.InRange(light.intensity, 0f, 2f); Assert.True(steady.GetComponent<Light>().enabled); }
		Assert.True(toggled);
	}

	[Fact]
	public void E8_NoiseRedrawsGreyStaticEachFrameUntilItsTimerEnds()
	{
		G.Fresh();
		GameObject screen = G.Obj("Static");
		MeshRenderer r = screen.AddComponent<MeshRenderer>();
		noise n = screen.AddComponent<noise>();
		// Resolution 4 gives a 4x4 texture, so u,v 0.125 is the centre of the first pixel and
		// bilinear sampling returns that pixel unblended.
		n.resolution = 4;
		// With 0.02 s frames, the object survives two frames (0.04 s) and is gone after the third
		// (0.06 s).
		n.timer = 0.05f;
		G.Run(1);
		Texture2D t = (Texture2D)r.material.mainTexture;
		Color a = t.GetPixelBilinear(0.125f, 0.125f);
		G.Run(1);
		Color b = t.GetPixelBilinear(0.125f, 0.125f);
		// Grey means r, g and b are equal, and the value must change between frames.
		Assert.True(a.r != b.r && b.r == b.g && b.g == b.b);
		Assert.True(screen);
		G.Run(1);
		Assert.False(screen);
	}

	[Fact]
	public void E9_CameraRendersWithTheEffectShaderByRenderType()
	{
		G.Fresh();
		GameObject cam = G.Obj("Camera");
		Camera camera = cam.AddComponent<Camera>();
		cameraShaderScript s = cam.AddComponent<cameraShaderScript>();
		s.EffectShader = new Shader();
		G.Run(1);
		Assert.True(camera.replacementShader == s.EffectShader && camera.replacementTag == "RenderType");
	}

	[Fact]
	public void E10_LevelManagerLaysOneLevelAtTheOrigin()
	{
		G.Fresh();
		LevelManagerScript m = G.Obj("LevelManager", 5f, 5f, 5f).AddComponent<LevelManagerScript>();
		m.levelPrefab = Host.Prefab("Level");
		// The prefab's own position (3,3,3) and the manager's (5,5,5) are both ignored: the clone
		// sits at the origin, and after three frames there is still only one.
		m.levelPrefab.transform.position = G.V(3f, 3f, 3f);
		G.Run(3);
		G.Near(G.V(0f, 0f, 0f), GameObject.Find("Level(Clone)").transform.position);
		Assert.Single(Object.FindObjectsOfType(typeof(Transform)), t => ((Transform)t).name == "Level(Clone)");
	}

	[Fact]
	public void E11_PathNodesAreTheChildrenDrawnAsAClosedLoop()
	{
		G.Fresh();
		GameObject path = G.Obj("Path");
		// The nodes are made children of Path, which collects its children as nodes.
		Transform[] nodes = new[] { G.V(0f, 0f, 0f), G.V(4f, 0f, 0f), G.V(4f, 0f, 4f) }.Select((p, i) => Scenes.Obj("Node" + i, path.transform, "Untagged", p.x, p.y, p.z).transform).ToArray();
		Path s = path.AddComponent<Path>();
		G.Run(1);
		Assert.Equal(nodes, s.nodes);
		// Each segment is drawn 1 above its nodes, and the last joins node 2 back to node 0,
		// closing the loop.
		Assert.Equal(new[] { (G.V(0f, 1f, 0f), G.V(4f, 1f, 0f)), (G.V(4f, 1f, 0f), G.V(4f, 1f, 4f)), (G.V(4f, 1f, 4f), G.V(0f, 1f, 0f)) }, Host.Lines);
	}
}
