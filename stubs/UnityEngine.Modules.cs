// Stand-in for Unity's engine modules (Animation: Animator; Audio: AudioSource, AudioClip; ParticleSystem;
// Camera, renderers, Material, Light, GeometryUtility, Screen, Application, Input, PlayerPrefs, Resources,
// TextAsset) and Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): plain replacement written from
// the calls in src/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;

namespace UnityEngine
{
	// ---------------- Animator ----------------

	public enum AnimatorControllerParameterType { Float, Int, Bool }

	public class AnimatorControllerParameter
	{
		public string name;
		public AnimatorControllerParameterType type;
	}

	public struct AnimatorStateInfo
	{
		internal string tag;
		public float normalizedTime { get; internal set; }
		public bool IsTag (string tag) { return this.tag != null && this.tag == tag; }
	}

	public class Animator : Behaviour
	{
		// The controller asset's part, given by the scene; shared by copies made with Instantiate.
		internal class State { public string name, tag, speedParameter; public float length; }
		internal class Controller
		{
			public List<State> states = new List<State> ();
			public List<AnimatorControllerParameter> parameters = new List<AnimatorControllerParameter> ();
			public List<KeyValuePair<string, string>> boolTransitions = new List<KeyValuePair<string, string>> ();
		}
		// What one animator is doing; each instance (and each copy) starts fresh at the default state.
		class Runtime
		{
			public State current;
			public float time;
			public Dictionary<string, float> values = new Dictionary<string, float> ();
		}

		internal Controller controller = new Controller ();
		static readonly ConditionalWeakTable<Animator, Runtime> runtimes = new ConditionalWeakTable<Animator, Runtime> ();

		Runtime Rt {
			get {
				Runtime rt = runtimes.GetValue (this, a => new Runtime ());
				if (rt.current == null && controller.states.Count > 0)
					rt.current = controller.states [0];
				return rt;
			}
		}

		// Host: the controller's states (the first added is the default), parameters and bool transitions.
		public void AddState (string name, string tag, float length, string speedParameter = null)
		{
			controller.states.Add (new State { name = name, tag = tag, length = length, speedParameter = speedParameter });
		}

		public void AddParameter (string name, AnimatorControllerParameterType type)
		{
			controller.parameters.Add (new AnimatorControllerParameter { name = name, type = type });
		}

		// While bool boolName is true and the current state is not toState, the animator goes to toState.
		public void AddBoolTransition (string boolName, string toState)
		{
			controller.boolTransitions.Add (new KeyValuePair<string, string> (boolName, toState));
		}

		public AnimatorControllerParameter[] parameters {
			get { return controller.parameters.Select (p => new AnimatorControllerParameter { name = p.name, type = p.type }).ToArray (); }
		}

		public int parameterCount { get { return controller.parameters.Count; } }

		void SetValue (string name, AnimatorControllerParameterType type, float value)
		{
			if (!controller.parameters.Any (p => p.name == name && p.type == type)) {
				Debug.LogWarning ("Animator: no " + type + " parameter named '" + name + "'");
				return;
			}
			Rt.values [name] = value;
		}

		float Value (string name)
		{
			float v;
			return Rt.values.TryGetValue (name, out v) ? v : 0f;
		}

		public void SetBool (string name, bool value) { SetValue (name, AnimatorControllerParameterType.Bool, value ? 1f : 0f); }
		public void SetInteger (string name, int value) { SetValue (name, AnimatorControllerParameterType.Int, value); }
		public void SetFloat (string name, float value) { SetValue (name, AnimatorControllerParameterType.Float, value); }

