// Stand-in for the Unity engine's host loop (not Unity itself): frames, physics messages, coroutines,
// Instantiate, prefabs and scene loads. The physics only moves bodies and reports overlaps of circles
// and axis-aligned boxes: nothing bounces or is blocked, as the engine's solver is not rebuilt.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.EventSystems;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo ("example")]

namespace UnityEngine {
	/// <summary>
	/// The host's part: one Step is one frame of 1/60 s.
	/// </summary>
	public static class Engine {
		internal const float dt = 1f / 60f;
		internal static int frame;
		/// <summary>
		/// The scene builders the host registers, by scene name.
		/// </summary>
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		/// <summary>
		/// Told the name of each scene once it is loaded.
		/// </summary>
		public static Action<string> loaded;

		internal static string sceneName = "", pendingScene;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		internal static HashSet<GameObject> destroyed = new HashSet<GameObject> ();
		static List<Routine> routines = new List<Routine> ();
		static HashSet<Tuple<Collider2D, Collider2D>> contacts = new HashSet<Tuple<Collider2D, Collider2D>> ();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();

		class Routine {
			public MonoBehaviour owner;
			public IEnumerator it;
			public float until;
			public bool done;
		}

		public static float time { get { return frame * dt; } }

		public static void Reset () {
			objects.Clear ();
			scripts.Clear ();
			destroyed.Clear ();
			routines.Clear ();
			contacts.Clear ();
			frame = 0;
			sceneName = "";
			pendingScene = null;
			Input.Reset ();
			PlayerPrefs.DeleteAll ();
			EventSystem.current.currentSelectedGameObject = null;
		}

		/// <summary>
		/// Takes a built object out of the scene, so that it never runs, collides or is found by tag.
		/// </summary>
		public static GameObject MakePrefab (GameObject go) {
			objects.Remove (go);
			scripts.RemoveAll (s => s.go == go);
			foreach (Transform child in go.transform.children) {
				MakePrefab (child.gameObject);
			}
			return go;
		}

		public static void Run (float seconds) {
			for (int i = 0; i < Math.Round (seconds / dt); i++) {
				Step ();
			}
		}

		public static void Step () {
			frame++;
			Each ("FixedUpdate");
			Physics ();
			for (int i = 0; i < scripts.Count; i++) {
				if (scripts [i].go.Live && !scripts [i].started) {
					scripts [i].started = true;
					Send (scripts [i], "Start", null);
				}
			}
			Each ("Update");
			for (int i = 0; i < routines.Count; i++) {
				Routine r = routines [i];
				if (!r.owner.go.Live) {
					r.done = true;
				} else if (!r.done && time >= r.until - 1e-4f) {
					Resume (r);
				}
			}
			routines.RemoveAll (r => r.done);
			Each ("OnGUI");

			foreach (GameObject go in destroyed) {
				Kill (go);
			}
			destroyed.Clear ();
			if (pendingScene != null) {
				sceneName = pendingScene;
				pendingScene = null;
				foreach (GameObject go in objects.Where (o => !o.transform.root.gameObject.keep)) {
					Kill (go);
				}
				Action build;
				if (scenes.TryGetValue (sceneName, out build)) {
					build ();
				}
				if (loaded != null) {
					loaded (sceneName);
				}
			}
			objects.RemoveAll (o => o.dead);
			scripts.RemoveAll (s => s.go.dead);
			Input.EndFrame ();
		}

		static void Kill (GameObject go) {
			Message (go, "OnDestroy", null);
			go.dead = true;
			foreach (Transform child in go.transform.children) {
				Kill (child.gameObject);
			}
		}

		static void Each (string message) {
			for (int i = 0; i < scripts.Count; i++) {
				if (scripts [i].go.Live && scripts [i].started) {
					Send (scripts [i], message, null);
				}
			}
		}

		/// <summary>
		/// Calls a message by name, private methods included; a script's exception is written to
		/// standard error and the frame goes on.
		/// </summary>
		static void Send (MonoBehaviour script, string message, object arg) {
			Type type = script.GetType ();
			MethodInfo m;
			if (!methods.TryGetValue (type.FullName + "." + message, out m)) {
				m = type.GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods [type.FullName + "." + message] = m;
			}
			if (m == null) {
				return;
			}
			try {
				m.Invoke (script, m.GetParameters ().Length == 0 ? null : new [] { arg });
			} catch (TargetInvocationException e) {
				Console.Error.WriteLine (type.Name + "." + message + ": " + e.InnerException.Message);
			}
		}

		internal static void StartCoroutine (MonoBehaviour owner, IEnumerator it) {
			Routine r = new Routine { owner = owner, it = it };
			routines.Add (r);
			Resume (r);
		}

		static void Resume (Routine r) {
			try {
				if (!r.it.MoveNext ()) {
					r.done = true;
					return;
				}
			} catch (Exception e) {
				Console.Error.WriteLine (r.owner.GetType ().Name + " (coroutine): " + e.Message);
				r.done = true;
				return;
			}
			WaitForSeconds wait = r.it.Current as WaitForSeconds;
			r.until = time + (wait != null ? wait.seconds : dt / 2);
		}

