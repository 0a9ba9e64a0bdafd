// The host's part of the engine stand-in, which Unity has no class for, called only by Player and
// the tests: the levels that Application.LoadLevel builds, one frame step, the pointer and keys
// for the next frame, typing into the open on-screen keyboard, and each sound as it starts.
// A level is built with its fields set, then every behaviour gets Awake. A frame: Start for new
// enabled behaviours (one that returns IEnumerator runs as a coroutine), Update, coroutines,
// LateUpdate, OnTriggerEnter on a trigger for each collider that began to overlap it, then a
// pending LoadLevel. Disabled behaviours get none of these but still get messages, and their
// coroutines go on. A component added while the level runs gets no Awake.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Action[] levels;
		public static Action<string> onSound;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static int pendingLevel = -1;
		internal static TouchScreenKeyboard keyboard;
		static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
		static int frame;

		public static void Load(int level)
		{
			objects.Clear();
			behaviours.Clear();
			coroutines.Clear();
			touching.Clear();
			keyboard = null;
			levels[level]();
			foreach (MonoBehaviour b in behaviours.ToArray())
				Call(b, "Awake");
		}

		public static void Pointer(float x, float y, bool held)
		{
			Input.pointer = new Vector3(x, y, 0);
			Input.held = held;
		}

		public static void Key(KeyCode key)
		{
			Input.nextKeys.Add(key);
		}

		public static void Type(string text)
		{
			if (keyboard != null)
				keyboard.text = text;
		}

		public static void Done()
		{
			if (keyboard != null)
				keyboard.done = true;
		}

		public static void Step(float seconds)
		{
			frame++;
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame();
			MonoBehaviour[] all = behaviours.ToArray();
			foreach (MonoBehaviour b in all)
				if (b.enabled && !b.started)
				{
					b.started = true;
					IEnumerator routine = Call(b, "Start") as IEnumerator;
					if (routine != null)
						Run(routine);
				}
			Send(all, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (Ready(c))
					Next(c);
			Send(all, "LateUpdate");
			Triggers();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				Load(level);
			}
		}

		// Calls the method on every started behaviour that is enabled.
		static void Send(MonoBehaviour[] all, string name)
		{
			foreach (MonoBehaviour b in all)
				if (b.enabled && b.started)
					Call(b, name);
		}

		internal static void Sound(AudioClip clip)
		{
			if (onSound != null)
				onSound(clip.name);
		}

		// Runs the body at once up to its first yield.
		internal static Coroutine Run(IEnumerator routine)
		{
			Coroutine c = new Coroutine();
			c.routine = routine;
			coroutines.Add(c);
			Next(c);
			return c;
		}

		static void Next(Coroutine c)
		{
			if (!c.routine.MoveNext())
			{
				c.done = true;
				coroutines.Remove(c);
				return;
			}
			c.wait = c.routine.Current;
			c.frame = frame;
			if (c.wait is WaitForSeconds)
				c.until = Time.time + ((WaitForSeconds)c.wait).seconds;
		}

		static bool Ready(Coroutine c)
		{
			if (c.frame == frame)
				return false;
			if (c.wait is WaitForSeconds)
				return Time.time >= c.until - 0.0001f;
			if (c.wait is Coroutine)
				return ((Coroutine)c.wait).done;
			if (c.wait is WWW)
				return ((WWW)c.wait).isDone;
			return true;
		}

		static void Triggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject o in objects)
				foreach (Component c in o.components)
					if (c is Collider)
						colliders.Add((Collider)c);
			foreach (Collider trigger in colliders)
				if (trigger.isTrigger)
					foreach (Collider other in colliders)
						if (!other.isTrigger && other.gameObject != trigger.gameObject)
						{
							if (!trigger.bounds.Intersects(other.bounds))
								touching.Remove((trigger, other));
							else if (touching.Add((trigger, other)))
								foreach (Component b in trigger.gameObject.components.ToArray())
									if (b is MonoBehaviour)
										Call(b, "OnTriggerEnter", other);
						}
		}

		// Calls a method of the behaviour by name, as Unity does, when it has one that takes that
		// many arguments.
		internal static object Call(object target, string name, params object[] args)
		{
			MethodInfo method;
			(Type, string, int) key = (target.GetType(), name, args.Length);
			if (!methods.TryGetValue(key, out method))
			{
				foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
					if (m.Name == name && m.GetParameters().Length == args.Length)
					{
						method = m;
						break;
					}
				methods[key] = method;
			}
			if (method == null)
				return null;
			try
			{
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return null;
			}
		}
	}
}
