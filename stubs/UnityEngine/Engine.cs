// Stand-in for the Unity engine's player loop and its static services (Time, Input, Application,
// PlayerPrefs, Debug, Random, WaitForSeconds). Engine is the small host-facing part, used by the
// start and the tests only: load a scene built in code, step a frame, press a key, send a physics
// message. Magic methods are found by name, whatever their access.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Timer { public MonoBehaviour owner; public string method; public double due; public long order; public bool cancelled; }
		internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; public int frame; }

		internal static readonly List<GameObject> roots = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Object> doomed = new List<Object>();
		internal static readonly List<Timer> timers = new List<Timer>();
		internal static List<Timer> firing = new List<Timer>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static double time;
		internal static long order;
		static int frame;
		static bool building, reload;
		static Action builder;

		// Set by Application.Quit; the host ends when it sees it.
		public static bool quit;

		// Every object of the scene, active or not, parents before children.
		public static IEnumerable<GameObject> All()
		{
			var stack = new Stack<GameObject>(roots.AsEnumerable().Reverse());
			while (stack.Count > 0)
			{
				GameObject g = stack.Pop();
				yield return g;
				for (int i = g.transform.childCount - 1; i >= 0; i--)
					stack.Push(g.transform.GetChild(i).gameObject);
			}
		}

		// A fresh scene: everything goes, then build runs; Application.LoadLevel runs it again.
		public static void Load(Action build)
		{
			foreach (GameObject g in roots.ToArray())
				Remove(g);
			kept.Clear();
			timers.Clear();
			routines.Clear();
			doomed.Clear();
			time = 0;
			quit = reload = false;
			builder = build;
			Build();
		}

		public static void Press(KeyCode key)
		{
			keys.Add(key);
		}

		// What the physics engine would send: OnCollisionEnter2D or OnTriggerEnter2D.
		public static void Send(GameObject target, string message, object arg)
		{
			foreach (MonoBehaviour m in target.GetComponents<MonoBehaviour>())
				Call(m, message, arg);
		}

		// One frame of dt seconds: Start, FixedUpdate, Update, due Invokes and coroutines, then
		// deferred destroys and a pending scene load.
		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			time += dt;
			frame++;
			Tick("FixedUpdate");
			Tick("Update");
			firing = timers.Where(t => t.due <= time).OrderBy(t => t.due).ThenBy(t => t.order).ToList();
			timers.RemoveAll(t => t.due <= time);
			foreach (Timer t in firing)
				if (!t.cancelled)
					Call(t.owner, t.method);
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && r.due <= time && routines.Remove(r))
					Resume(r);
			keys.Clear();
			foreach (Object o in doomed.ToArray())
			{
				if (o is GameObject g)
					Remove(g);
				else if (o is Component c && c.gameObject.components.Remove(c) && c is MonoBehaviour m)
					Forget(m);
			}
			doomed.Clear();
			if (reload)
			{
				reload = false;
				foreach (GameObject g in roots.ToArray())
					if (!kept.Contains(g))
						Remove(g);
				Build();
			}
		}

		internal static void LoadLevel()
		{
			reload = true;
		}

		static void Build()
		{
			var before = roots.ToList();
			building = true;
			builder();
			building = false;
			foreach (GameObject g in roots.Except(before).ToArray())
				Wake(g);
		}

		static IEnumerable<MonoBehaviour> Behaviours(GameObject g)
		{
			return g.GetComponents<MonoBehaviour>();
		}

		static void Tick(string message)
		{
			foreach (MonoBehaviour m in All().Where(g => g.activeInHierarchy).SelectMany(Behaviours).ToArray())
			{
				if (!m.enabled || m.destroyed || !m.gameObject.activeInHierarchy)
					continue;
				if (!m.started)
				{
					m.started = true;
					Call(m, "Start");
				}
				Call(m, message);
			}
		}

		// Awake once, then OnEnable, for each behaviour that is now active in the hierarchy.
		internal static void Wake(GameObject g)
		{
			if (building || !g.activeInHierarchy)
				return;
			foreach (MonoBehaviour m in Behaviours(g).ToArray())
			{
				if (!m.awoken)
				{
					m.awoken = true;
					Call(m, "Awake");
				}
				if (m.enabled)
					Call(m, "OnEnable");
			}
			foreach (Transform child in g.transform.children.ToArray())
				Wake(child.gameObject);
		}

		// Deactivation ends the coroutines of what it hides.
		internal static void Sleep()
		{
			routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
		}

		static void Remove(GameObject g)
		{
			g.transform.Detach();
			Drop(g);
		}

		static void Drop(GameObject g)
		{
			foreach (MonoBehaviour m in Behaviours(g))
				Forget(m);
			foreach (Transform child in g.transform.children)
				Drop(child.gameObject);
		}

		static void Forget(MonoBehaviour m)
		{
			m.destroyed = true;
			timers.RemoveAll(t => t.owner == m);
			routines.RemoveAll(r => r.owner == m);
		}

		internal static void Call(MonoBehaviour m, string message, params object[] args)
		{
			MethodInfo method = m.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null && !m.destroyed)
				method.Invoke(m, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : args, null);
		}

		// Runs the coroutine up to its next yield: WaitForSeconds waits that long, null a frame.
		internal static void Resume(Routine r)
		{
			if (!r.body.MoveNext())
				return;
			r.frame = frame;
			r.due = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
			routines.Add(r);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode
	{
		Escape
	}

	// A key reads as down in the one frame after the host presses it.
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key)
		{
			return Engine.keys.Contains(key);
		}
	}

	public static class Application
	{
		public static int loadedLevel => 0;

		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}

		// The single scene is built again at the end of the frame.
		public static void LoadLevel(int index)
		{
			Engine.LoadLevel();
		}
	}

	// Kept between runs in a plain file in the working directory, one "key<TAB>value" a line.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> Prefs => prefs ??= File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();

		public static int GetInt(string key)
		{
			return Prefs.TryGetValue(key, out string v) ? int.Parse(v) : 0;
		}

		public static string GetString(string key)
		{
			return Prefs.TryGetValue(key, out string v) ? v : "";
		}

		public static bool HasKey(string key)
		{
			return Prefs.ContainsKey(key);
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, value.ToString());
		}

		public static void SetString(string key, string value)
		{
			Prefs[key] = value;
			Save();
		}

		public static void DeleteAll()
		{
			Prefs.Clear();
			Save();
		}

		static void Save()
		{
			File.WriteAllLines(file, Prefs.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}
}
