// Stand-in for the Unity engine, which these machines lack and which is not rebuilt here: only the
// members the game's scripts call, doing the work they stand for, and Engine, the frame loop that
// Unity runs (a host drives it: example/ and the tests).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Num = System.Numerics;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		// As in Unity, a destroyed object tests false.
		public static implicit operator bool (Object o){ return (object)o != null && !o.destroyed; }

		public static void Destroy (Object obj, float t = 0){ Engine.destroys.Add((obj, Time.time + t)); }
	}

	public class GameObject : Object {
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform;

		public GameObject (string name){
			this.name = name;
			transform = AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive (bool value){ activeSelf = value; }

		/// <summary>
		/// Unity calls Awake on the new component at once. This stub does not: a script's first
		/// call is Start, in its first frame.
		/// </summary>
		public T AddComponent<T> () where T : Component, new() {
			var component = new T { gameObject = this };
			// Unity's serializer gives each public GUIStyle field an instance.
			foreach (var field in typeof(T).GetFields())
				if (field.FieldType == typeof(GUIStyle) && field.GetValue(component) == null)
					field.SetValue(component, new GUIStyle());
			components.Add(component);
			return component;
		}

		public T GetComponent<T> (){ return components.OfType<T>().FirstOrDefault(); }

		public static GameObject Find (string name){ return all.Find(g => g.activeSelf && g.name == name); }

		public static GameObject FindGameObjectWithTag (string tag){ return all.Find(g => g.activeSelf && g.tag == tag); }

		/// <summary>
		/// A message that no script handles passes silently here. In Unity, the default
		/// RequireReceiver option logs an error instead.
		/// </summary>
		public void SendMessage (string methodName, object value){
			foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(behaviour, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T> (){ return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		public void Invoke (string methodName, float time){ InvokeRepeating(methodName, time, 0); }

		public void InvokeRepeating (string methodName, float time, float repeatRate){
			Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
		}

		public void CancelInvoke (string methodName){
			foreach (var p in Engine.pending.Where(p => p.owner == this && p.method == methodName))
				p.done = true;
		}

		/// <summary>
		/// This returns nothing, where Unity's StartCoroutine returns a Coroutine. As in Unity, the
		/// routine runs up to its first yield at once.
		/// </summary>
		public void StartCoroutine (IEnumerator routine){
			var p = new Engine.Pending { owner = this, routine = routine };
			Engine.pending.Add(p);
			Engine.Step(p);
		}

		public static void print (object message){ Debug.Log(message); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds (float seconds){ this.seconds = seconds; }
	}

	/// <summary>The frame loop Unity runs, driven by the host, with the input it delivers.</summary>
	public static class Engine {
		internal class Pending {
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float due, repeat;
			public int frame;
			public bool done;
		}
		internal static List<Pending> pending = new List<Pending>();
		internal static List<(Object obj, float due)> destroys = new List<(Object, float)>();
		internal static List<KeyCode> keys = new List<KeyCode>();
		internal static float clickX, clickY;
		internal static bool clicked;

		/// <summary>A key press, seen by Input.GetKeyDown during the next frame.</summary>
		public static void Press (KeyCode key){ keys.Add(key); }

		/// <summary>A click at a GUI point, seen by GUI.Button during the next frame.</summary>
		public static void Click (float x, float y){ clickX = x; clickY = y; clicked = true; }

		/// <summary>Runs frames of 1/50 s for the given time, one frame by default.</summary>
		public static void Run (float seconds = 0.02f){
			for (float t = 0; t < seconds - 0.001f; t += 0.02f)
				Frame(0.02f);
		}

		static void Frame (float delta){
			Time.frameCount++;
			Time.deltaTime = delta * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (var b in Live().Where(b => !b.started).ToList()){
				b.started = true;
				Call(b, "Start");
			}
			foreach (var b in Live())
				Call(b, "Update");
			// As in Unity, due calls run in the order of their due times.
			foreach (var p in pending.OrderBy(p => p.due).ToList())
				while (!p.done && p.due <= Time.time && p.frame < Time.frameCount && p.owner){
					if (p.routine != null){
						Step(p);
					}else{
						p.done = p.repeat <= 0;
						p.due += p.repeat;
						Call(p.owner, p.method);
					}
				}
			GUI.drawn.Clear();
			// OnGUI runs once a frame here, where Unity calls it once per GUI event. In this stub,
			// GUI.Button is true for the whole frame a click lands in.
			foreach (var b in Live())
				Call(b, "OnGUI");
			foreach (var d in destroys.Where(d => d.due <= Time.time).ToList()){
				destroys.Remove(d);
				// A destroyed component stays in its object's list, so GetComponent still returns
				// it, though it tests false. Unity's GetComponent no longer finds it.
				d.obj.destroyed = true;
				if (d.obj is GameObject g){
					GameObject.all.Remove(g);
					g.components.ForEach(c => c.destroyed = true);
				}
			}
			pending.RemoveAll(p => p.done || !p.owner);
			keys.Clear();
			clicked = false;
		}

		/// <summary>Clears the scene and all that the engine keeps, as a fresh start would.</summary>
		public static void Reset (){
			GameObject.all.Clear();
			pending.Clear();
			destroys.Clear();
			keys.Clear();
			clicked = false;
			GUI.drawn.Clear();
			Time.time = 0;
			Time.timeScale = 1;
			Screen.width = 800;
			Screen.height = 480;
			Application.loadedLevel = 0;
			Application.quit = false;
			Handheld.activityIndicator = false;
		}

		static List<MonoBehaviour> Live (){
			return GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components)
				.OfType<MonoBehaviour>().Where(b => b.enabled && b).ToList();
		}

		internal static void Step (Pending p){
			p.frame = Time.frameCount;
			if (!p.routine.MoveNext())
				p.done = true;
			else
				p.due = Time.time + ((p.routine.Current as WaitForSeconds)?.seconds ?? 0);
		}

		// Unity finds these methods by name, whatever their access.
		internal static void Call (MonoBehaviour b, string name, object value = null){
			var method = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(b, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
		}
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z){ this.x = x; this.y = y; this.z = z; }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }
		public static Vector3 operator + (Vector3 a, Vector3 b){ return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b){ return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d){ return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d){ return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static float Distance (Vector3 a, Vector3 b){ return (a - b).magnitude; }

		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta){
			var distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) / distance * maxDistanceDelta;
		}

		public override string ToString (){ return $"({x:F1}, {y:F1}, {z:F1})"; }
	}

	// Unity's axes: y up, z forward, left-handed; System.Numerics does the arithmetic.
	public struct Quaternion {
		internal Num.Quaternion q;
		public static Quaternion identity { get { return new Quaternion { q = Num.Quaternion.Identity }; } }

		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards){
			if (forward.magnitude == 0)
				return identity;
			var z = Num.Vector3.Normalize(new Num.Vector3(forward.x, forward.y, forward.z));
			var x = Num.Vector3.Normalize(Num.Vector3.Cross(new Num.Vector3(upwards.x, upwards.y, upwards.z), z));
			var y = Num.Vector3.Cross(z, x);
			var m = new Num.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
			return new Quaternion { q = Num.Quaternion.CreateFromRotationMatrix(m) };
		}

		public static Quaternion Slerp (Quaternion a, Quaternion b, float t){
			return new Quaternion { q = Num.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point){
			var v = Num.Vector3.Transform(new Num.Vector3(point.x, point.y, point.z), rotation.q);
			return new Vector3(v.X, v.Y, v.Z);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public void LookAt (Transform target){ rotation = Quaternion.LookRotation(target.position - position, Vector3.up); }
		public void Translate (Vector3 translation){ position = position + rotation * translation; }
	}

	public static class Time {
		public static float time, deltaTime, timeScale = 1;
		public static int frameCount;
	}

	public static class Random {
		/// <summary>
		/// NextSingle is below 1, so max is never returned. Unity's float Range can return max.
		/// </summary>
		public static float Range (float min, float max){ return min + (max - min) * System.Random.Shared.NextSingle(); }
	}

	public static class Screen {
		public static int width = 800, height = 480;
	}

	public enum PlayMode { StopSameLayer, StopAll }

	public class Animation : Behaviour {
		/// <summary>The clip last played.</summary>
		public string playing;
		/// <summary>
		/// Only the clip name is recorded: no clip plays, and the call returns nothing, where
		/// Unity's Play returns a bool.
		/// </summary>
		public void Play (string animation, PlayMode mode){ playing = animation; }
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop. In Unity it turns false once the clip ends.
		/// </summary>
		public void Play (){ isPlaying = true; }
		public void Stop (){ isPlaying = false; }
	}

	/// <summary>There is no physics: the host sends OnCollisionEnter with one of these.</summary>
	public class Collision {
		public GameObject gameObject;
	}

	// Unity's player writes its log apart from what the player sees: here, standard error.
	public static class Debug {
		public static void Log (object message){ Console.Error.WriteLine(message); }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input {
		public static bool GetKeyDown (KeyCode key){ return Engine.keys.Contains(key); }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height){ this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI {
		/// <summary>What DrawTexture drew in the last frame.</summary>
		public static List<(Rect position, Texture image)> drawn = new List<(Rect, Texture)>();

		public static void DrawTexture (Rect position, Texture image){ drawn.Add((position, image)); }

		public static bool Button (Rect position, string text, GUIStyle style){
			return Engine.clicked && Engine.clickX >= position.x && Engine.clickX < position.x + position.width
				&& Engine.clickY >= position.y && Engine.clickY < position.y + position.height;
		}
	}

	public class GUIStyleState {
		public Texture2D background;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public class Texture : Object {}

	public class Texture2D : Texture {}

	public class Sprite : Object {}

	public static class Resources {
		/// <summary>A Texture2D when Resources/path.png ships beside the program, else null.</summary>
		public static Object Load (string path){
			return File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png")) ? new Texture2D { name = path } : null;
		}
	}

	// Kept in memory: there is no disk store for Save to write to.
	public static class PlayerPrefs {
		static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static void SetInt (string key, int value){ prefs[key] = value; }
		public static int GetInt (string key){ return prefs.GetValueOrDefault(key); }
		public static void Save (){}
		public static void DeleteAll (){ prefs.Clear(); }
	}

	/// <summary>Records what was asked: there is no other scene to load and no player to quit.</summary>
	public static class Application {
		public static int loadedLevel;
		public static bool quit;
		public static void Quit (){ quit = true; }
		public static void LoadLevel (int index){ loadedLevel = index; }
	}

	public enum AndroidActivityIndicatorStyle { DontShow = -1, Large = 0 }

	public static class Handheld {
		public static AndroidActivityIndicatorStyle activityIndicatorStyle = AndroidActivityIndicatorStyle.DontShow;
		public static bool activityIndicator;
		public static void SetActivityIndicatorStyle (AndroidActivityIndicatorStyle style){ activityIndicatorStyle = style; }
		public static void StartActivityIndicator (){ activityIndicator = true; }
	}
}

namespace UnityEngine.UI {
	public class Image : Behaviour {
		public Sprite overrideSprite;
	}

	public class Button : Behaviour {
		public Image image { get { return GetComponent<Image>(); } }
	}
}
