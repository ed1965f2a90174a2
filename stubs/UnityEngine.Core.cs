// Stand-in for Unity's engine core (UnityEngine.Object, GameObject, Component, MonoBehaviour, Transform, Time, Random, Debug, coroutines)
// and UnityEngine.SceneManagement: plain objects, lifecycle by reflection and a fixed-step frame loop run by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute (string header) { } }
	[AttributeUsage (AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute (float min, float max) { } }
	[AttributeUsage (AttributeTargets.Field)] public class HideInInspector : Attribute { }
	[AttributeUsage (AttributeTargets.Field)] public class SpaceAttribute : Attribute { public SpaceAttribute () { } public SpaceAttribute (float height) { } }
	[AttributeUsage (AttributeTargets.Class)] public class ExecuteInEditMode : Attribute { }
	[AttributeUsage (AttributeTargets.Class)] public class DisallowMultipleComponent : Attribute { }
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public class RequireComponent : Attribute
	{
		public Type m_Type0;
		/// <summary>
		/// Only one required type can be given here, unlike Unity's RequireComponent, which also
		/// has constructors taking two and three types.
		/// </summary>
		public RequireComponent (Type type) { m_Type0 = type; }
	}

	public class Object
	{
		internal bool destroyed;
		string _name = "";
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull (Object o) { return ReferenceEquals (o, null) || o.destroyed; }
		public static bool operator == (Object a, Object b)
		{
			bool an = IsNull (a), bn = IsNull (b);
			return an || bn ? an && bn : ReferenceEquals (a, b);
		}
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public static implicit operator bool (Object o) { return !IsNull (o); }
		public override bool Equals (object o) { return o is Object ? this == (Object)o : o == null && IsNull (this); }
		public override int GetHashCode () { return base.GetHashCode (); }
		public override string ToString () { return name + " (" + GetType ().Name + ")"; }

		public static void DestroyObject (Object obj) { Engine.Destroy (obj, 0); }
		public static void DontDestroyOnLoad (Object obj)
		{
			GameObject go = obj is Component ? ((Component)obj).gameObject : obj as GameObject;
			if (go != null)
				go.transform.root.gameObject.keep = true;
		}

		public static T Instantiate<T> (T original) where T : Object { return (T)Cloner.Clone (original, null); }
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return (T)Cloner.Clone (original, null, t => {
				t.position = position;
				t.rotation = rotation;
			});
		}

		public static T FindObjectOfType<T> () where T : Object
		{
			foreach (GameObject go in Engine.objects)
				if (go.activeInHierarchy && !go.isPrefab)
					foreach (Component c in go.components)
						if (c is T)
							return (T)(Object)c;
			return null;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true, keep, prefabRoot;
		public int layer;
		public string tag = "Untagged";

		public GameObject () : this ("New Game Object") { }
		public GameObject (string name) : this (name, new Type[0]) { }
		public GameObject (string name, params Type[] types)
		{
			this.name = name;
			Engine.objects.Add (this);
			bool rect = Array.IndexOf (types, typeof(RectTransform)) >= 0;
			Transform t = rect ? new RectTransform () : new Transform ();
			t.gameObject = this;
			components.Add (t);
			foreach (Type type in types)
				if (type != typeof(RectTransform) && type != typeof(Transform))
					AddComponent (type);
		}

		// Host: a prefab, kept out of the scene (no callbacks, untouched by scene loads) until Instantiate copies it.
		public static GameObject CreatePrefab (string name)
		{
			GameObject go = new GameObject (name);
			go.prefabRoot = true;
			return go;
		}

		internal bool isPrefab { get { return transform.root.gameObject.prefabRoot; } }
		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive (bool value)
		{
			if (active == value)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (was != activeInHierarchy)
				Engine.ActiveChanged (this, !was);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent (typeof(T)); }
		public Component AddComponent (Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes (typeof(RequireComponent), true))
				if (GetComponent (r.m_Type0) == null)
					AddComponent (r.m_Type0);
			Component c = (Component)Activator.CreateInstance (type, true);
			c.gameObject = this;
			if (c is MonoBehaviour)
				Cloner.FillSerialized (c);
			components.Add (c);
			Engine.Added (c);
			return c;
		}

		public T GetComponent<T> () { return transform.GetComponent<T> (); }
		public Component GetComponent (Type type) { return transform.GetComponent (type); }
		public T[] GetComponents<T> () { return transform.GetComponents<T> (); }
		public T GetComponentInChildren<T> () { return transform.GetComponentInChildren<T> (); }
		public T[] GetComponentsInChildren<T> (bool includeInactive = false) { return transform.GetComponentsInChildren<T> (includeInactive); }
		public T GetComponentInParent<T> () { return transform.GetComponentInParent<T> (); }
		/// <summary>
		/// A message that no component handles is silently dropped in this stub, unlike Unity's
		/// default, which logs an error when a SendMessage has no receiver.
		/// </summary>
		public void SendMessage (string method, object value)
		{
			if (activeInHierarchy)
				Engine.SendEvent (this, method, value);
		}

		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects.ToArray ())
				if (go.activeInHierarchy && !go.isPrefab && (go.name == name || (name.Contains ("/") && go.transform.Path ().EndsWith (name))))
					return go;
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } internal set { go = value; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }

		public T GetComponent<T> ()
		{
			foreach (Component c in go.components)
				if (c is T && !c.destroyed)
					return (T)(object)c;
			return default(T);
		}
		public Component GetComponent (Type type)
		{
			foreach (Component c in go.components)
				if (type.IsInstanceOfType (c) && !c.destroyed)
					return c;
			return null;
		}
		public T[] GetComponents<T> ()
		{
			List<T> list = new List<T> ();
			foreach (Component c in go.components)
				if (c is T && !c.destroyed)
					list.Add ((T)(object)c);
			return list.ToArray ();
		}
		public T GetComponentInChildren<T> ()
		{
			T[] all = GetComponentsInChildren<T> ();
			return all.Length > 0 ? all [0] : default(T);
		}
		public T[] GetComponentsInChildren<T> (bool includeInactive = false)
		{
			List<T> list = new List<T> ();
			Collect (transform, includeInactive, list);
			return list.ToArray ();
		}
		static void Collect<T> (Transform t, bool includeInactive, List<T> list)
		{
			if (!includeInactive && !t.gameObject.activeInHierarchy)
				return;
			list.AddRange (t.GetComponents<T> ());
			foreach (Transform child in t.children)
				Collect (child, includeInactive, list);
		}
		public T GetComponentInParent<T> ()
		{
			for (Transform t = transform; t != null; t = t.parent)
				if (t.gameObject.activeInHierarchy) {
					T c = t.GetComponent<T> ();
					if (c != null)
						return c;
				}
			return default(T);
		}
	}

	public class Behaviour : Component
	{
		internal bool on = true;
		public bool enabled {
			get { return on; }
			set {
				if (on == value)
					return;
				on = value;
				Engine.EnabledChanged (this);
			}
		}
		public bool isActiveAndEnabled { get { return on && go.activeInHierarchy; } }
	}

	public class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object waiting;
		internal bool done;
	}

	public class WaitForSeconds
	{
		internal float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}
	public class WaitForEndOfFrame { }
	public class WaitForFixedUpdate { }

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enableCalled;
		internal readonly List<Coroutine> routines = new List<Coroutine> ();

		/// <summary>
		/// The routine starts even when the object is inactive, unlike Unity, which logs an error
		/// and does not start a coroutine on an inactive game object.
		/// </summary>
		public Coroutine StartCoroutine (IEnumerator routine)
		{
			Coroutine c = new Coroutine { owner = this };
			c.routine = routine;
			routines.Add (c);
			Engine.Step (c, null);
			return c;
		}
		public void StopAllCoroutines ()
		{
			foreach (Coroutine c in routines)
				c.done = true;
			routines.Clear ();
		}
		public void Invoke (string method, float time) { Engine.invokes.Add (new Engine.Call { target = this, method = method, at = Time.time + time }); }
		public static void print (object message) { Debug.Log (message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return parentT; } set { SetParent (value); } }
		public Transform root { get { Transform t = this; while (t.parentT != null) t = t.parentT; return t; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild (int i) { return children [i]; }
		public IEnumerator GetEnumerator () { return children.ToArray ().GetEnumerator (); }
		public void SetSiblingIndex (int i) { if (parentT != null) { parentT.children.Remove (this); parentT.children.Insert (Math.Min (i, parentT.children.Count), this); } }
		public void SetAsLastSibling () { SetSiblingIndex (int.MaxValue); }

		public void SetParent (Transform p) { SetParent (p, true); }
		public void SetParent (Transform p, bool worldPositionStays)
		{
			Vector3 pos = position, scale = lossyScale;
			Quaternion rot = rotation;
			bool was = go.activeInHierarchy;
			if (parentT != null)
				parentT.children.Remove (this);
			parentT = p;
			if (p != null)
				p.children.Add (this);
			if (worldPositionStays) {
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				localScale = new Vector3 (scale.x / ps.x, scale.y / ps.y, scale.z / ps.z);
			}
			if (was != go.activeInHierarchy)
				Engine.ActiveChanged (go, !was);
		}

		public Transform Find (string n)
		{
			Transform t = this;
			foreach (string part in n.Split ('/')) {
				Transform next = null;
				foreach (Transform c in t.children)
					if (c.name == part) {
						next = c;
						break;
					}
				if (next == null)
					return null;
				t = next;
			}
			return t;
		}
		internal string Path () { return parentT == null ? name : parentT.Path () + "/" + name; }

		public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale (parentT.lossyScale, localScale); } }
		public Quaternion rotation {
			get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
			set { localRotation = parentT == null ? value : Quaternion.Inverse (parentT.rotation) * value; }
		}
		public Vector3 position {
			get { return parentT == null ? localPosition : parentT.TransformPoint (localPosition); }
			set { localPosition = parentT == null ? value : parentT.InverseTransformPoint (value); }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler (value); } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public Vector3 TransformPoint (Vector3 p) { return position + rotation * Vector3.Scale (lossyScale, p); }
		public Vector3 InverseTransformPoint (Vector3 p)
		{
			Vector3 l = Quaternion.Inverse (rotation) * (p - position), s = lossyScale;
			return new Vector3 (l.x / s.x, l.y / s.y, l.z / s.z);
		}

		public void Rotate (Vector3 eulers) { localRotation = localRotation * Quaternion.Euler (eulers); }
		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2 (100, 100);
		public Vector2 pivot = new Vector2 (0.5f, 0.5f);
		public Vector2 anchorMin = new Vector2 (0.5f, 0.5f), anchorMax = new Vector2 (0.5f, 0.5f);
		// The anchored position is kept as the local position's x and y.
		public Vector2 anchoredPosition {
			get { return new Vector2 (localPosition.x, localPosition.y); }
			set { localPosition = new Vector3 (value.x, value.y, localPosition.z); }
		}
		/// <summary>
		/// The rect is built from sizeDelta and pivot only and ignores the anchors and the parent's
		/// size, unlike Unity, where stretched anchors add the parent's span to the rect's size.
		/// </summary>
		public Rect rect { get { return new Rect (-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}

	public static class Time
	{
		/// <summary>
		/// These are plain writable fields that only the host's frame loop advances, unlike Unity,
		/// where time, deltaTime, realtimeSinceStartup and timeSinceLevelLoad are read-only
		/// properties.
		/// </summary>
		public static float time, deltaTime, realtimeSinceStartup, timeSinceLevelLoad;
		public static float timeScale = 1;
		public static int frameCount;
	}

	public static class Random
	{
		/// <summary>
		/// The generator starts from a fixed seed, so every run draws the same sequence, unlike
		/// Unity, whose random state is seeded differently on each start.
		/// </summary>
		internal static System.Random rng = new System.Random (1);
		public static int Range (int min, int max) { return max <= min ? min : rng.Next (min, max); }
		/// <summary>
		/// NextDouble never returns 1, so max is never returned, unlike Unity's float Range, which
		/// includes max.
		/// </summary>
		public static float Range (float min, float max) { return min + (float)rng.NextDouble () * (max - min); }
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
		public static void LogWarning (object message) { Console.WriteLine ("Warning: " + message); }
		public static void LogError (object message) { Console.WriteLine ("Error: " + message); }
		// The player has no editor to pause.
		public static void Break () { }
	}

	// Copies objects for Instantiate and fills serialized fields as Unity's serializer does.
	static class Cloner
	{
		static bool Serialized (FieldInfo f)
		{
			// Only public fields count as serialized here, unlike Unity, whose serializer also
			// includes private fields marked SerializeField.
			return !f.IsStatic && !f.IsNotSerialized && f.IsPublic;
		}

		internal static void FillSerialized (object o)
		{
			for (Type t = o.GetType (); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (!Serialized (f) || f.GetValue (o) != null)
						continue;
					// A null field of a custom serializable class stays null here, unlike Unity,
					// which creates an instance for it; only strings, arrays and lists are filled.
					if (f.FieldType == typeof(string))
						f.SetValue (o, "");
					else if (f.FieldType.IsArray)
						f.SetValue (o, Array.CreateInstance (f.FieldType.GetElementType (), 0));
					else if (f.FieldType.IsGenericType && f.FieldType.GetGenericTypeDefinition () == typeof(List<>))
						f.SetValue (o, Activator.CreateInstance (f.FieldType));
				}
		}

		internal static Object Clone (Object original, Transform parent, Action<Transform> place = null)
		{
			GameObject src = original is Component ? ((Component)original).gameObject : (GameObject)original;
			Dictionary<object, object> map = new Dictionary<object, object> ();
			Engine.loading++;
			GameObject copy = CopyTree (src, map);
			copy.name = src.name + "(Clone)";
			foreach (KeyValuePair<object, object> pair in new List<KeyValuePair<object, object>> (map))
				if (pair.Key is Component)
					CopyFields (pair.Key, pair.Value, typeof(Component), map);
			if (parent != null)
				copy.transform.SetParent (parent, false);
			if (place != null)
				place (copy.transform);
			Engine.loading--;
			if (Engine.loading == 0)
				Engine.Awaken (copy);
			return (Object)map [original];
		}

		static GameObject CopyTree (GameObject src, Dictionary<object, object> map)
		{
			GameObject go = new GameObject (src.name);
			go.layer = src.layer;
			go.tag = src.tag;
			go.active = src.active;
			map [src] = go;
			Transform st = src.transform, t = go.transform;
			if (st is RectTransform) {
				RectTransform r = new RectTransform (), sr = (RectTransform)st;
				r.gameObject = go;
				go.components [0] = r;
				r.sizeDelta = sr.sizeDelta;
				r.pivot = sr.pivot;
				r.anchorMin = sr.anchorMin;
				r.anchorMax = sr.anchorMax;
				t = r;
			}
			t.localPosition = st.localPosition;
			t.localRotation = st.localRotation;
			t.localScale = st.localScale;
			map [st] = t;
			for (int i = 1; i < src.components.Count; i++) {
				Component c = (Component)Activator.CreateInstance (src.components [i].GetType (), true);
				c.gameObject = go;
				go.components.Add (c);
				map [src.components [i]] = c;
				Engine.Added (c);
			}
			foreach (Transform child in st.children) {
				GameObject cc = CopyTree (child.gameObject, map);
				cc.transform.parentT = t;
				t.children.Add (cc.transform);
			}
			return go;
		}

		static void CopyFields (object from, object to, Type stop, Dictionary<object, object> map)
		{
			if (from is Behaviour)
				((Behaviour)to).on = ((Behaviour)from).on;
			// Every declared field is copied, private and non-serialized ones included, unlike
			// Unity's Instantiate, which copies only serialized data.
			for (Type t = from.GetType (); t != stop && t != typeof(Behaviour) && t != typeof(MonoBehaviour) && t != typeof(Transform) && t != typeof(RectTransform) && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					f.SetValue (to, Remap (f.GetValue (from), map));
		}

		static object Remap (object v, Dictionary<object, object> map)
		{
			if (v == null || v is string || v.GetType ().IsPrimitive || v.GetType ().IsEnum)
				return v;
			object m;
			if (map.TryGetValue (v, out m))
				return m;
			Delegate d = v as Delegate;
			if (d != null && d.Target != null && map.TryGetValue (d.Target, out m))
				return Delegate.CreateDelegate (d.GetType (), m, d.Method);
			if (v is Object || v is Delegate)
				return v;
			Type type = v.GetType ();
			if (v is Array) {
				Array a = (Array)((Array)v).Clone ();
				for (int i = 0; i < a.Length; i++)
					a.SetValue (Remap (a.GetValue (i), map), i);
				return a;
			}
			if (type.IsGenericType && type.GetGenericTypeDefinition () == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance (type);
				foreach (object e in (IList)v)
					list.Add (Remap (e, map));
				return list;
			}
			if (type.IsDefined (typeof(SerializableAttribute), false) && !type.IsValueType) {
				object o = Activator.CreateInstance (type, true);
				map [v] = o;
				CopyFields (v, o, typeof(object), map);
				return o;
			}
			return v;
		}
	}

	// The host's frame loop: lifecycle by reflection, coroutines, Invoke, deferred destruction.
	public static class Engine
	{
		internal class Call
		{
			public MonoBehaviour target;
			public string method;
			public float at;
		}

		internal static readonly List<GameObject> objects = new List<GameObject> ();
		internal static readonly List<Call> invokes = new List<Call> ();
		static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour> ();
		static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>> ();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo> ();
		internal static int loading;
		internal static bool inFrame;

		public const float FixedStep = 0.02f;

		// Host: clears every object, scene, timer and store, as a fresh start of the player.
		public static void Reset ()
		{
			foreach (GameObject go in objects.ToArray ())
				go.destroyed = true;
			foreach (GameObject go in objects)
				foreach (Component c in go.components)
					c.destroyed = true;
			objects.Clear ();
			invokes.Clear ();
			pendingAwake.Clear ();
			pendingDestroy.Clear ();
			loading = 0;
			inFrame = false;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = Time.timeSinceLevelLoad = 0;
			Time.timeScale = 1;
			Time.frameCount = 0;
			Random.rng = new System.Random (1);
			SceneManagement.SceneManager.Clear ();
			DG.Tweening.DOTween.Clear ();
			PlayerPrefs.UseFile (null);
			Input.Reset ();
			Screen.width = 750;
			Screen.height = 1334;
		}

		internal static IEnumerable<T> Live<T> () where T : Component
		{
			foreach (GameObject go in objects.ToArray ())
				if (!go.destroyed && !go.isPrefab)
					foreach (Component c in go.components.ToArray ())
						if (c is T && !c.destroyed)
							yield return (T)c;
		}

		static IEnumerable<MonoBehaviour> Running ()
		{
			foreach (MonoBehaviour mb in Live<MonoBehaviour> ())
				if (mb.awoken && mb.on && mb.go.activeInHierarchy && !mb.destroyed)
					yield return mb;
		}

		static MethodInfo Find (Type type, string method)
		{
			string key = type.FullName + ":" + method;
			MethodInfo m;
			if (!methods.TryGetValue (key, out m)) {
				for (Type t = type; t != null && m == null && t != typeof(Behaviour); t = t.BaseType)
					foreach (MethodInfo mi in t.GetMethods (BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (mi.Name == method && mi.GetParameters ().Length <= 1) {
							m = mi;
							break;
						}
				methods [key] = m;
			}
			return m;
		}

		internal static bool Run (MonoBehaviour mb, string method, object arg = null)
		{
			MethodInfo m = Find (mb.GetType (), method);
			if (m == null)
				return false;
			object result;
			try {
				result = m.Invoke (mb, m.GetParameters ().Length == 0 ? null : new object[] { arg });
			} catch (TargetInvocationException e) {
				Debug.LogError (e.InnerException);
				return true;
			}
			if (result is IEnumerator)
				mb.StartCoroutine ((IEnumerator)result);
			return true;
		}

		// Calls method on every MonoBehaviour of go, enabled or not, as Unity's messages and physics events do.
		internal static void SendEvent (GameObject go, string method, object arg)
		{
			foreach (Component c in go.components.ToArray ())
				if (c is MonoBehaviour && !c.destroyed)
					Run ((MonoBehaviour)c, method, arg);
		}

		internal static void Added (Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb == null || c.gameObject.isPrefab)
				return;
			if (loading > 0)
				pendingAwake.Add (mb);
			else if (c.gameObject.activeInHierarchy)
				Wake (mb);
		}

		static void Wake (MonoBehaviour mb)
		{
			if (!mb.awoken && !mb.destroyed) {
				mb.awoken = true;
				Run (mb, "Awake");
			}
			if (mb.on && !mb.enableCalled && !mb.destroyed && mb.go.activeInHierarchy) {
				mb.enableCalled = true;
				Run (mb, "OnEnable");
			}
		}

		static void Sleep (MonoBehaviour mb)
		{
			if (mb.enableCalled) {
				mb.enableCalled = false;
				Run (mb, "OnDisable");
			}
		}

		// Runs the Awake and OnEnable calls that a scene build or a copy held back, in creation order.
		internal static void Awaken (GameObject root)
		{
			foreach (MonoBehaviour mb in pendingAwake.ToArray ())
				if ((root == null || mb.transform.IsChildOf (root.transform)) && mb.go.activeInHierarchy) {
					pendingAwake.Remove (mb);
					Wake (mb);
				}
			if (root == null)
				pendingAwake.Clear ();
		}

		internal static void ActiveChanged (GameObject go, bool nowActive)
		{
			if (loading > 0 || go.isPrefab)
				return;
			foreach (MonoBehaviour mb in go.GetComponentsInChildren<MonoBehaviour> (true)) {
				if (!mb.go.activeInHierarchy == nowActive)
					continue;
				if (nowActive)
					Wake (mb);
				else {
					Sleep (mb);
					mb.StopAllCoroutines ();
				}
			}
		}

		internal static void EnabledChanged (Behaviour b)
		{
			MonoBehaviour mb = b as MonoBehaviour;
			if (mb == null || loading > 0 || !mb.awoken || !mb.go.activeInHierarchy)
				return;
			if (mb.on)
				Wake (mb);
			else
				Sleep (mb);
		}

		internal static void Destroy (Object obj, float t)
		{
			if (obj != null)
				pendingDestroy.Add (new KeyValuePair<Object, float> (obj, Time.time + t));
		}

		internal static void DestroyNow (Object obj)
		{
			if (obj == null)
				return;
			if (obj is Component) {
				Component c = (Component)obj;
				if (c is MonoBehaviour)
					Finish ((MonoBehaviour)c);
				c.destroyed = true;
				c.gameObject.components.Remove (c);
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null) {
				obj.destroyed = true;
				return;
			}
			if (go.transform.parentT != null)
				go.transform.parentT.children.Remove (go.transform);
			go.transform.parentT = null;
			Kill (go);
		}

		static void Kill (GameObject go)
		{
			foreach (Transform child in go.transform.children.ToArray ())
				Kill (child.gameObject);
			foreach (Component c in go.components.ToArray ()) {
				if (c is MonoBehaviour)
					Finish ((MonoBehaviour)c);
				c.destroyed = true;
			}
			go.destroyed = true;
			objects.Remove (go);
		}

		static void Finish (MonoBehaviour mb)
		{
			if (mb.destroyed)
				return;
			Sleep (mb);
			mb.StopAllCoroutines ();
			invokes.RemoveAll (c => c.target == mb);
			if (mb.awoken)
				Run (mb, "OnDestroy");
		}

		// Host: builds a scene as Unity loads one: every object first, then Awake and OnEnable.
		internal static void BuildScene (Action build)
		{
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parentT == null && !go.keep && !go.prefabRoot && !go.destroyed)
					DestroyNow (go);
			Time.timeSinceLevelLoad = 0;
			loading++;
			try {
				build ();
			} finally {
				loading--;
			}
			Awaken (null);
		}

		// Advances a coroutine past what it waits for; value is what it is being stepped for (null: a frame).
		internal static void Step (Coroutine c, object moment)
		{
			while (!c.done) {
				if (c.owner.destroyed) {
					c.done = true;
					break;
				}
				object w = c.waiting;
				if (w is WaitForFixedUpdate || w is WaitForEndOfFrame) {
					if (moment == null || moment.GetType () != w.GetType ())
						return;
				} else if (w != null && moment != null)
					return;
				else if (w is WaitForSeconds && Time.time < ((WaitForSeconds)w).seconds)
					return;
				else if (w is NextFrame && Time.frameCount <= ((NextFrame)w).frame)
					return;
				bool more;
				try {
					more = c.routine.MoveNext ();
				} catch (Exception ex) {
					Debug.LogError (ex);
					more = false;
				}
				if (!more) {
					c.done = true;
					break;
				}
				object y = c.routine.Current;
				if (y is WaitForSeconds)
					y = new WaitForSeconds (Time.time + ((WaitForSeconds)y).seconds);
				c.waiting = y ?? new NextFrame { frame = Time.frameCount };
				return;
			}
			c.owner.routines.Remove (c);
		}

		class NextFrame { internal int frame; }

		static void StepRoutines (object moment)
		{
			foreach (MonoBehaviour mb in Live<MonoBehaviour> ())
				foreach (Coroutine c in mb.routines.ToArray ())
					Step (c, moment);
		}

		// Host: one frame of 0.02 s of game time.
		public static void Frame ()
		{
			inFrame = true;
			float dt = FixedStep * Time.timeScale;
			Time.frameCount++;
			Time.time += dt;
			Time.deltaTime = dt;
			Time.realtimeSinceStartup += FixedStep;
			Time.timeSinceLevelLoad += dt;
			foreach (MonoBehaviour mb in Running ())
				if (!mb.started) {
					mb.started = true;
					Run (mb, "Start");
				}
			if (dt > 0) {
				foreach (MonoBehaviour mb in Running ())
					if (mb.started)
						Run (mb, "FixedUpdate");
				Physics.Step (dt);
				StepRoutines (new WaitForFixedUpdate ());
			}
			foreach (MonoBehaviour mb in Running ())
				if (mb.started)
					Run (mb, "Update");
			StepRoutines (null);
			foreach (Call call in invokes.ToArray ())
				if (call.at <= Time.time && invokes.Remove (call) && !call.target.destroyed)
					Run (call.target, call.method);
			Animator.Tick (dt);
			foreach (MonoBehaviour mb in Running ())
				if (mb.started)
					Run (mb, "LateUpdate");
			DG.Tweening.DOTween.Tick (dt);
			StepRoutines (new WaitForEndOfFrame ());
			foreach (KeyValuePair<Object, float> d in pendingDestroy.ToArray ())
				if (d.Value <= Time.time) {
					pendingDestroy.Remove (d);
					DestroyNow (d.Key);
				}
			Input.EndFrame ();
			inFrame = false;
			SceneManagement.SceneManager.EndFrame ();
		}
	}

	public class AsyncOperation
	{
		internal int sceneIndex;
		public bool allowSceneActivation = true;
		public float progress;
	}

	static class TransformExtensions
	{
		internal static bool IsChildOf (this Transform t, Transform root)
		{
			for (; t != null; t = t.parentT)
				if (t == root)
					return true;
			return false;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public int buildIndex;
		public string name;
	}

	public static class SceneManager
	{
		static readonly List<KeyValuePair<string, Action>> scenes = new List<KeyValuePair<string, Action>> ();
		static readonly List<AsyncOperation> loads = new List<AsyncOperation> ();
		static int active = -1, pending = -1;

		// Host: scenes in build order, each built by code.
		public static void RegisterScene (string name, Action build) { scenes.Add (new KeyValuePair<string, Action> (name, build)); }

		internal static void Clear ()
		{
			scenes.Clear ();
			loads.Clear ();
			active = pending = -1;
		}

		static int IndexOf (string name)
		{
			int i = scenes.FindIndex (s => s.Key == name);
			if (i < 0)
				Debug.LogError ("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
			return i;
		}

		public static Scene GetActiveScene ()
		{
			return new Scene { buildIndex = active, name = active < 0 ? "" : scenes [active].Key };
		}

		public static void LoadScene (string name) { LoadScene (IndexOf (name)); }
		public static void LoadScene (int index)
		{
			if (index < 0 || index >= scenes.Count)
				return;
			if (Engine.inFrame)
				pending = index;
			else
				Open (index);
		}

		static void Open (int index)
		{
			active = index;
			Engine.BuildScene (scenes [index].Value);
		}

		public static AsyncOperation LoadSceneAsync (string name) { return LoadSceneAsync (IndexOf (name)); }
		public static AsyncOperation LoadSceneAsync (int index)
		{
			AsyncOperation op = new AsyncOperation { sceneIndex = index };
			if (index >= 0 && index < scenes.Count)
				loads.Add (op);
			return op;
		}

		// The loads go on between frames: progress rises to 0.9, then the scene switches once allowed.
		internal static void EndFrame ()
		{
			foreach (AsyncOperation op in loads.ToArray ()) {
				if (op.progress < 0.9f)
					op.progress = Mathf.Min (0.9f, op.progress + 0.1f);
				else if (op.allowSceneActivation) {
					loads.Remove (op);
					Open (op.sceneIndex);
					op.progress = 1;
				}
			}
			if (pending >= 0) {
				int index = pending;
				pending = -1;
				Open (index);
			}
		}
	}
}
