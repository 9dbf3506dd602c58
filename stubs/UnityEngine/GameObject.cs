// Stand-in for the game engine's GameObject: a named, tagged object of the loaded scene holding
// components, found by name or tag while active, reached by messages.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal bool prefab;
		internal bool keepOnLoad;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			transform = (Transform)CreateComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			if (value) Engine.WakeTree(this);
		}

		internal void SetActiveQuiet(bool value) { active = value; }

		internal bool inScene { get { return !destroyed && !transform.root.gameObject.prefab; } }

		internal Component CreateComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.owner = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component c = CreateComponent(componentType);
			Engine.Added(c);
			return c;
		}

		public T GetComponent<T>()
		{
			return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault();
		}

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			foreach (GameObject go in Engine.Tree(this)) if (go.activeInHierarchy) found.AddRange(go.components.Where(c => !c.destroyed).OfType<T>());
			return found.ToArray();
		}

		/// <summary>
		/// Matches the whole name exactly and returns the first active object. Unity also accepts a
		/// path with '/' separators, which this stub treats as a plain name.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Active().FirstOrDefault(g => g.name == name);
		}

		/// <summary>
		/// A tag that no object carries gives null here, as this stub keeps no list of defined
		/// tags; Unity throws when the tag is not defined in the project.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Active().FirstOrDefault(g => g.tag == tag);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Active().Where(g => g.tag == tag).ToArray();
		}

		static IEnumerable<GameObject> Active()
		{
			return Engine.SceneObjects().Where(g => g.activeInHierarchy);
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			Deliver(new[] { this }, methodName, value, options);
		}

		public void BroadcastMessage(string methodName) { BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver); }

		public void BroadcastMessage(string methodName, object value, SendMessageOptions options)
		{
			Deliver(Engine.Tree(this), methodName, value, options);
		}

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			var chain = new List<GameObject>();
			for (Transform t = transform; t != null; t = t.parent) chain.Add(t.gameObject);
			Deliver(chain, methodName, value, options);
		}

		static void Deliver(IEnumerable<GameObject> targets, string methodName, object value, SendMessageOptions options)
		{
			bool received = false;
			foreach (GameObject go in targets.Where(g => g.activeInHierarchy).ToArray())
			{
				foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
				{
					if (mb.destroyed) continue;
					MethodInfo m = MonoBehaviour.FindMethod(mb.GetType(), methodName);
					if (m == null) continue;
					received = true;
					ParameterInfo[] ps = m.GetParameters();
					object[] args = ps.Length == 0 ? null : new[] { Convert(value, ps[0].ParameterType) };
					MonoBehaviour.Run(m, mb, args);
				}
			}
			if (!received && options == SendMessageOptions.RequireReceiver)
			{
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
			}
		}

		static object Convert(object value, Type type)
		{
			if (value == null || type.IsInstanceOfType(value)) return value;
			return System.Convert.ChangeType(value, type);
		}
	}
}
