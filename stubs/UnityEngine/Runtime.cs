// Stand-in for the Unity engine, not the engine: Application, Debug, Input, Screen, GUI, Mathf and the small value
// types the scripts use, and plain stand-ins of the phone's devices (Animator, AndroidJavaObject).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

	public enum LogType { Error, Assert, Warning, Log, Exception }

	public enum KeyCode { None, Escape, Home }

	public static class Application
	{
		/// <summary>The folder of the setting EVENTSAPP_DATA.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("EVENTSAPP_DATA") ?? Path.Combine(Path.GetTempPath(), "eventsapp", "data");
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/'); } }
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static bool isEditor { get { return false; } }

		/// <summary>The phone's browser is a device: the URL is logged and kept.</summary>
		public static string lastOpenedURL;

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
			Debug.Log("OpenURL: " + url);
		}
	}

	public interface ILogger
	{
		void Log(object message);
	}

	public static class Debug
	{
		class ConsoleLogger : ILogger
		{
			public void Log(object message) { Debug.Log(message); }
		}

		public static ILogger logger = new ConsoleLogger();
		public static bool developerConsoleVisible;

		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.WriteLine("Error: " + message); }
		public static void LogException(Exception e) { Console.WriteLine("Exception: " + e); }
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static bool GetKey(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }

		/// <summary>For the host: the key goes down in the next frame and up in the one after.</summary>
		public static void Press(KeyCode key) { queued.Add(key); }

		internal static void BeginFrame()
		{
			up.Clear();
			up.UnionWith(down);
			down.Clear();
			down.UnionWith(queued);
			queued.Clear();
		}

		internal static void Clear()
		{
			queued.Clear();
			down.Clear();
			up.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1080;
		public static int height = 1920;
	}

	public static class GUI
	{
		public static string TextArea(Rect position, string text) { return text; }
	}

	public static class Mathf
	{
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }
		public static float Clamp01(float value) { return Math.Max(0f, Math.Min(1f, value)); }
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x; this.y = y; this.z = z;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	/// <summary>Plain stand-in: keeps its bool parameters.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public bool GetBool(string name) { bool value; return bools.TryGetValue(name, out value) && value; }
		public void SetBool(string name, bool value) { bools[name] = value; }
	}

	/// <summary>Plain stand-in of the phone's Java side: calls are recorded; moveTaskToBack answers true.</summary>
	public class AndroidJavaObject
	{
		public static readonly List<string> calls = new List<string>();
		readonly string className;

		public AndroidJavaObject(string className) { this.className = className; }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}

		public T Call<T>(string methodName, params object[] args)
		{
			calls.Add(className + "." + methodName + "(" + string.Join(", ", args) + ")");
			return methodName == "moveTaskToBack" ? (T)(object)true : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		/// <summary>At the end of the frame, every object not kept by DontDestroyOnLoad goes and the scene becomes
		/// the active one. The scene's objects are built by the host.</summary>
		public static void LoadScene(string sceneName) { EngineLoop.pendingScene = sceneName; }

		public static Scene GetActiveScene() { return new Scene { name = EngineLoop.activeScene }; }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.Android
{
	public static class Permission { }
}
