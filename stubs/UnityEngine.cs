// Stand-in for the Unity engine, which can't be had here: only the members that the menus call.
// There is no rendering, input or sound device; Engine plays the host's part and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj)
		{
			// Only GameObjects get marked destroyed, so a component of a destroyed object still
			// tests true here, while in Unity it tests false too.
			return obj != null && !obj.destroyed;
		}

		// prefabs are blank placeholders, so a copy is a new empty object
		public static Object Instantiate(Object original)
		{
			return new GameObject(original.name + "(Clone)");
		}

		// the object and its children leave the scene at the end of the frame
		public static void Destroy(Object obj)
		{
			// A component passed here fails the cast and throws, where Unity would remove just
			// that component.
			Engine.destroyQueue.Add((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public Transform transform;
		List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			active = value;
			// Deactivating sends no OnDisable here, unlike Unity.
			if (!was && activeInHierarchy)
			{
				wake();
			}
		}

		void wake()
		{
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
			{
				behaviour.wake();
			}
			foreach (Transform child in transform.children.ToArray())
			{
				if (child.gameObject.active)
				{
					child.gameObject.wake();
				}
			}
		}

		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour behaviour && activeInHierarchy)
			{
				behaviour.wake();
			}
			return component;
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.FirstOrDefault(type.IsInstanceOfType);
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			foreach (Transform child in transform.children)
			{
				if (found == null)
				{
					found = child.gameObject.GetComponentInChildren<T>();
				}
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(obj => obj.tag == tag && obj.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		bool awoken;
		bool started;

		public void Invoke(string methodName, float time)
		{
			// The delay runs on Engine's clock, which Time.timeScale does not slow, while Unity's
			// Invoke follows scaled time.
			Engine.invokes.Add((Engine.time + time, this, methodName));
		}

		internal void wake()
		{
			if (!awoken)
			{
				awoken = true;
				send("Awake");
			}
			send("OnEnable");
		}

		internal void start()
		{
			if (awoken && !started && enabled)
			{
				started = true;
				send("Start");
			}
		}

		// Unity finds its messages by name, private ones too
		internal void send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		Transform mParent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		public Transform parent
		{
			get { return mParent; }
			set
			{
				if (mParent != null)
				{
					mParent.children.Remove(this);
				}
				mParent = value;
				if (value != null)
				{
					value.children.Add(this);
				}
			}
		}

		public Transform root { get { return mParent == null ? this : mParent.root; } }

		// no rotation or scale here: the parent's position plus the local one
		public Vector3 position
		{
			get { return mParent == null ? localPosition : mParent.position + localPosition; }
			set { localPosition = mParent == null ? value : value - mParent.position; }
		}

		public IEnumerator GetEnumerator()
		{
			return children.GetEnumerator();
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		/// <summary>
		/// Prints the floats in full, where Unity's ToString rounds them to a few decimals.
		/// </summary>
		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Resources
	{
		// prefabs and art are not shipped: a load gives a blank placeholder named by the path
		public static Object Load(string path)
		{
			if (path.StartsWith("Textures/"))
			{
				return new Texture2D { name = path };
			}
			// Never null here, where Unity gives null for a path it lacks.
			GameObject prefab = new GameObject(path);
			prefab.SetActive(false);
			Engine.objects.Remove(prefab);
			return prefab;
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Object
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			// Stays playing until Stop, where Unity stops at the clip's end unless it loops.
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class Application
	{
		// no browser here
		public static void OpenURL(string url)
		{
			Console.WriteLine("OpenURL " + url);
		}
	}

	// kept in a plain text file in the working folder, a "key<tab>value" line each
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values;

		static Dictionary<string, string> load()
		{
			if (values == null)
			{
				values = new Dictionary<string, string>();
				if (File.Exists(file))
				{
					foreach (string line in File.ReadAllLines(file))
					{
						values[line.Split('\t')[0]] = line.Split('\t')[1];
					}
				}
			}
			return values;
		}

		public static int GetInt(string key, int defaultValue = 0)
		{
			return load().TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "")
		{
			return load().TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			SetString(key, "" + value);
		}

		public static void SetString(string key, string value)
		{
			load()[key] = value;
			// Writes the file on every set, where Unity writes on Save or on quitting.
			Save();
		}

		public static void DeleteAll()
		{
			load().Clear();
			Save();
		}

		public static void Save()
		{
			File.WriteAllLines(file, load().Select(pair => pair.Key + "\t" + pair.Value));
		}
	}

	// The host's part, which Unity's player loop plays in the game: the scene, the clock and the frames.
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static float time;
		public static string loadedScene;
		internal static List<GameObject> destroyQueue = new List<GameObject>();
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();

		public static void Reset()
		{
			objects.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			time = 0;
			loadedScene = null;
			Time.timeScale = 1;
		}

		// a frame now, then one each time an Invoke'd method falls due, and one at the end
		public static void RunFrames(float seconds)
		{
			float end = time + seconds;
			while (true)
			{
				frame();
				if (time >= end)
				{
					return;
				}
				time = invokes.Select(call => call.time).Append(end).Min();
			}
		}

		static void frame()
		{
			foreach (GameObject obj in objects.ToArray())
			{
				// Only Start is sent in a frame, with no Update or LateUpdate, which Unity sends
				// each frame.
				foreach (MonoBehaviour behaviour in obj.GetComponents<MonoBehaviour>())
				{
					if (obj.activeInHierarchy)
					{
						behaviour.start();
					}
				}
			}
			foreach (var call in invokes.Where(call => call.time <= time).OrderBy(call => call.time).ToList())
			{
				invokes.Remove(call);
				if (call.target.gameObject)
				{
					call.target.send(call.method);
				}
			}
			foreach (GameObject obj in destroyQueue)
			{
				obj.transform.parent = null;
				remove(obj);
			}
			destroyQueue.Clear();
		}

		static void remove(GameObject obj)
		{
			// Neither OnDisable nor OnDestroy is sent here, which Unity would send.
			obj.destroyed = true;
			objects.Remove(obj);
			foreach (Transform child in obj.transform)
			{
				remove(child.gameObject);
			}
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// scenes are not shipped: a load prints and records the scene's name
		public static void LoadScene(string sceneName)
		{
			Debug.Log("LoadScene " + sceneName);
			// The current objects stay, where Unity's single-mode load destroys them.
			Engine.loadedScene = sceneName;
		}
	}
}

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		// no analytics server here
		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Debug.Log("Analytics " + customEventName + " " + string.Join(", ", eventData));
		}
	}
}

namespace UnityEngine.Serialization
{
}
