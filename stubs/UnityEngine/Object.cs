// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, MonoBehaviour, Transform):
// a plain object model with only the members the game's scripts call. Engine.cs runs the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// As in Unity, a destroyed object compares equal to null and is false as a bool.
		public static implicit operator bool(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (!a || !b) return !a && !b;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object other) { return other is Object o ? this == o : other == null && !this; }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Instantiate(original, position, rotation);
		}

		public static T[] FindObjectsOfType<T>() where T : Component
		{
			return Engine.Components.OfType<T>().Where(c => c.gameObject.activeInHierarchy).ToArray();
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Engine.Objects.Add(this);
			AttachComponent(new RectTransform());
		}

		public GameObject gameObject { get { return this; } }
		public Transform transform { get { return (Transform)components[0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy
		{
			get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			// The only message sent here is Awake, on activation, for components not yet awoken;
			// Unity also sends OnEnable and OnDisable, which this stub never does.
			active = value;
			if (value) Engine.Activate(this);
		}

		internal T AttachComponent<T>(T component) where T : Component
		{
			component.gameObject = this;
			components.Add(component);
			Engine.Components.Add(component);
			return component;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			Component component = AttachComponent((Component)Activator.CreateInstance(componentType, true));
			Engine.Activate(this);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>()
		{
			return components.OfType<T>().ToArray();
		}

		public T GetComponentInChildren<T>()
		{
			T found = GetComponent<T>();
			if (found != null) return found;
			foreach (Transform child in transform.children)
			{
				if (!child.gameObject.activeSelf) continue;
				found = child.gameObject.GetComponentInChildren<T>();
				if (found != null) return found;
			}
			return default(T);
		}

		public static GameObject Find(string name)
		{
			// Compares whole names among active objects only; Unity also reads a name containing
			// '/' as a path through the hierarchy.
			return Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.Objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.Objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		internal bool awoken;
		internal bool started;
		internal bool dying;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
	}

	public class MonoBehaviour : Component
	{
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time, -1); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke(string methodName) { Engine.Invokes.RemoveAll(i => i.owner == (object)this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.Invokes.Any(i => i.owner == (object)this && i.method == methodName); }

		public void StartCoroutine(string methodName)
		{
			Engine.StartRoutine(this, methodName, (IEnumerator)Engine.Call(this, methodName));
		}
		public void StopCoroutine(string methodName) { Engine.Routines.RemoveAll(r => r.owner == (object)this && r.name == methodName); }
	}

	public enum Space { World, Self }

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		internal Vector3 euler;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// No rotation or scale is composed: world position is the parent's plus the local one.
		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }

		public Transform parent { get { return parentTransform; } }

		public void SetParent(Transform newParent, bool worldPositionStays)
		{
			Vector3 world = position;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = newParent;
			if (newParent != null) newParent.children.Add(this);
			if (worldPositionStays) position = world;
			if (newParent != null && gameObject.activeInHierarchy) Engine.Activate(gameObject);
		}

		/// <summary>
		/// Searches direct children by exact name only; Unity also accepts a '/' path to reach
		/// deeper children.
		/// </summary>
		public Transform Find(string childName) { return children.FirstOrDefault(c => c.name == childName); }

		/// <summary>
		/// relativeTo is ignored and the angles are simply added to the stored Euler angles, while
		/// Unity rotates about world or local axes.
		/// </summary>
		public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) { euler += new Vector3(x, y, z); }
		public void Rotate(Vector3 eulers) { euler += eulers; }
		public void Translate(float x, float y, float z) { localPosition += new Vector3(x, y, z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}
