// Stand-in for the Unity engine (not the engine): renderers, textures, camera, light, sound, animation and text
// components. Nothing is drawn or heard: each keeps what it was told (enabled, colour, pixels, what played) for
// the host to read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material m;
		public bool enabled = true;
		/// <summary>
		/// The first read makes a new white Material in this stub, where Unity copies the
		/// renderer's shared material.
		/// </summary>
		public Material material { get { return m ?? (m = new Material()); } }
		internal override void Cloned() { base.Cloned(); m = null; }
	}

	public class MeshRenderer : Renderer {}

	public class LineRenderer : Renderer
	{
		public Vector3[] positions = new Vector3[2];
		public void SetPosition(int index, Vector3 position) { positions[index] = position; }
		internal override void Cloned() { base.Cloned(); positions = (Vector3[])positions.Clone(); }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
	}

	public class Shader : Object {}

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		readonly Color[] pixels;
		public Texture2D(int width, int height) { this.width = width; this.height = height; pixels = new Color[width * height]; }
		public void SetPixel(int x, int y, Color color) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = color; }
		/// <summary>
		/// Apply does nothing in this stub, where Unity uploads the pixels to the GPU.
		/// </summary>
		public void Apply() {}
		Color At(int x, int y) { return pixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }
		// u, v from 0 to 1; pixel centres sit at (i + 0.5) / size.
		public Color GetPixelBilinear(float u, float v)
		{
			float fx = u * width - 0.5f, fy = v * height - 0.5f;
			int x = (int)Math.Floor(fx), y = (int)Math.Floor(fy);
			float tx = fx - x, ty = fy - y;
			Color Mix(Color a, Color b, float t) { return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }
			return Mix(Mix(At(x, y), At(x + 1, y), tx), Mix(At(x, y + 1), At(x + 1, y + 1), tx), ty);
		}
	}

	public class Camera : Behaviour
	{
		public Shader replacementShader;
		public string replacementTag;
		public void SetReplacementShader(Shader shader, string replacementTag) { replacementShader = shader; this.replacementTag = replacementTag; }
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class AudioClip : Object {}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public int plays;
		/// <summary>
		/// Play only counts calls in this stub; Unity starts the clip playing.
		/// </summary>
		public void Play() { plays++; }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Host.ClipsPlayed.Add((clip, position)); }
	}

	public class Animation : Behaviour
	{
		public List<string> played = new List<string>();
		/// <summary>
		/// Returns true for any name in this stub; Unity returns false when no such clip exists.
		/// </summary>
		public bool Play(string animation) { played.Add(animation); return true; }
		internal override void Cloned() { base.Cloned(); played = new List<string>(); }
	}

	public struct AnimatorStateInfo
	{
		public int nameHash;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, object> parameters = new Dictionary<string, object>();
		// The current state's name, set by the host.
		public string state = "";
		internal override void Cloned() { base.Cloned(); parameters = new Dictionary<string, object>(parameters); }
		public void SetTrigger(string name) { parameters[name] = true; }
		public void SetBool(string name, bool value) { parameters[name] = value; }
		public bool GetBool(string name) { return parameters.TryGetValue(name, out object v) && (bool)v; }
		public void SetFloat(string name, float value) { parameters[name] = value; }
		public float GetFloat(string name) { return parameters.TryGetValue(name, out object v) ? (float)v : 0f; }
		/// <summary>
		/// layerIndex is ignored in this stub, unlike Unity.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { nameHash = StringToHash(state) }; }
		// FNV-1a, the same from run to run.
		public static int StringToHash(string name)
		{
			uint h = 2166136261;
			foreach (char c in name) h = (h ^ c) * 16777619;
			return (int)h;
		}
	}

	public class ParticleSystem : Component
	{
		public bool playing;
		public void Play() { playing = true; }
		public void Stop() { playing = false; }
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
