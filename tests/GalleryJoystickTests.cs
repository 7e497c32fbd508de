/*
 * Checks the shooting gallery's 5x5 target grid, score text and two aim boxes, and the touch
 * joysticks: finger position mapped to stick output with clamping and dead zone, pad drag and
 * fade, tap counting and one finger driving one joystick. Touches are placed in Host.Touches and
 * read on the next G.Run frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GalleryJoystickTests
{
	[Fact]
	public void G1_GalleryLays25TargetsShowsTheScoreAndTwoAimBoxes()
	{
		G.Fresh();
		GameObject game = G.Obj("Gallery"), score = G.Obj("Score");
		ShooterGamecs g = game.AddComponent<ShooterGamecs>();
		g.targetPreFab = Host.Prefab("Target");
		g.scoretext = score.AddComponent<TextMesh>();
		G.Run(1);
		Vector3[] at = Object.FindObjectsOfType(typeof(Transform)).Select(t => (Transform)t).Where(t => t.name == "Target(Clone)").Select(t => t.position).ToArray();
		Assert.Equal(25, at.Length);
		for (int x = 0; x < 5; x++)
			for (int z = 0; z < 5; z++) Assert.Contains(G.V(10f * z, 10f, 10f * x), at);
		Assert.Equal("Score: 0", g.scoretext.text);
		g.score = 3;
		G.Run(1);
		Assert.Equal("Score: 3", g.scoretext.text);
		Assert.Equal(new[] { "Box (210, 240, 10x10) ", "Box (610, 240, 10x10) " }, Host.Drawn);
	}

	static Joystick Stick(bool pad, Rect inset)
	{
		GameObject go = G.Obj(pad ? "Pad" : "Stick");
		GUITexture gui = go.AddComponent<GUITexture>();
		gui.pixelInset = inset;
		if (pad) gui.texture = new Texture2D(1, 1);
		Joystick j = go.AddComponent<Joystick>();
		j.touchPad = pad;
		return j;
	}

	/// <summary>
	/// Replaces every current touch with this one and runs a frame; the phase defaults to Moved.
	/// </summary>
	static void Touch(float x, float y, int finger = 1, iPhoneTouchPhase phase = iPhoneTouchPhase.Moved)
	{
		Host.Touches.Clear();
		Host.Touches.Add(new iPhoneTouch { position = new Vector2(x, y), fingerId = finger, phase = phase });
		G.Run(1);
	}

	[Fact]
	public void I1_JoysticksFollowFingersWithinBoundsAndPadsTrackTheDrag()
	{
		G.Fresh();
		// The set of joysticks is static; disabling one has every joystick look it up again.
		Stick(false, new Rect()).Disable();
		Joystick stick = Stick(false, new Rect(100f, 100f, 64f, 64f)), pad = Stick(true, new Rect(300f, 0f, 200f, 200f));
		stick.deadZone = new Vector2(0.2f, 0.2f);
		// The stick's centre is (132, 132) with half-size 32, so x 150 gives (150 - 132) / 32 =
		// 0.5625 and y 132 gives 0.
		Touch(150f, 132f);
		Assert.Equal(0.5625f, stick.position.x);
		Assert.Equal(0f, stick.position.y);
		// A far touch clamps to (1, -1) and the texture follows the finger to 32 from its rest
		// centre: inset (132, 68).
		Touch(900f, 50f);
		Assert.Equal(new Vector2(1f, -1f), stick.position);
		Assert.Equal(new Rect(132f, 68f, 64f, 64f), stick.GetComponent<GUITexture>().pixelInset);
		// Lifting the finger returns the texture to its rest inset.
		Touch(135f, 134f, 1, iPhoneTouchPhase.Ended);
		Assert.False(stick.IsFingerDown());
		Assert.Equal(new Rect(100f, 100f, 64f, 64f), stick.GetComponent<GUITexture>().pixelInset);
		stick.normalize = true;
		Touch(150f, 132f, 2);
		// normalize rescales past the dead zone: (0.5625 - 0.2) / 0.8.
		Assert.Equal((0.5625f - 0.2f) / 0.8f, stick.position.x, 5);
		Host.Touches.Clear();
		G.Run(1);
		Assert.Equal(new Vector2(0f, 0f), stick.position);

		// Pressed, the pad shows alpha 0.15; from its centre (400, 100) with half-size 100,
		// dragging to (450, 50) gives (0.5, -0.5).
		Touch(400f, 100f, 3);
		Assert.Equal(0.15f, pad.GetComponent<GUITexture>().color.a);
		Touch(450f, 50f, 3);
		Assert.Equal(new Vector2(0.5f, -0.5f), pad.position);
		Host.Touches.Clear();
		G.Run(1);
		Assert.True(pad.position.x == 0f && pad.GetComponent<GUITexture>().color.a == 0.025f);
		// Two presses one frame apart count a double tap; after 20 idle frames the count starts
		// again at 1.
		G.Run(20);
		Touch(400f, 100f, 4);
		Host.Touches.Clear();
		G.Run(1);
		Touch(400f, 100f, 5);
		Assert.Equal(2, pad.tapCount);
		G.Run(20);
		Touch(400f, 100f, 6);
		Assert.Equal(1, pad.tapCount);
	}

	[Fact]
	public void I1_AFingerDrivesOneJoystickOnly()
	{
		G.Fresh();
		Stick(false, new Rect()).Disable();
		Joystick pad = Stick(true, new Rect(0f, 0f, 800f, 480f)), stick = Stick(false, new Rect(100f, 100f, 64f, 64f));
		// Finger 1 lands on the full-screen pad first, then moves over the stick, which takes it
		// while the pad lets go.
		Touch(600f, 300f, 1);
		Assert.True(pad.IsFingerDown());
		Touch(132f, 132f, 1);
		Assert.True(stick.IsFingerDown());
		Assert.False(pad.IsFingerDown());
	}
}
