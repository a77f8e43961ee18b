// A plain stand-in for the Unity engine: only the members that the scripts and the example call.
// No physics and no rendering run; the host (the example, the tests) runs frames through Engine.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine {

	// The host's entry: the scene and the frames that it runs.
	public static class Engine {
		public static List<GameObject> objects = new List<GameObject>();
		internal static double now;
		internal static List<Invoke> invokes = new List<Invoke>();

		internal class Invoke {
			public MonoBehaviour owner;
			public string method;
			public double due;
			public float rate;
		}

		// Time advances, then Start, Update, due invokes and OnGUI, as the engine orders them.
		public static void Frame(float seconds) {
			now += seconds;
			Time.time = (float)now;
			Time.deltaTime = seconds;
			var scripts = objects.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
			foreach (var s in scripts.Where(s => !s.started)) {
				s.started = true;
				Call(s, "Start");
			}
			foreach (var s in scripts) Call(s, "Update");
			invokes.RemoveAll(i => !objects.Contains(i.owner.gameObject));
			foreach (var i in invokes.ToList()) {
				for (; i.due <= now; i.due += i.rate) Call(i.owner, i.method);
			}
			GUI.drawn.Clear();
			foreach (var s in scripts) Call(s, "OnGUI");
			GUI.typed = GUI.click = null;
			Input.before = new HashSet<string>(Input.held);
		}

		// Sends a message by name to each script of a live object, as the engine does.
		public static void Send(GameObject target, string message, params object[] args) {
			foreach (var s in target.components.OfType<MonoBehaviour>().ToList()) Call(s, message, args);
		}

		static void Call(MonoBehaviour s, string message, params object[] args) {
			if (objects.Contains(s.gameObject)) s.GetType().GetMethod(message)?.Invoke(s, args);
		}
	}

	public class Object {
		public string name;

		// A destroyed object leaves the scene, so its scripts get no more calls.
		public static void Destroy(Object obj) {
			if (obj is GameObject gameObject) Engine.objects.Remove(gameObject);
		}

		// A live copy of the original's object; gives back the copy's part of the original's type.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var from = original as GameObject ?? ((Component)original).gameObject;
			var copy = new GameObject(from.name) { tag = from.tag };
			copy.components.Clear();
			foreach (var c in from.components) {
				var part = (Component)c.MemberwiseClone();
				part.gameObject = copy;
				copy.components.Add(part);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return original is GameObject ? copy : copy.components[from.components.IndexOf((Component)original)];
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public List<Component> components = new List<Component>();

		// A new object is live in the current scene until destroyed.
		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public Transform transform => (Transform)components[0];
		public Renderer renderer => components.OfType<Renderer>().FirstOrDefault();

		public T AddComponent<T>() where T : Component, new() {
			var part = new T { gameObject = this };
			components.Add(part);
			return part;
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.Find(g => g.tag == tag);
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public static void print(object message) {
			Console.WriteLine(message);
		}

		public virtual void InvokeRepeating(string methodName, float time, float repeatRate) {
			Engine.invokes.Add(new Engine.Invoke { owner = this, method = methodName, due = Engine.now + time, rate = repeatRate });
		}
	}

	public class Transform : Component {
		public Vector3 position { get; set; }
		public Quaternion rotation { get; set; }

		public Vector3 eulerAngles {
			get => rotation.eulerAngles;
			set => rotation = new Quaternion { eulerAngles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)) };
		}

		static float Wrap(float angle) => (angle % 360 + 360) % 360;

		public virtual void Translate(Vector3 translation) {
			position = position + translation;
		}

		// Turns add up, as they do about the one axis that the barrel turns on.
		public virtual void Rotate(Vector3 eulers) {
			eulerAngles = eulerAngles + eulers;
		}
	}

	public class Rigidbody : Component {
		public Vector3 force;

		public virtual void AddRelativeForce(Vector3 relativeForce) {
			force = force + transform.rotation * relativeForce;
		}
	}

	public class Renderer : Component {
		public Material material;
	}

	// An orthographic camera: world x and y map linearly onto the fixed screen.
	public class Camera : Component {
		public float orthographicSize = 5;

		public static Camera main => Engine.objects.SelectMany(g => g.components).OfType<Camera>().FirstOrDefault();

		float UnitsPerPixel => 2 * orthographicSize / Screen.height;

		public Vector3 ScreenToWorldPoint(Vector3 p) => new Vector3(transform.position.x + (p.x - Screen.width / 2f) * UnitsPerPixel, transform.position.y + (p.y - Screen.height / 2f) * UnitsPerPixel, p.z);

		public Vector3 WorldToScreenPoint(Vector3 p) => new Vector3(Screen.width / 2f + (p.x - transform.position.x) / UnitsPerPixel, Screen.height / 2f + (p.y - transform.position.y) / UnitsPerPixel, p.z);
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Material : Object {
	}

	public class GUISkin : Object {
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);

		public static Vector3 operator *(Vector3 v, float d) => new Vector3(v.x * d, v.y * d, v.z * d);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	// Carries Euler angles; turning a vector applies z, then x, then y, as the engine does.
	public struct Quaternion {
		public Vector3 eulerAngles;

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Turn(ref v.x, ref v.y, q.eulerAngles.z);
			Turn(ref v.y, ref v.z, q.eulerAngles.x);
			Turn(ref v.z, ref v.x, q.eulerAngles.y);
			return v;
		}

		static void Turn(ref float a, ref float b, float degrees) {
			double r = degrees * Math.PI / 180, cos = Math.Cos(r), sin = Math.Sin(r);
			(a, b) = ((float)(a * cos - b * sin), (float)(a * sin + b * cos));
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString() => $"({x}, {y}, {width}, {height})";
	}

	public struct Color {
		public float r, g, b, a;
		public static Color red => new Color { r = 1, a = 1 };
	}

	public enum KeyCode { LeftShift, RightShift }

	public static class Mathf {
		public static int CeilToInt(float f) => (int)Math.Ceiling(f);
	}

	public static class Time {
		public static float time, deltaTime;
	}

	public static class Screen {
		public static int width = 1024, height = 768;
	}

	// The host sets what is held; what was held the frame before tells what was let go.
	public static class Input {
		public static HashSet<string> held = new HashSet<string>();
		public static Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static HashSet<string> before = new HashSet<string>();

		public static float GetAxis(string axisName) => Math.Clamp(axes.GetValueOrDefault(axisName), -1, 1);
		public static bool GetKey(KeyCode key) => held.Contains(key.ToString());
		public static bool GetKey(string name) => held.Contains(name);
		public static bool GetKeyUp(string name) => before.Contains(name) && !held.Contains(name);
	}

	// What a frame draws goes to a list for the host; the host clicks and types for one frame.
	public static class GUI {
		public static List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
		public static string typed, click;
		public static Color color;
		public static GUISkin skin;

		public static void Label(Rect position, string text) {
			drawn.Add(("label", position, text));
		}

		public static bool Button(Rect position, string text) {
			drawn.Add(("button", position, text));
			return click == text;
		}

		public static string TextField(Rect position, string text, int maxLength) {
			if (typed != null) text = typed.Length > maxLength ? typed.Substring(0, maxLength) : typed;
			drawn.Add(("field", position, text));
			return text;
		}
	}

	// The values are kept in a file in the working folder, so they outlive a run.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.json";
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values => values ??= File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();

		public static string GetString(string key) => Values.GetValueOrDefault(key, "");

		public static void SetString(string key, string value) {
			if (Values.TryGetValue(key, out var old) && old == value) return;
			Values[key] = value;
			File.WriteAllText(file, JsonSerializer.Serialize(Values));
		}
	}

	// The host loads the asked-for level once the frame ends.
	public static class Application {
		public static int loading = -1;

		public static void LoadLevel(int index) {
			loading = index;
		}
	}
}
