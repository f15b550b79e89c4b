// Stand-in for the Unity engine's player loop: the scene's objects, the life cycle messages (Awake,
// Start, Update), Invoke, coroutines, Destroy and Instantiate. The host builds a scene, calls
// FinishLoading and then Frame once per frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Invocation
		{
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float repeatRate;
		}

		internal class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator steps;
			public double due;
			public long frame;
		}

		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Component> Components = new List<Component>();
		internal static readonly List<Invocation> Invokes = new List<Invocation>();
		internal static readonly List<Routine> Routines = new List<Routine>();
		static readonly List<Object> destroyQueue = new List<Object>();
		static bool loading;
		static long frameCount;
		internal static double now;

		// Errors a script threw; as in Unity, they are logged and the frame goes on.
		public static readonly List<Exception> Errors = new List<Exception>();

		// Empties the scene; no Awake runs until FinishLoading.
		public static void BeginLoading()
		{
			Objects.Clear();
			Components.Clear();
			Invokes.Clear();
			Routines.Clear();
			destroyQueue.Clear();
			Errors.Clear();
			now = 0;
			frameCount = 0;
			loading = true;
			Input.pressed = false;
			Application.targetFrameRate = -1;
			Application.isQuitting = false;
			Debug.unityLogger.logEnabled = true;
		}

		public static void FinishLoading()
		{
			loading = false;
			foreach (GameObject o in Objects.Where(o => o.transform.parent == null).ToList())
			{
				Activate(o);
			}
		}

		// Runs one frame: Start for new components, then the player's input (mouse events, with the
		// button pressed for this frame when mousePressed), Update, due invokes and coroutines, and at
		// the end the destroys.
		public static void Frame(Action input = null, bool mousePressed = false)
		{
			frameCount++;
			// The clock moves by exactly 1/targetFrameRate seconds each frame (1/60 when unset),
			// not by real elapsed time as in Unity, so timers and waits count frames.
			now += 1.0 / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);

			foreach (Component c in Components.ToList())
			{
				if (c.awoken && !c.started && Runs(c))
				{
					c.started = true;
					SendMessage(c, "Start");
				}
			}
			Input.pressed = mousePressed;
			input?.Invoke();
			foreach (Component c in Components.ToList())
			{
				if (c.started && Runs(c))
				{
					SendMessage(c, "Update");
				}
			}
			foreach (Invocation i in Invokes.Where(i => i.due <= now).OrderBy(i => i.due).ToList())
			{
				if (!Invokes.Contains(i)) continue;
				if (i.repeatRate > 0) i.due += i.repeatRate;
				else Invokes.Remove(i);
				if (!i.owner.dying) SendMessage(i.owner, i.method);
			}
			foreach (Routine r in Routines.ToList())
			{
				if (r.frame < frameCount && r.due <= now && Routines.Contains(r) && Runs(r.owner)) Step(r);
			}
			Input.pressed = false;

			foreach (Object o in destroyQueue.ToList())
			{
				Remove(o);
			}
			destroyQueue.Clear();
			Invokes.RemoveAll(i => i.owner.dying);
			Routines.RemoveAll(r => !Runs(r.owner));
		}

		// Awake for every component of the object and its children that is now active in the hierarchy.
		internal static void Activate(GameObject o)
		{
			if (loading || !o.activeInHierarchy) return;
			foreach (Component c in o.components.ToList())
			{
				if (!c.awoken)
				{
					c.awoken = true;
					SendMessage(c, "Awake");
				}
			}
			foreach (Transform child in o.transform.children.ToList())
			{
				Activate(child.gameObject);
			}
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float time, float repeatRate)
		{
			Invokes.Add(new Invocation { owner = owner, method = method, due = now + time, repeatRate = repeatRate });
		}

		internal static void StartRoutine(MonoBehaviour owner, string name, IEnumerator steps)
		{
			Routine r = new Routine { owner = owner, name = name, steps = steps };
			Routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			bool more;
			try
			{
				more = r.steps.MoveNext();
			}
			catch (Exception e)
			{
				Report(e);
				more = false;
			}
			if (!more)
			{
				Routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.frame = frameCount;
			// Only WaitForSeconds delays the routine, and every other yielded value resumes it on
			// the next frame; Unity gives yield instructions such as WaitForEndOfFrame their own
			// timing.
			r.due = now + (wait == null ? 0 : wait.seconds);
		}

		// The object stops at once (Update, invokes, coroutines) and leaves the scene at the end of the frame.
		public static void Destroy(Object o)
		{
			if (!o) return;
			destroyQueue.Add(o);
			if (o is Component c) c.dying = true;
			else foreach (Component c2 in Tree((GameObject)o)) c2.dying = true;
		}

		static IEnumerable<Component> Tree(GameObject o)
		{
			return o.components.Concat(o.transform.children.SelectMany(child => Tree(child.gameObject)));
		}

		static bool Runs(Component c)
		{
			return !c.dying && !c.destroyed && c.gameObject.activeInHierarchy;
		}

		static void Remove(Object o)
		{
			if (o is Component c)
			{
				c.gameObject.components.Remove(c);
				Components.Remove(c);
				c.destroyed = true;
				return;
			}
			GameObject go = (GameObject)o;
			if (go.destroyed) return;
			go.transform.SetParent(null, true);
			RemoveTree(go);
		}

		static void RemoveTree(GameObject go)
		{
			go.destroyed = true;
			Objects.Remove(go);
			foreach (Component c in go.components)
			{
				c.destroyed = true;
				c.dying = true;
				Components.Remove(c);
			}
			foreach (Transform child in go.transform.children)
			{
				RemoveTree(child.gameObject);
			}
		}

		// Calls a method of that name (any visibility) and lets its exceptions through.
		public static object Call(object target, string method, params object[] args)
		{
			MethodInfo m = FindMethod(target.GetType(), method, args.Length);
			if (m == null) throw new MissingMethodException(target.GetType().Name, method);
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		// A message as Unity sends it: nothing happens when the method is missing, and an exception is
		// logged rather than thrown.
		public static bool SendMessage(object target, string method, params object[] args)
		{
			if (FindMethod(target.GetType(), method, args.Length) == null) return false;
			try
			{
				Call(target, method, args);
			}
			catch (Exception e)
			{
				Report(e);
			}
			return true;
		}

		static void Report(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine("exception: " + e);
		}

		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		static MethodInfo FindMethod(Type type, string name, int argumentCount)
		{
			var key = (type, name, argumentCount);
			if (!methods.TryGetValue(key, out MethodInfo found))
			{
				for (Type t = type; t != null && found == null; t = t.BaseType)
				{
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argumentCount);
				}
				methods[key] = found;
			}
			return found;
		}

		// Copies the object with its children; the copy's components get the original's serialized
		// fields, with references inside the copied hierarchy pointing at the copies.
		internal static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
			Dictionary<object, object> copies = new Dictionary<object, object>();
			GameObject copy = CopyTree(source, copies);
			copy.name = source.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in copies.ToList())
			{
				if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, copies);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Activate(copy);
			return (T)copies[original];
		}

		static GameObject CopyTree(GameObject source, Dictionary<object, object> copies)
		{
			GameObject copy = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			copies[source] = copy;
			Transform from = source.transform, to = copy.transform;
			to.localPosition = from.localPosition;
			to.localScale = from.localScale;
			to.euler = from.euler;
			((RectTransform)to).sizeDelta = ((RectTransform)from).sizeDelta;
			copies[from] = to;
			foreach (Component c in source.components.Skip(1))
			{
				copies[c] = copy.AttachComponent((Component)Activator.CreateInstance(c.GetType(), true));
			}
			foreach (Transform child in from.children)
			{
				CopyTree(child.gameObject, copies).transform.SetParent(to, false);
			}
			return copy;
		}

		static void CopyFields(Component from, Component to, Dictionary<object, object> copies)
		{
			bool builtIn = from.GetType().Namespace != null;
			for (Type t = from.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					// Scripts get only the public fields of the types Serialized accepts, so
					// lists, private [SerializeField] fields and [Serializable] class fields keep
					// their constructor values in the copy, unlike Unity, which copies those too;
					// built-in components get every field.
					if (builtIn || (f.IsPublic && Serialized(f.FieldType)))
					{
						f.SetValue(to, CopyValue(f.GetValue(from), copies));
					}
				}
			}
		}

		static bool Serialized(Type t)
		{
			if (t.IsArray) return Serialized(t.GetElementType());
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| t == typeof(Events.UnityEvent) || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object CopyValue(object value, Dictionary<object, object> copies)
		{
			if (value is Array array)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), copies), i);
				return copy;
			}
			if (value is Events.UnityEvent e)
			{
				Events.UnityEvent copy = new Events.UnityEvent();
				foreach (Events.UnityEvent.Listener l in e.listeners)
				{
					copy.AddListener((Object)CopyValue(l.target, copies), l.method, CopyValue(l.argument, copies));
				}
				return copy;
			}
			return value != null && copies.TryGetValue(value, out object mapped) ? mapped : value;
		}
	}
}
