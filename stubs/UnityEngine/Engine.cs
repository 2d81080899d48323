// Plain stand-in for the Unity engine (a host program, not rebuilt): animation with placeholder
// clips, GUI texts kept instead of drawn, camera, input set by the example, preferences, levels,
// time and logging.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Clamp = 1,
		Loop = 2,
		ClampForever = 8
	}

	public enum AnimationBlendMode
	{
		Blend
	}

	/// <summary>
	/// A placeholder clip: a length and no curves.
	/// </summary>
	public class AnimationClip : Object
	{
		public float length = 1f;
	}

	public class AnimationState
	{
		public int layer;
		public float weight;
		public bool enabled;
		public WrapMode wrapMode;
		public AnimationBlendMode blendMode;
		internal float length;
		internal float startTime;
		internal readonly List<Transform> mixingTransforms = new List<Transform>();

		public void AddMixingTransform(Transform mix, bool recursive = true)
		{
			mixingTransforms.Add(mix);
		}
	}

	public class Animation : Component
	{
		public WrapMode wrapMode;

		public AnimationClip[] clips = new AnimationClip[0];

		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public void AddClip(AnimationClip clip, string newName)
		{
			clips = clips.Append(new AnimationClip { name = newName, length = clip.length }).ToArray();
		}

		/// <summary>
		/// The clip's state, or null for a name it lacks.
		/// </summary>
		public AnimationState this[string name]
		{
			get
			{
				AnimationClip clip = clips.FirstOrDefault(c => c.name == name);
				if (!states.ContainsKey(name) && clip is not null)
				{
					states[name] = new AnimationState { length = clip.length };
				}
				return states.GetValueOrDefault(name);
			}
		}

		/// <summary>
		/// A clip that plays once stops after its length.
		/// </summary>
		public bool IsPlaying(string name)
		{
			AnimationState state = this[name];
			WrapMode mode = state.wrapMode == WrapMode.Default ? wrapMode : state.wrapMode;
			if (state.enabled && (mode == WrapMode.Once || mode == WrapMode.Default) && Time.time - state.startTime >= state.length)
			{
				state.enabled = false;
			}
			return state.enabled;
		}

		public void Play(string animation) => CrossFade(animation, 0f);

		/// <summary>
		/// Starts the clip, unless it plays already, and stops the others on its layer.
		/// </summary>
		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			AnimationState state = this[animation];
			if (!IsPlaying(animation))
			{
				state.startTime = Time.time;
			}
			foreach (AnimationState other in states.Values.Where(s => s != state && s.layer == state.layer))
			{
				other.enabled = false;
				other.weight = 0f;
			}
			state.enabled = true;
			state.weight = 1f;
		}

		public void Stop()
		{
			foreach (AnimationState state in states.Values)
			{
				state.enabled = false;
			}
		}
	}

	public class Material : Object
	{
		public int renderQueue = 2000;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class GUISkin : Object
	{
	}

	/// <summary>
	/// Keeps the texts drawn in a frame in Host.gui.
	/// </summary>
	public static class GUI
	{
		public static GUISkin skin;

		public static void Box(Rect position, string text) => Host.gui.Add(text);
	}

	public static class GUILayout
	{
		public static void BeginArea(Rect screenRect)
		{
		}

		public static void Box(string text) => Host.gui.Add(text);

		public static void EndArea()
		{
		}
	}

	public static class Screen
	{
		public static int width = 800;

		public static int height = 600;
	}

	/// <summary>
	/// Orthographic, looking along +z: orthographicSize is half the screen's height in world units.
	/// </summary>
	public class Camera : Component
	{
		public float orthographicSize = 5f;

		public static Camera main => Host.objects.Where(g => g.activeInHierarchy).Select(g => (Camera)g.GetComponent(typeof(Camera))).FirstOrDefault(c => c is not null);

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float unit = orthographicSize * 2f / Screen.height;
			Vector3 p = transform.position;
			return new Vector3(p.x + (position.x - Screen.width / 2f) * unit, p.y + (position.y - Screen.height / 2f) * unit, p.z + position.z);
		}
	}

	/// <summary>
	/// Set by the example for each frame; a key or button pressed is seen in one frame only.
	/// </summary>
	public static class Input
	{
		public static readonly HashSet<string> pressed = new HashSet<string>();

		public static float horizontal;

		public static Vector3 mousePosition;

		public static bool GetKeyDown(string name) => pressed.Contains(name);

		public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

		public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? horizontal : 0f;
	}

	/// <summary>
	/// Kept for the run.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> values = new Dictionary<string, int>();

		public static int GetInt(string key) => values.GetValueOrDefault(key);

		public static void SetInt(string key, int value) => values[key] = value;
	}

	public static class Application
	{
		/// <summary>
		/// At the end of the frame the scene's objects go and the named scene comes.
		/// </summary>
		public static void LoadLevel(string name) => Host.pendingLevel = name;

		public static void Quit() => Host.quit = true;
	}

	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}
}
