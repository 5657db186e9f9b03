// Stand-in for the Unity engine, which can't run here: objects, components, the frame loop and
// scene loading, with only the members that src/ and the player call. No rendering or physics
// beyond moving a non-kinematic Rigidbody by its velocity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static implicit operator bool (Object o)
		{
			// This is only a null test; Unity's operator also gives false for a destroyed object.
			return o != null;
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject copy = Copy (original as GameObject, null);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy as T;
		}

		static GameObject Copy (GameObject original, Transform parent)
		{
			GameObject copy = new GameObject (original.name);
			copy.tag = original.tag;
			copy.activeSelf = original.activeSelf;
			copy.transform.parent = parent;
			copy.transform.position = original.transform.position;
			copy.transform.eulerAngles = original.transform.eulerAngles;
			foreach (Component c in original.components.Where (c => !(c is Transform)))
			{
				// A shallow copy that also carries a script's awoken and started flags, so a copy
				// of a script that has already run gets no Awake or Start; Unity remaps references
				// inside the copy and wakes every copy.
				Component clone = (Component)c.MemberwiseClone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			foreach (Transform child in original.transform.children)
				Copy (child.gameObject, copy.transform);
			return copy;
		}
	}

	public class GameObject : Object
	{
		/// <summary>Every object of the loaded scene, in the order it was made.</summary>
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			// This only sets the flag: there is no OnEnable or OnDisable, and Awake waits for the
			// next Frame, whereas Unity runs it on activation.
			activeSelf = value;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T ();
			component.gameObject = this;
			components.Add (component);
			return component;
		}

		/// <summary>Calls the named method on each script of this object that has it.</summary>
		public void SendMessage (string methodName, object value)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour> ().ToList ())
				script.Call (methodName, value);
		}

		public static GameObject Find (string name)
		{
			return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindWithTag (string tag)
		{
			// A tag that no object carries gives null here; Unity throws for a tag that is not
			// defined.
			return all.FirstOrDefault (g => g.tag == tag && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return FindWithTag (tag);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		/// <summary>Positions and angles are in world space; a child does not follow its parent.</summary>
		public Vector3 position;
		internal List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		Vector3 angles;

		public Vector3 eulerAngles
		{
			get { return angles; }
			set { angles = new Vector3 (Mathf.Repeat (value.x, 360), Mathf.Repeat (value.y, 360), Mathf.Repeat (value.z, 360)); }
		}

		public Quaternion rotation
		{
			get { return Quaternion.Euler (eulerAngles.x, eulerAngles.y, eulerAngles.z); }
			set { eulerAngles = value.eulerAngles; }
		}

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		/// <summary>A direct child by name, active or not.</summary>
		public Transform FindChild (string name)
		{
			return children.FirstOrDefault (c => c.gameObject.name == name);
		}

		public void Rotate (Vector3 angles)
		{
			eulerAngles += angles;
		}

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			float pitch = -Mathf.Atan2 (d.y, (float)Math.Sqrt (d.x * d.x + d.z * d.z)) * Mathf.Rad2Deg;
			eulerAngles = new Vector3 (pitch, Mathf.Atan2 (d.x, d.z) * Mathf.Rad2Deg, 0);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Running coroutines of the loaded scene: each resumes once both its frame and its scaled time are reached.</summary>
		internal static List<(MonoBehaviour owner, IEnumerator routine, int frame, float time)> routines = new List<(MonoBehaviour, IEnumerator, int, float)> ();
		internal bool awoken, started;

		public void StartCoroutine (IEnumerator routine)
		{
			bool more = false;
			Guard (() => more = routine.MoveNext ());
			if (more)
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add ((this, routine, Time.frameCount + 1, Time.time + (wait == null ? 0 : wait.seconds)));
			}
		}

		internal static void RunCoroutines ()
		{
			foreach (var r in routines.ToList ())
			{
				// A coroutine whose owner is inactive waits and resumes once the owner is active
				// again; Unity stops the coroutines of a deactivated object.
				if (r.owner.gameObject.activeInHierarchy && Time.frameCount >= r.frame && Time.time >= r.time)
				{
					routines.Remove (r);
					r.owner.StartCoroutine (r.routine);
				}
			}
		}

		internal void Call (string methodName, params object[] args)
		{
			MethodInfo method = GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				Guard (() => method.Invoke (this, args));
		}

		/// <summary>An exception in a script is printed, and the frame goes on.</summary>
		static void Guard (Action action)
		{
			try
			{
				action ();
			}
			catch (Exception e)
			{
				Exception inner = e is TargetInvocationException ? e.InnerException : e;
				Debug.Log (inner.GetType ().Name + ": " + inner.Message);
			}
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Camera : Behaviour { }
	public class Light : Behaviour { }
	public class Renderer : Behaviour { }
	public class Collider : Component { }
	public class Material : Object { }
	public class Sprite : Object { }

	public class Collision
	{
		public Collider collider;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1;
		public bool isPlaying;

		public void Play ()
		{
			// isPlaying stays true until Stop is called; Unity clears it when a clip that does not
			// loop ends.
			isPlaying = true;
			Console.WriteLine (gameObject.name + " plays");
		}

		public void Stop ()
		{
			isPlaying = false;
			Console.WriteLine (gameObject.name + " stops");
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static Material skybox;
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, time;
		public static int frameCount;
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	public enum KeyCode { P, R, Escape }

	/// <summary>Saved in a file, so cash and progress survive a restart.</summary>
	public static class PlayerPrefs
	{
		public static string path = Path.Combine (Environment.GetFolderPath (Environment.SpecialFolder.UserProfile), ".bikegame-prefs");
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = new Dictionary<string, int> ();
					if (File.Exists (path))
						foreach (string[] pair in File.ReadAllLines (path).Select (line => line.Split ('=')))
							prefs[pair[0]] = int.Parse (pair[1]);
				}
				return prefs;
			}
		}

		public static int GetInt (string key)
		{
			int value;
			Prefs.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Prefs[key] = value;
			File.WriteAllLines (path, Prefs.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll ()
		{
			Prefs.Clear ();
			File.Delete (path);
		}
	}

	public static class Application
	{
		/// <summary>The scenes in build order, each with the code that builds it.</summary>
		public static List<(string name, Action build)> scenes = new List<(string, Action)> ();
		public static int loadedLevel = -1;
		public static bool quit;
		static int next = -1;

		public static string loadedLevelName
		{
			get { return scenes[loadedLevel].name; }
		}

		public static void LoadLevel (int index)
		{
			next = index;
		}

		public static void LoadLevel (string name)
		{
			// An unknown name gives -1, so the load is skipped without a word; Unity logs an
			// error.
			next = scenes.FindIndex (s => s.name == name);
		}

		public static void Quit ()
		{
			quit = true;
			Console.WriteLine ("quit");
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("open URL " + url);
		}

		/// <summary>
		/// One frame of 1/64 s: Awake and Start for what is newly active, then FixedUpdate, movement,
		/// Update, coroutines and LateUpdate. A load takes effect at the end and runs the new scene's
		/// first frame.
		/// </summary>
		public static void Frame ()
		{
			Time.frameCount++;
			Time.deltaTime = Time.timeScale / 64;
			Time.time += Time.deltaTime;
			for (bool woke = true; woke;)
			{
				woke = false;
				foreach (MonoBehaviour script in Live<MonoBehaviour> ().Where (s => !s.awoken))
				{
					script.awoken = woke = true;
					script.Call ("Awake");
				}
				foreach (MonoBehaviour script in Live<MonoBehaviour> ().Where (s => s.enabled && !s.started))
				{
					script.started = woke = true;
					script.Call ("Start");
				}
			}
			// FixedUpdate runs exactly once per frame; Unity runs it zero or more times per frame
			// on its own fixed step.
			Each ("FixedUpdate");
			foreach (Rigidbody body in Live<Rigidbody> ().Where (b => !b.isKinematic))
				body.transform.position += body.velocity * Time.deltaTime;
			Each ("Update");
			MonoBehaviour.RunCoroutines ();
			Each ("LateUpdate");
			if (next >= 0)
			{
				loadedLevel = next;
				next = -1;
				GameObject.all.Clear ();
				MonoBehaviour.routines.Clear ();
				Console.WriteLine ("loaded scene " + loadedLevelName);
				scenes[loadedLevel].build ();
				Frame ();
			}
		}

		static List<T> Live<T> ()
		{
			return GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components).OfType<T> ().ToList ();
		}

		static void Each (string methodName)
		{
			foreach (MonoBehaviour script in Live<MonoBehaviour> ().Where (s => s.enabled && s.started && s.gameObject.activeInHierarchy))
				script.Call (methodName);
		}
	}
}
