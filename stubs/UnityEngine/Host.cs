// Plain stand-in for the Unity engine (a host program, not rebuilt): the frame loop that sends the
// scripts their messages, runs coroutines and loads the scenes that the example builds in code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Every object in the scene, inactive prefabs and children among them.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>What builds each scene, by the name Application.LoadLevel is given.</summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		/// <summary>The texts the GUI drew in the last frame.</summary>
		public static readonly List<string> gui = new List<string>();

		public static string scene;

		public static bool quit;

		internal static string pendingLevel;

		internal static readonly List<GameObject> doomed = new List<GameObject>();

		static readonly List<Routine> routines = new List<Routine>();

		static int frame;

		static double clock;

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wakeTime;
			public int frame;
		}

		public static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray())
			{
				Gone(g);
			}
			objects.Clear();
			routines.Clear();
			doomed.Clear();
			gui.Clear();
			Physics.touching.Clear();
			pendingLevel = null;
			scene = name;
			scenes[name]();
		}

		/// <summary>
		/// Runs one frame: Awake, then Start for new behaviours, FixedUpdate, physics, Update,
		/// coroutines, OnGUI, then destroys and a pending level load.
		/// </summary>
		public static void Frame(float deltaTime)
		{
			frame++;
			Time.deltaTime = deltaTime;
			Time.time = (float)(clock += deltaTime);
			List<MonoBehaviour> fresh;
			while ((fresh = Behaviours(false)).Count > 0)
			{
				foreach (MonoBehaviour behaviour in fresh)
				{
					Call(behaviour, "Awake");
				}
				foreach (MonoBehaviour behaviour in fresh)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			Send("FixedUpdate");
			Physics.Step(deltaTime);
			Send("Update");
			foreach (Routine routine in routines.ToArray())
			{
				if (routine.frame < frame && Time.time >= routine.wakeTime - 0.0001f)
				{
					routines.Remove(routine);
					if (routine.owner)
					{
						Run(routine.owner, routine.body);
					}
				}
			}
			gui.Clear();
			Send("OnGUI");
			foreach (GameObject g in doomed)
			{
				g.transform.Attach(null);
				Gone(g);
			}
			doomed.Clear();
			Input.pressed.Clear();
			if (pendingLevel != null)
			{
				Load(pendingLevel);
			}
		}

		static void Gone(GameObject g)
		{
			foreach (Transform child in g.transform.children)
			{
				Gone(child.gameObject);
			}
			g.destroyed = true;
			g.components.ForEach(c => c.destroyed = true);
			objects.Remove(g);
		}

		static List<MonoBehaviour> Behaviours(bool started) => objects.Where(g => g.activeInHierarchy)
			.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.started == started).ToList();

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours(true))
			{
				Call(behaviour, message);
			}
		}

		/// <summary>
		/// Calls a message method, public or private, if the behaviour has one; a method that
		/// returns IEnumerator is started as a coroutine.
		/// </summary>
		internal static void Call(MonoBehaviour behaviour, string message, params object[] args)
		{
			MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
			if (method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, args, null) is IEnumerator routine)
			{
				Run(behaviour, routine);
			}
		}

		/// <summary>
		/// Runs a coroutine at once up to its next yield, then keeps it until its wait is over.
		/// </summary>
		internal static void Run(MonoBehaviour owner, IEnumerator body)
		{
			if (body.MoveNext())
			{
				float wait = body.Current is WaitForSeconds w ? w.seconds : 0f;
				routines.Add(new Routine { owner = owner, body = body, wakeTime = Time.time + wait, frame = frame });
			}
		}
	}
}
