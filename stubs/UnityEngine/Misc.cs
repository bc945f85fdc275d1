// Stand-in for the Unity engine: clock, device and settings statics, scenes, resources, rendering stand-ins, attributes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	static class Settings
	{
		internal static void Reset()
		{
			PlayerPrefs.DeleteAll();
			Debug.lines.Clear(); Gizmos.lines.Clear(); Gizmos.color = Color.white;
			Random.InitState(0);
			Time.fixedDeltaTime = 0.02f;
			Screen.width = 1920; Screen.height = 1080; Screen.fullScreen = false;
			SystemInfo.graphicsDeviceType = Rendering.GraphicsDeviceType.Null;
			SystemInfo.processorCount = Environment.ProcessorCount;
			SystemInfo.systemMemorySize = (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
			SystemInfo.graphicsMemorySize = 0;
			SystemInfo.processorFrequency = CpuMHz();
			Input.mousePosition = Vector3.zero;
			Array.Clear(Input.mouseButtons); Array.Clear(Input.mouseButtonsUp); Input.axes.Clear();
			QualitySettings.level = 0;
			Application.targetFrameRate = -1;
		}
		static int CpuMHz()
		{
			try
			{
				var l = File.ReadLines("/proc/cpuinfo").FirstOrDefault(s => s.StartsWith("cpu MHz"));
				return l == null ? 0 : (int)double.Parse(l.Split(':')[1], System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (IOException) { return 0; }
		}
	}

	public static class Time
	{
		public static float deltaTime => Host.FrameTime;
		public static float time => (float)Host.clock;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug
	{
		public static readonly List<(Vector3 start, Vector3 end)> lines = new List<(Vector3, Vector3)>();
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogException(Exception exception) => Console.Error.WriteLine(exception);
		public static void DrawLine(Vector3 start, Vector3 end) => lines.Add((start, end));
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		public static readonly List<(string shape, Vector3 a, Vector3 b, float radius, Color color)> lines = new List<(string, Vector3, Vector3, float, Color)>();
		public static void DrawLine(Vector3 from, Vector3 to) => lines.Add(("line", from, to, 0, color));
		public static void DrawSphere(Vector3 center, float radius) => lines.Add(("sphere", center, center, radius, color));
	}

	/// <summary>
	/// Values live in memory only and are cleared by Host.Reset. Unity keeps them on disk between
	/// runs.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
		public static void SetInt(string key, int value) => values[key] = value;
		public static string GetString(string key, string defaultValue = "") => values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
		public static void SetString(string key, string value) => values[key] = value;
		public static void DeleteAll() => values.Clear();
	}

	public static class Resources
	{
		public static Object Load(string path) => Host.prefabs.TryGetValue(path, out var g) ? g : null;
	}

	public static class Screen
	{
		public static int width = 1920, height = 1080;
		public static bool fullScreen;
		/// <summary>
		/// The new size applies at once. Unity applies it when the current frame ends.
		/// </summary>
		public static void SetResolution(int width, int height, bool fullscreen, int preferredRefreshRate)
		{
			Screen.width = width; Screen.height = height; fullScreen = fullscreen;
		}
	}

	public static class SystemInfo
	{
		public static Rendering.GraphicsDeviceType graphicsDeviceType;
		public static int processorCount, systemMemorySize, graphicsMemorySize, processorFrequency;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// Held buttons and buttons released this frame (cleared at the end of each frame), set by the host.
		public static readonly bool[] mouseButtons = new bool[3], mouseButtonsUp = new bool[3];
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static bool GetMouseButton(int button) => mouseButtons[button];
		public static bool GetMouseButtonUp(int button) => mouseButtonsUp[button];
		public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
		internal static void EndFrame() => Array.Clear(mouseButtonsUp);
	}

	public static class QualitySettings
	{
		internal static int level;
		public static void SetQualityLevel(int index) => level = index;
		public static int GetQualityLevel() => level;
	}

	public static class Application
	{
		public static int targetFrameRate = -1;
		/// <summary>
		/// Only sets a flag for the host to read. Unity closes the running player.
		/// </summary>
		public static void Quit() => Host.QuitCalled = true;
		public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
	}

	public class Material : Object
	{
		public Material(string name) { this.name = name; }
	}

	public class Texture : Object { }

	public class Sprite : Object
	{
		public Bounds bounds;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = new Material[1];
		readonly HashSet<Material> kopyalar = new HashSet<Material>();
		// As Unity's: reading materials first gives this renderer its own copies ("NAME (Instance)"), which
		// then stand in its slots; sharedMaterials reads the slots as they are.
		public Material[] materials
		{
			get
			{
				for (int i = 0; i < mats.Length; i++)
					if (mats[i] is not null && !kopyalar.Contains(mats[i])) kopyalar.Add(mats[i] = new Material(mats[i].name + " (Instance)"));
				return (Material[])mats.Clone();
			}
			set => sharedMaterials = value;
		}
		public Material[] sharedMaterials { get => (Material[])mats.Clone(); set => mats = (Material[])value.Clone(); }
		public Material material
		{
			// Returns the slot as it is, with no copy. Unity's material getter, like materials,
			// first gives the renderer its own copy.
			get => mats.Length > 0 ? mats[0] : null;
			set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; }
		}
	}

	public class MeshRenderer : Renderer { }

	public class SkinnedMeshRenderer : Renderer
	{
		readonly Dictionary<int, float> weights = new Dictionary<int, float>();
		public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
		public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out var v) ? v : 0;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
		public void SetBool(string name, bool value) => bools[name] = value;
		public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
	}

	public class AudioSource : Behaviour { }

	public enum DepthTextureMode { None, Depth }

	public class Camera : Behaviour
	{
		public DepthTextureMode depthTextureMode;
		public float fieldOfView = 60;
		public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera");
		float Tan => MathF.Tan(fieldOfView * MathF.PI / 360);
		float Aspect => Screen.width / (float)Screen.height;
		// Screen pixels and a distance along the view to a world point, by a plain perspective projection.
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float x = (2 * p.x / Screen.width - 1) * Tan * Aspect * p.z, y = (2 * p.y / Screen.height - 1) * Tan * p.z;
			return transform.position + transform.rotation * new Vector3(x, y, p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * Tan * Aspect) + 1) / 2 * Screen.width, (l.y / (l.z * Tan) + 1) / 2 * Screen.height, l.z);
		}
	}

	public class Canvas : Behaviour { }

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1;
		public bool blocksRaycasts = true;
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) { } }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
	public class RequireComponent : Attribute
	{
		internal Type type;
		public RequireComponent(Type requiredComponent) { type = requiredComponent; }
	}
}

namespace UnityEngine.Rendering
{
	public enum GraphicsDeviceType { Null = 4, OpenGLES2 = 8, OpenGLES3 = 11 }
}

namespace UnityEngine.AI
{
	public class NavMeshAgent : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// One scene at a time: loading ends the objects of the old one.
		public static void LoadScene(int sceneBuildIndex)
		{
			Host.LoadedScene = sceneBuildIndex;
			foreach (var g in Host.scene.Where(g => g.transform.p is null).ToList()) Object.Destroy(g);
		}
		/// <summary>
		/// Returns nothing and works at once, even on the only loaded scene. Unity returns an
		/// AsyncOperation and refuses to unload the last loaded scene.
		/// </summary>
		public static void UnloadSceneAsync(int sceneBuildIndex)
		{
			if (sceneBuildIndex == Host.LoadedScene) LoadScene(-1);
		}
	}
}
