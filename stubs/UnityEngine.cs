// Stand-in for the Unity engine: the members the scripts call, and a frame the example runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		internal bool destroyed;
		// Deferred to the end of the frame.
		public static void Destroy(Object obj){
			// Frame only checks a GameObject's flag, so destroying a component here leaves it
			// running, whereas Unity removes that component.
			obj.destroyed = true;
		}
		public static void DontDestroyOnLoad(Object target){
		}
		/// <summary>
		/// Unlike in Unity, the copy gets no Awake call and no child objects, and each component
		/// keeps its started flag, so a clone of a started behaviour never runs Start.
		/// </summary>
		public static T Instantiate<T>(T original) where T : Component {
			GameObject copy = new GameObject();
			copy.SetActive(original.gameObject.activeSelf);
			foreach (Component c in original.gameObject.components.Skip(1)) {
				Component clone = (Component) c.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			return copy.GetComponent<T>();
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform {
			get { return gameObject.transform; }
		}
		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component {
		internal bool started;
		internal IEnumerator coroutine;
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public bool activeSelf { get; private set; } = true;
		public Transform transform {
			get { return (Transform) components[0]; }
		}
		public GameObject(){
			components.Add(new Transform { gameObject = this });
			all.Add(this);
		}
		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this };
			components.Add(c);
			Call(c, "Awake");
			return c;
		}
		public T GetComponent<T>() where T : Component {
			return components.OfType<T>().FirstOrDefault();
		}
		public void SetActive(bool value){
			activeSelf = value;
		}
		public void SendMessage(string methodName, params object[] args){
			foreach (Component c in components.ToArray()) Call(c, methodName, args);
		}
		// One frame: Start once before the first Update (an IEnumerator Start runs as a coroutine,
		// one step a frame), Update, then the deferred destroys, then the released key is cleared.
		public static void Frame(){
			foreach (GameObject g in all.Where(o => !o.destroyed && o.activeSelf).ToArray()) {
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) {
					if (!b.started) {
						b.started = true;
						b.coroutine = Call(b, "Start") as IEnumerator;
					}
					Call(b, "Update");
					if (b.coroutine != null && !(Call(b.coroutine, "MoveNext") is true)) b.coroutine = null;
				}
			}
			all.RemoveAll(o => o.destroyed);
			Input.released = KeyCode.None;
		}
		// An exception is printed and the frame goes on.
		static object Call(object target, string methodName, params object[] args){
			try {
				MethodInfo m = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
				return m == null ? null : m.Invoke(target, args);
			} catch (Exception e) {
				e = e.GetBaseException();
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
				return null;
			}
		}
	}

	public class Transform : Component, IEnumerable {
		public Vector3 position;
		public Vector3 localPosition;
		public Transform parent;
		public IEnumerator GetEnumerator(){
			return GameObject.all.Select(g => g.transform).Where(t => t.parent == this).GetEnumerator();
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public static class Application {
		public static int targetFrameRate;
		public static bool quit;
		public static void OpenURL(string url){
			Console.WriteLine("OpenURL " + url);
		}
		public static void Quit(){
			Console.WriteLine("Quit");
			quit = true;
		}
	}

	public static class PlayerPrefs {
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value){
			ints[key] = value;
		}
		public static void Save(){
			Console.WriteLine("PlayerPrefs " + string.Join(" ", ints.Select(p => p.Key + "=" + p.Value)));
		}
	}

	public static class Time {
		public static float timeScale = 1;
	}

	public enum KeyCode { None, Escape }

	public enum TextAnchor { LowerCenter }

	public static class Input {
		public static KeyCode released;
		public static bool GetKeyUp(KeyCode key){
			return key == released;
		}
	}

	public static class Random {
		static System.Random random = new System.Random();
		public static int Range(int min, int max){
			return random.Next(min, max);
		}
	}

	public class WWW {
		public string text = "";
		public WWW(string url){
			try {
				Uri uri = new Uri(url);
				// The constructor blocks until the whole file or page is read, and on failure it
				// only leaves text empty; Unity's WWW loads asynchronously and reports failures in
				// its error field.
				text = uri.IsFile ? File.ReadAllText(uri.LocalPath) : new HttpClient().GetStringAsync(uri).Result;
			} catch (Exception) {
			}
		}
	}
}
