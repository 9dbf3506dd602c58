// Stand-in for the game engine's components and assets: camera, sound, animation, renderers,
// colliders, web loads, the Android bridge, navigation, and the engine's own UI and video
// components. Plain: no rendering, physics or playback, only the values the scripts set and read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;

		/// <summary>A pinhole projection from the camera's transform, fieldOfView (vertical) and the
		/// screen size; z is the depth in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float focal = Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2f);
			float depth = Math.Abs(p.z) < 1e-5f ? 1e-5f : p.z;
			return new Vector3(Screen.width / 2f + p.x / depth * focal, Screen.height / 2f + p.y / depth * focal, p.z);
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public float volume = 1f;
		/// <summary>Host: how often Play ran and the last clip played once.</summary>
		public int plays;
		public AudioClip lastOneShot;

		public void Play() { plays++; }

		public void PlayOneShot(AudioClip clip) { lastOneShot = clip; }
	}

	public struct AnimatorStateInfo
	{
		public AnimatorStateInfo(int nameHash, float normalizedTime) { this.nameHash = nameHash; this.normalizedTime = normalizedTime; }

		public int nameHash { get; }
		public float normalizedTime { get; }
	}

	public class Animator : Behaviour
	{
		[NonSerialized]
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		[NonSerialized]
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		/// <summary>Host: the state the animation is in (animation events are the host's to send).</summary>
		public AnimatorStateInfo state;

		public void SetBool(string name, bool value) { bools[name] = value; }

		public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }

		public void SetFloat(string name, float value) { floats[name] = value; }

		public float GetFloat(string name) { return floats.TryGetValue(name, out float v) ? v : 0f; }

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				return h;
			}
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		internal byte[] data = new byte[0];

		public Texture2D(int width, int height) { }

		public byte[] EncodeToPNG() { return data; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		Material mMaterial;
		public bool enabled { get; set; } = true;
		public Material material { get { return mMaterial ?? (mMaterial = new Material()); } set { mMaterial = value; } }
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer { }

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider { }

	public struct LayerMask
	{
		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public static class Physics
	{
		/// <summary>The stand-in has no colliders: nothing blocks a line.</summary>
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask) { return false; }
	}

	/// <summary>A download, done when made: file:// URLs and paths from disk, the rest over HTTP.</summary>
	public class WWW
	{
		public string error { get; }
		public byte[] bytes { get; } = new byte[0];
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			try
			{
				if (url.StartsWith("http://") || url.StartsWith("https://"))
				{
					using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
					{
						bytes = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
					}
				}
				else
				{
					string path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
					while (path.StartsWith("//")) path = path.Substring(1);
					bytes = File.ReadAllBytes(path);
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}

		public Texture2D texture { get { return new Texture2D(0, 0) { data = bytes }; } }
	}

	public class AndroidJavaObject
	{
		/// <summary>Only the package name is answered: the app's identifier.</summary>
		public T Call<T>(string methodName, params object[] args)
		{
			return methodName == "getPackageName" ? (T)(object)Application.identifier : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() { return new T(); }
	}
}

namespace UnityEngine.AI
{
	/// <summary>Moves its object straight at speed per second towards the destination until within
	/// stoppingDistance: no mesh, no obstacles.</summary>
	public class NavMeshAgent : Behaviour
	{
		public float speed = 3.5f;
		public float stoppingDistance;
		Vector3 destination;
		bool hasPath, stopped;

		public bool SetDestination(Vector3 target)
		{
			destination = target;
			hasPath = true;
			return true;
		}

		public void Stop() { stopped = true; }

		public void Resume() { stopped = false; }

		public void ResetPath() { hasPath = false; }

		public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0f; } }

		bool moving { get { return hasPath && !stopped && remainingDistance > stoppingDistance; } }

		public Vector3 desiredVelocity { get { return moving ? (destination - transform.position).normalized * speed : Vector3.zero; } }

		internal override void Tick()
		{
			if (!moving) return;
			float step = Math.Min(speed * Time.deltaTime, remainingDistance - stoppingDistance);
			transform.position = transform.position + (destination - transform.position).normalized * step;
		}
	}
}

namespace UnityEngine.UI
{
	public class RawImage : MonoBehaviour
	{
		public Texture texture;
	}

	public class Text : MonoBehaviour
	{
		public string text = "";
	}

	public class Button : MonoBehaviour
	{
		public class ButtonClickedEvent
		{
			readonly List<Action> listeners = new List<Action>();

			public void AddListener(Action call) { listeners.Add(call); }

			public void Invoke() { foreach (Action a in listeners.ToArray()) a(); }
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine.Video
{
	public class VideoPlayer : Behaviour
	{
		public string url;
	}
}
