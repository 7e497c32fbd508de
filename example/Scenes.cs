using UnityEngine;

/// <summary>
/// The engine would load scenes 0 and 1 from scene files, which are not part of the project, so they are built
/// here in code, with what the scripts look up. Art is left out: objects are empty.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Host.Scenes[0] = Menu;
		Host.Scenes[1] = Arena;
	}

	public static GameObject Obj(string name, Transform parent = null, string tag = "Untagged", float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject go = new GameObject(name);
		// A child of a prefab leaves the scene with it.
		go.transform.parent = parent;
		go.tag = tag;
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	public static void Sounds(GameObject go, int count)
	{
		for (int i = 0; i < count; i++) go.AddComponent<AudioSource>();
	}

	// Scene 0: the menu, free edition.
	public static void Menu()
	{
		GameObject menu = Obj("MenuScreen");
		menu.AddComponent<MenuScript>();
		Sounds(menu, 2);
		foreach (string n in new[] { "MainTitle", "newGame", "continueGame", "VRMode", "VRModeOn", "VRModeOff" }) Obj(n);
		Obj("adMobObject").AddComponent<adMobScript>();
		for (int i = 0; i <= 5; i++) Obj("Button" + i).AddComponent<MenuClickScript>().typeOfButton = i;
	}

	// A body with MainMesh/python/hips, as the enemies and ragdolls have.
	public static GameObject Body(GameObject go)
	{
		Obj("hips", Obj("python", Obj("MainMesh", go.transform).transform).transform).AddComponent<Rigidbody>();
		go.AddComponent<Rigidbody>();
		go.AddComponent<Collider>();
		return go;
	}

	public static GameObject Zombie()
	{
		GameObject z = Body(Host.Prefab("Zombie"));
		z.tag = "Enemy";
		z.AddComponent<Animator>();
		Sounds(z, 4);
		z.AddComponent<autoWalk>();
		return z;
	}

	// A player rig: the Player, and the points that enemies aim at.
	static void Rig(string name)
	{
		Transform rig = Obj(name).transform;
		GameObject player = Obj("Player", rig, "Player", 0f, 1f, 0f);
		player.AddComponent<Collider>().size = new Vector3(1f, 2f, 1f);
		if (name == "PlayerVR") player.AddComponent<VRPlayerCollider>();
		Obj("MissleTarget", rig, "Untagged", 0f, 1f, 0f);
		Obj("ZombieTarget", rig, "Untagged", 0f, 1f, 0f);
	}

	// Scene 1: the arena.
	public static void Arena()
	{
		GameObject gc = Obj("GameController");
		SmashTVGameController c = gc.AddComponent<SmashTVGameController>();
		Sounds(gc, 3);
		c.femaleAlienPreFab = Zombie();
		GameObject ufo = Host.Prefab("UFO");
		UFOMove move = ufo.AddComponent<UFOMove>();
		move.beamPreFab = Host.Prefab("Beam");
		GameObject alien = Host.Prefab("Alien");
		alien.tag = "Alien";
		alien.AddComponent<Animator>();
		alien.AddComponent<Rigidbody>();
		alien.AddComponent<Collider>();
		Sounds(alien, 2);
		alien.AddComponent<autoAlienWalk>();
		move.alienPreFab = alien;
		c.UFOPreFab = ufo;
		c.gorePreFab = Host.Prefab("Gore");
		c.ragDollPreFab = Body(Host.Prefab("RagDoll"));
		c.bloodPreFab = Host.Prefab("Blood");
		c.bloodPreFab2 = Host.Prefab("Blood2");
		Obj("restartScreen").AddComponent<restartScript>();
		Obj("exitScreen").AddComponent<restartScript>().buttonType = 1;
		foreach (string n in new[] { "DeathScreen", "BloodScreen", "Gun", "AssaultGun" }) Obj(n);
		Rig("FirstPersonPlayer");
		Rig("PlayerVR");
		Obj("adMobObject").AddComponent<adMobScript>();
		for (int i = 1; i <= c.ZombieNumber; i++)
		{
			float a = i * 2f * Mathf.PI / c.ZombieNumber;
			Obj("ZombieSpawn" + i, null, "Untagged", 30f * Mathf.Sin(a), 0f, 30f * Mathf.Cos(a));
		}
		for (int i = 1; i <= 10; i++)
		{
			float a = i * 2f * Mathf.PI / 10;
			Obj("UFOSpawnPoint" + i, null, "Untagged", 60f * Mathf.Sin(a), 20f, 60f * Mathf.Cos(a));
			Obj("AlienSpawn" + i, null, "Untagged", 15f * Mathf.Sin(a), 10f, 15f * Mathf.Cos(a));
		}
	}
}