		/// <summary>
		/// Moves the bodies, then sends trigger and collision messages for the pairs of enabled colliders
		/// that overlap where at least one object has a Rigidbody2D.
		/// </summary>
		static void Physics () {
			List<GameObject> live = objects.Where (o => o.Live).ToList ();
			foreach (GameObject go in live) {
				Rigidbody2D rb = go.GetComponent<Rigidbody2D> ();
				if (rb != null) {
					rb.velocity += rb.force * dt;
					rb.angularVelocity += rb.torque * dt;
					rb.force = Vector2.zero;
					rb.torque = 0;
					go.transform.position += (Vector3)(rb.velocity * dt);
					go.transform.Rotate (0, 0, rb.angularVelocity * dt);
				}
			}
			List<Collider2D> colliders = live.SelectMany (o => o.components.OfType<Collider2D> ()).Where (c => c.enabled).ToList ();
			var now = new HashSet<Tuple<Collider2D, Collider2D>> ();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider2D a = colliders [i], b = colliders [j];
					if ((a.GetComponent<Rigidbody2D> () != null || b.GetComponent<Rigidbody2D> () != null) && Overlap (a, b)) {
						now.Add (Tuple.Create (a, b));
					}
				}
			}
			foreach (var pair in now) {
				bool began = !contacts.Contains (pair);
				if (pair.Item1.isTrigger || pair.Item2.isTrigger) {
					if (began) {
						Both (pair, "OnTriggerEnter2D", false);
					}
					Both (pair, "OnTriggerStay2D", false);
				} else if (began) {
					Both (pair, "OnCollisionEnter2D", true);
				}
			}
			foreach (var pair in contacts) {
				if (!now.Contains (pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)) {
					Both (pair, "OnTriggerExit2D", false);
				}
			}
			contacts = now;
		}

		static void Both (Tuple<Collider2D, Collider2D> pair, string message, bool collision) {
			Message (pair.Item1.go, message, collision ? (object)new Collision2D { gameObject = pair.Item2.go } : pair.Item2);
			Message (pair.Item2.go, message, collision ? (object)new Collision2D { gameObject = pair.Item1.go } : pair.Item1);
		}

		static void Message (GameObject go, string message, object arg) {
			if (go.Live) {
				foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour> ().ToList ()) {
					Send (script, message, arg);
				}
			}
		}

		static bool Overlap (Collider2D a, Collider2D b) {
			Vector2 d = b.transform.position - a.transform.position;
			CircleCollider2D ca = a as CircleCollider2D, cb = b as CircleCollider2D;
			if (ca is object && cb is object) {
				return d.x * d.x + d.y * d.y < (ca.radius + cb.radius) * (ca.radius + cb.radius);
			}
			if (ca is null && cb is null) {
				Vector2 sa = ((BoxCollider2D)a).size, sb = ((BoxCollider2D)b).size;
				return Math.Abs (d.x) < (sa.x + sb.x) / 2 && Math.Abs (d.y) < (sa.y + sb.y) / 2;
			}
			Vector2 size = ((BoxCollider2D)(ca is null ? a : b)).size;
			float r = (ca ?? cb).radius;
			float ox = d.x - Mathf.Clamp (d.x, -size.x / 2, size.x / 2), oy = d.y - Mathf.Clamp (d.y, -size.y / 2, size.y / 2);
			return ox * ox + oy * oy < r * r;
		}

		/// <summary>
		/// Clones the hierarchy (children, components with their public fields, tag, active state)
		/// and points every field that named an object inside the original at its clone.
		/// </summary>
		internal static GameObject Clone (GameObject original) {
			var map = new Dictionary<Object, Object> ();
			GameObject root = Copy (original, map);
			root.name = original.name + "(Clone)";
			foreach (var pair in map) {
				if (pair.Key is Component) {
					foreach (FieldInfo f in pair.Key.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance)) {
						f.SetValue (pair.Value, Remap (f.GetValue (pair.Key), map));
					}
				}
			}
			return root;
		}

		static GameObject Copy (GameObject original, Dictionary<Object, Object> map) {
			GameObject go = new GameObject (original.name) { tag = original.tag, self = original.self };
			map [original] = go;
			foreach (Component c in original.components) {
				map [c] = c.GetType () == typeof (Transform) ? go.transform : go.AddComponent (c.GetType ());
			}
			go.transform.lp = original.transform.lp;
			go.transform.lr = original.transform.lr;
			foreach (Transform child in original.transform.children.Where (c => !c.go.dead)) {
				Copy (child.gameObject, map).transform.SetParent (go.transform, false);
			}
			return go;
		}

		static object Remap (object value, Dictionary<Object, Object> map) {
			Object mapped;
			if (value is Object && map.TryGetValue ((Object)value, out mapped)) {
				return mapped;
			}
			Array array = value as Array;
			if (array == null) {
				return value;
			}
			array = (Array)array.Clone ();
			for (int i = 0; i < array.Length; i++) {
				array.SetValue (Remap (array.GetValue (i), map), i);
			}
			return array;
		}
	}
}

namespace UnityEngine.SceneManagement {
	public struct Scene {
		public string name { get; internal set; }
	}

	/// <summary>
	/// A load takes effect at the end of the frame; a name with no builder is an empty scene.
	/// </summary>
	public static class SceneManager {
		public static void LoadScene (string sceneName) {
			Engine.pendingScene = sceneName;
		}
		public static Scene GetActiveScene () {
			return new Scene { name = Engine.sceneName };
		}
	}
}