		public void Play (string stateName, int layer = -1)
		{
			State s = controller.states.FirstOrDefault (x => x.name == stateName);
			if (s == null) {
				Debug.LogWarning ("Animator: no state named '" + stateName + "'");
				return;
			}
			Runtime rt = Rt;
			rt.current = s;
			rt.time = 0;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo (int layerIndex)
		{
			Runtime rt = Rt;
			return new AnimatorStateInfo { tag = rt.current == null ? null : rt.current.tag, normalizedTime = rt.time };
		}

		void Advance (float dt)
		{
			Runtime rt = Rt;
			foreach (KeyValuePair<string, string> t in controller.boolTransitions) {
				if (Value (t.Key) != 0f && (rt.current == null || rt.current.name != t.Value)) {
					State s = controller.states.FirstOrDefault (x => x.name == t.Value);
					if (s != null) {
						rt.current = s;
						rt.time = 0;
						break;
					}
				}
			}
			State st = rt.current;
			if (st == null || st.length <= 0)
				return;
			float paramSpeed = st.speedParameter != null ? Value (st.speedParameter) : 1f;
			rt.time += dt * paramSpeed / st.length;
		}

		// Core, once a frame: advances every enabled animator on an active object.
		internal static void Tick (float dt)
		{
			foreach (Animator a in Engine.Live<Animator> ().ToList ())
				if (a.enabled && a.gameObject.activeInHierarchy)
					a.Advance (dt);
		}
	}

	// ---------------- Audio ----------------

	public class AudioClip : Object
	{
		public AudioClip () { }
		// Seconds; a blank placeholder is 0 s long.
		public float length { get; }
	}

	public class AudioSource : Behaviour
	{
		AudioClip _clip;
		bool playing;
		float startedAt;

		public bool mute { get; set; }
		public bool loop { get; set; }

		public AudioClip clip {
			get { return _clip; }
			set { if (value != _clip) { Stop (); _clip = value; } }
		}

		// Audio runs on unscaled time, as a device plays it.
		float Elapsed { get { return Math.Max (0f, Time.realtimeSinceStartup - startedAt); } }

		public bool isPlaying {
			get {
				if (playing && _clip != null && !loop && Elapsed >= _clip.length)
					playing = false;
				return playing && _clip != null;
			}
		}

		public float time {
			get {
				if (!isPlaying)
					return 0f;
				float e = Elapsed;
				return loop && _clip.length > 0 ? e % _clip.length : e;
			}
		}

		public void Play ()
		{
			playing = _clip != null;
			startedAt = Time.realtimeSinceStartup;
		}

		public void Stop () { playing = false; }
	}

	public class ParticleSystem : Component
	{
		public void Play () { }
		public void Stop () { }
	}

	// ---------------- Camera, rendering ----------------

	public enum DepthTextureMode { Depth = 1 }

	public class Camera : Behaviour
	{
		internal const float Near = 0.3f, Far = 1000f;

		public float fieldOfView { get; set; } = 60f;
		public DepthTextureMode depthTextureMode { get; set; }

		// The first enabled camera on an active object tagged MainCamera.
		public static Camera main {
			get {
				foreach (Camera c in Engine.Live<Camera> ())
					if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera")
						return c;
				return null;
			}
		}

		float TanHalfFov { get { return (float)Math.Tan (fieldOfView * 0.5f * Mathf.Deg2Rad); } }
		static float Aspect { get { return (float)Screen.width / Screen.height; } }

		// x, y in 0..1 across the view, z the distance in front of the camera.
		public Vector3 WorldToViewportPoint (Vector3 position)
		{
			Vector3 p = Quaternion.Inverse (transform.rotation) * (position - transform.position);
			float t = TanHalfFov;
			return new Vector3 (0.5f + 0.5f * p.x / (p.z * t * Aspect), 0.5f + 0.5f * p.y / (p.z * t), p.z);
		}

		public Vector3 WorldToScreenPoint (Vector3 position)
		{
			Vector3 v = WorldToViewportPoint (position);
			return new Vector3 (v.x * Screen.width, v.y * Screen.height, v.z);
		}

		// Left, right, bottom, top, near, far; normals point into the view.
		internal Plane[] FrustumPlanes ()
		{
			Quaternion r = transform.rotation;
			Vector3 pos = transform.position, fwd = r * Vector3.forward;
			float t = TanHalfFov, a = Aspect;
			return new Plane[] {
				new Plane (r * new Vector3 (1, 0, a * t), pos),
				new Plane (r * new Vector3 (-1, 0, a * t), pos),
				new Plane (r * new Vector3 (0, 1, t), pos),
				new Plane (r * new Vector3 (0, -1, t), pos),
				new Plane (fwd, pos + fwd * Near),
				new Plane (-fwd, pos + fwd * Far),
			};
		}
	}

