// Stand-in for the Unity engine, which does not run here: only the members that the game's scripts call,
// and the host's part (Host: player loop, key presses, the scene's serialized references).
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		bool destroyed;

		public static implicit operator bool(Object o) => o != null && !o.destroyed;

		/// <summary>
		/// This only flags the object and detaches a component. Unity delays destruction to the end
		/// of the frame, and a destroyed GameObject here stays in the scene with its components.
		/// </summary>
		public static void Destroy(Object o)
		{
			o.destroyed = true;
			(o as Component)?.gameObject.components.Remove((Component)o);
		}

		public static T[] FindObjectsOfType<T>() => GameObject.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

		public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeInHierarchy { get; private set; } = true;

		public GameObject()
		{
			scene.Add(this);
		}

		public void SetActive(bool value)
		{
			if (activeInHierarchy == value)
				return;
			activeInHierarchy = value;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
				behaviour.Call(value ? "OnEnable" : "OnDisable");
		}

		/// <summary>
		/// Awake runs here even on an inactive object, whereas Unity waits until that object is
		/// first activated.
		/// </summary>
		public Component AddComponent(Type type)
		{
			Component component = (Component)Activator.CreateInstance(type);
			component.gameObject = this;
			components.Add(component);
			(component as MonoBehaviour)?.Call("Awake");
			if (activeInHierarchy)
				(component as MonoBehaviour)?.Call("OnEnable");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		public void Invoke(string method, float seconds) => Host.invokes.Add((Host.time + seconds, this, method));

		public void StartCoroutine(IEnumerator routine)
		{
			if (routine.MoveNext())
				Host.routines.Add(routine);
		}
	}

	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Preferences are held in memory only, so nothing outlives the process, unlike Unity,
		/// which saves them on disk.
		/// </summary>
		static Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetInt(string key, int value) => prefs[key] = value;

		public static void SetString(string key, string value) => prefs[key] = value;

		public static int GetInt(string key) => prefs.GetValueOrDefault(key) is int value ? value : 0;

		public static string GetString(string key) => prefs.GetValueOrDefault(key) as string ?? "";

		public static void DeleteAll() => prefs.Clear();
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) => Host.keys.Contains(key);
	}

	public static class Application
	{
		public static void Quit() => Console.WriteLine("Application.Quit");

		public static void OpenURL(string url) => Console.WriteLine("Application.OpenURL " + url);
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static float value => (float)random.NextDouble();
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public struct Vector2
	{
		public Vector2(float x, float y)
		{
		}
	}

	public class Texture2D : Object
	{
		public int width, height;
	}

	public class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
	}

	public class WWW : IDisposable
	{
		public string error;
		public Texture2D texture;

		/// <summary>
		/// This loads at once in the constructor and reads only the width and height from the PNG
		/// header. Unity's WWW downloads in the background and decodes the pixels.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				byte[] png = url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : new HttpClient().GetByteArrayAsync(url).Result;
				texture = new Texture2D { width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
			}
			catch (Exception e)
			{
				error = e.GetBaseException().Message;
			}
		}

		public void Dispose()
		{
		}
	}

	// The host's part: Unity's player loop, the keyboard, and the scene's serialized references.
	public static class Host
	{
		internal static float time;
		internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
		internal static List<IEnumerator> routines = new List<IEnumerator>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();

		// A new object with the behaviour; each public or [SerializeField] Component field gets its own new object.
		public static T Create<T>() where T : MonoBehaviour
		{
			T behaviour = (T)new GameObject().AddComponent(typeof(T));
			foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
				if (typeof(Component).IsAssignableFrom(field.FieldType) && (field.IsPublic || field.IsDefined(typeof(SerializeField))))
					field.SetValue(behaviour, new GameObject().AddComponent(field.FieldType));
			return behaviour;
		}

		public static void Press(KeyCode key) => keys.Add(key);

		// Runs frames of a tenth of a second of game time.
		public static void Run(float seconds)
		{
			for (int frame = (int)Math.Round(seconds * 10); frame > 0; frame--)
			{
				time += 0.1f;
				foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>().Where(b => !b.started))
				{
					behaviour.started = true;
					behaviour.Call("Start");
				}
				foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
					behaviour.Call("Update");
				keys.Clear();
				foreach (var invoke in invokes.Where(i => i.due <= time).ToList())
				{
					invokes.Remove(invoke);
					invoke.target.Call(invoke.method);
				}
				routines.RemoveAll(routine => !routine.MoveNext());
			}
		}

		// Unloads the scene and the saved preferences.
		public static void Reset()
		{
			foreach (GameObject gameObject in GameObject.scene)
				gameObject.SetActive(false);
			GameObject.scene.Clear();
			invokes.Clear();
			routines.Clear();
			keys.Clear();
			PlayerPrefs.DeleteAll();
			time = 0;
		}
	}
}

namespace UnityEngine.UI
{
	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Text : Component
	{
		public string text;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}
