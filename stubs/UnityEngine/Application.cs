// Stand-in for the Unity engine's player: the platform, the screen, input, the log, file loading, and the frame loop
// that loads the scenes and runs their scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application {
		public static RuntimePlatform platform;
		/// <summary>The folder that holds StreamingAssets/.</summary>
		public static string dataPath;
		/// <summary>The builders of the scenes, by name: the host registers them.</summary>
		internal static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static List<IEnumerator> coroutines = new List<IEnumerator>();
		static string nextLevel;

		public static void LoadLevel(string name) {
			nextLevel = name;
		}

		/// <summary>
		/// One frame: pending Starts, Updates, the events of this frame's input, coroutine steps, OnGUI; then the level
		/// that was asked for replaces the scene.
		/// </summary>
		internal static void Frame(Action inputEvents) {
			List<IEnumerator> waiting = coroutines.ToList();
			Each("Start");
			Each("Update");
			if (inputEvents != null) inputEvents();
			foreach (IEnumerator routine in waiting) Step(routine);
			GUI.drawn.Clear();
			GUI.fields = 0;
			Each("OnGUI");
			GUI.pressed = null;
			if (nextLevel != null) Load();
		}

		/// <summary>Ends the scene (its objects go off and are gone) and builds the one asked for. Statics stay.</summary>
		internal static void Load() {
			string name = nextLevel;
			nextLevel = null;
			foreach (GameObject o in GameObject.scene.ToList()) {
				if (o.transform.parent == null) o.SetActive(false);
			}
			GameObject.scene.Clear();
			coroutines.Clear();
			scenes[name]();
		}

		internal static List<MonoBehaviour> Behaviours() {
			return GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
		}

		/// <summary>Start goes to the behaviours not started yet, anything else to those started.</summary>
		static void Each(string message) {
			foreach (MonoBehaviour behaviour in Behaviours()) {
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.started == (message != "Start")) {
					behaviour.started = true;
					Call(behaviour, message);
				}
			}
		}

		internal static void Step(IEnumerator routine) {
			bool more = false;
			Run(() => more = routine.MoveNext());
			if (!more) coroutines.Remove(routine);
		}

		/// <summary>Calls a script's method of that name, private or inherited, if it has one.</summary>
		internal static bool Call(Component target, string methodName, params object[] args) {
			MethodInfo method = Find(target, methodName, args.Length);
			if (method == null) return false;
			Run(() => method.Invoke(target, method.GetParameters().Length == 0 ? null : args));
			return true;
		}

		internal static MethodInfo Find(object target, string methodName, int args) {
			for (Type type = target.GetType(); type != null; type = type.BaseType) {
				foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int count = method.GetParameters().Length;
					if (method.Name == methodName && (count == args || count == 0)) return method;
				}
			}
			return null;
		}

		/// <summary>A script that throws is reported, and the frame goes on.</summary>
		internal static void Run(Action action) {
			try {
				action();
			} catch (Exception e) {
				Console.WriteLine(e is TargetInvocationException ? e.InnerException : e);
			}
		}
	}

	public static class Screen {
		public static int width, height;
	}

	public struct Touch {
		public Vector2 position;
	}

	/// <summary>The host sets the state of each frame.</summary>
	public static class Input {
		internal static bool[] held = new bool[3], down = new bool[3];
		internal static float axisX, axisY;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button) {
			return held[button];
		}

		public static bool GetMouseButtonDown(int button) {
			return down[button];
		}

		public static float GetAxis(string axisName) {
			return axisName == "Mouse X" ? axisX : axisY;
		}

		public static Touch GetTouch(int index) {
			return new Touch { position = mousePosition };
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void LogError(object message) {
			Console.WriteLine("Error: " + message);
		}
	}

	/// <summary>
	/// Reads a file: URL, or a jar:file: one into the package, whose assets/ holds what StreamingAssets/ does.
	/// </summary>
	public class WWW {
		public string text;

		public WWW(string url) {
			text = File.ReadAllText(url.Substring(url.IndexOf("://") + 3).Replace("!/assets/", "/StreamingAssets/"));
		}
	}
}
