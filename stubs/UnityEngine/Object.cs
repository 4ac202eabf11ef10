// Stand-in for the Unity engine, not the engine: the object model (Object, GameObject, Component, Transform,
// Behaviour, MonoBehaviour) with only the members that src/ and stubs/ call. The frame loop is in EngineLoop.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unlike Unity's Object, == is not overloaded here, so a destroyed object still compares
	/// unequal to null.
	/// </summary>
	public class Object
	{
		string objectName = string.Empty;
		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static void Destroy(Object obj) { if (obj != null) EngineLoop.pendingDestroy.Add(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? (target as Component)?.gameObject;
			if (go != null) go.keep = true;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal bool active = true, keep, destroyed;
		internal readonly List<Component> components = new List<Component>();

		public GameObject() : this("New Game Object") { }

		public GameObject(string name)
		{
			this.name = name;
			Attach(new Transform());
			EngineLoop.objects.Add(this);
		}

		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }

		public void SetActive(bool value)
		{
			if (active == value) return;
			active = value;
			foreach (Component c in components.ToArray())
			{
				Behaviour b = c as Behaviour;
				if (b != null && b.awoken && b.enabled) EngineLoop.Call(b, value ? "OnEnable" : "OnDisable");
			}
			if (!value) EngineLoop.StopCoroutines(this);
		}

		public T AddComponent<T>() where T : Component
		{
			T component = (T)System.Activator.CreateInstance(typeof(T), true);
			EngineLoop.SetUpSerializedFields(component);
			// Awake and OnEnable wait for the next EngineLoop.Frame, whereas Unity runs them
			// inside AddComponent when the object is active.
			Attach(component);
			return component;
		}

		void Attach(Component component)
		{
			Transform t = component as Transform;
			if (t != null)
			{
				components.Remove(transform);
				transform = t;
			}
			component.gameObject = this;
			components.Add(component);
			if (component is MonoBehaviour) EngineLoop.behaviours.Add((MonoBehaviour)component);
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components) if (c is T) return (T)(object)c;
			return default(T);
		}

		public static GameObject Find(string name)
		{
			return EngineLoop.objects.Find(o => o.active && o.name == name);
		}

		public static GameObject FindWithTag(string tag)
		{
			// A tag that was never defined simply finds nothing here, whereas Unity throws for an
			// undefined tag.
			return EngineLoop.objects.Find(o => o.active && o.tag == tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject == null ? null : gameObject.transform; } }
		public override string name
		{
			get { return gameObject == null ? base.name : gameObject.name; }
			set { if (gameObject == null) base.name = value; else gameObject.name = value; }
		}
		public T GetComponent<T>() { return gameObject == null ? default(T) : gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		public Vector3 position;

		public void Translate(float x, float y, float z)
		{
			position = new Vector3(position.x + x, position.y + y, position.z + z);
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		bool isEnabled = true;
		internal bool awoken, started;

		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject != null && gameObject.active) EngineLoop.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class Coroutine { }

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return EngineLoop.StartCoroutine(this, routine); }

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)EngineLoop.Method(GetType(), methodName).Invoke(this, null));
		}

		public void Invoke(string methodName, float time)
		{
			EngineLoop.invokes.Add(new EngineLoop.Timer { owner = this, method = methodName, due = EngineLoop.Now + time });
		}

		public static void print(object message) { Debug.Log(message); }
	}
}
