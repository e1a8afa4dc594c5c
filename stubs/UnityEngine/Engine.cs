// Stand-in for the Unity engine, not the engine: the frame stepper, trigger contacts, input, time and level loading.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {

	/// <summary>Runs the open level one frame at a time, as the engine's player loop would.</summary>
	public static class Engine {

		public static readonly List<GameObject> objects = new List<GameObject>();

		/// <summary>Physics steps (FixedUpdate and trigger contacts) in each frame: 1 unless set, as a frame as long as the fixed step.</summary>
		public static int fixedSteps = 1;

		static List<(Collider2D, Collider2D)> contacts = new List<(Collider2D, Collider2D)>();
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Start for scripts not yet started, fixedSteps times FixedUpdate and trigger contacts, Update.</summary>
		public static void Step () {
			foreach(MonoBehaviour b in Scripts()){
				if(!b.started && Live(b)){
					b.started = true;
					Send(b, "Start");
				}
			}
			for(int i = 0; i < fixedSteps; i++){
				foreach(MonoBehaviour b in Scripts()) Send(b, "FixedUpdate");
				Contacts();
			}
			foreach(MonoBehaviour b in Scripts()) Send(b, "Update");
			Input.EndFrame();
		}

		static List<MonoBehaviour> Scripts () {
			return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
		}

		static bool Live (Component c) {
			return !c.destroyed && !c.gameObject.destroyed && c.gameObject.active && (!(c is Behaviour b) || b.enabled);
		}

		/// <summary>Calls the script's method of that name, private ones included, if it has one.</summary>
		internal static void Send (Component c, string message, params object[] args) {
			if(!(c is MonoBehaviour) || !Live(c)) return;
			(Type, string) key = (c.GetType(), message);
			if(!messages.TryGetValue(key, out MethodInfo m)){
				messages[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			}
			if(m == null) return;
			try {
				m.Invoke(c, m.GetParameters().Length == 0 ? null : args);
			} catch(TargetInvocationException e) {
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>Enter on the first step two enabled colliders overlap, Stay on later ones, Exit on the first step they don't.</summary>
		static void Contacts () {
			List<Collider2D> all = objects.Where(g => g.active).SelectMany(g => g.components).OfType<Collider2D>().Where(c => c.enabled).ToList();
			List<(Collider2D, Collider2D)> now = new List<(Collider2D, Collider2D)>();
			for(int i = 0; i < all.Count; i++){
				for(int j = i + 1; j < all.Count; j++){
					if(all[i].gameObject != all[j].gameObject && Overlap(all[i], all[j])) now.Add((all[i], all[j]));
				}
			}
			List<(Collider2D, Collider2D)> before = contacts;
			contacts = now;
			foreach((Collider2D, Collider2D) pair in now) Tell(pair, before.Contains(pair) ? "OnTriggerStay2D" : "OnTriggerEnter2D");
			foreach((Collider2D, Collider2D) pair in before){
				if(!now.Contains(pair)) Tell(pair, "OnTriggerExit2D");
			}
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) <= (a.size.x + b.size.x) / 2 && Math.Abs(p.y - q.y) <= (a.size.y + b.size.y) / 2;
		}

		static void Tell ((Collider2D a, Collider2D b) pair, string message) {
			foreach(Component c in pair.a.gameObject.components.ToArray()) Send(c, message, pair.b);
			foreach(Component c in pair.b.gameObject.components.ToArray()) Send(c, message, pair.a);
		}
	}

	public static class Application {

		public static string loadedLevelName { get; private set; } = "";

		public static event Action quitting;

		/// <summary>Empties the open level; whoever drives the engine makes the new level's objects.</summary>
		public static void LoadLevel (string name) {
			loadedLevelName = name;
			foreach(GameObject g in Engine.objects.ToArray()) Object.Destroy(g);
		}

		public static void Quit () {
			quitting?.Invoke();
		}
	}

	/// <summary>The keys, buttons and axes held now, set by whoever drives the engine.</summary>
	public static class Input {

		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static readonly HashSet<string> buttons = new HashSet<string>();
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		static HashSet<KeyCode> lastKeys = new HashSet<KeyCode>();
		static HashSet<string> lastButtons = new HashSet<string>();

		internal static void EndFrame () {
			lastKeys = new HashSet<KeyCode>(keys);
			lastButtons = new HashSet<string>(buttons);
		}

		public static bool GetKey (KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown (KeyCode key) { return keys.Contains(key) && !lastKeys.Contains(key); }
		public static bool GetKeyUp (KeyCode key) { return !keys.Contains(key) && lastKeys.Contains(key); }
		public static bool GetButton (string name) { return buttons.Contains(name); }
		public static bool GetButtonDown (string name) { return buttons.Contains(name) && !lastButtons.Contains(name); }
		public static bool GetButtonUp (string name) { return !buttons.Contains(name) && lastButtons.Contains(name); }

		public static float GetAxis (string name) {
			return axes.TryGetValue(name, out float value) ? value : 0;
		}
	}

	public enum KeyCode { None, A, D, Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

	public static class Time {
		/// <summary>The fixed step: every frame is one physics step.</summary>
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine(message);
		}
	}
}
