// Stand-in for the Unity engine (UnityEngine): only what the game's scripts and its host call.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object {
	public string name;
	internal bool destroyed;
	public static implicit operator bool (Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;
	/// <summary>
	/// Builds a fresh tree by running the prefab's recipe and ignores rotation, unlike Unity, which
	/// clones the original and applies the rotation.
	/// </summary>
	public static Object Instantiate (Object original, Vector3 position = default, Quaternion rotation = default) {
		var g = ((GameObject) original).recipe ();
		g.transform.position = position;
		return g;
	}
	/// <summary>
	/// Takes effect at once and only accepts a GameObject, because a component fails the cast.
	/// Unity destroys at the end of the frame and also accepts components.
	/// </summary>
	public static void Destroy (Object o) {
		o.destroyed = true;
		Scene.objects.Remove ((GameObject) o);
		Scene.objects.Where (c => c.transform.parent == ((GameObject) o).transform).ToList ().ForEach (Destroy);
	}
}

public class GameObject : Object {
	public string tag;
	public bool activeSelf = true;
	public Transform transform;
	internal Func<GameObject> recipe;
	internal List<Component> components = new ();
	public GameObject (string name, GameObject parent = null) {
		this.name = name;
		transform = AddComponent<Transform> ();
		transform.parent = parent?.transform;
		Scene.objects.Add (this);
	}
	public GameObject (Func<GameObject> recipe) { this.recipe = recipe; }
	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
	/// <summary>
	/// Only sets the flag, unlike Unity, which also calls OnEnable or OnDisable.
	/// </summary>
	public void SetActive (bool value) => activeSelf = value;
	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();
	public T AddComponent<T> () where T : Component, new () {
		var c = new T { gameObject = this };
		components.Add (c);
		// Awake runs even on an inactive object, unlike Unity, which defers it until the object is
		// activated.
		c.Call ("Awake");
		return c;
	}
	public void SendMessage (string method, object value = null) {
		if (components.ToList ().Count (c => c.Call (method, value)) == 0)
			Debug.Log ("SendMessage " + method + " has no receiver!");
	}
	public static GameObject Find (string name) => Scene.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
	public static GameObject[] FindGameObjectsWithTag (string tag) => Scene.objects.Where (g => g.tag == tag && g.activeInHierarchy).ToArray ();
	public static GameObject FindGameObjectWithTag (string tag) => FindGameObjectsWithTag (tag).FirstOrDefault ();
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	public T GetComponent<T> () => gameObject.GetComponent<T> ();
	public T GetComponentInChildren<T> () where T : Component => GetComponent<T> () ?? Scene.objects.Where (g => g.transform.parent == transform).Select (g => g.transform.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
	public void SendMessage (string method) => gameObject.SendMessage (method);
	internal bool Call (string method, object value = null) {
		var m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
		m?.Invoke (this, value == null ? null : new [] { value });
		return m != null;
	}
}

public class Transform : Component {
	public Vector3 position, localEulerAngles;
	public Transform parent;
	public Vector3 eulerAngles => localEulerAngles;
	public Transform root => parent ? parent.root : this;
}

public class MonoBehaviour : Component {
	internal bool started;
	public void StartCoroutine (IEnumerator routine) => Scene.Resume (this, routine);
	public void Invoke (string method, float time) => StartCoroutine (Later (method, time));
	IEnumerator Later (string method, float time) {
		yield return new WaitForSeconds (time);
		Call (method);
	}
}

public static class Scene {
	public static List<GameObject> objects = new ();
	static List<(float due, MonoBehaviour owner, IEnumerator routine)> waiting = new ();

	internal static void Resume (MonoBehaviour owner, IEnumerator routine) {
		// Every yielded value must be a WaitForSeconds; a yield of null fails the cast here,
		// whereas Unity waits one frame.
		if (routine.MoveNext ())
			waiting.Add ((Time.time + ((WaitForSeconds) routine.Current).seconds, owner, routine));
	}

	static List<MonoBehaviour> Behaviours () => objects.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<MonoBehaviour> ().ToList ();

	static void StartNew () {
		foreach (var b in Behaviours ().Where (b => !b.started)) {
			b.started = true;
			b.Call ("Start");
		}
	}

	// The host's frames: one, then more till the seconds have passed.
	public static void Run (float seconds) {
		var end = Time.time + seconds;
		do {
			Time.time += Time.deltaTime;
			StartNew ();
			foreach (var b in Behaviours ().Where (b => b && b.gameObject.activeInHierarchy))
				b.Call ("Update");
			foreach (var w in waiting.Where (w => w.due <= Time.time).ToList ()) {
				waiting.Remove (w);
				if (w.owner)
					Resume (w.owner, w.routine);
			}
			StartNew ();
			Input.released = KeyCode.None;
		} while (Time.time < end);
	}
}

public struct Vector3 (float x, float y, float z) {
	public float x = x, y = y, z = z;
	public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
	public static float Distance (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z).magnitude;
}

public struct Quaternion { public static Quaternion identity; }
public class WaitForSeconds (float seconds) { public float seconds = seconds; }
public class Collider : Component {}
public class Collision { public GameObject gameObject; }
public class Rigidbody : Component { public Vector3 velocity; public bool isKinematic; }
public class Light : Component { public float intensity; }
public class Sprite : Object {}
public class AudioClip : Object {}

public class AudioSource : Component {
	public float pitch;
	public void Stop () {}
	public void PlayOneShot (AudioClip clip) => Debug.Log ("Sound " + clip.name);
}

public static class AudioListener { public static bool pause; }
/// <summary>
/// Frame time is fixed at 0.02 seconds, unlike Unity, where deltaTime varies from frame to frame.
/// </summary>
public static class Time { public static float deltaTime = 0.02f, time; }
public static class Mathf { public static float Clamp (float value, float min, float max) => Math.Clamp (value, min, max); }
public enum KeyCode { None, Escape }
public static class Input {
	public static KeyCode released;
	public static bool GetKeyUp (KeyCode key) => key == released;
}

public static class Debug {
	public static List<string> logs = new ();
	public static void Log (object message) { Console.WriteLine (message); logs.Add (message.ToString ()); }
}

public static class Application {
	public static bool quit;
	public static void OpenURL (string url) => Debug.Log ("OpenURL " + url);
	public static void Quit () { quit = true; Debug.Log ("Quit"); }
}

public static class Resources {
	public static Dictionary<string, GameObject> prefabs = new ();
	public static Object Load (string path) => prefabs.GetValueOrDefault (path);
}

public static class PlayerPrefs {
	static string file = AppContext.BaseDirectory + "PlayerPrefs.txt";
	static Dictionary<string, string> prefs = File.Exists (file) ? File.ReadLines (file).Select (l => l.Split ('=', 2)).ToDictionary (p => p [0], p => p [1]) : new ();
	public static int GetInt (string key, int defaultValue) => prefs.TryGetValue (key, out var value) ? int.Parse (value) : defaultValue;
	public static string GetString (string key, string defaultValue = "") => prefs.GetValueOrDefault (key, defaultValue);
	public static void SetInt (string key, int value) => SetString (key, value.ToString ());
	public static void SetString (string key, string value) {
		prefs [key] = value;
		File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value));
	}
}
