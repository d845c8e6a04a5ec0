// Stand-in for the Unity engine: only the members that the scripts in src/ call, plus Engine, which
// runs the frames as the engine would. It draws nothing: GUI keeps what was drawn as text, and art
// (animations, materials) is a blank placeholder that keeps only its state.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + z + ")";
		}
	}

	public struct Color
	{
		public float a;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + width + ", " + height + ")";
		}
	}

	public enum KeyCode { None, P, Escape }

	public class GameObject
	{
		public string name;
		public Transform transform = new Transform();
		public List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Calls Awake, then OnEnable, at once.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			Engine.Call(component, "Awake");
			Engine.Call(component, "OnEnable");
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T)
				{
					return (T)component;
				}
			}
			return null;
		}

		/// <summary>
		/// Calls the named method, even a private one, on every component.
		/// </summary>
		public void SendMessage(string methodName)
		{
			foreach (Component component in components.ToArray())
			{
				Engine.Call(component, methodName);
			}
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject gameObject in Engine.objects)
			{
				if (gameObject.name == name)
				{
					return gameObject;
				}
			}
			return null;
		}

		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy(GameObject gameObject)
		{
			Engine.doomed.Add(gameObject);
		}

		public static void DontDestroyOnLoad(GameObject gameObject)
		{
			gameObject.kept = true;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		internal bool started;

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class MonoBehaviour : Component
	{
		public Renderer renderer
		{
			get { return gameObject.GetComponent<Renderer>(); }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}

		public void Invoke(string methodName, float time)
		{
			InvokeRepeating(methodName, time, 0);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.Pending pending = new Engine.Pending();
			pending.target = this;
			pending.method = methodName;
			pending.at = Time.time + time;
			pending.repeat = repeatRate;
			Engine.pending.Add(pending);
		}
	}

	public class Material
	{
		public Color color;
		public Vector2 mainTextureOffset;

		public void SetTextureOffset(string propertyName, Vector2 offset)
		{
			mainTextureOffset = offset;
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Animation : Component
	{
		public string playing;

		public void Play(string animation)
		{
			playing = animation;
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	/// <summary>
	/// No navmesh: each frame it moves its object straight toward the destination.
	/// </summary>
	public class NavMeshAgent : Component
	{
		public float speed;
		public Vector3 destination;

		public void SetDestination(Vector3 target)
		{
			destination = target;
		}

		public void Warp(Vector3 newPosition)
		{
			transform.position = newPosition;
		}

		void Update()
		{
			Vector3 from = transform.position;
			float dx = destination.x - from.x;
			float dy = destination.y - from.y;
			float dz = destination.z - from.z;
			float distance = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
			float step = speed * Time.deltaTime;
			if (distance <= step)
			{
				transform.position = destination;
			}
			else
			{
				transform.position = new Vector3(from.x + dx * step / distance, from.y + dy * step / distance, from.z + dz * step / distance);
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName
		{
			get { return Engine.scenes[Engine.level]; }
		}

		public static void LoadLevel(int index)
		{
			Engine.next = index;
		}

		public static void LoadLevel(string name)
		{
			Engine.next = Array.IndexOf(Engine.scenes, name);
		}

		public static void Quit()
		{
			Engine.quit = true;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
		public static bool lockCursor;
	}

	/// <summary>
	/// Keeps each label and button drawn in the frame; a button is true in the frame of a click
	/// inside it.
	/// </summary>
	public static class GUI
	{
		public static List<string> drawn = new List<string>();

		public static void Label(Rect position, string text)
		{
			drawn.Add("label " + text + " " + position);
		}

		public static bool Button(Rect position, string text)
		{
			drawn.Add("button " + text + " " + position);
			return Input.clicked && position.Contains(Input.mouse);
		}
	}

	/// <summary>
	/// The key pressed and the click made, each for one frame.
	/// </summary>
	public static class Input
	{
		public static KeyCode key;
		public static bool clicked;
		public static Vector2 mouse;

		public static bool GetKeyDown(KeyCode keyCode)
		{
			return key == keyCode;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Mathf
	{
		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>
		/// Leaves out max.
		/// </summary>
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float time;
		public static float deltaTime;
	}

	/// <summary>
	/// The engine's loop: the start registers the scene list and the code that makes a scene's
	/// objects, boots a scene and runs the frames.
	/// </summary>
	public static class Engine
	{
		public class Pending
		{
			public MonoBehaviour target;
			public string method;
			public float at;
			public float repeat;
		}

		public static string[] scenes;
		public static Action<int> build;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<GameObject> doomed = new List<GameObject>();
		public static List<Pending> pending = new List<Pending>();
		public static int level;
		public static int next = -1;
		public static bool quit;

		/// <summary>
		/// Starts the game in a scene, as a new run would.
		/// </summary>
		public static void Boot(int scene)
		{
			quit = false;
			Time.timeScale = 1;
			next = scene;
			EndOfFrame();
		}

		/// <summary>
		/// One frame of 1/60 s: Start where not yet run, Update, the calls due, OnGUI; then the
		/// level load and the destroys.
		/// </summary>
		public static void Frame()
		{
			Time.deltaTime = Time.timeScale / 60f;
			Time.time += Time.deltaTime;
			foreach (GameObject gameObject in objects.ToArray())
			{
				foreach (Component component in gameObject.components.ToArray())
				{
					if (!component.started)
					{
						component.started = true;
						Call(component, "Start");
					}
					Call(component, "Update");
				}
			}
			foreach (Pending call in pending.ToArray())
			{
				if (Time.time >= call.at)
				{
					if (call.repeat > 0)
					{
						call.at += call.repeat;
					}
					else
					{
						pending.Remove(call);
					}
					Call(call.target, call.method);
				}
			}
			GUI.drawn.Clear();
			foreach (GameObject gameObject in objects.ToArray())
			{
				gameObject.SendMessage("OnGUI");
			}
			Input.key = KeyCode.None;
			Input.clicked = false;
			EndOfFrame();
		}

		/// <summary>
		/// Runs the frames of some seconds of real time, or fewer if the game quits.
		/// </summary>
		public static void Run(float seconds)
		{
			for (int frame = 0; frame < seconds * 60 && !quit; frame++)
			{
				Frame();
			}
		}

		internal static void Call(object target, string methodName)
		{
			MethodInfo method = target.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
			{
				method.Invoke(target, null);
			}
		}

		/// <summary>
		/// Loads the level asked for, then destroys what was destroyed in the frame or by the new
		/// scene's Awake.
		/// </summary>
		static void EndOfFrame()
		{
			if (next >= 0)
			{
				foreach (GameObject gameObject in objects.ToArray())
				{
					if (!gameObject.kept)
					{
						Remove(gameObject);
					}
				}
				level = next;
				next = -1;
				build(level);
			}
			foreach (GameObject gameObject in doomed)
			{
				Remove(gameObject);
			}
			doomed.Clear();
		}

		static void Remove(GameObject gameObject)
		{
			if (objects.Remove(gameObject))
			{
				gameObject.SendMessage("OnDisable");
				pending.RemoveAll(delegate(Pending call) { return call.target.gameObject == gameObject; });
			}
		}
	}
}
