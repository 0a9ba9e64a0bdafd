// Stand-in for the Unity engine (not Unity's code): its objects, components and behaviours, with
// only the members the game's scripts call. Engine.cs runs them frame by frame. Positions are
// world positions; a parent carries its children's scale (and so their colliders' size) only.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject o in Engine.objects)
				foreach (Component c in o.components)
					if (type.IsInstanceOfType(c))
						found.Add(c);
			Object[] array = (Object[])Array.CreateInstance(type, found.Count);
			found.CopyTo(array);
			return array;
		}

		public static void Destroy(Object o)
		{
			Component c = (Component)o;
			c.gameObject.components.Remove(c);
			if (c is MonoBehaviour)
			{
				((MonoBehaviour)c).enabled = false;
				Engine.behaviours.Remove((MonoBehaviour)c);
			}
		}
	}

	public class GameObject : Object
	{
		public Transform transform;
		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			Engine.objects.Add(this);
			transform = (Transform)AddComponent(typeof(Transform));
		}

		public Animation animation { get { return (Animation)GetComponent(typeof(Animation)); } }

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (c is MonoBehaviour)
				Engine.behaviours.Add((MonoBehaviour)c);
			return c;
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}

		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> found = new List<Component>();
			Collect(type, found);
			return found.ToArray();
		}

		void Collect(Type type, List<Component> found)
		{
			foreach (Component c in components)
				if (type.IsInstanceOfType(c))
					found.Add(c);
			foreach (Transform child in transform.children)
				child.gameObject.Collect(type, found);
		}

		// Calls the parameterless method of that name on every behaviour here and below; disabled
		// ones too, and nobody having it is no error.
		public void BroadcastMessage(string methodName)
		{
			foreach (Component b in GetComponentsInChildren(typeof(MonoBehaviour)))
				Engine.Call(b, methodName);
		}

		// Calls the method of that name on this object's behaviours, with the value if one is given.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component b in components.ToArray())
				if (b is MonoBehaviour)
				{
					if (value == null)
						Engine.Call(b, methodName);
					else
						Engine.Call(b, methodName, value);
				}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Collider collider { get { return (Collider)GetComponent(typeof(Collider)); } }

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		internal List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}

		public Vector3 lossyScale
		{
			get
			{
				Vector3 scale = localScale;
				for (Transform p = parentTransform; p != null; p = p.parentTransform)
					scale = new Vector3(scale.x * p.localScale.x, scale.y * p.localScale.y, scale.z * p.localScale.z);
				return scale;
			}
		}

		public void Rotate(Vector3 angles)
		{
			eulerAngles = eulerAngles + angles;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			return Engine.Run(routine);
		}

		public Coroutine StartCoroutine_Auto(IEnumerator routine)
		{
			return Engine.Run(routine);
		}

		public void BroadcastMessage(string methodName)
		{
			gameObject.BroadcastMessage(methodName);
		}
	}

	// Unity's yield instructions: a coroutine that yields one waits as Engine.cs says.
	public class Coroutine
	{
		internal IEnumerator routine;
		internal bool done;
		internal object wait;
		internal int frame;
		internal float until;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class HideInInspector : Attribute
	{
	}
}
