// Stand-in for the Unity engine (not Unity itself): only the members that src/, the example and the
// tests call. No renderer, no real physics, no editor, no serialization; rotations turn about z
// alone, as in this 2D game. The frame loop, scenes and Instantiate are in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		string objectName = "";
		public string name { get { return objectName; } set { objectName = value; } }
		internal virtual bool Dead { get { return false; } }

		static bool Live (Object o) {
			return !ReferenceEquals (o, null) && !o.Dead;
		}
		/// <summary>
		/// A destroyed object equals null, as in Unity.
		/// </summary>
		public static bool operator == (Object a, Object b) {
			return Live (a) || Live (b) ? ReferenceEquals (a, b) : true;
		}
		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}
		public override bool Equals (object o) {
			return base.Equals (o);
		}
		public override int GetHashCode () {
			return base.GetHashCode ();
		}
		public override string ToString () {
			// Returns the bare name, unlike Unity, whose Object.ToString adds the type in brackets
			// after the name.
			return name;
		}

		public static T Instantiate<T> (T original) where T : Object {
			// The original is cast to GameObject, so passing a component throws
			// InvalidCastException in this stub, while Unity clones the component's object and
			// returns the matching component.
			return (T)(Object)Engine.Clone ((GameObject)(Object)original);
		}
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject go = Engine.Clone ((GameObject)(Object)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			return (T)(Object)go;
		}
		/// <summary>
		/// Takes effect at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj) {
			// Anything but a GameObject is ignored here, so destroying a component does nothing,
			// unlike Unity, which removes that component from its object.
			if (obj is GameObject) {
				Engine.destroyed.Add ((GameObject)obj);
			}
		}
		public static void DontDestroyOnLoad (Object obj) {
			(obj is Component ? ((Component)obj).gameObject : (GameObject)obj).keep = true;
		}
	}

	public class Component : Object {
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		internal override bool Dead { get { return go.dead; } }
		public override string ToString () {
			return go.name;
		}

		public T GetComponent<T> () {
			return go.GetComponent<T> ();
		}
	}

	public class Behaviour : Component {
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void StartCoroutine (System.Collections.IEnumerator routine) {
			Engine.StartCoroutine (this, routine);
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool dead, keep, self = true;
		public string tag = "Untagged";
		public Transform transform { get; private set; }

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform> ();
			Engine.objects.Add (this);
		}
		internal override bool Dead { get { return dead; } }
		internal bool Live { get { return !dead && self && (transform.parent == null || transform.parent.gameObject.Live); } }

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}
		/// <summary>
		/// A RectTransform takes the place of the Transform, as on Unity's UI objects.
		/// </summary>
		internal Component AddComponent (Type type) {
			Component c = (Component)Activator.CreateInstance (type, true);
			c.go = this;
			if (c is Transform) {
				if (transform != null) {
					((Transform)c).TakeOver (transform);
					components.Remove (transform);
				}
				transform = (Transform)c;
				components.Insert (0, c);
			} else {
				components.Add (c);
			}
			if (c is MonoBehaviour) {
				Engine.scripts.Add ((MonoBehaviour)c);
			}
			return c;
		}
		public T GetComponent<T> () {
			return components.OfType<T> ().FirstOrDefault ();
		}
		public void SetActive (bool value) {
			self = value;
		}
		public bool activeSelf { get { return self; } }
		public bool active { get { return self; } set { self = value; } }

		public static GameObject Find (string name) {
			return Engine.objects.FirstOrDefault (o => o.Live && o.name == name);
		}
		public static GameObject FindGameObjectWithTag (string tag) {
			return FindGameObjectsWithTag (tag).FirstOrDefault ();
		}
		/// <summary>
		/// A tag no object carries gives an empty array in this stub, while Unity throws for a tag
		/// not defined in the project.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return Engine.objects.Where (o => o.Live && o.tag == tag).ToArray ();
		}
	}

	/// <summary>
	/// World position = parent's position + parent's rotation applied to localPosition (no scale).
	/// </summary>
	public class Transform : Component {
		internal Vector3 lp;
		internal Quaternion lr = Quaternion.identity;
		internal Transform par;
		internal List<Transform> children = new List<Transform> ();

		internal void TakeOver (Transform old) {
			lp = old.lp;
			lr = old.lr;
			par = old.par;
			children = old.children;
			children.ForEach (c => c.par = this);
			if (par != null) {
				par.children [par.children.IndexOf (old)] = this;
			}
		}
		public Vector3 localPosition { get { return lp; } set { lp = value; } }
		public Quaternion localRotation { get { return lr; } set { lr = value; } }
		public Vector3 position {
			get { return par == null ? lp : par.position + par.rotation * lp; }
			set { lp = par == null ? value : par.rotation.Inverse () * (value - par.position); }
		}
		public Quaternion rotation {
			get { return par == null ? lr : par.rotation * lr; }
			set { lr = par == null ? value : par.rotation.Inverse () * value; }
		}
		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler (value.x, value.y, value.z); }
		}
		public Vector3 localEulerAngles { get { return lr.eulerAngles; } }
		public Transform parent { get { return par; } set { SetParent (value, true); } }
		public Transform root { get { return par == null ? this : par.root; } }

		public void SetParent (Transform p, bool worldPositionStays) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (par != null) {
				par.children.Remove (this);
			}
			par = p;
			if (p != null) {
				p.children.Add (this);
			}
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
			}
		}
		public void Rotate (float x, float y, float z) {
			lr = lr * Quaternion.Euler (x, y, z);
		}
		public void Translate (float x, float y, float z) {
			position += rotation * new Vector3 (x, y, z);
		}
		public Transform GetChild (int index) {
			return children [index];
		}
		public Transform FindChild (string name) {
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}
	}

	public class RectTransform : Transform {
		public Vector2 sizeDelta;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static Vector2 zero { get { return new Vector2 (0, 0); } }
		public Vector2 normalized {
			get {
				float m = (float)Math.Sqrt (x * x + y * y);
				return m > 1e-5f ? new Vector2 (x / m, y / m) : zero;
			}
		}
		public void Set (float x, float y) {
			this.x = x;
			this.y = y;
		}
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static Vector2 operator * (float d, Vector2 a) { return a * d; }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public override string ToString () { return string.Format ("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
		public static Quaternion identity { get { return new Quaternion (0, 0, 0, 1); } }
		/// <summary>
		/// A turn about z; x and y are left out, as the game turns about z alone.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			float half = z * Mathf.Deg2Rad / 2;
			return new Quaternion (0, 0, Mathf.Sin (half), Mathf.Cos (half));
		}
		/// <summary>
		/// The turn about z, in 0 to 360 degrees.
		/// </summary>
		public Vector3 eulerAngles {
			get {
				float deg = 2 * Mathf.Atan2 (z, w) / Mathf.Deg2Rad % 360;
				return new Vector3 (0, 0, deg < 0 ? deg + 360 : deg);
			}
		}
		internal Quaternion Inverse () {
			return new Quaternion (-x, -y, -z, w);
		}
		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}
		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// v + 2w(q x v) + 2 q x (q x v)
			Vector3 t = Cross (q, v);
			Vector3 u = Cross (q, t);
			return new Vector3 (v.x + 2 * (q.w * t.x + u.x), v.y + 2 * (q.w * t.y + u.y), v.z + 2 * (q.w * t.z + u.z));
		}
		static Vector3 Cross (Quaternion q, Vector3 v) {
			return new Vector3 (q.y * v.z - q.z * v.y, q.z * v.x - q.x * v.z, q.x * v.y - q.y * v.x);
		}
	}

	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Cos (float f) { return (float)Math.Cos (f); }
		public static float Atan2 (float y, float x) { return (float)Math.Atan2 (y, x); }
		public static float Abs (float f) { return Math.Abs (f); }
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
	}

	public static class Random {
		static System.Random rng = new System.Random ();

		public static void InitState (int seed) {
			rng = new System.Random (seed);
		}
		/// <summary>
		/// max is left out.
		/// </summary>
		public static int Range (int min, int max) {
			return max <= min ? min : rng.Next (min, max);
		}
		/// <summary>
		/// Both ends can come out.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (max - min) * rng.Next (int.MaxValue) / (int.MaxValue - 1f);
		}
	}

	/// <summary>
	/// Axes, buttons and keys share one table that the host sets.
	/// </summary>
	public static class Input {
		static Dictionary<string, float> now = new Dictionary<string, float> ();
		static Dictionary<string, float> before = new Dictionary<string, float> ();

		public static void Set (string name, float value) {
			now [name] = value;
		}
		public static float GetAxis (string name) {
			float v;
			return now.TryGetValue (name, out v) ? v : 0;
		}
		public static bool GetButton (string name) {
			return GetAxis (name) != 0;
		}
		/// <summary>
		/// True only in the frame the value went from 0 to non-0.
		/// </summary>
		public static bool GetButtonDown (string name) {
			float v;
			return GetButton (name) && !(before.TryGetValue (name, out v) && v != 0);
		}
		public static bool GetKey (string name) {
			return GetButton (name);
		}
		internal static void EndFrame () {
			before = new Dictionary<string, float> (now);
		}
		internal static void Reset () {
			now.Clear ();
			before.Clear ();
		}
	}

	/// <summary>
	/// Kept in memory; unset keys read 0 or "".
	/// </summary>
	public static class PlayerPrefs {
		public static readonly SortedDictionary<string, object> saved = new SortedDictionary<string, object> ();

		public static int GetInt (string key) {
			object v;
			return saved.TryGetValue (key, out v) && v is int ? (int)v : 0;
		}
		public static string GetString (string key) {
			object v;
			return saved.TryGetValue (key, out v) && v is string ? (string)v : "";
		}
		public static void SetInt (string key, int value) {
			saved [key] = value;
		}
		public static void SetString (string key, string value) {
			saved [key] = value;
		}
		public static void DeleteAll () {
			saved.Clear ();
		}
	}

	public static class Time {
		public static float deltaTime { get { return Engine.dt; } }
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}

	public class HideInInspector : Attribute {
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum ForceMode2D { Force, Impulse }

	/// <summary>
	/// No gravity and no drag; forces are applied in the next physics step.
	/// </summary>
	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float angularVelocity;
		internal Vector2 force;
		internal float torque;

		public void AddForce (Vector2 f) {
			force += f;
		}
		public void AddTorque (float t, ForceMode2D mode) {
			if (mode == ForceMode2D.Impulse) {
				// An impulse is added straight to angularVelocity here, whereas Unity scales an
				// impulse torque by the body's inertia before changing the spin.
				angularVelocity += t;
			} else {
				torque += t;
			}
		}
	}

	public class Collider2D : Component {
		public bool isTrigger;
		public bool enabled = true;
	}

	public class CircleCollider2D : Collider2D {
		public float radius = 0.5f;
	}

	/// <summary>
	/// Axis-aligned: it does not turn with its object.
	/// </summary>
	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2 (1, 1);
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}

	// Media placeholders: nothing is drawn or heard.
	public class Sprite : Object {
	}

	public class Texture2D : Object {
	}

	public class RuntimeAnimatorController : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Animator : Component {
		public RuntimeAnimatorController runtimeAnimatorController;
	}

	public class AudioSource : Component {
		public bool isPlaying;

		public void Play () {
			// isPlaying is set and never cleared, so it stays true for good, unlike Unity, where
			// it turns false when the clip ends or is stopped.
			isPlaying = true;
		}
	}

	public enum CursorMode { ForceSoftware }

	public static class Cursor {
		/// <summary>
		/// The body is empty, so no cursor changes, unlike Unity, which swaps the cursor image.
		/// </summary>
		public static void SetCursor (Texture2D texture, Vector2 hotspot, CursorMode mode) {
		}
	}
}
