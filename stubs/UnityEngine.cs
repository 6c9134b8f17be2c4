// Stand-in for the Unity engine, which is not rebuilt: only what src/ calls, and MonoBehaviour.RunFrame to run one frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header) { }
	}

	public class Object
	{
		public static void DontDestroyOnLoad(Object target) { }

		public static void Destroy(GameObject obj) { obj.destroyed = true; }
	}

	public class GameObject : Object
	{
		internal bool destroyed;
	}

	public class MonoBehaviour : Object
	{
		static readonly List<MonoBehaviour> all = new();
		readonly List<IEnumerator> coroutines = new();
		bool started;
		public GameObject gameObject { get; } = new();

		public MonoBehaviour() { all.Add(this); }

		object Call(string method) =>
			GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

		public void StartCoroutine(string methodName)
		{
			var routine = (IEnumerator)Call(methodName);
			if (routine.MoveNext())
				coroutines.Add(routine);
		}

		// One frame: Start on a behaviour's first frame, then its Update and one step of each coroutine.
		public static void RunFrame()
		{
			all.RemoveAll(b => b.gameObject.destroyed);
			foreach (var b in all.ToArray())
			{
				if (!b.started)
				{
					b.started = true;
					b.Call("Start");
					continue;
				}
				b.Call("Update");
				b.coroutines.RemoveAll(c => !c.MoveNext());
			}
		}
	}

	// Held in memory only.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new();

		public static int GetInt(string key) => ints.GetValueOrDefault(key);

		public static void SetInt(string key, int value) { ints[key] = value; }
	}
}
