// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): objects, Unity's messages, frames, scenes, PlayerPrefs; it draws and plays nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		public static implicit operator bool (Object o)
		{
			// True for any non-null reference, unlike Unity, where a destroyed object also tests
			// false.
			return (object) o != null;
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject can be copied here (anything else fails on source.name), its
			// children are not copied, its name gets no "(Clone)" and its new Transform starts at
			// zero with no parent; Unity copies any object with its whole hierarchy and position.
			var source = original as GameObject;
			var copy = new GameObject (source.name) { tag = source.tag, layer = source.layer };
			copy.activeSelf = source.activeSelf;
			foreach (var c in source.components.Where (c => !(c is Transform)))
				copy.components.Add (c.CopyTo (copy));
			Engine.Refresh (copy);
			return copy as T;
		}
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public Transform transform;
		public string tag = "Untagged";
		public int layer;

		public bool activeSelf { get; internal set; } = true;

		public GameObject gameObject {
			get { return this; }
		}

		internal bool live {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.live); }
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Engine.objects.Add (this);
		}

		public void SetActive (bool value)
		{
			activeSelf = value;
			Engine.Refresh (this);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		// example
		public T[] GetComponents<T> () where T : Component
		{
			return components.OfType<T> ().ToArray ();
		}

		// example
		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			Engine.Wake (this);
			return c;
		}

		// example
		public static GameObject Find (string name)
		{
			// The name must match exactly; unlike Unity, a name containing "/" is not read as a
			// path.
			return Engine.objects.FirstOrDefault (o => o.name == name && o.live);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform {
			get { return gameObject.transform; }
		}

		public override string name {
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag {
			get { return gameObject.tag; }
		}

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInParent<T> () where T : Component
		{
			for (var t = transform; t != null; t = t.parent) {
				var c = t.GetComponent<T> ();
				if (c != null)
					return c;
			}
			return null;
		}

		internal Component CopyTo (GameObject owner)
		{
			var c = (Component) MemberwiseClone ();
			c.gameObject = owner;
			if (c is MonoBehaviour b)
				b.awoken = b.running = b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool on = true;

		public bool enabled {
			get { return on; }
			set { on = value; Engine.Wake (gameObject); }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, running, started;

		public void Invoke (string method, float time)
		{
			Engine.invokes.Add (new Engine.Call { owner = this, method = method, wait = time });
		}

		public void StartCoroutine (IEnumerator routine)
		{
			var r = new Engine.Call { owner = this, routine = routine };
			Engine.routines.Add (r);
			Engine.Step (r);
		}

		public void StartCoroutine (string method)
		{
			StartCoroutine ((IEnumerator) Engine.Send (this, method));
		}
	}

	/// <summary>
	/// example: the engine's loop. Scenes are registered in build order; each frame is 1/30 s of
	/// real time, scaled by Time.timeScale.
	/// </summary>
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static KeyCode? key;
		internal static List<Call> invokes = new List<Call> (), routines = new List<Call> ();
		internal static int load = -1;
		internal static AsyncOperation loading;
		static bool building;
		static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo> ();

		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float wait;
		}

		public static void Register (string name, Action build)
		{
			scenes.Add ((name, build));
		}

		internal static int Index (string name)
		{
			return scenes.FindIndex (s => s.name == name);
		}

		static MonoBehaviour[] Behaviours ()
		{
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToArray ();
		}

		internal static object Send (MonoBehaviour target, string method, params object[] args)
		{
			var key = (target.GetType (), method);
			if (!methods.TryGetValue (key, out var m))
				methods [key] = m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			try {
				return m == null ? null : m.Invoke (target, args);
			} catch (TargetInvocationException e) {
				Console.WriteLine ("exception " + e.InnerException);
				return null;
			}
		}

		/// <summary>
		/// Gives the object's behaviours Awake the first time they are live, and OnEnable or
		/// OnDisable when they start or stop being live and enabled.
		/// </summary>
		internal static void Wake (GameObject o)
		{
			if (building)
				return;
			foreach (var b in o.components.OfType<MonoBehaviour> ().ToArray ()) {
				if (o.live && !b.awoken) {
					b.awoken = true;
					Send (b, "Awake");
				}
				bool run = o.live && b.enabled;
				if (run != b.running) {
					b.running = run;
					Send (b, run ? "OnEnable" : "OnDisable");
				}
			}
		}

		internal static void Refresh (GameObject o)
		{
			Wake (o);
			foreach (var child in o.transform.children.ToArray ())
				Refresh (child.gameObject);
		}

		internal static void Step (Call r)
		{
			if (r.routine.MoveNext ())
				r.wait = r.routine.Current is WaitForSeconds w ? w.seconds : 0;
			else
				routines.Remove (r);
		}

		public static void Frame ()
		{
			// Each frame is a fixed 1/30 s times timeScale, where Unity measures the real time
			// between frames.
			Time.deltaTime = Time.timeScale / 30f;
			foreach (var b in Behaviours ())
				if (b.running && !b.started) {
					b.started = true;
					Send (b, "Start");
				}
			foreach (var b in Behaviours ())
				if (b.running && b.started)
					Send (b, "Update");
			foreach (var c in invokes.ToArray ())
				if ((c.wait -= Time.deltaTime) <= 0 && invokes.Remove (c))
					Send (c.owner, c.method);
			foreach (var r in routines.ToArray ())
				if (!r.owner.gameObject.live)
					routines.Remove (r);
				else if ((r.wait -= Time.deltaTime) <= 0)
					Step (r);
			foreach (var b in Behaviours ())
				if (b.running)
					Send (b, "OnGUI");
			key = null;
			if (loading != null && loading.allowSceneActivation) {
				load = loading.index;
				loading.isDone = true;
				loading = null;
			}
			if (load >= 0)
				Load ();
		}

		/// <summary>
		/// Ends the running scene, then builds the next and wakes its objects one by one.
		/// </summary>
		static void Load ()
		{
			var scene = scenes [load];
			load = -1;
			foreach (var b in Behaviours ())
				if (b.running) {
					b.running = false;
					Send (b, "OnDisable");
				}
			invokes.Clear ();
			routines.Clear ();
			objects = new List<GameObject> ();
			Application.loadedLevelName = scene.name;
			building = true;
			scene.build ();
			building = false;
			foreach (var o in objects.ToArray ())
				Wake (o);
		}
	}

	public class Transform : Component
	{
		internal List<Transform> children = new List<Transform> ();
		public Transform parent { get; private set; }
		public Vector3 localPosition, eulerAngles;

		public int childCount {
			get { return children.Count; }
		}

		public Vector3 forward {
			get {
				double x = eulerAngles.x * Math.PI / 180, y = eulerAngles.y * Math.PI / 180;
				return new Vector3 ((float) (Math.Cos (x) * Math.Sin (y)), (float) -Math.Sin (x), (float) (Math.Cos (x) * Math.Cos (y)));
			}
		}

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void SetParent (Transform p)
		{
			parent?.children.Remove (this);
			parent = p;
			p.children.Add (this);
		}

		public void Rotate (Vector3 angles, Space relativeTo)
		{
			// Adds the angles straight onto eulerAngles and ignores relativeTo, where Unity
			// rotates in the given space.
			eulerAngles = new Vector3 (eulerAngles.x + angles.x, eulerAngles.y + angles.y, eulerAngles.z + angles.z);
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 up {
			get { return new Vector3 (0, 1, 0); }
		}

		public static Vector3 operator * (Vector3 v, float f)
		{
			return new Vector3 (v.x * f, v.y * f, v.z * f);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black {
			get { return new Color (0, 0, 0, 1); }
		}
	}

	public struct Rect
	{
		/// <summary>
		/// The arguments are dropped, unlike Unity's Rect, which keeps position and size.
		/// </summary>
		public Rect (float x, float y, float width, float height)
		{
		}
	}

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState ();
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public enum TextAnchor { UpperLeft }

	public enum Space { Self }

	public enum KeyCode { Escape }

	public enum FullScreenMovieControlMode { CancelOnInput }

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			// True only for the one frame the key is set, like GetKeyDown; in Unity GetKey stays
			// true while the key is held.
			return Engine.key == key;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.key == key;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	/// <summary>
	/// Saved to PlayerPrefs.txt in the working folder, one key and value a line, and read back at
	/// the next start.
	/// </summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> values = File.Exists (file) ? File.ReadAllLines (file).Select (l => l.Split ('\t')).ToDictionary (p => p [0], p => p [1]) : new Dictionary<string, string> ();

		public static int GetInt (string key, int defaultValue)
		{
			return values.TryGetValue (key, out var v) ? int.Parse (v) : defaultValue;
		}

		public static float GetFloat (string key, float defaultValue)
		{
			return values.TryGetValue (key, out var v) ? float.Parse (v, CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			values [key] = value.ToString ();
		}

		public static void SetFloat (string key, float value)
		{
			values [key] = value.ToString (CultureInfo.InvariantCulture);
		}

		public static void Save ()
		{
			File.WriteAllLines (file, values.Select (p => p.Key + "\t" + p.Value));
		}

		// tests
		public static void DeleteAll ()
		{
			values.Clear ();
		}
	}

	public static class Application
	{
		public static string loadedLevelName;

		public static void LoadLevel (string name)
		{
			Engine.load = Engine.Index (name);
		}

		public static AsyncOperation LoadLevelAsync (int index)
		{
			return Engine.loading = new AsyncOperation { index = index };
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("address " + url);
		}
	}

	public class AsyncOperation
	{
		internal int index;
		public bool allowSceneActivation, isDone;
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Handheld
	{
		// The movie file is missing art: its name is printed in its place.
		public static void PlayFullScreenMovie (string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Console.WriteLine ("movie " + path);
		}
	}

	public class Camera : Behaviour
	{
		public Vector3 ScreenToWorldPoint (Vector3 position)
		{
			// Ignores the given point and returns the camera's local position, where Unity
			// converts the point from screen to world space.
			return transform.localPosition;
		}
	}

	public static class Physics
	{
		/// <summary>
		/// Hits each enabled collider on a live object whose position lies within half a unit of
		/// the ray, no further along it than maxDistance.
		/// </summary>
		public static RaycastHit[] RaycastAll (Vector3 origin, Vector3 direction, float maxDistance)
		{
			var hits = new List<RaycastHit> ();
			foreach (var o in Engine.objects.Where (o => o.live))
				foreach (var c in o.GetComponents<Collider> ()) {
					// Uses each object's local position only, so a parent's position is not added,
					// unlike Unity's world-space test.
					var p = o.transform.localPosition;
					float x = p.x - origin.x, y = p.y - origin.y, z = p.z - origin.z;
					float along = x * direction.x + y * direction.y + z * direction.z;
					x -= along * direction.x;
					y -= along * direction.y;
					z -= along * direction.z;
					if (c.enabled && along >= 0 && along <= maxDistance && x * x + y * y + z * z <= 0.25f)
						hits.Add (new RaycastHit { distance = along, collider = c });
				}
			return hits.ToArray ();
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public class Collider : Behaviour
	{
	}

	public class BoxCollider : Collider
	{
	}

	public class Collision
	{
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	/// <summary>
	/// There are no clips: playing one only records its name, and their events are sent by the
	/// example.
	/// </summary>
	public class Animation : Behaviour
	{
		public string clip;

		public void Play ()
		{
			clip = "default";
		}

		public void Play (string animation)
		{
			clip = animation;
		}

		public AnimationState PlayQueued (string animation)
		{
			clip = animation;
			return new AnimationState ();
		}

		public void Stop ()
		{
			clip = null;
		}
	}

	public class AnimationState
	{
		public float speed = 1;
	}

	public class Animator : Behaviour
	{
		// shown by the example
		public Dictionary<string, bool> bools = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value)
		{
			bools [name] = value;
		}
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play ()
		{
			isPlaying = true;
			Console.WriteLine ("sound " + name + " " + volume.ToString (CultureInfo.InvariantCulture));
		}

		public void Pause ()
		{
			isPlaying = false;
		}

		public void Stop ()
		{
			isPlaying = false;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
	}

	public class Slider : Behaviour
	{
		public float value;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
}
