// Stand-in for the Unity engine (not rebuilt): what the game's scripts call, and the host's part (Host). Nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using StbImageSharp;

namespace UnityEngine {
	public class Object {
		public string name;

		// Clones the prefab GameObject with its components into the scene.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation){
			var source = (GameObject)original;
			var copy = new GameObject (source.name + "(Clone)");
			copy.transform = new Transform { position = position, rotation = rotation, localScale = source.transform.localScale };
			foreach (var component in source.components)
				copy.Add ((Component)component.MemberwiseClone ());
			return copy;
		}

		/// <summary>
		/// Only GameObjects are removed, and at once; a component passed here is left in place,
		/// while Unity destroys components too and only at the end of the frame.
		/// </summary>
		public static void Destroy (Object obj){ Host.objects.Remove (obj as GameObject); }

		public static T FindObjectOfType<T> () where T : Object {
			return Host.objects.SelectMany (o => o.components).OfType<T> ().FirstOrDefault ();
		}
	}

	public sealed class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		public Transform transform = new Transform ();

		public GameObject (string name){
			this.name = name;
			Host.objects.Add (this);
		}

		public static GameObject Find (string name){ return Host.objects.Find (o => o.name == name); }

		public T GetComponent<T> () where T : Component { return components.OfType<T> ().FirstOrDefault (); }
		public T AddComponent<T> () where T : Component, new(){ return Add (new T ()); }

		internal T Add<T> (T component) where T : Component {
			component.gameObject = this;
			components.Add (component);
			Host.Call (component, "Awake");
			return component;
		}

		public void SendMessage (string methodName){
			foreach (var component in components)
				Host.Call (component, methodName);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T> () where T : Component { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour {
		public static void print (object message){ Debug.Log (message); }

		// Runs to the first yield now; Host.Frame resumes it.
		public void StartCoroutine (IEnumerator routine){
			Host.Step (routine);
		}
	}

	public class Transform {
		public Vector3 position;
		public Quaternion rotation;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
	}

	public class Renderer : Behaviour { }
	public class Collider2D : Behaviour { }

	public class Rigidbody2D : Component {
		public float gravityScale = 1f;
		public Vector2 velocity;
	}

	public class AudioSource : Behaviour { public bool mute; }

	public struct Vector2 {
		public static Vector2 zero;
		public float x, y;
		public Vector2 (float x, float y){ this.x = x; this.y = y; }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
	}

	public struct Quaternion { }

	// Only handed to the fade, which is not drawn.
	public struct Color { public static Color black; }

	public struct Rect {
		public float width, height;
		/// <summary>
		/// x and y are dropped, where Unity's Rect keeps them.
		/// </summary>
		public Rect (float x, float y, float width, float height){ this.width = width; this.height = height; }
	}

	public class Texture2D : Object { public int width, height; }

	public class Sprite : Object {
		public Rect rect;
		/// <summary>
		/// Only the rect is kept; the texture and pivot are ignored, unlike Unity's sprite, which
		/// holds its texture.
		/// </summary>
		public static Sprite Create (Texture2D texture, Rect rect, Vector2 pivot){ return new Sprite { rect = rect }; }
	}

	public static class Time { public static float timeScale = 1f; }

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds){ this.seconds = seconds; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static bool GetKeyDown (KeyCode key){ return Host.keys.Contains (key); }
	}

	public static class Debug {
		public static void Log (object message){ Console.WriteLine (message); }
		public static void LogError (object message){ Log (message); }
	}

	public static class Application {
		public static string productName = "Game";
		public static string bundleIdentifier = "com.example.game";
		public static bool quitAsked;

		/// <summary>
		/// Only sets a flag; Unity ends the application.
		/// </summary>
		public static void Quit (){ quitAsked = true; }
	}

	// Kept as key=value lines in PlayerPrefs.txt in the working folder.
	public static class PlayerPrefs {
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs = new Dictionary<string, string> ();

		static PlayerPrefs (){
			if (File.Exists (file))
				foreach (var pair in File.ReadAllLines (file).Select (l => l.Split ('=', 2)).Where (p => p.Length == 2))
					prefs[pair[0]] = pair[1];
		}

		public static bool HasKey (string key){ return prefs.ContainsKey (key); }
		public static int GetInt (string key){ return int.TryParse (GetString (key), out var value) ? value : 0; }
		public static string GetString (string key){ return prefs.TryGetValue (key, out var value) ? value : ""; }
		public static void SetInt (string key, int value){ SetString (key, value.ToString ()); }

		/// <summary>
		/// Every change is written to the file at once, where Unity writes on PlayerPrefs.Save or
		/// on quitting.
		/// </summary>
		public static void SetString (string key, string value){ prefs[key] = value; Save (); }
		public static void DeleteAll (){ prefs.Clear (); Save (); }
		static void Save (){ File.WriteAllLines (file, prefs.Select (p => p.Key + "=" + p.Value)); }
	}

	// Downloads an http(s):// or file:// URL when made.
	public class WWW {
		static HttpClient http = new HttpClient ();
		byte[] bytes = new byte[0];
		public bool isDone;
		public string error;

		/// <summary>
		/// The download blocks here and is finished when the constructor returns, unlike Unity's
		/// WWW, which loads in the background.
		/// </summary>
		public WWW (string url){
			try {
				var uri = new Uri (url);
				bytes = uri.IsFile ? File.ReadAllBytes (uri.LocalPath) : http.GetByteArrayAsync (uri).GetAwaiter ().GetResult ();
			} catch (Exception e) {
				error = e.Message;
			}
			isDone = true;
		}

		public string text { get { return Encoding.UTF8.GetString (bytes); } }

		public Texture2D texture { get {
			var result = ImageResult.FromMemory (bytes);
			return new Texture2D { width = result.Width, height = result.Height };
		} }

		public void Dispose (){ bytes = new byte[0]; }
	}

	public static class Host {
		public static List<GameObject> objects = new List<GameObject> ();
		public static double clock;
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		static HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour> ();
		internal static List<(IEnumerator steps, double until)> routines = new List<(IEnumerator, double)> ();

		// The key counts as pressed during the next frame.
		public static void Press (KeyCode key){ keys.Add (key); }

		// Start for scripts not yet started, Update for all, then the clock advances and due coroutines resume.
		public static void Frame (float length){
			var waiting = routines.ToList ();
			foreach (var script in Scripts ().Where (started.Add))
				Call (script, "Start");
			foreach (var script in Scripts ())
				if (objects.Contains (script.gameObject)) Call (script, "Update");
			clock += length * Time.timeScale;
			foreach (var routine in waiting)
				if (routine.until <= clock && routines.Remove (routine)) Step (routine.steps);
			keys.Clear ();
		}

		static List<MonoBehaviour> Scripts (){
			return objects.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ();
		}

		internal static void Step (IEnumerator steps){
			if (steps.MoveNext ())
				routines.Add ((steps, clock + ((steps.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		internal static void Call (object target, string method){
			target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (target, null);
		}
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour { public Sprite sprite; }
}

namespace UnityEngine.SceneManagement {
	public struct Scene { public string name; }

	public static class SceneManager {
		static Scene active;

		public static Scene GetActiveScene (){ return active; }

		// Ends the old scene's objects and coroutines; the host builds the new scene's objects.
		public static void LoadScene (string sceneName){
			Host.objects.Clear ();
			Host.routines.Clear ();
			active.name = sceneName;
			Debug.Log ("Loaded scene " + sceneName);
		}
	}
}
