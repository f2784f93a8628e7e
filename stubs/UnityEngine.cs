// Stand-in for the Unity engine: only the members that AMenu and the start call. It renders
// nothing and loads no scenes; the start (stubs/Player.cs) plays the engine's part.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace UnityEngine
{
	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object target) { }
	}

	public class GameObject : Object
	{
		List<Component> components = new List<Component>();

		public GameObject(string name) { this.name = name; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the public method of that name on each component, as the engine delivers a
		// plug-in's UnitySendMessage and the Start and Update calls.
		public void SendMessage(string methodName, object value = null)
		{
			foreach (Component component in components)
			{
				var method = component.GetType().GetMethod(methodName);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public new string name => gameObject.name;
	}

	public class MonoBehaviour : Component { }
	public struct Rect { }
	public class Texture2D { }
	public class GUIStyle { }

	public class WWW
	{
		public WWW(string url) { }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogError(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static bool isPlaying;

		public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");

		public static void Quit() { isPlaying = false; }
	}

	public static class Time
	{
		public static float realtimeSinceStartup => (float)(DateTime.Now - Process.GetCurrentProcess().StartTime).TotalSeconds;
	}

	public static class Random
	{
		// max is exclusive.
		public static int Range(int min, int max) { return System.Random.Shared.Next(min, max); }
	}

	// Calls the public static methods of the C# class of that full name: the plug-in's stand-in.
	public class AndroidJavaClass
	{
		Type type;

		public AndroidJavaClass(string className) { type = Type.GetType(className); }

		public void CallStatic(string methodName, params object[] args) { CallStatic<object>(methodName, args); }

		public T CallStatic<T>(string methodName, params object[] args)
		{
			return (T)type.GetMethod(methodName).Invoke(null, args);
		}
	}
}