	public static class GeometryUtility
	{
		public static Plane[] CalculateFrustumPlanes (Camera camera) { return camera.FrustumPlanes (); }

		// False when the box lies wholly behind any plane.
		public static bool TestPlanesAABB (Plane[] planes, Bounds bounds)
		{
			foreach (Plane p in planes) {
				Vector3 e = bounds.extents;
				Vector3 far = bounds.center + new Vector3 (p.normal.x >= 0 ? e.x : -e.x, p.normal.y >= 0 ? e.y : -e.y, p.normal.z >= 0 ? e.z : -e.z);
				if (p.GetDistanceToPoint (far) < 0)
					return false;
			}
			return true;
		}
	}

	public class Material : Object
	{
		public void SetVector (string name, Vector4 value) { }
		public void SetColor (string name, Color value) { }
	}

	public class Renderer : Component
	{
		public Material sharedMaterial { get; }

		// World box of a unit cube mesh under this transform's rotation and scale.
		public Bounds bounds {
			get {
				Transform t = transform;
				Vector3 s = t.lossyScale;
				Vector3 ax = t.rotation * new Vector3 (s.x, 0, 0), ay = t.rotation * new Vector3 (0, s.y, 0), az = t.rotation * new Vector3 (0, 0, s.z);
				Vector3 size = new Vector3 (Math.Abs (ax.x) + Math.Abs (ay.x) + Math.Abs (az.x),
					Math.Abs (ax.y) + Math.Abs (ay.y) + Math.Abs (az.y),
					Math.Abs (ax.z) + Math.Abs (ay.z) + Math.Abs (az.z));
				return new Bounds (t.position, size);
			}
		}
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite { get; set; } }

	public class Light : Behaviour
	{
		public Color color { get; } = Color.white;
	}

	// ---------------- Screen, Application ----------------

	public static class Screen
	{
		// The device's screen: set by the host, 750 x 1334 unless it names another.
		public static int width { get; set; } = 750;
		public static int height { get; set; } = 1334;
		public static float dpi { get { return 326f; } }
	}

	public enum SystemLanguage { English, Chinese, ChineseSimplified, ChineseTraditional }

	public static class Application
	{
		public static bool isPlaying { get { return true; } }
		// The device's language: the process's UI culture (zh-Hans, zh-Hant, zh), else English.
		public static SystemLanguage systemLanguage {
			get {
				for (CultureInfo c = CultureInfo.CurrentUICulture; c.Name != ""; c = c.Parent) {
					if (c.Name == "zh-Hans")
						return SystemLanguage.ChineseSimplified;
					if (c.Name == "zh-Hant")
						return SystemLanguage.ChineseTraditional;
					if (c.Name == "zh")
						return SystemLanguage.Chinese;
				}
				return SystemLanguage.English;
			}
		}
		// Read by the host: the game asked to quit.
		public static bool quitRequested { get; set; }
		public static void Quit () { quitRequested = true; }
	}

	// ---------------- Input ----------------

	public enum KeyCode { Escape, Space }

	public static class Input
	{
		static bool held, down, up;
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();

		public static Vector3 mousePosition { get; }
		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetMouseButtonDown (int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp (int button) { return button == 0 && up; }
		public static bool GetMouseButton (int button) { return button == 0 && held; }
		public static bool GetKeyDown (KeyCode key) { return keysDown.Contains (key); }

		// Host: mouse button 0 held or not; a change gives the down or up edge for the next frame.
		public static void SetMouse (bool isHeld)
		{
			if (isHeld && !held)
				down = true;
			if (!isHeld && held)
				up = true;
			held = isHeld;
		}

		public static void PressKey (KeyCode key) { keysDown.Add (key); }

		internal static void EndFrame ()
		{
			down = up = false;
			keysDown.Clear ();
		}

		internal static void Reset ()
		{
			EndFrame ();
			held = false;
		}
	}

	// ---------------- PlayerPrefs ----------------

	public static class PlayerPrefs
	{
		// key -> (type, value); type is "int" or "float".
		static Dictionary<string, KeyValuePair<string, string>> store = new Dictionary<string, KeyValuePair<string, string>> ();
		static string file;

