// Stand-in for the Unity engine's player: the frame loop that runs the scripts, and its services
// (Time, Screen, Input, Application, Debug, PlayerPrefs, Resources, Physics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	// One frame: pending Starts, Updates, due invokes and coroutines, OnGUI, then deferred Destroys
	// and a level load. Each frame is 1/60 s of game time.
	public static class PlayerLoop
	{
		internal class Invocation
		{
			public MonoBehaviour behaviour;
			public string method;
			public float due;
			public float repeat;

			public Invocation(MonoBehaviour behaviour, string method, float due, float repeat)
			{
				this.behaviour = behaviour;
				this.method = method;
				this.due = due;
				this.repeat = repeat;
			}
		}

		// A coroutine and the frame that it waits for.
		internal class Routine
		{
			public MonoBehaviour behaviour;
			public IEnumerator routine;
			public int frame;
		}

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Behaviour> behaviours = new List<Behaviour>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Routine> coroutines = new List<Routine>();
		static Dictionary<string, Action> s_levels = new Dictionary<string, Action>();
		internal static string pendingLevel;

		// The start registers how each level is built.
		public static void AddLevel(string name, Action build)
		{
			s_levels[name] = build;
		}

		// Loads now: every scene object goes, then the level is built.
		public static void LoadLevel(string name)
		{
			foreach (GameObject go in scene.ToArray())
				MarkDestroyed(go);
			scene.Clear();
			behaviours.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			coroutines.Clear();
			pendingLevel = null;
			s_levels[name]();
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		public static void Frame()
		{
			Input.BeginFrame();
			GUI.BeginFrame();
			foreach (Behaviour b in behaviours.ToArray())
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start");
				}
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && Live(b))
					Call(b, "Update");
			foreach (Invocation i in invokes.ToArray())
				if (i.due <= Time.time + 1e-4f && invokes.Contains(i) && !i.behaviour.destroyed)
				{
					if (i.repeat > 0f)
						i.due += i.repeat;
					else
						invokes.Remove(i);
					Call(i.behaviour, i.method);
				}
			foreach (Routine r in coroutines.ToArray())
				if (r.frame <= Time.frameCount)
				{
					coroutines.Remove(r);
					if (Live(r.behaviour) && Step(r.routine))
						Wait(r);
				}
			foreach (Behaviour b in behaviours.ToArray())
				if (b.started && Live(b))
					Call(b, "OnGUI");
			foreach (Object o in destroyQueue.ToArray())
				Remove(o);
			destroyQueue.Clear();
			Time.frameCount++;
			if (pendingLevel != null)
				LoadLevel(pendingLevel);
		}

		internal static void Wait(Routine r)
		{
			r.frame = Time.frameCount + 1;
			coroutines.Add(r);
		}

		static bool Step(IEnumerator routine)
		{
			try
			{
				return routine.MoveNext();
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return false;
			}
		}

		// Runs a script's message by name, whatever its access; an exception is logged and the frame
		// goes on, as in the engine.
		static void Call(Behaviour b, string method)
		{
			MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			if (m == null)
				return;
			try
			{
				m.Invoke(b, null);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void Remove(Object o)
		{
			if (o is GameObject)
			{
				GameObject go = (GameObject)o;
				go.transform.parent = null;
				MarkDestroyed(go);
			}
			else if (o is Component)
			{
				o.destroyed = true;
				((Component)o).gameObject.components.Remove((Component)o);
			}
		}

		static void MarkDestroyed(GameObject go)
		{
			go.destroyed = true;
			scene.Remove(go);
			foreach (Component c in go.components)
				c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray())
				MarkDestroyed(child.gameObject);
		}
	}

	public static class Time
	{
		public static float deltaTime { get { return 1f / 60f; } }
		internal static int frameCount;
		public static float time { get { return frameCount / 60f; } }
		// The player's own clock: game time.
		public static float realtimeSinceStartup { get { return time; } }
	}

	public static class Screen
	{
		public static int width = 900;
		public static int height = 675;
	}

	public enum KeyCode
	{
		Escape = 27
	}

	public struct Touch
	{
	}

	// The start feeds it: SetMouse each frame, PressKey for the next frame.
	public static class Input
	{
		static bool s_held, s_wasHeld;
		static List<KeyCode> s_pressed = new List<KeyCode>(), s_down = new List<KeyCode>();

		// Pixels from the bottom-left corner.
		public static Vector3 mousePosition;

		public static void SetMouse(Vector3 position, bool held)
		{
			mousePosition = position;
			s_held = held;
		}

		public static void PressKey(KeyCode key)
		{
			s_pressed.Add(key);
		}

		internal static void BeginFrame()
		{
			s_down = s_pressed;
			s_pressed = new List<KeyCode>();
			mouseDown = s_held && !s_wasHeld;
			mouseUp = !s_held && s_wasHeld;
			s_wasHeld = s_held;
		}

		static bool mouseDown, mouseUp;

		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && mouseUp; }
		public static bool GetKeyDown(KeyCode key) { return s_down.Contains(key); }
	}

	public static class Application
	{
		public static int targetFrameRate;

		// Takes effect at the end of the frame.
		public static void LoadLevel(string name)
		{
			PlayerLoop.pendingLevel = name;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Kept in the file that the PLAYERPREFS environment variable names, else PlayerPrefs.txt in the
	// working folder, one `key=value` a line, written at each change.
	public static class PlayerPrefs
	{
		static string FilePath
		{
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt"; }
		}

		static Dictionary<string, int> Read()
		{
			Dictionary<string, int> prefs = new Dictionary<string, int>();
			if (File.Exists(FilePath))
				foreach (string line in File.ReadAllLines(FilePath))
				{
					int eq = line.LastIndexOf('=');
					if (eq > 0)
						prefs[line.Substring(0, eq)] = int.Parse(line.Substring(eq + 1));
				}
			return prefs;
		}

		public static int GetInt(string key)
		{
			int value;
			return Read().TryGetValue(key, out value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, int> p in prefs)
				lines.Add(p.Key + "=" + p.Value);
			File.WriteAllLines(FilePath, lines);
		}
	}

	// Finds the files under Resources/ beside the program; an image loads as a texture of that name.
	public static class Resources
	{
		public static Object Load(string path)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			if (!Directory.Exists(folder))
				return null;
			foreach (string file in Directory.GetFiles(folder, Path.GetFileName(path) + ".*"))
			{
				Texture2D texture = new Texture2D();
				texture.name = Path.GetFileNameWithoutExtension(file);
				return texture;
			}
			return null;
		}
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			return Raycast(ray.origin, ray.direction, out hitInfo) && hitInfo.distance <= distance;
		}

		// The nearest enabled box collider of an active object on the ray, skipping any box that
		// holds the ray's origin.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			Vector3 dir = direction * (1f / direction.magnitude);
			float nearest = float.PositiveInfinity;
			foreach (GameObject go in PlayerLoop.scene)
			{
				Collider c = go.collider;
				if (c == null || !c.enabled || !go.activeInHierarchy)
					continue;
				Vector3 p = go.transform.position, s = go.transform.lossyScale;
				float[] o = { origin.x, origin.y, origin.z }, d = { dir.x, dir.y, dir.z };
				float[] lo = { p.x - System.Math.Abs(s.x) / 2, p.y - System.Math.Abs(s.y) / 2, p.z - System.Math.Abs(s.z) / 2 };
				float[] hi = { p.x + System.Math.Abs(s.x) / 2, p.y + System.Math.Abs(s.y) / 2, p.z + System.Math.Abs(s.z) / 2 };
				float enter = 0f, exit = float.PositiveInfinity;
				bool inside = true;
				for (int axis = 0; axis < 3; axis++)
				{
					inside &= o[axis] > lo[axis] && o[axis] < hi[axis];
					if (d[axis] == 0f)
					{
						if (o[axis] < lo[axis] || o[axis] > hi[axis])
							exit = -1f;
						continue;
					}
					float t1 = (lo[axis] - o[axis]) / d[axis], t2 = (hi[axis] - o[axis]) / d[axis];
					enter = System.Math.Max(enter, System.Math.Min(t1, t2));
					exit = System.Math.Min(exit, System.Math.Max(t1, t2));
				}
				if (inside || enter > exit || enter >= nearest)
					continue;
				nearest = enter;
				hitInfo.collider = c;
				hitInfo.distance = enter;
			}
			return hitInfo.collider != null;
		}
	}
}
