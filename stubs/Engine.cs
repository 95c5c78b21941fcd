// Stand-in for the Unity engine's object model: objects in the loaded scene, components, transforms,
// messages called by name, Instantiate and Destroy.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		string ownName;
		internal bool destroyed;

		public virtual string name { get { return ownName; } set { ownName = value; } }

		internal virtual bool IsGone { get { return destroyed; } }

		static bool Missing(Object o) { return ReferenceEquals(o, null) || o.IsGone; }

		public static bool operator ==(Object a, Object b)
		{
			if (Missing(a) || Missing(b))
				return Missing(a) && Missing(b);
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !Missing(o); }
		public override bool Equals(object o) { return o is Object other ? this == other : Missing(this) && o == null; }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		/// <summary>
		/// Clones a GameObject into the scene: name + "(Clone)", its tag, each component copied
		/// member-wise; then Awake.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = (GameObject)original;
			GameObject clone = new GameObject(source.name + "(Clone)");
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			clone.components.Clear();
			foreach (Component c in source.components)
			{
				Component copy = c.Copy();
				copy.gameObject = clone;
				copy.awoken = false;
				copy.started = false;
				clone.components.Add(copy);
			}
			clone.transform.parent = null;
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			clone.Wake();
			return clone;
		}

		/// <summary>
		/// Removes the object at the end of the frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			Host.doomed.Add((GameObject)obj);
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject o in Host.objects.ToList())
				if (o && o.activeInHierarchy)
					foreach (Component c in o.components)
						if (type.IsInstanceOfType(c))
							return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool activeSelf = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			components.Add(new Transform { gameObject = this });
			Host.objects.Add(this);
		}

		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>
		/// An active object of that name in the loaded scene, else null.
		/// </summary>
		public static GameObject Find(string name)
		{
			foreach (GameObject o in Host.objects)
				if (o.name == name && o && o.activeInHierarchy)
					return o;
			return null;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in components)
				if (c is T t)
					return t;
			return default(T);
		}

		/// <summary>
		/// Host side: adds a component; it gets Awake at once when the object is active and the
		/// scene is built.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (!Host.building)
				Wake();
			return c;
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Host.building)
				Wake();
		}

		/// <summary>
		/// Awake for each component of this object and of its children that is active and has not
		/// had it yet.
		/// </summary>
		internal void Wake()
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in components.ToList())
				if (!c.awoken)
				{
					c.awoken = true;
					Host.Send(c, "Awake");
				}
			foreach (GameObject child in Host.objects.Where(o => o.transform.parent == transform).ToList())
				child.Wake();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		internal bool awoken, started;

		internal override bool IsGone { get { return destroyed || ReferenceEquals(gameObject, null) || gameObject.destroyed; } }

		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

		internal Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public static void print(object message) { Console.WriteLine(message); }
	}

	/// <summary>
	/// Position and z rotation relative to the parent; scale is the object's own.
	/// </summary>
	public class Transform : Component
	{
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		float localAngle;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 world = position;
				float angle = rotation.eulerAngles.z;
				parentTransform = value;
				position = world;
				rotation = Quaternion.Euler(0, 0, angle);
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler(0, 0, parentTransform == null ? localAngle : parentTransform.rotation.eulerAngles.z + localAngle); }
			set { localAngle = value.eulerAngles.z - (parentTransform == null ? 0 : parentTransform.rotation.eulerAngles.z); }
		}

		internal int Depth { get { return parentTransform == null ? 0 : parentTransform.Depth + 1; } }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute
	{
		public RequireComponent(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
