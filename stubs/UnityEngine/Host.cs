// Stand-in for the Unity engine (not the engine): the frame loop, scene loading, time, input, the application
// and what was drawn. Host holds the few members that the host's part (example/, tests) uses: register and
// load scenes, make prefabs, run frames, set input and read what the frame drew.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
		public static readonly HashSet<string> Buttons = new HashSet<string>();
		public static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		public static readonly List<iPhoneTouch> Touches = new List<iPhoneTouch>();
		public static readonly List<string> Drawn = new List<string>();
		public static readonly List<(Vector3 from, Vector3 to)> Lines = new List<(Vector3, Vector3)>();
		public static readonly List<(AudioClip clip, Vector3 point)> ClipsPlayed = new List<(AudioClip, Vector3)>();
		public static readonly List<(Collider, Collider)> Ignored = new List<(Collider, Collider)>();
		public static readonly List<string> URLs = new List<string>();
		public static bool QuitCalled;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(Object obj, float time)> destroys = new List<(Object, float)>();
		internal static int pendingLevel = -1, frameCount;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		// An object kept out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(string name)
		{
			GameObject go = new GameObject(name);
			LeaveScene(go);
			return go;
		}

		// Empties the scene and everything kept, and seeds Random.
		public static void Reset(int seed = 0)
		{
			foreach (GameObject go in scene.ToArray()) Kill(go);
			destroys.Clear(); Buttons.Clear(); KeysDown.Clear(); Touches.Clear(); Drawn.Clear(); Lines.Clear();
			ClipsPlayed.Clear(); Ignored.Clear(); URLs.Clear(); PlayerPrefs.values.Clear();
			QuitCalled = false; pendingLevel = -1; Time.time = 0f; Application.loadedLevel = 0;
			Cardboard.SDK.CardboardTriggered = false;
			RenderSettings.ambientLight = new Color(0f, 0f, 0f, 0f);
			Random.rng = new System.Random(seed);
		}

		// Destroys every scene object and builds the scene registered for that index.
		public static void Load(int level)
		{
			foreach (GameObject go in scene.ToArray()) Kill(go);
			destroys.Clear();
			Application.loadedLevel = level;
			if (Scenes.TryGetValue(level, out Action build)) build();
		}

		public static void Frame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			Drawn.Clear();
			Lines.Clear();
			foreach (MonoBehaviour b in Behaviours()) Awake(b);
			foreach (MonoBehaviour b in Behaviours())
				if (b.enabled && !b.started) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in Behaviours()) if (b.enabled && b.started) Call(b, "Update");
			foreach (MonoBehaviour b in Behaviours()) if (b.enabled && b.GetComponent<Animator>() != null) Call(b, "OnAnimatorMove");
			foreach (MonoBehaviour b in Behaviours())
				foreach (var c in b.coroutines.ToArray())
					if (c.frame != frameCount && b.coroutines.Contains(c) && !c.routine.MoveNext()) b.coroutines.Remove(c);
			foreach (MonoBehaviour b in Behaviours())
				for (int i = 0; i < b.invokes.Count; i++)
					while (b.invokes[i].next <= Time.time)
					{
						b.invokes[i] = (b.invokes[i].name, b.invokes[i].next + b.invokes[i].rate, b.invokes[i].rate);
						Call(b, b.invokes[i].name);
					}
			foreach (MonoBehaviour b in Behaviours()) if (b.enabled) Call(b, "OnGUI");
			foreach (var d in destroys.ToArray())
				if (d.time <= Time.time) { destroys.Remove(d); Kill(d.obj); }
			KeysDown.Clear();
			if (pendingLevel >= 0) { int level = pendingLevel; pendingLevel = -1; Load(level); }
		}

		static List<MonoBehaviour> Behaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				if (go.activeInHierarchy && !go.destroyed)
					foreach (Component c in go.components) if (c is MonoBehaviour b) list.Add(b);
			return list;
		}

		internal static void Awake(MonoBehaviour b)
		{
			if (b.awoke || !b.gameObject.activeInHierarchy) return;
			b.awoke = true;
			Call(b, "Awake");
		}

		internal static MethodInfo Method(Type type, string name)
		{
			if (!methods.TryGetValue((type, name), out MethodInfo m))
				methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			return m;
		}

		static void Call(MonoBehaviour b, string name)
		{
			if (b.destroyed || !b.gameObject.activeInHierarchy) return;
			Method(b.GetType(), name)?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, null, null);
		}

		internal static void LeaveScene(GameObject go)
		{
			go.inScene = false;
			scene.Remove(go);
			foreach (Transform t in go.transform.children) LeaveScene(t.gameObject);
		}

		static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component c) { c.gameObject.components.Remove(c); return; }
			if (!(obj is GameObject go)) return;
			scene.Remove(go);
			foreach (Component k in go.components) k.destroyed = true;
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			go.transform.parent = null;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed size in this stub; Unity reports the real screen or window size.
		/// </summary>
		public static int width = 800;
		public static int height = 480;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		// Takes effect at the end of the frame.
		public static void LoadLevel(int index) { Host.pendingLevel = index; }
		/// <summary>
		/// Only records and prints in this stub; Unity closes the player.
		/// </summary>
		public static void Quit() { Host.QuitCalled = true; Console.WriteLine("Application.Quit"); }
		/// <summary>
		/// Only records and prints the address in this stub; Unity opens it.
		/// </summary>
		public static void OpenURL(string url) { Host.URLs.Add(url); Console.WriteLine("OpenURL " + url); }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only in this stub and lost when the process ends; Unity stores them on
		/// the device between runs.
		/// </summary>
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static int GetInt(string key) { values.TryGetValue(key, out int v); return v; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Host.KeysDown.Contains(key); }
		public static bool GetButton(string buttonName) { return Host.Buttons.Contains(buttonName); }
	}

	public enum iPhoneTouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

	public struct iPhoneTouch
	{
		public Vector2 position;
		public int fingerId;
		public int tapCount;
		public iPhoneTouchPhase phase;
	}

	public static class iPhoneInput
	{
		public static int touchCount { get { return Host.Touches.Count; } }
		public static iPhoneTouch GetTouch(int index) { return Host.Touches[index]; }
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) { Host.Drawn.Add("Box " + position + " " + text); }
		/// <summary>
		/// TextArea and TextField return the text unchanged in this stub, so no typing reaches the
		/// caller; Unity returns what the user edited.
		/// </summary>
		public static string TextArea(Rect position, string text) { Host.Drawn.Add("TextArea " + position + " " + text); return text; }
		public static string TextField(Rect position, string text) { Host.Drawn.Add("TextField " + position + " " + text); return text; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		/// <summary>
		/// The colour is ignored in this stub; Unity draws the line in that colour in the editor's
		/// scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color) { Host.Lines.Add((start, end)); }
		public static void DrawRay(Vector3 start, Vector3 dir) { Host.Lines.Add((start, start + dir)); }
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
	}

	public static class LightmapSettings
	{
		public static LightmapData[] lightmaps = new LightmapData[0];
	}

	public class LightmapData
	{
		public Texture2D lightmapFar;
	}

	/// <summary>
	/// An empty marker in this stub: scripts run only through Host.Frame, never in an editor as
	/// Unity would run them.
	/// </summary>
	public class ExecuteInEditMode : Attribute {}
}
