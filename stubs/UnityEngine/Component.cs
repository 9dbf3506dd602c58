// Stand-in for the game engine's Component, Behaviour and MonoBehaviour: the scripts' base classes,
// with the engine's calls into them (Awake, Start, Update, LateUpdate, messages), Invoke and
// coroutines.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get { return owner; } }

		public Transform transform { get { return owner.transform; } }

		public override string name { get { return owner.name; } set { owner.name = value; } }

		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }

		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }

		public void SendMessage(string methodName) { owner.SendMessage(methodName); }

		public void SendMessage(string methodName, object value) { owner.SendMessage(methodName, value); }

		public void SendMessageUpwards(string methodName, object value, SendMessageOptions options)
		{
			owner.SendMessageUpwards(methodName, value, options);
		}

		public void BroadcastMessage(string methodName) { owner.BroadcastMessage(methodName); }

		internal virtual void Wake() { }

		internal virtual void Begin() { }

		internal virtual void Tick() { }

		internal virtual void LateTick() { }
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1) { found = m; break; }
				}
			}
			return methods[(type, name)] = found;
		}

		internal void Call(string name)
		{
			MethodInfo m = FindMethod(GetType(), name);
			if (m != null) Run(m, this, m.GetParameters().Length == 0 ? null : new object[] { null });
		}

		/// <summary>
		/// Rethrows the script's own exception to the caller, whereas Unity logs an exception
		/// thrown in a script callback and carries on.
		/// </summary>
		internal static void Run(MethodInfo m, object target, object[] args)
		{
			try
			{
				m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		internal override void Wake() { Call("Awake"); }

		internal override void Begin() { Call("Start"); }

		internal override void Tick() { Call("Update"); }

		internal override void LateTick() { Call("LateUpdate"); }

		public void Invoke(string methodName, float time)
		{
			Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, time = Time.time + time });
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var r = new Engine.Routine { owner = this, body = routine };
			if (r.Step()) Engine.routines.Add(r);
			return new Coroutine();
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}
	}
}
