// A stand-in for Unity's API: only the UnityEngine members that ClickerGame and its player call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		internal const BindingFlags Methods = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		private readonly List<Component> components = new List<Component>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		// A native plugin's message: calls the named method of each component that has it.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components)
			{
				// A method that no component has is skipped silently here, unlike Unity, which by
				// default logs an error for a message with no receiver.
				MethodInfo method = component.GetType().GetMethod(methodName, Methods);
				if (method != null)
					method.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		private class Invoke
		{
			public MonoBehaviour target;
			public string methodName;
			public float time;
			public float repeatRate;
		}

		private static readonly List<Invoke> invokes = new List<Invoke>();
		private static float now;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invokes.Add(new Invoke { target = this, methodName = methodName, time = now + time, repeatRate = repeatRate });
		}

		// The simulated clock, advanced by the player: each invoke that falls due runs, in time order.
		public static void AdvanceClock(float seconds)
		{
			float end = now + seconds;
			Invoke next;
			while ((next = invokes.Where(i => i.time <= end).OrderBy(i => i.time).FirstOrDefault()) != null)
			{
				now = next.time;
				next.time += next.repeatRate;
				next.target.GetType().GetMethod(next.methodName, GameObject.Methods).Invoke(next.target, null);
			}
			now = end;
		}
	}

	public class Transform : Component
	{
	}

	// No sound device and no clip (a blank placeholder): it says that the sound played.
	public class AudioSource : Component
	{
		public void Play()
		{
			Console.WriteLine("(click sound played)");
		}
	}

	public struct Vector2
	{
	}

	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// These are fixed sizes here, unlike Unity, where Screen gives the real window size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// Values live in a plain text file, a key and its value a line: read at first use, written by Save.
	public static class PlayerPrefs
	{
		private static string filePath = "PlayerPrefs.txt";
		private static Dictionary<string, int> values;

		public static string path
		{
			get { return filePath; }
			set { filePath = value; values = null; }
		}

		private static Dictionary<string, int> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(filePath) ? File.ReadLines(filePath).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
				return values;
			}
		}

		public static int GetInt(string key)
		{
			int value;
			Values.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
		}

		public static void Save()
		{
			File.WriteAllLines(filePath, Values.Select(pair => pair.Key + "=" + pair.Value));
		}
	}
}
