// Stand-in for the Unity engine (namespace UnityEngine), which can't be had here: only the members
// the scripts in src/ call, plus the few the host's part needs to drive them. Objects, tags,
// components, messages, coroutines on a clock and prefs do their plain work; there is no physics,
// rendering, sound output or animation controller: the host says who touches whom.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object {
		internal bool destroyed;

		// Unity's way to ask whether an object is gone: a destroyed object equals null.
		public static bool operator == (Object a, Object b) {
			bool aGone = (object)a == null || a.destroyed;
			bool bGone = (object)b == null || b.destroyed;
			return aGone || bGone ? aGone && bGone : (object)a == (object)b;
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object other) { return base.Equals(other); }
		public override int GetHashCode () { return base.GetHashCode(); }

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original;
			GameObject copy = new GameObject(source.name);
			copy.tag = source.tag;
			copy.active = source.active;
			copy.transform.position = position;
			foreach (Component c in source.components) {
				if (!(c is Transform))
					copy.Attach(c.Copy());
			}
			return copy;
		}

		public static void Destroy (Object obj) {
			GameObject go = (GameObject)obj;
			if (go.destroyed)
				return;
			go.destroyed = true;
			GameObject.scene.Remove(go);
			foreach (Transform child in go.transform.children.ToArray())
				Destroy(child.gameObject);
			go.transform.parent = null;
		}

		public static void Destroy (Object obj, float t) {
			Time.Schedule(t, () => Destroy(obj));
		}
	}

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool active = true;
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public void SetActive (bool value) { active = value; }

		public Collider2D collider2D { get { return (Collider2D)GetComponent(typeof(Collider2D)); } }

		public T AddComponent<T> () where T : Component, new() {
			T c = new T();
			Attach(c);
			return c;
		}

		internal void Attach (Component c) {
			c.gameObject = this;
			components.Add(c);
		}

		public Component GetComponent (Type type) {
			return components.Find(c => type.IsInstanceOfType(c));
		}

		// The object first, then its children, depth first.
		public Component GetComponentInChildren (Type type) {
			Component found = GetComponent(type);
			foreach (Transform child in transform.children) {
				if (found == null)
					found = child.gameObject.GetComponentInChildren(type);
			}
			return found;
		}

		public static GameObject FindGameObjectWithTag (string tag) {
			return scene.Find(go => go.tag == tag && go.active);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			return scene.FindAll(go => go.tag == tag && go.active).ToArray();
		}

		public void SendMessage (string methodName) { SendMessage(methodName, null); }

		// Calls the method on every MonoBehaviour of this object; one that returns IEnumerator runs
		// as a coroutine. A destroyed or inactive object gets no messages.
		public void SendMessage (string methodName, object value) {
			if (destroyed || !active)
				return;
			foreach (Component c in components.ToArray()) {
				MonoBehaviour script = c as MonoBehaviour;
				MethodInfo method = script == null ? null : script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null)
					continue;
				object result = method.Invoke(script, method.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator)
					script.StartCoroutine((IEnumerator)result);
			}
		}

		public void SendMessageUpwards (string methodName, object value) {
			for (Transform t = transform; t != null; t = t.parent)
				t.gameObject.SendMessage(methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody2D rigidbody2D { get { return (Rigidbody2D)gameObject.GetComponent(typeof(Rigidbody2D)); } }
		public AudioSource audio { get { return (AudioSource)gameObject.GetComponent(typeof(AudioSource)); } }

		public void SendMessageUpwards (string methodName, object value) {
			gameObject.SendMessageUpwards(methodName, value);
		}

		internal Component Copy () { return (Component)MemberwiseClone(); }
	}

	public class Transform : Component {
		public Vector3 position;
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null)
					parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null)
					value.children.Add(this);
			}
		}
	}

	public class MonoBehaviour : Component {
		int stops;

		// Runs to the first yield; after a WaitForSeconds it goes on once the clock has moved that
		// far on. It stops with its object, or when StopAllCoroutines is called.
		public void StartCoroutine (IEnumerator routine) { Resume(routine, stops); }

		void Resume (IEnumerator routine, int run) {
			if (gameObject.destroyed || run != stops || !routine.MoveNext())
				return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			Time.Schedule(wait == null ? 0 : wait.seconds, () => Resume(routine, run));
		}

		public void StopAllCoroutines () { stops++; }
	}

	public class WaitForSeconds {
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public static class Time {
		public static float time { get; private set; }
		static readonly List<KeyValuePair<float, Action>> due = new List<KeyValuePair<float, Action>>();

		internal static void Schedule (float delay, Action action) {
			due.Add(new KeyValuePair<float, Action>(time + delay, action));
		}

		// Host: moves the clock on and runs, in time order, all that falls due by then; the keys
		// pressed in the frame before are released.
		public static void Advance (float seconds) {
			time += seconds;
			Input.keysDown.Clear();
			while (true) {
				int next = -1;
				for (int i = 0; i < due.Count; i++) {
					if (due[i].Key <= time && (next < 0 || due[i].Key < due[next].Key))
						next = i;
				}
				if (next < 0)
					return;
				Action action = due[next].Value;
				due.RemoveAt(next);
				action();
			}
		}
	}

	public struct Vector2 {
		public float x;
		public float y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion {
		public static Quaternion identity { get { return new Quaternion(); } }
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public float gravityScale = 1;
		public bool isKinematic;
	}

	public class Collider2D : Component {
		public bool isTrigger;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }

		// Plays on an object of its own, so the sound outlives the caller's object.
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position, float volume) {
			GameObject player = new GameObject("One shot audio");
			player.transform.position = position;
			AudioSource source = player.AddComponent<AudioSource>();
			source.clip = clip;
			source.volume = volume;
			source.Play();
		}
	}

	// Parameters and the current state only; with no controller, a trigger stays set and the state
	// changes only when the host plays one.
	public class Animator : Component {
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		string state = "";

		public void SetBool (string name, bool value) { parameters[name] = value; }
		public void SetTrigger (string name) { parameters[name] = true; }
		public bool GetBool (string name) { bool value; parameters.TryGetValue(name, out value); return value; }
		public void Play (string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex) { return new AnimatorStateInfo(state); }
	}

	public struct AnimatorStateInfo {
		readonly string state;
		internal AnimatorStateInfo (string state) { this.state = state; }
		public bool IsName (string name) { return state == name; }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt (string key) { int value; ints.TryGetValue(key, out value); return value; }
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static bool HasKey (string key) { return ints.ContainsKey(key); }
		public static void Save () { }
		public static void DeleteAll () { ints.Clear(); }
	}

	public static class Application {
		public static string loadedLevelName { get; private set; }
		public static bool quitRequested { get; private set; }

		// Leaves the current scene: every object in it is destroyed. Building the level named is the
		// host's part.
		public static void LoadLevel (string name) {
			foreach (GameObject go in GameObject.scene.ToArray())
				Object.Destroy(go);
			loadedLevelName = name;
		}

		public static void Quit () { quitRequested = true; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		// Host: the key goes down in this frame.
		public static void PressKey (KeyCode key) { keysDown.Add(key); }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains(key); }
	}

	public static class Random {
		static System.Random generator = new System.Random();

		public static int seed { set { generator = new System.Random(value); } }
		public static int Range (int min, int max) { return generator.Next(min, max); }
	}
}