		// Host: null = a fresh in-memory store; a path is loaded if present and written on every change.
		public static void UseFile (string path)
		{
			store = new Dictionary<string, KeyValuePair<string, string>> ();
			file = path;
			if (path == null || !File.Exists (path))
				return;
			foreach (string line in File.ReadAllLines (path)) {
				string[] f = line.Split ('\t');
				if (f.Length == 3)
					store [f [1]] = new KeyValuePair<string, string> (f [0], f [2]);
			}
		}

		static void Write ()
		{
			if (file == null)
				return;
			StringBuilder sb = new StringBuilder ();
			foreach (KeyValuePair<string, KeyValuePair<string, string>> e in store)
				sb.Append (e.Value.Key).Append ('\t').Append (e.Key).Append ('\t').Append (e.Value.Value).Append ('\n');
			File.WriteAllText (file, sb.ToString ());
		}

		static void Set (string type, string key, string value)
		{
			store [key] = new KeyValuePair<string, string> (type, value);
			Write ();
		}

		static string Get (string type, string key)
		{
			KeyValuePair<string, string> e;
			return store.TryGetValue (key, out e) && e.Key == type ? e.Value : null;
		}

		public static void SetInt (string key, int value) { Set ("int", key, value.ToString (CultureInfo.InvariantCulture)); }
		public static void SetFloat (string key, float value) { Set ("float", key, value.ToString ("R", CultureInfo.InvariantCulture)); }

		public static int GetInt (string key, int defaultValue = 0)
		{
			string v = Get ("int", key);
			return v == null ? defaultValue : int.Parse (v, CultureInfo.InvariantCulture);
		}

		public static float GetFloat (string key, float defaultValue = 0f)
		{
			string v = Get ("float", key);
			return v == null ? defaultValue : float.Parse (v, CultureInfo.InvariantCulture);
		}

		public static bool HasKey (string key) { return store.ContainsKey (key); }

		public static void DeleteKey (string key)
		{
			if (store.Remove (key))
				Write ();
		}

		public static void DeleteAll ()
		{
			store.Clear ();
			Write ();
		}
	}

	// ---------------- Resources ----------------

	public class TextAsset : Object
	{
		public TextAsset (string text) { this.text = text; }
		public string text { get; private set; }
	}

	public static class Resources
	{
		// A TextAsset from Resources/<path>.xml or .txt beside the running program; null when there is none.
		public static Object Load (string path)
		{
			foreach (string ext in new[] { ".xml", ".txt" }) {
				string f = Path.Combine (AppContext.BaseDirectory, "Resources", path + ext);
				if (File.Exists (f))
					return new TextAsset (File.ReadAllText (f)) { name = Path.GetFileName (path) };
			}
			return null;
		}
	}

	// ---------------- Android bridge ----------------

	public class AndroidJavaObject
	{
		internal readonly string className;
		internal AndroidJavaObject (string className) { this.className = className; }

		// The reward that the ad network's video is set up to give (host setting), sent when the game names none.
		public static string VideoReward = "100";

		// The stand-in activity prints each call; ShowRewardedVideo finishes the video at once, as the Java side
		// does, by sending UpdateReward with the reward as text to the object named Advertisement.
		public void Call (string methodName, params object[] args)
		{
			args = args ?? new object[0];
			Console.WriteLine ("[Android] " + methodName + "(" + string.Join (", ", args.Select (a => Convert.ToString (a, CultureInfo.InvariantCulture))) + ")");
			if (methodName == "ShowRewardedVideo") {
				string reward = args.Length > 0 ? Convert.ToString (args [0], CultureInfo.InvariantCulture) : VideoReward;
				GameObject go = GameObject.Find ("Advertisement");
				if (go != null)
					go.SendMessage ("UpdateReward", reward);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static readonly AndroidJavaObject activity = new AndroidJavaObject ("android.app.Activity");

		public AndroidJavaClass (string className) : base (className) { }

		public T GetStatic<T> (string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity" && activity is T)
				return (T)(object)activity;
			throw new InvalidOperationException ("No static field " + fieldName + " of " + typeof (T).Name + " on " + className + " in this stand-in");
		}
	}
}
