// Plain stand-in for the Unity engine: the members the game's scripts call, and the engine's own
// part, the frame loop that calls the scripts. What a player would see or hear prints one line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The engine's frame loop over the objects of the current scene.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 0.1f;
		static List<GameObject> objects = new List<GameObject>();
		internal static bool building;

		/// <summary>
		/// As in Unity, the screen may not be read while a behaviour is built, from its constructor
		/// or a field initializer.
		/// </summary>
		internal static void RefuseWhileBuilding(string member)
		{
			if (building)
			{
				throw new InvalidOperationException("get_" + member + " is not allowed to be called from a MonoBehaviour constructor (or instance field initializer)");
			}
		}

		internal static void Add(GameObject gameObject)
		{
			objects.Add(gameObject);
		}

		/// <summary>
		/// Unloads the current scene: its running behaviours get OnDisable, as when Unity unloads it.
		/// </summary>
		public static void NewScene()
		{
			foreach (MonoBehaviour behaviour in Running())
			{
				Call(behaviour, "OnDisable");
			}
			objects.Clear();
			Camera.main = null;
		}

		/// <summary>
		/// Moves time on by one step; then Start once for each running behaviour not yet started,
		/// then Update, then OnGUI. A behaviour switched off during the frame is skipped from then on.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			Time.time = Time.frameCount * FrameTime;
			List<MonoBehaviour> running = Running();
			foreach (MonoBehaviour behaviour in running)
			{
				if (!behaviour.started && behaviour.Runs)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (string method in new[] { "Update", "OnGUI" })
			{
				foreach (MonoBehaviour behaviour in running)
				{
					if (behaviour.Runs)
					{
						Call(behaviour, method);
					}
				}
			}
		}

		static List<MonoBehaviour> Running()
		{
			List<MonoBehaviour> running = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects)
			{
				foreach (Component component in gameObject.components)
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (behaviour != null && behaviour.Runs)
					{
						running.Add(behaviour);
					}
				}
			}
			return running;
		}

		/// <summary>
		/// Calls the named method if the behaviour has one, private ones too; an exception is printed
		/// and the frame goes on, as Unity logs it.
		/// </summary>
		internal static void Call(Component behaviour, string name)
		{
			MethodInfo method = behaviour.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
			try
			{
				if (method != null)
				{
					method.Invoke(behaviour, null);
				}
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + " in " + behaviour.GetType().Name + "." + name);
			}
		}
	}

	public class GameObject
	{
		public string name;
		public GameObject parent;
		internal List<Component> components = new List<Component>();
		bool active = true;

		public GameObject(string name, GameObject parent = null)
		{
			this.name = name;
			this.parent = parent;
			Engine.Add(this);
		}

		public bool activeInHierarchy
		{
			get { return active && (parent == null || parent.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		/// <summary>
		/// Adds a component; a behaviour added to an active object gets OnEnable at once. One whose
		/// construction fails is printed and not added.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component;
			Engine.building = true;
			try
			{
				component = new T();
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(e.InnerException.GetType().Name + " building " + typeof(T).Name + ": " + e.InnerException.Message);
				return null;
			}
			finally
			{
				Engine.building = false;
			}
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour && activeInHierarchy)
			{
				Engine.Call(component, "OnEnable");
			}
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
	}

	public class Component
	{
		public GameObject gameObject;

		public T GetComponent<T>() where T : Component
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
		internal bool started;

		internal bool Runs
		{
			get { return enabled && gameObject.activeInHierarchy; }
		}
	}

	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type)
		{
		}
	}

	/// <summary>
	/// A button image; the start sets the screen rectangle it covers.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Rect screenRect;

		/// <summary>
		/// Whether the point lies in the texture's rectangle, whatever enabled says.
		/// </summary>
		public bool HitTest(Vector2 screenPosition)
		{
			return screenRect.Contains(screenPosition);
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1f;
	}

	public class SpriteRenderer : Behaviour
	{
	}

	public class Animator : Behaviour
	{
		Dictionary<string, bool> bools = new Dictionary<string, bool>();

		/// <summary>
		/// Prints a line when the bool changes value.
		/// </summary>
		public void SetBool(string name, bool value)
		{
			bool old;
			bools.TryGetValue(name, out old);
			if (old != value)
			{
				Console.WriteLine(gameObject.name + " animator " + name + " " + (value ? "true" : "false"));
			}
			bools[name] = value;
		}
	}

	public class AudioSource : Behaviour
	{
		public bool mute;

		public void Play()
		{
			Console.WriteLine("sound " + gameObject.name + (mute ? " (muted)" : ""));
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main;
		Color background = new Color(0f, 0f, 0f);

		/// <summary>
		/// Prints a line when the colour changes.
		/// </summary>
		public Color backgroundColor
		{
			get { return background; }
			set
			{
				if (!value.Equals(background))
				{
					Console.WriteLine("camera " + value);
				}
				background = value;
			}
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;

		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}

		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color blue { get { return new Color(0f, 0f, 1f); } }
		public static Color yellow { get { return new Color(1f, 1f, 0f); } }
		public static Color green { get { return new Color(0f, 1f, 0f); } }

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "RGB({0}, {1}, {2})", r, g, b);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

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
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}
	}

	public static class Time
	{
		public static float time;
		public static int frameCount;
	}

	public enum TouchPhase
	{
		Began,
		Ended
	}

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>
	/// The touches of the current frame, which the start sets.
	/// </summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount
		{
			get { return touches.Length; }
		}

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}
	}

	public enum ScreenOrientation
	{
		Unknown,
		Portrait,
		LandscapeLeft
	}

	public static class Screen
	{
		static int screenWidth = 1080;
		static int screenHeight = 1920;
		public static ScreenOrientation orientation = ScreenOrientation.Portrait;

		public static int width
		{
			get { Engine.RefuseWhileBuilding("width"); return screenWidth; }
			set { screenWidth = value; }
		}

		public static int height
		{
			get { Engine.RefuseWhileBuilding("height"); return screenHeight; }
			set { screenHeight = value; }
		}
	}

	public enum TextAnchor
	{
		MiddleCenter
	}

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public static class GUI
	{
		public static bool enabled = true;
	}

	public static class Application
	{
		static HashSet<int> levels = new HashSet<int>();

		public static void OpenURL(string url)
		{
			Console.WriteLine("page opened " + url);
		}

		/// <summary>
		/// Records the level and loads nothing; a line is printed once per level.
		/// </summary>
		public static void LoadLevel(int index)
		{
			if (levels.Add(index))
			{
				Console.WriteLine("level " + index + " asked for");
			}
		}
	}
}
