// Stand-in for the Unity engine, not the engine: the frame loop that the host (example, tests) drives.
// Awake/OnEnable when the loop first sees a component, Start before its first update, then each frame FixedUpdate,
// Update, OnGUI, coroutines, Invoke timers, destroys and scene loads. Time is the real clock. Its state is global.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public double until;
		}

		internal class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
		}

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Routine> routines = new List<Routine>();
		internal static readonly List<Timer> invokes = new List<Timer>();
		internal static readonly List<Object> pendingDestroy = new List<Object>();
		internal static string pendingScene;
		internal static string activeScene = string.Empty;
		static readonly Stopwatch clock = Stopwatch.StartNew();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		static int frameCount;

		/// <summary>The real clock, read once a frame as Unity's time is, and as Unity's advancing at most a third of
		/// a second from one frame to the next (Time.maximumDeltaTime).</summary>
		internal static double Now { get; private set; }
		static double lastReading;

		/// <summary>Runs one frame.</summary>
		public static void Frame()
		{
			frameCount++;
			double reading = clock.Elapsed.TotalSeconds;
			Now += Math.Min(reading - lastReading, 1 / 3.0);
			lastReading = reading;
			Input.BeginFrame();
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.awoken || !Alive(b)) continue;
				b.awoken = true;
				Call(b, "Awake");
				if (b.enabled && Alive(b)) Call(b, "OnEnable");
			}
			foreach (MonoBehaviour b in behaviours.ToArray())
			{
				if (b.started || !b.awoken || !b.enabled || !Alive(b)) continue;
				b.started = true;
				object result = Call(b, "Start");
				if (result is IEnumerator) StartCoroutine(b, (IEnumerator)result);
			}
			// Unity runs FixedUpdate zero or more times a frame on a fixed time step, but here
			// each phase runs exactly once per frame.
			foreach (string phase in new[] { "FixedUpdate", "Update", "OnGUI" })
			{
				foreach (MonoBehaviour b in behaviours.ToArray())
				{
					if (b.started && b.enabled && Alive(b)) Call(b, phase);
				}
			}
			foreach (Routine r in routines.ToArray())
			{
				if (routines.Contains(r) && Ready(r)) Advance(r);
			}
			foreach (Timer t in invokes.ToArray())
			{
				if (t.due > Now) continue;
				invokes.Remove(t);
				if (t.owner.gameObject == null || !t.owner.gameObject.destroyed) Call(t.owner, t.method);
			}
			foreach (Object o in pendingDestroy.ToArray()) Remove(o);
			pendingDestroy.Clear();
			if (pendingScene != null)
			{
				foreach (GameObject o in objects.ToArray())
				{
					if (!o.keep) Remove(o);
				}
				activeScene = pendingScene;
				pendingScene = null;
			}
		}

		/// <summary>Runs frames until the condition holds (true) or the time-out passes (false).</summary>
		public static bool RunUntil(Func<bool> condition, double seconds = 20)
		{
			double end = clock.Elapsed.TotalSeconds + seconds;
			while (!condition())
			{
				if (clock.Elapsed.TotalSeconds > end) return false;
				Frame();
				Thread.Sleep(2);
			}
			return true;
		}

		/// <summary>Forgets every object, coroutine, timer, key and scene, as a new start of the app.</summary>
		public static void Reset()
		{
			foreach (GameObject o in objects.ToArray()) Remove(o);
			routines.Clear();
			invokes.Clear();
			pendingDestroy.Clear();
			pendingScene = null;
			activeScene = string.Empty;
			Input.Clear();
		}

		static bool Alive(MonoBehaviour b)
		{
			return b.gameObject != null && b.gameObject.active && !b.gameObject.destroyed;
		}

		static void Remove(Object o)
		{
			GameObject go = o as GameObject;
			if (go != null)
			{
				go.destroyed = true;
				objects.Remove(go);
				foreach (Component c in go.components) Detach(c);
				return;
			}
			Component component = o as Component;
			if (component != null && component.gameObject != null)
			{
				component.gameObject.components.Remove(component);
				Detach(component);
			}
		}

		static void Detach(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null) return;
			// Only OnDisable is sent on removal; Unity would also call OnDestroy, which this loop
			// never calls.
			if (b.awoken && b.enabled && c.gameObject.active) Call(b, "OnDisable");
			behaviours.Remove(b);
			routines.RemoveAll(r => r.owner == b);
			invokes.RemoveAll(t => t.owner == b);
		}

		internal static void StopCoroutines(GameObject go)
		{
			routines.RemoveAll(r => r.owner.gameObject == go);
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Advance(r);
			return new Coroutine();
		}

		static bool Ready(Routine r)
		{
			object wait = r.body.Current;
			if (wait is WaitForSeconds) return Now >= r.until;
			if (wait is WWW) return ((WWW)wait).isDone;
			// Any other yielded value, including a Coroutine from StartCoroutine, resumes on the
			// next frame, whereas Unity waits for a yielded Coroutine to finish.
			return frameCount > r.frame;
		}

		static void Advance(Routine r)
		{
			try
			{
				if (!r.body.MoveNext())
				{
					routines.Remove(r);
					return;
				}
			}
			catch (Exception e)
			{
				routines.Remove(r);
				Debug.LogException(e);
				return;
			}
			r.frame = frameCount;
			WaitForSeconds w = r.body.Current as WaitForSeconds;
			if (w != null) r.until = Now + w.seconds;
		}

		internal static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + ":" + name;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
			}
			methods[key] = found;
			return found;
		}

		internal static object Call(Behaviour target, string name)
		{
			MethodInfo m = Method(target.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		/// <summary>As Unity's serializer does when a component is added: null strings, arrays, lists and
		/// [Serializable] class instances of public and [SerializeField] fields become empty or new.</summary>
		internal static void SetUpSerializedFields(object component)
		{
			for (Type t = component.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute)) || f.GetValue(component) != null) continue;
					if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
					Type ft = f.FieldType;
					if (ft == typeof(string)) f.SetValue(component, string.Empty);
					else if (ft.IsArray) f.SetValue(component, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(component, System.Activator.CreateInstance(ft));
					else if (ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(ft)) f.SetValue(component, System.Activator.CreateInstance(ft, true));
				}
			}
		}
	}
}
