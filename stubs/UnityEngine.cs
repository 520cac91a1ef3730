// Plain stand-in for the Unity engine: only the members the game's scripts call, doing their plain work.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Component {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> () { return gameObject.GetComponent<T> (); }
	}

	public class MonoBehaviour : Component {}
	public class Transform : Component {}
	public class Collider : Component {}

	public class Animator : Component {
		Dictionary<string, bool> bools = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) { bools [name] = value; }
		public bool GetBool (string name) { return bools.ContainsKey (name) && bools [name]; }
	}

	public class GameObject {
		public string name;
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component> ();

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform> ();
		}
		public void SetActive (bool value) { activeSelf = value; }
		public T AddComponent<T> () where T : Component, new () {
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}
		public T GetComponent<T> () {
			foreach (Component component in components)
				if (component is T) return (T)(object)component;
			return default (T);
		}
		// Calls the method on each component that has it, as the engine calls Start, Update and OnTriggerEnter.
		public void SendMessage (string method, object value = null) {
			foreach (Component component in components.ToArray ()) {
				MethodInfo info = component.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (info != null) info.Invoke (component, info.GetParameters ().Length == 0 ? null : new [] { value });
			}
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) { return ints.ContainsKey (key) ? ints [key] : 0; }
		public static void SetInt (string key, int value) { ints [key] = value; }
	}

	public static class Application {
		public static int loadedLevel;
		public static void LoadLevelAsync (string name) { Console.WriteLine ("Loading scene " + name); }
		public static void OpenURL (string url) { Console.WriteLine ("Opening " + url); }
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
	}

	// Stands in for the Android runtime: prints the call it would make on the device.
	public class AndroidJavaObject {
		string className;
		public AndroidJavaObject (string className) { this.className = className; }
		public void CallStatic (string method, params object[] args) {
			Console.WriteLine ("Android call " + className + "." + method + "(" + string.Join (", ", args) + ")");
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component {
		public string text;
	}
}

namespace UnityEngine.Advertisements
{
	// Stand-in for the ad service: an ad is always ready, and showing one prints it.
	public static class Advertisement {
		public static bool IsReady () { return true; }
		public static void Show () { Console.WriteLine ("Ad shown"); }
	}
}
