// Stand-in for the Unity engine: only the members that the game's scripts, the start and the tests call.
// Nothing is drawn. The scene is the objects made in code; their scripts get Unity's calls by reflection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Takes only a GameObject, so a component throws InvalidCastException here, while Unity
		/// clones the component's object and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original;
			GameObject copy = source.Copy();
			copy.activeSelf = false;
			copy.SetActive(source.activeSelf);
			return copy;
		}

		/// <summary>
		/// Hides and unparents at once and calls no OnDestroy; the object still compares unequal to
		/// null and a component throws on the cast, unlike Unity, which destroys at frame end,
		/// accepts components and makes destroyed objects equal null.
		/// </summary>
		public static void Destroy(Object obj)
		{
			GameObject go = (GameObject)obj;
			go.SetActive(false);
			go.transform.parent = null;
			GameObject.roots.Remove(go);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		internal bool awoken, started;

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		internal Component CopyTo(GameObject go)
		{
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = go;
			copy.awoken = copy.started = false;
			return copy;
		}

		internal void Call(string method, object arg = null)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { arg });
		}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Turning this off here stops no calls and runs no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>
		/// Runs the whole coroutine at once, stepping into nested IEnumerators and ignoring every
		/// other yielded value, where Unity spreads it over frames.
		/// </summary>
		public void StartCoroutine(IEnumerator routine)
		{
			while (routine.MoveNext())
				if (routine.Current is IEnumerator inner)
					StartCoroutine(inner);
		}

		// Each coroutine has run through at its start, so none is left here to stop.
		public void StopAllCoroutines() { }
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		private Transform _parent;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				if (_parent != null) _parent.children.Remove(this); else GameObject.roots.Remove(gameObject);
				_parent = value;
				if (value != null) value.children.Add(this); else GameObject.roots.Add(gameObject);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild(int index) => children[index];
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> roots = new List<GameObject>();
		private readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; internal set; } = true;
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public Transform transform => (Transform)components[0];

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			roots.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public T[] GetComponentsInChildren<T>() => Subtree().SelectMany(go => go.components.OfType<T>()).ToArray();
		public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

		private IEnumerable<GameObject> Subtree() => new[] { this }.Concat(transform.children.SelectMany(child => child.gameObject.Subtree()));

		// Unity's calls: OnDisable for what stops being active; for what starts, Awake (once) and OnEnable, then Start (once).
		public void SetActive(bool value)
		{
			List<GameObject> before = Subtree().Where(go => go.activeInHierarchy).ToList();
			activeSelf = value;
			List<GameObject> after = Subtree().Where(go => go.activeInHierarchy).ToList();
			foreach (Component c in before.Except(after).SelectMany(go => go.components).ToList())
				c.Call("OnDisable");
			List<Component> enabled = after.Except(before).SelectMany(go => go.components).ToList();
			foreach (Component c in enabled)
			{
				if (!c.awoken) { c.awoken = true; c.Call("Awake"); }
				c.Call("OnEnable");
			}
			// Start runs inside SetActive here, right after OnEnable, while Unity delays it until
			// just before the component's first Update.
			foreach (Component c in enabled.Where(c => !c.started))
			{
				c.started = true;
				c.Call("Start");
			}
		}

		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component c in components.ToList())
				c.Call(methodName, value);
		}

		internal GameObject Copy()
		{
			GameObject copy = new GameObject(name) { activeSelf = activeSelf };
			foreach (Component c in components.Skip(1))
				copy.components.Add(c.CopyTo(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy().transform.parent = copy.transform;
			return copy;
		}

		// A name, or a path of names from a root ("/UI Root/Camera"); active objects only.
		public static GameObject Find(string name)
		{
			string[] parts = name.Trim('/').Split('/');
			IEnumerable<GameObject> found = (name.Contains('/') ? roots : roots.SelectMany(go => go.Subtree())).Where(go => go.name == parts[0]);
			foreach (string part in parts.Skip(1))
				found = found.SelectMany(go => go.transform.children).Select(t => t.gameObject).Where(go => go.name == part);
			return found.FirstOrDefault(go => go.activeInHierarchy);
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class RequireComponent : Attribute
	{
		/// <summary>
		/// Does nothing here; Unity adds the required component when the script is added.
		/// </summary>
		public RequireComponent(Type type) { }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		private static readonly Stopwatch clock = Stopwatch.StartNew();
		public static float realtimeSinceStartup => (float)clock.Elapsed.TotalSeconds;
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		private static string _persistentDataPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "/unity3d";

		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(_persistentDataPath); return _persistentDataPath; }
			// Unity's persistentDataPath is read-only; setting it here also makes PlayerPrefs
			// switch to that folder's file.
			set { _persistentDataPath = value; }
		}

		public static string streamingAssetsPath = Path.Combine(Directory.GetCurrentDirectory(), "Assets", "StreamingAssets");
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);
	}

	public class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();

		public void AddField(string fieldName, string value) => fields[fieldName] = value;
	}

	// The request is done here at once: HTTP through HttpClient (which follows http_proxy), else a file.
	public class WWW
	{
		public bool isDone => true;
		public byte[] bytes { get; } = new byte[0];
		public string error { get; }
		public string text => Encoding.UTF8.GetString(bytes);
		public Texture2D texture => new Texture2D { bytes = bytes };

		public WWW(string url) : this(url, null) { }

		public WWW(string url, WWWForm form)
		{
			try
			{
				if (!url.StartsWith("http://") && !url.StartsWith("https://"))
				{
					bytes = File.ReadAllBytes(url.StartsWith("file://") ? new Uri(url).LocalPath : url);
					return;
				}
				using HttpClient client = new HttpClient();
				HttpResponseMessage response = (form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields))).Result;
				bytes = response.Content.ReadAsByteArrayAsync().Result;
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}
	}

	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public byte[] bytes;
	}

	// Kept in a file in persistentDataPath, read again when that path changes.
	public static class PlayerPrefs
	{
		private static string file;
		private static Dictionary<string, string> prefs;

		private static Dictionary<string, string> Prefs
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (path != file)
				{
					file = path;
					prefs = File.Exists(path) ? File.ReadAllLines(path).Select(line => line.Split('\t', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
				}
				return prefs;
			}
		}

		public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue;
		public static void SetInt(string key, int value) => Prefs[key] = value.ToString();
		public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out string value) ? value : defaultValue;
		public static void SetString(string key, string value) => Prefs[key] = value;

		public static void Save()
		{
			Dictionary<string, string> saved = Prefs;
			File.WriteAllLines(file, saved.Select(p => p.Key + "\t" + p.Value));
		}
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) => Debug.Log("PlayOneShot: " + clip.name);
	}
}
