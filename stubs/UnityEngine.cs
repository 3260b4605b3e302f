// Stand-in for the Unity engine, which cannot be had here; it is not Unity. It holds only the
// members that src/ calls, and Engine: the frame loop and scene loading that the host drives.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute {}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	public struct Quaternion {}

	public static class Mathf {
		public static float Floor(float f) { return (float)Math.Floor(f); }
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max) { return random.Next(min, max); }
	}

	public static class Time {
		/// <summary>
		/// Fixed at one sixtieth of a second in this stub, unlike Unity, where deltaTime is a
		/// read-only property that follows each frame's real length.
		/// </summary>
		public const float deltaTime = 1f / 60;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Object {
		public string name;

		public static void Destroy(Object obj) { Engine.destroying.Add(obj); }

		public static void DontDestroyOnLoad(Object target) {
			(target as GameObject ?? ((Component)target).gameObject).kept = true;
		}

		// Each component is created anew, then takes the original's public and [SerializeField] fields.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.tag = original.tag;
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components) {
				Component n = (Component)Activator.CreateInstance(c.GetType());
				for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						if (f.IsPublic || f.IsDefined(typeof(SerializeField))) f.SetValue(n, f.GetValue(c));
					}
				}
				copy.Add(n);
			}
			return copy;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform = new Transform();
		internal bool kept, destroyed;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Engine.scene.Add(this);
		}

		public GameObject gameObject { get { return this; } }

		public static GameObject Find(string name) {
			return Engine.scene.FirstOrDefault(g => g.activeSelf && !g.destroyed && g.name == name);
		}

		public void SetActive(bool value) { activeSelf = value; }

		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

		public T AddComponent<T>() where T : Component, new() { T c = new T(); Add(c); return c; }

		internal void Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			Engine.Call(c, "Awake");
		}

		// Calls the method of that name, whatever its access, on each component that has one.
		public void SendMessage(string methodName, params object[] args) {
			// Unity's SendMessage takes at most one argument value and by default logs an error
			// when nothing receives it; this stub passes an argument array and stays silent when
			// no method matches.
			foreach (Component c in components.ToArray()) Engine.Call(c, methodName, args);
		}
	}

	public class Component : Object {
		internal bool started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public void SendMessage(string methodName, params object[] args) { gameObject.SendMessage(methodName, args); }
	}

	public class MonoBehaviour : Component {
		public void Invoke(string methodName, float time) {
			// The delay is rounded to whole frames, so Invoke(name, 0.5f) falls due 30 frames on,
			// where Unity schedules it by elapsed game time.
			Engine.invokes.Add((this, methodName, Engine.frameCount + (int)Math.Round(time / Time.deltaTime)));
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	// A box of its transform's localScale (x, y), centred on its position.
	public class Collider2D : Component {
		internal bool Overlaps(Collider2D other) {
			Vector3 p = transform.position, q = other.transform.position, s = transform.localScale, t = other.transform.localScale;
			return Math.Abs(p.x - q.x) * 2 < s.x + t.x && Math.Abs(p.y - q.y) * 2 < s.y + t.y;
		}
	}

	// A blank placeholder: a name and no sound.
	public class AudioClip : Object {}

	public class Texture2D : Object {}

	public class AudioSource : Component {
		public AudioClip clip;
		public float time;
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0; }
		void Update() { if (isPlaying) time += Time.deltaTime; }
	}

	public static class Input {
		static Dictionary<string, int> held = new Dictionary<string, int>();
		/// <summary>
		/// Any name counts as a button here, unlike Unity, which throws an ArgumentException for a
		/// button not set up in its input settings.
		/// </summary>
		public static bool GetButton(string buttonName) { return held.ContainsKey(buttonName); }
		public static bool GetButtonDown(string buttonName) { return held.TryGetValue(buttonName, out int first) && first == Engine.frameCount; }
		// The host holds a button from the next frame on, and releases it.
		public static void Hold(string buttonName) { held[buttonName] = Engine.frameCount + 1; }
		public static void Release(string buttonName) { held.Remove(buttonName); }
	}

	public static class Application {
		public static void LoadLevel(string name) { Engine.level = name; }
		public static void Quit() { Engine.quit = true; }
		/// <summary>
		/// Only prints the URL, where Unity opens it in the system's browser.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	// The engine's part: the host registers a builder for each scene, starts one, and runs frames.
	public static class Engine {
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static bool quit;
		public static int frameCount;
		internal static string level;
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<(MonoBehaviour target, string method, int due)> invokes = new List<(MonoBehaviour, string, int)>();
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		public static IEnumerable<GameObject> Objects { get { return scene.Where(g => g.activeSelf); } }

		// An object that is not in the scene, for Instantiate.
		public static GameObject Prefab(string name) {
			GameObject g = new GameObject(name);
			scene.Remove(g);
			return g;
		}

		// A fresh run: every object goes, kept ones too, then the scene is built and a frame runs.
		public static void Start(string name) {
			foreach (GameObject g in scene.ToArray()) Remove(g);
			invokes.Clear();
			quit = false;
			Load(name);
			Run(0);
		}

		static void Load(string name) {
			foreach (GameObject g in scene.ToArray()) {
				if (!g.kept) Remove(g);
			}
			Scenes[name]();
		}

		// Runs frames of 1/60 s for that long, at least one, until the game quits.
		public static void Run(float seconds) {
			for (int i = Math.Max(1, (int)Math.Round(seconds / Time.deltaTime)); i > 0 && !quit; i--) Frame();
		}

		static void Frame() {
			Flush();
			frameCount++;
			Physics();
			foreach (GameObject g in scene.ToArray()) {
				foreach (Component c in g.components.ToArray()) {
					if (!g.activeSelf || g.destroyed) break;
					if (!c.started) {
						c.started = true;
						Call(c, "Start");
					}
					Call(c, "Update");
				}
			}
			foreach (var i in invokes.Where(i => i.due <= frameCount).ToArray()) {
				invokes.Remove(i);
				if (!i.target.gameObject.destroyed) Call(i.target, i.method);
			}
			Flush();
		}

		static void Physics() {
			foreach (GameObject g in Objects) {
				Rigidbody2D body = g.GetComponent<Rigidbody2D>();
				if (body == null) continue;
				Vector3 p = g.transform.position;
				// Velocity alone moves a body in this stub, with no gravity, unlike Unity's
				// Rigidbody2D, whose default gravity scale of 1 pulls it down.
				g.transform.position = new Vector3(p.x + body.velocity.x * Time.deltaTime, p.y + body.velocity.y * Time.deltaTime, p.z);
			}
			Collider2D[] all = Objects.Select(g => g.GetComponent<Collider2D>()).Where(c => c != null).ToArray();
			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < all.Length; i++) {
				for (int j = i + 1; j < all.Length; j++) {
					if (!all[i].Overlaps(all[j])) continue;
					now.Add((all[i], all[j]));
					if (touching.Contains((all[i], all[j]))) continue;
					// Any two overlapping colliders report entry here, with no trigger flag or
					// Rigidbody2D needed, and this stub sends no OnTriggerStay2D or
					// OnTriggerExit2D, which Unity does.
					all[i].SendMessage("OnTriggerEnter2D", all[j]);
					all[j].SendMessage("OnTriggerEnter2D", all[i]);
				}
			}
			touching = now;
		}

		// Destroy and LoadLevel take effect here, at the end of the frame.
		static void Flush() {
			while (destroying.Count > 0) {
				Object o = destroying[0];
				destroying.RemoveAt(0);
				if (o is GameObject g) {
					Remove(g);
				} else if (o is Component c && c.gameObject.components.Remove(c)) {
					Call(c, "OnDestroy");
				}
			}
			if (level != null) {
				string name = level;
				level = null;
				Load(name);
			}
		}

		static void Remove(GameObject g) {
			if (g.destroyed) return;
			g.destroyed = true;
			scene.Remove(g);
			foreach (Component c in g.components.ToArray()) Call(c, "OnDestroy");
		}

		internal static void Call(object target, string method, params object[] args) {
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null && m.GetParameters().Length == args.Length) m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}
}

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public float fillAmount;
	}
}
