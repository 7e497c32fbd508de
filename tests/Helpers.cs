using GoogleMobileAds.Common;
using UnityEngine;
using Xunit;

// The scripts share static state, as in the engine, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class G
{
	// An empty scene and the scripts' statics as a fresh start leaves them.
	public static void Fresh(int seed = 0)
	{
		Host.Reset(seed);
		Scenes.Register();
		SmashTVGameController.isVR = SmashTVGameController.isPaid = SmashTVGameController.isDemo = false;
		SmashTVGameController.difficultyLevel = 0;
		ScoreManager.score = 0;
		DummyClient.Log.Clear();
	}

	public static void Run(int frames, float dt = 0.02f)
	{
		for (int i = 0; i < frames; i++) Host.Frame(dt);
	}

	public static GameObject Obj(string name, float x = 0f, float y = 0f, float z = 0f, string tag = "Untagged")
	{
		return Scenes.Obj(name, null, tag, x, y, z);
	}

	public static GameObject Spawn(GameObject prefab, float x, float y, float z)
	{
		return (GameObject)Object.Instantiate(prefab, V(x, y, z), Quaternion.identity);
	}

	public static T Find<T>(string name) where T : Component { return GameObject.Find(name).GetComponent<T>(); }

	public static Vector3 V(float x, float y, float z) { return new Vector3(x, y, z); }

	public static void Near(Vector3 expected, Vector3 actual) { Assert.True(expected == actual, expected + " != " + actual); }
}
