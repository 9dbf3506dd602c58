// Stand-in for the game engine's player loop, driven by a host (the example or the tests): scenes
// built in code by registered builders, frames stepped with a delta time, prefabs kept out of the
// scene, Invoke, coroutines, delayed destroys and scene loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation { public MonoBehaviour target; public string method; public float time; }

		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			float resumeAt;
			WWW waitFor;
			int frame;

			/// <summary>Runs the coroutine to its next yield; false once it has ended.</summary>
			public bool Step()
			{
				if (!body.MoveNext()) return false;
				frame = frames;
				resumeAt = body.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
				waitFor = body.Current as WWW;
				return true;
			}

			public bool Ready { get { return frame < frames && Time.time >= resumeAt && (waitFor == null || waitFor.isDone); } }
		}

		class Doomed { public Object target; public float time; }

		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		internal static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Doomed> doomed = new List<Doomed>();
		static List<Component> toWake;
		static string pendingScene;
		static int frames;

		/// <summary>Host: the builder that makes the objects of a scene when it loads.</summary>
		public static void RegisterScene(string name, Action builder)
		{
			builders[name] = builder;
		}

		/// <summary>Host: loads a scene at once (the scripts' own loads wait for the frame's end).</summary>
		public static void LoadScene(string name)
		{
			if (!builders.ContainsKey(name)) throw new ArgumentException("No builder registered for scene " + name);
			foreach (GameObject go in objects.Where(g => g.transform.parent == null && !g.keepOnLoad).ToArray()) DestroyNow(go);
			pendingScene = null;
			Application.loadedLevelName = name;
			toWake = new List<Component>();
			try
			{
				builders[name]();
			}
			finally
			{
				List<Component> made = toWake;
				toWake = null;
				foreach (Component c in made) if (!c.awoken && !c.destroyed && c.gameObject.inScene && c.gameObject.activeInHierarchy) Wake(c);
			}
		}

		internal static void RequestLoad(string name)
		{
			pendingScene = name;
		}

		/// <summary>Host: a GameObject kept out of the scene, to be copied by Instantiate. Children
		/// parented to it belong to it; its components are never woken.</summary>
		public static GameObject Prefab(string name)
		{
			return new GameObject(name) { prefab = true };
		}

		/// <summary>Host: one frame of the player loop, deltaTime seconds long before time scaling.</summary>
		public static void Frame(float deltaTime = 1f / 60f)
		{
			frames++;
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			Behaviour[] live = SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.awoken).ToArray();
			foreach (Behaviour b in live)
			{
				if (!b.started && Runs(b)) { b.started = true; b.Begin(); }
			}
			foreach (Behaviour b in live)
			{
				if (b.started && Runs(b)) b.Tick();
			}
			foreach (Invocation i in invokes.Where(i => i.time <= Time.time).ToArray())
			{
				invokes.Remove(i);
				if (!i.target.destroyed) i.target.Call(i.method);
			}
			foreach (Routine r in routines.ToArray())
			{
				if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.Ready && !r.Step()) routines.Remove(r);
			}
			foreach (Behaviour b in live)
			{
				if (b.started && Runs(b)) b.LateTick();
			}
			foreach (Doomed d in doomed.Where(d => d.time <= Time.time).ToArray())
			{
				doomed.Remove(d);
				DestroyNow(d.target);
			}
			Input.touches = new Touch[0];
			Input.keysDown.Clear();
			Input.keysUp.Clear();
			if (pendingScene != null) LoadScene(pendingScene);
		}

		/// <summary>Host: frames of deltaTime until that many seconds have passed.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 60f)
		{
			for (float t = 0; t < seconds - 1e-4f; t += deltaTime) Frame(deltaTime);
		}

		/// <summary>Host: a tap on a button, as the UI delivers it: OnClick, unless its collider is off.</summary>
		public static void Click(GameObject button)
		{
			BoxCollider box = button.GetComponent<BoxCollider>();
			if (box == null || box.enabled) button.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>Host: forgets every object, scene, timer and input, and starts time and saved prefs
		/// afresh in a new data folder.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.Where(g => g.transform.parent == null).ToArray()) DestroyNow(go);
			builders.Clear();
			invokes.Clear();
			routines.Clear();
			doomed.Clear();
			pendingScene = null;
			Time.time = 0;
			Time.timeScale = 1f;
			Screen.width = 800;
			Screen.height = 480;
			Application.Clear();
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
			Debug.log.Clear();
			Social.Active = new SocialPlatforms.Local();
		}

		static bool Runs(Behaviour b)
		{
			return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
		}

		internal static IEnumerable<GameObject> SceneObjects()
		{
			return objects.Where(g => g.inScene).ToArray();
		}

		internal static IEnumerable<GameObject> Tree(GameObject root)
		{
			yield return root;
			foreach (Transform child in root.transform.children.ToArray())
			{
				foreach (GameObject go in Tree(child.gameObject)) yield return go;
			}
		}

		static void Wake(Component c)
		{
			c.awoken = true;
			c.Wake();
		}

		internal static void Added(Component c)
		{
			if (toWake != null) toWake.Add(c);
			else if (c.gameObject.inScene && c.gameObject.activeInHierarchy) Wake(c);
		}

		internal static void WakeTree(GameObject root)
		{
			if (!root.inScene || !root.activeInHierarchy) return;
			foreach (GameObject go in Tree(root).ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c.awoken || c.destroyed) continue;
					if (toWake != null) toWake.Add(c);
					else Wake(c);
				}
			}
		}

		internal static void QueueDestroy(Object target, float delay)
		{
			doomed.Add(new Doomed { target = target, time = delay > 0 ? Time.time + delay : float.MinValue });
		}

		static void DestroyNow(Object target)
		{
			if (target.destroyed) return;
			if (target is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
				go.transform.SetParentLocal(null);
				foreach (Component c in go.components) c.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (target is Component c && !(c is Transform))
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public static class Screen
	{
		public static int width { get; set; } = 800;
		public static int height { get; set; } = 480;
	}

	public static class Application
	{
		static string dataPath = Path.Combine(Path.GetTempPath(), "game-data");

		/// <summary>Host: every URL the game asked to open, and whether it asked to quit.</summary>
		public static readonly List<string> openedURLs = new List<string>();
		public static bool quitRequested;

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(dataPath); return dataPath; }
			set { dataPath = value; }
		}

		public static string identifier { get { return "com.DefaultCompany.Game"; } }

		public static string loadedLevelName { get; internal set; }

		public static void OpenURL(string url)
		{
			Debug.Log("OpenURL " + url);
			openedURLs.Add(url);
		}

		public static void Quit()
		{
			Debug.Log("Application.Quit");
			quitRequested = true;
		}

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		internal static void Clear()
		{
			openedURLs.Clear();
			quitRequested = false;
			loadedLevelName = null;
		}
	}

	public static class Debug
	{
		/// <summary>Host: every line logged, warnings and errors with their kind in front.</summary>
		public static readonly List<string> log = new List<string>();

		public static void Log(object message) { Write(message + ""); }

		public static void LogWarning(object message) { Write("Warning: " + message); }

		public static void LogError(object message) { Write("Error: " + message); }

		static void Write(string line)
		{
			log.Add(line);
			Console.WriteLine(line);
		}
	}

	/// <summary>Saved settings, kept in a plain file in the persistent data folder.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string loadedFrom;

		static string File { get { return Path.Combine(Application.persistentDataPath, "prefs.txt"); } }

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null || loadedFrom != File)
				{
					loadedFrom = File;
					values = new Dictionary<string, string>();
					if (System.IO.File.Exists(File))
					{
						foreach (string line in System.IO.File.ReadAllLines(File))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1);
						}
					}
				}
				return values;
			}
		}

		static void Set(string key, string value)
		{
			Values[key] = value;
			System.IO.File.WriteAllLines(File, Values.Select(p => p.Key + "\t" + p.Value));
		}

		public static int GetInt(string key) { return GetInt(key, 0); }

		public static int GetInt(string key, int defaultValue)
		{
			return Values.TryGetValue(key, out string v) && int.TryParse(v, out int i) ? i : defaultValue;
		}

		public static void SetInt(string key, int value) { Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		public static float GetFloat(string key, float defaultValue)
		{
			return Values.TryGetValue(key, out string v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : defaultValue;
		}

		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }

	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { None, Escape, Home }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>What the host set for the current frame: touches and keys, cleared after it.</summary>
	public static class Input
	{
		public static Touch[] touches { get; set; } = new Touch[0];
		public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		public static readonly HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static int touchCount { get { return touches.Length; } }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return keysUp.Contains(key); }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string sceneName)
		{
			Application.LoadLevel(sceneName);
		}
	}
}
