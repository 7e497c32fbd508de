/*
 * Checks the twin-stick shooter scripts: a gun fired by a touch joystick, enemy health and
 * scoring, the enemy spawner, the game-over reload and the score text. Gun builds a GUITexture
 * joystick with one touch held inside its rect, an enemy 5 along z on a chosen layer, and a gun at
 * the origin carrying the effect components PlayerShooting uses. The tests treat layer 9 as the
 * shootable one. Frame lengths are passed to G.Run because firing, spawning and restarting all run
 * on timers.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TwinStickTests
{
	// A right stick pushed by a finger, then a gun at the origin facing +z.
	static PlayerShooting Gun(int layerOfTarget, out EnemyHealth enemy)
	{
		G.Fresh();
		GameObject stick = G.Obj("Stick");
		stick.AddComponent<GUITexture>().pixelInset = new Rect(100f, 100f, 64f, 64f);
		Joystick j = stick.AddComponent<Joystick>();
		// The touch at (160, 132) lies inside the rect spanning 100 to 164 on each axis, 28 right
		// of its centre (132, 132), so the stick is deflected.
		Host.Touches.Add(new iPhoneTouch { position = new Vector2(160f, 132f), fingerId = 1 });
		GameObject target = G.Obj("Enemy", 0f, 0f, 5f);
		target.layer = layerOfTarget;
		target.AddComponent<Collider>();
		enemy = target.AddComponent<EnemyHealth>();
		GameObject gun = G.Obj("Gun");
		gun.AddComponent<ParticleSystem>();
		gun.AddComponent<LineRenderer>();
		gun.AddComponent<AudioSource>();
		gun.AddComponent<Light>();
		PlayerShooting s = gun.AddComponent<PlayerShooting>();
		s.joyStickRight = j;
		return s;
	}

	[Fact]
	public void V1_DeflectedStickFiresAtShootableWithinRangeOnly()
	{
		PlayerShooting s = Gun(9, out EnemyHealth enemy);
		G.Run(1, 0.2f);
		LineRenderer line = s.GetComponent<LineRenderer>();
		// One 0.2 s frame fires one shot, taking the enemy from 100 to 80.
		Assert.Equal(80, enemy.currentHealth);
		Assert.True(line.enabled && s.GetComponent<Light>().enabled && s.GetComponent<ParticleSystem>().playing);
		Assert.Equal(1, s.GetComponent<AudioSource>().plays);
		// The line ends at z 4.5, where the ray meets the enemy's collider.
		G.Near(G.V(0f, 0f, 4.5f), line.positions[1]);
		// A 0.1 s frame is too soon for another shot, and the line and light are switched off.
		G.Run(1, 0.1f);
		Assert.Equal(80, enemy.currentHealth);
		Assert.False(line.enabled || s.GetComponent<Light>().enabled);
		// The stick at rest fires nothing.
		Host.Touches.Clear();
		G.Run(3, 0.2f);
		Assert.Equal(80, enemy.currentHealth);

		// Not on the Shootable layer: missed, and the line runs the full range.
		s = Gun(0, out enemy);
		G.Run(1, 0.2f);
		// The enemy is missed, and the line runs the full 100 range.
		Assert.Equal(100, enemy.currentHealth);
		G.Near(G.V(0f, 0f, 100f), s.GetComponent<LineRenderer>().positions[1]);
	}

	[Fact]
	public void V2_KilledEnemyScoresAndIsGone()
	{
		PlayerShooting s = Gun(9, out EnemyHealth enemy);
		// 100 damage kills in one shot, adds 10 to the score and removes the enemy.
		s.damagePerShot = 100;
		G.Run(1, 0.2f);
		Assert.Equal(10, ScoreManager.score);
		Assert.False(enemy.gameObject);
		Assert.Null(GameObject.Find("Enemy"));
	}

	[Fact]
	public void V3_EnemyManagerSpawnsEverySpawnTimeWhileThePlayerLives()
	{
		G.Fresh();
		PlayerHealth player = G.Obj("Player").AddComponent<PlayerHealth>();
		EnemyManager m = G.Obj("EnemyManager").AddComponent<EnemyManager>();
		m.playerHealth = player;
		m.enemy = Host.Prefab("Zombunny");
		m.spawnPoints = new[] { G.Obj("Spawn1", 10f).transform, G.Obj("Spawn2", -10f).transform };
		// Twelve 0.25 s frames (3 s) spawn nothing. The thirteenth spawns one at a spawn point, x
		// ±10, and twelve more spawn a second.
		G.Run(12, 0.25f);
		Assert.Null(GameObject.Find("Zombunny(Clone)"));
		G.Run(1, 0.25f);
		Assert.Equal(10f, System.Math.Abs(GameObject.Find("Zombunny(Clone)").transform.position.x));
		G.Run(12, 0.25f);
		Assert.Equal(2, Clones());
		// Once the player's health is 0, six more seconds add no enemies.
		player.currentHealth = 0;
		G.Run(24, 0.25f);
		Assert.Equal(2, Clones());
	}

	/// <summary>
	/// Counts the Transforms beyond the four objects this test makes with G.Obj.
	/// </summary>
	static int Clones() { return Object.FindObjectsOfType(typeof(Transform)).Length - 4; }

	[Fact]
	public void V4_GameOverSetsTheTriggerAndReloadsAfterRestartDelay()
	{
		G.Fresh();
		int builds = 0;
		PlayerHealth player = null;
		// Registering scene 2 as a builder lets the test count how often a reload rebuilds it.
		Host.Scenes[2] = () =>
		{
			builds++;
			player = G.Obj("Player").AddComponent<PlayerHealth>();
			GameObject hud = G.Obj("HUDCanvas");
			hud.AddComponent<Animator>();
			hud.AddComponent<GameOverManager>().playerHealth = player;
		};
		Host.Load(2);
		G.Run(10, 0.5f);
		Assert.Equal(1, builds);
		Assert.False(G.Find<Animator>("HUDCanvas").GetBool("GameOver"));
		player.currentHealth = 0;
		// Nine 0.5 s frames after death set the GameOver trigger without reloading. The tenth
		// reloads scene 2, rebuilding it.
		G.Run(9, 0.5f);
		Assert.True(G.Find<Animator>("HUDCanvas").GetBool("GameOver"));
		Assert.Equal(1, builds);
		G.Run(1, 0.5f);
		Assert.Equal(2, builds);
		Assert.Equal(2, Application.loadedLevel);
	}

	[Fact]
	public void V5_ScoreManagerShowsTheScoreResetOnAwake()
	{
		G.Fresh();
		// A stale 40 is cleared when the ScoreManager wakes, so the text reads 0. Later changes to
		// the static show on the next frame.
		ScoreManager.score = 40;
		GameObject text = G.Obj("ScoreText");
		text.AddComponent<Text>();
		text.AddComponent<ScoreManager>();
		G.Run(1);
		Assert.Equal("Score: 0", text.GetComponent<Text>().text);
		ScoreManager.score += 30;
		G.Run(1);
		Assert.Equal("Score: 30", text.GetComponent<Text>().text);
	}
}
