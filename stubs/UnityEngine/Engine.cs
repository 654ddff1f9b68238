// Stand-in for the Unity player loop: loading a built scene (Awake), frames (Start, Update, coroutines,
// LateUpdate, the 2D physics step), coroutines, destruction and prefab cloning (Instantiate).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>What the Unity player does around the scripts: the host (the example) builds a scene, calls Load, then runs frames.</summary>
	public static class Engine
	{
		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<Object> toDestroy = new List<Object>();
		static bool loaded;

		/// <summary>Length of a frame in seconds of game time.</summary>
		public static float FrameStep = 1f / 30f;
		/// <summary>When true an exception thrown by a script is thrown on to the host instead of only being logged, as Unity does.</summary>
		public static bool ThrowExceptions;

		internal static void Register(GameObject go) { objects.Add(go); }
		internal static IEnumerable<GameObject> Objects() { return objects.ToArray(); }

		/// <summary>Forgets the scene, the time, the input and the preferences read, as a new start of the player.</summary>
		public static void Reset()
		{
			objects.Clear();
			toDestroy.Clear();
			loaded = false;
			Coroutines.Clear();
			Physics2D.Clear();
			Time.reset();
			Input.EndFrame();
			Application.isQuitting = false;
			Debug.Errors.Clear();
			PlayerPrefs.Forget();
		}

		/// <summary>Loads the built scene: Awake, then OnEnable, on every component of the active objects in creation order.</summary>
		public static void Load()
		{
			loaded = true;
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					awake(go);
		}

		static void awake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
				awake(c);
		}
		static void awake(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || mb._awoken || !c.gameObject.activeInHierarchy)
				return;
			mb._awoken = true;
			Messages.Invoke(mb, "Awake", null);
			if (mb.enabled && c.gameObject.activeInHierarchy)
				Messages.Invoke(mb, "OnEnable", null);
		}

		internal static void ComponentAdded(Component c)
		{
			if (loaded)
				awake(c);
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			foreach (GameObject o in hierarchy(go))
			{
				if (nowActive)
				{
					if (!o.activeInHierarchy)
						continue;
					foreach (Component c in o.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null || !loaded)
							continue;
						if (!mb._awoken)
							awake(mb);
						else if (mb.enabled)
							Messages.Invoke(mb, "OnEnable", null);
					}
				}
				else if (o.activeSelf || o == go)
				{
					foreach (Component c in o.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb == null)
							continue;
						Coroutines.StopAll(mb);
						if (mb._awoken && mb.enabled)
							Messages.Invoke(mb, "OnDisable", null);
					}
				}
			}
		}

		static IEnumerable<GameObject> hierarchy(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform)
				foreach (GameObject o in hierarchy(child.gameObject))
					yield return o;
		}

		static IEnumerable<MonoBehaviour> running()
		{
			foreach (GameObject go in Objects())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
					{
						MonoBehaviour mb = c as MonoBehaviour;
						if (mb != null && mb.enabled && !mb._destroyed && mb._awoken && go.activeInHierarchy)
							yield return mb;
					}
		}

		/// <summary>One frame: the time advances, then Start where due, Update, coroutines, LateUpdate and the 2D physics step.</summary>
		public static void Frame()
		{
			Time.advance(FrameStep);
			foreach (MonoBehaviour mb in running())
			{
				if (!mb._started)
				{
					mb._started = true;
					Messages.Invoke(mb, "Start", null);
				}
			}
			foreach (MonoBehaviour mb in running())
				if (mb._started)
					Messages.Invoke(mb, "Update", null);
			Coroutines.Step(false);
			foreach (MonoBehaviour mb in running())
				if (mb._started)
					Messages.Invoke(mb, "LateUpdate", null);
			Coroutines.Step(true);
			// The 2D physics steps once per frame, after LateUpdate, by the fixed frame length,
			// and no FixedUpdate is sent. Unity steps physics in its fixed-time loop before
			// Update, zero or more times per frame, calling FixedUpdate each time.
			Physics2D.Step(FrameStep);
			flushDestroyed();
			Input.EndFrame();
		}

		/// <summary>Runs frames for the given seconds of game time, or until the application quits.</summary>
		public static void Run(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameStep);
			for (int i = 0; i < frames && !Application.isQuitting; i++)
				Frame();
		}

		internal static void DestroyLater(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }

		static void flushDestroyed()
		{
			Object[] list = toDestroy.ToArray();
			toDestroy.Clear();
			foreach (Object o in list)
				DestroyNow(o);
		}

		/// <summary>
		/// No OnDestroy is sent here, and destroying a single enabled behaviour sends no OnDisable.
		/// Unity sends OnDisable and then OnDestroy to each destroyed behaviour that has been
		/// awakened.
		/// </summary>
		internal static void DestroyNow(Object obj)
		{
			GameObject go = obj as GameObject;
			if (go != null)
			{
				if (go.activeInHierarchy)
					ActivationChanged(go, false);
				foreach (GameObject o in hierarchy(go).ToArray())
				{
					o._destroyed = true;
					foreach (Component c in o.components)
						c._destroyed = true;
					objects.Remove(o);
				}
				go.transform.detach();
				return;
			}
			Component comp = obj as Component;
			if (comp != null)
			{
				if (comp is MonoBehaviour)
					Coroutines.StopAll((MonoBehaviour)comp);
				comp.gameObject.components.Remove(comp);
			}
			obj._destroyed = true;
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal bool stopped, done;
		internal float resumeAt;
		internal bool atEndOfFrame;
		internal Coroutine waitingFor;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
	}

	internal static class Coroutines
	{
		static readonly List<Coroutine> all = new List<Coroutine>();

		internal static void Clear() { all.Clear(); }

		internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine c = new Coroutine(owner, routine);
			all.Add(c);
			advance(c);
			return c;
		}

		internal static void Stop(MonoBehaviour owner, IEnumerator routine)
		{
			foreach (Coroutine c in all)
				if (c.owner == owner && ReferenceEquals(c.routine, routine))
					c.stopped = true;
		}

		internal static void StopAll(MonoBehaviour owner)
		{
			foreach (Coroutine c in all)
				if (ReferenceEquals(c.owner, owner))
					c.stopped = true;
		}

		static void advance(Coroutine c)
		{
			bool more;
			try
			{
				more = c.routine.MoveNext();
			}
			catch (Exception e)
			{
				Debug.LogException(e);
				c.done = true;
				// Rethrowing to the host is added by this stub; Unity only logs the exception and
				// ends the coroutine.
				if (Engine.ThrowExceptions)
					throw;
				return;
			}
			if (!more)
			{
				c.done = true;
				return;
			}
			object y = c.routine.Current;
			c.resumeAt = Time.time;
			c.atEndOfFrame = false;
			c.waitingFor = null;
			if (y is WaitForSeconds)
				c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
			else if (y is WaitForEndOfFrame)
				c.atEndOfFrame = true;
			else if (y is Coroutine)
				c.waitingFor = (Coroutine)y;
			else if (y is IEnumerator)
				c.waitingFor = c.owner.StartCoroutine((IEnumerator)y);
			if (y == null || y is WaitForSeconds)
				c.resumeAt = Math.Max(c.resumeAt, Time.time + 1e-6f);
		}

		/// <summary>Resumes the coroutines that are due: those waiting for the end of the frame, or the others.</summary>
		internal static void Step(bool endOfFrame)
		{
			foreach (Coroutine c in all.ToArray())
			{
				if (c.stopped || c.done || c.atEndOfFrame != endOfFrame)
					continue;
				if (c.waitingFor != null && !c.waitingFor.done && !c.waitingFor.stopped)
					continue;
				if (c.waitingFor == null && !endOfFrame && Time.time < c.resumeAt)
					continue;
				if (!c.owner.gameObject.activeInHierarchy || c.owner._destroyed)
					continue;
				advance(c);
			}
			all.RemoveAll(c => c.stopped || c.done);
		}
	}

	/// <summary>Object.Instantiate: copies a hierarchy with its components' serialized fields, references inside it pointed at the copy.</summary>
	internal static class Cloner
	{
		const BindingFlags fieldFlags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original is Component ? ((Component)original).gameObject : original as GameObject;
			if (source == null)
				throw new ArgumentException("The Object you want to instantiate is null or not a scene object.");
			var map = new Dictionary<Object, Object>();
			GameObject copy = copyObjects(source, map);
			copy.name = source.name + "(Clone)";
			foreach (var pair in map.ToArray())
				if (pair.Key is Component && !(pair.Key is Transform))
					copyFields(pair.Key, pair.Value, map, 0);
			copy.transform.position = position ?? source.transform.position;
			copy.transform.rotation = rotation ?? source.transform.rotation;
			copy.transform.localScale = source.transform.localScale;
			if (copy.activeInHierarchy)
				Engine.ActivationChanged(copy, true);
			return map[original];
		}

		static GameObject copyObjects(GameObject source, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(source.name);
			copy.SetActive(source.activeSelf);
			copy.tag = source.tag;
			map[source] = copy;
			map[source.transform] = copy.transform;
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localRotation = source.transform.localRotation;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
				if (!(c is Transform))
					map[c] = copy.addRaw(c.GetType());
			foreach (Transform child in source.transform)
			{
				GameObject childCopy = copyObjects(child.gameObject, map);
				childCopy.transform.SetParent(copy.transform, false);
			}
			return copy;
		}

		static IEnumerable<FieldInfo> serializedFields(Type type)
		{
			for (Type t = type; t != null && t != typeof(Object) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(fieldFlags))
					if (!f.IsInitOnly && !f.IsLiteral
						&& (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && serializable(f.FieldType))
						yield return f;
		}

		static bool serializable(Type t)
		{
			if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t))
				return true;
			if (t.IsArray)
				return t.GetArrayRank() == 1 && serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
				return serializable(t.GetGenericArguments()[0]);
			return t.IsDefined(typeof(SerializableAttribute), false) && !t.IsGenericType && !typeof(Delegate).IsAssignableFrom(t);
		}

		static void copyFields(object from, object to, Dictionary<Object, Object> map, int depth)
		{
			foreach (FieldInfo f in serializedFields(from.GetType()))
				f.SetValue(to, copyValue(f.GetValue(from), f.FieldType, map, depth));
		}

		static object copyValue(object value, Type type, Dictionary<Object, Object> map, int depth)
		{
			Object uo = value as Object;
			if (uo != null)
			{
				Object mapped;
				return map.TryGetValue(uo, out mapped) ? mapped : uo;
			}
			if (typeof(Object).IsAssignableFrom(type) || type.IsValueType || type == typeof(string))
				return value;
			if (depth > 10)
				return null;
			if (type.IsArray)
			{
				if (value == null)
					return Array.CreateInstance(type.GetElementType(), 0);
				Array src = (Array)value;
				Array dst = Array.CreateInstance(type.GetElementType(), src.Length);
				for (int i = 0; i < src.Length; i++)
					dst.SetValue(copyValue(src.GetValue(i), type.GetElementType(), map, depth + 1), i);
				return dst;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList dst = (IList)Activator.CreateInstance(type);
				if (value != null)
					foreach (object o in (IList)value)
						dst.Add(copyValue(o, type.GetGenericArguments()[0], map, depth + 1));
				return dst;
			}
			object copy = Activator.CreateInstance(type, true);
			if (value != null)
				copyFields(value, copy, map, depth + 1);
			return copy;
		}
	}
}
