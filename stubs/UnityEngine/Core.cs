// Stand-in for the Unity engine (not Unity's code): objects, components, transforms, coroutines,
// simulated time, scene loading and the frame loop that the start (host/) and the tests drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object a, Object b) {
			bool aNull = ReferenceEquals(a, null) || a.destroyed;
			bool bNull = ReferenceEquals(b, null) || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		/// <summary>
		/// Equals compares references only, so a destroyed object is not Equals(null) here, unlike
		/// Unity, whose Equals treats it as null the way == does.
		/// </summary>
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }
		public override string ToString() { return name; }

		public static Object Instantiate(Object original) {
			if (original is GameObject) return Engine.cloneObject((GameObject)original);
			Component c = (Component)original;
			GameObject copy = Engine.cloneObject(c.gameObject);
			return copy.components[c.gameObject.components.IndexOf(c)];
		}
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) {
			if (obj == null) return;
			Engine.destroyAt(obj, Time.time + t);
		}
		public static void DestroyObject(Object obj) { Destroy(obj, 0f); }
		public static void DestroyObject(Object obj, float t) { Destroy(obj, t); }
		public static void DontDestroyOnLoad(Object obj) {
			GameObject go = obj is Component ? ((Component)obj).gameObject : (GameObject)obj;
			// Here the root of a child object is kept, while Unity warns and ignores the call for
			// an object that is not a root.
			go.transform.root.gameObject.keep = true;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
		public void SendMessage(string methodName, object value) { gameObject.SendMessage(methodName, value); }

		/// <summary>Called on the copy that Instantiate made of this component.</summary>
		protected internal virtual void OnCloned(Component original) { }
	}

	public class Behaviour : Component {
		bool isEnabled = true;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (this is MonoBehaviour && gameObject != null && gameObject.activeInHierarchy && ((MonoBehaviour)this).awoken)
					Engine.send((MonoBehaviour)this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Engine.startCoroutine(this, routine); }
		public Coroutine StartCoroutine(string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.finished = true; }
		public void StopAllCoroutines() { Engine.stopCoroutines(this); }
		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool keep, isAsset;
		bool active = true;
		string objectTag = "Untagged";

		public Transform transform { get; private set; }
		public string tag { get { return objectTag; } set { objectTag = value; } }
		public int layer;
		public GameObject gameObject { get { return this; } }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name) {
			this.name = name;
			// Every object gets a RectTransform here, where a plain Unity GameObject has a
			// Transform, so casts to RectTransform that would fail in Unity succeed.
			transform = new RectTransform();
			transform.gameObject = this;
			components.Add(transform);
			Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public void SetActive(bool value) {
			if (active == value) return;
			bool before = activeInHierarchy;
			active = value;
			if (before != activeInHierarchy) Engine.activeChanged(this, !before);
		}
		public bool CompareTag(string t) { return objectTag == t; }

		public T AddComponent<T>() { return (T)(object)AddComponent(typeof(T)); }
		public Component AddComponent(Type type) {
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			if (c is MonoBehaviour) Engine.added((MonoBehaviour)c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type) {
			foreach (Component c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
			// A missing engine component is added and returned here, where Unity returns null, so
			// calling GetComponent changes the object and a null check on it never fires.
			return Engine.placeholder(type) ? AddComponent(type) : null;
		}
		public T GetComponentInChildren<T>() {
			foreach (Transform t in transform.descendants(true)) {
				if (!t.gameObject.activeInHierarchy) continue;
				foreach (Component c in t.gameObject.components) if (c is T && !c.destroyed) return (T)(object)c;
			}
			// With nothing found, an engine type is supplied on a new child object, where Unity
			// returns null.
			if (!Engine.placeholder(typeof(T))) return default(T);
			GameObject child = new GameObject(typeof(T).Name);
			child.transform.SetParent(transform, false);
			return child.GetComponent<T>();
		}

		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToList())
				if (c is MonoBehaviour) Engine.send((MonoBehaviour)c, methodName, value);
		}

		public static GameObject FindGameObjectWithTag(string t) {
			// An unmatched tag gives null here, while Unity throws when the tag is not defined in
			// the Tag Manager.
			return Engine.objects.FirstOrDefault(o => !o.destroyed && o.objectTag == t && o.activeInHierarchy);
		}
	}

	public class Transform : Component, IEnumerable {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent { get { return parentTransform; } set { SetParent(value); } }
		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }

		public void SetParent(Transform p) { SetParent(p, true); }
		/// <summary>
		/// worldPositionStays is ignored: local position, scale and angles are kept as they are,
		/// where Unity with true adjusts them to keep the world placement.
		/// </summary>
		public void SetParent(Transform p, bool worldPositionStays) {
			bool before = gameObject.activeInHierarchy;
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = p;
			if (p != null) p.children.Add(this);
			if (before != gameObject.activeInHierarchy) Engine.activeChanged(gameObject, !before);
		}

		/// <summary>A child the scene would hold at that index is a blank placeholder when absent.</summary>
		public Transform GetChild(int index) {
			while (children.Count <= index) new GameObject("child_" + children.Count).transform.SetParent(this, false);
			// Unity throws for an index at or past childCount instead of adding blank children up
			// to it.
			return children[index];
		}
		/// <summary>
		/// Only a direct child's name is matched, with no path such as a/b, and a missing child is
		/// created, where Unity returns null.
		/// </summary>
		public Transform Find(string n) {
			Transform t = children.FirstOrDefault(c => c.gameObject.name == n);
			if (t != null) return t;
			t = new GameObject(n).transform;
			t.SetParent(this, false);
			return t;
		}
		public Transform FindChild(string n) { return Find(n); }
		public int GetSiblingIndex() { return parentTransform == null ? 0 : parentTransform.children.IndexOf(this); }
		public void SetSiblingIndex(int index) {
			if (parentTransform == null) return;
			parentTransform.children.Remove(this);
			parentTransform.children.Insert(Math.Max(0, Math.Min(index, parentTransform.children.Count)), this);
		}
		public void Rotate(float x, float y, float z) { localEulerAngles = localEulerAngles + new Vector3(x, y, z); }
		public void Rotate(Vector3 angles) { Rotate(angles.x, angles.y, angles.z); }
		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }

		internal IEnumerable<Transform> descendants(bool self) {
			if (self) yield return this;
			foreach (Transform c in children.ToList())
				foreach (Transform d in c.descendants(true)) yield return d;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
		public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
		public Vector2 sizeDelta = new Vector2(100, 100);
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition {
			get { return new Vector2(localPosition.x, localPosition.y); }
			set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
		}
		/// <summary>
		/// Built from sizeDelta alone; Unity also adds the parent's size scaled by anchorMax minus
		/// anchorMin when the anchors are apart.
		/// </summary>
		public Rect rect { get { return new Rect(-sizeDelta.x * pivot.x, -sizeDelta.y * pivot.y, sizeDelta.x, sizeDelta.y); } }
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingOn;
		internal float resumeAt;
		internal bool finished;
	}

	public static class Time {
		public const float frameStep = 0.1f;
		public static float time { get; internal set; }
		public static float deltaTime { get { return frameStep; } }
		/// <summary>
		/// All simulated: each frame adds exactly 0.1 seconds and no real elapsed time is measured,
		/// unlike Unity.
		/// </summary>
		public static float realtimeSinceStartup { get { return time; } }
		public static int frameCount { get; internal set; }
	}

	/// <summary>
	/// The player's part: loads scenes through the builder the start gives, runs Unity's messages in
	/// their order (Awake, OnEnable, Start, Update, coroutines, OnDisable, OnDestroy), delayed destroys
	/// and scene changes at the end of a frame.
	/// </summary>
	public static class Engine {
		public static Action<string> sceneBuilder;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static bool building;
		internal static string pendingScene;
		public static string currentScene { get; private set; }

		/// <summary>Engine types are supplied as blank placeholders where the scene would hold them.</summary>
		internal static bool placeholder(Type type) {
			return type.Assembly == typeof(Object).Assembly && typeof(Component).IsAssignableFrom(type) && !type.IsAbstract
				&& !typeof(MonoBehaviour).IsAssignableFrom(type);
		}

		/// <summary>The component the object holds, without supplying a placeholder.</summary>
		public static T held<T>(GameObject go) where T : Component { return go.components.OfType<T>().FirstOrDefault(c => !c.destroyed); }

		/// <summary>A prefab: kept out of the scene (no messages, not found), copied by Instantiate.</summary>
		public static void makeAsset(GameObject go) { go.isAsset = true; }

		public static IEnumerable<GameObject> sceneObjects { get { return objects.Where(o => !o.destroyed && !o.transform.root.gameObject.isAsset).ToList(); } }
		public static IEnumerable<T> findAll<T>() {
			return behaviours.Where(b => !b.destroyed).OfType<T>().ToList();
		}
		public static GameObject find(string name) {
			return sceneObjects.LastOrDefault(o => o.name == name && o.activeInHierarchy) ?? sceneObjects.LastOrDefault(o => o.name == name);
		}

		/// <summary>Clears everything, including the objects kept across scenes (a fresh player).</summary>
		public static void reset() {
			objects.Clear(); behaviours.Clear(); coroutines.Clear(); destroyQueue.Clear();
			pendingScene = null; currentScene = null; Time.time = 0; Time.frameCount = 0;
			AndroidJavaClass.sharesAsked = 0;
		}

		/// <summary>Loads a scene now: the old scene's objects go, the builder places the new ones, then Awake and OnEnable run.</summary>
		public static void loadScene(string name) {
			foreach (GameObject o in objects.ToList()) if (!o.destroyed && o.transform.parent == null && !o.keep) destroyNow(o);
			currentScene = name;
			Debug.Log("Loading scene " + name);
			build(() => sceneBuilder(name));
		}

		/// <summary>Runs <paramref name="place"/> with Awake held back, then wakes what it placed, as a scene load does.</summary>
		public static void build(Action place) {
			int first = behaviours.Count;
			building = true;
			try { place(); } finally { building = false; }
			foreach (MonoBehaviour b in behaviours.Skip(first).ToList()) wake(b);
		}

		internal static void added(MonoBehaviour b) {
			behaviours.Add(b);
			if (!building) wake(b);
		}

		static void wake(MonoBehaviour b) {
			if (b.awoken || b.destroyed || !b.gameObject.activeInHierarchy || b.transform.root.gameObject.isAsset) return;
			b.awoken = true;
			send(b, "Awake");
			if (b.enabled && !b.destroyed) send(b, "OnEnable");
		}

		internal static void activeChanged(GameObject go, bool nowActive) {
			foreach (Transform t in go.transform.descendants(true)) {
				foreach (Component c in t.gameObject.components.ToList()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b == null) continue;
					if (nowActive) {
						if (!b.awoken) wake(b);
						else if (b.enabled) send(b, "OnEnable");
					} else if (b.awoken) {
						coroutines.RemoveAll(r => r.owner == b);
						if (b.enabled) send(b, "OnDisable");
					}
				}
			}
		}

		public static void send(MonoBehaviour b, string message, params object[] args) {
			Type type = b.GetType();
			string key = type.FullName + "." + message + "/" + args.Length;
			MethodInfo m;
			if (!methods.TryGetValue(key, out m)) {
				for (Type t = type; t != null && m == null; t = t.BaseType)
					m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(x => x.Name == message && x.GetParameters().Length == args.Length);
				methods[key] = m;
			}
			if (m == null) return;
			object result;
			try { result = m.Invoke(b, args); } catch (TargetInvocationException e) {
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				return;
			}
			if (result is IEnumerator) startCoroutine(b, (IEnumerator)result);
		}

		internal static Coroutine startCoroutine(MonoBehaviour owner, IEnumerator routine) {
			Coroutine c = new Coroutine { owner = owner };
			c.stack.Push(routine);
			coroutines.Add(c);
			step(c);
			return c;
		}

		internal static void stopCoroutines(MonoBehaviour owner) {
			foreach (Coroutine c in coroutines.Where(r => r.owner == owner)) c.finished = true;
		}

		static bool waiting(Coroutine c) {
			object w = c.waitingOn;
			if (w is WaitForSeconds) return Time.time < c.resumeAt;
			if (w is Coroutine) return !((Coroutine)w).finished;
			return false;
		}

		static void step(Coroutine c) {
			while (!c.finished) {
				if (c.owner.destroyed) { c.finished = true; return; }
				IEnumerator top = c.stack.Peek();
				if (!top.MoveNext()) {
					c.stack.Pop();
					if (c.stack.Count == 0) c.finished = true;
					continue;
				}
				object y = top.Current;
				if (y is IEnumerator) { c.stack.Push((IEnumerator)y); continue; }
				// Any other yielded value, null included, resumes on the next frame; Unity also
				// waits on values such as an AsyncOperation or a CustomYieldInstruction.
				c.waitingOn = y;
				if (y is WaitForSeconds) c.resumeAt = Time.time + ((WaitForSeconds)y).seconds;
				return;
			}
		}

		internal static void destroyAt(Object obj, float when) {
			if (when <= Time.time) destroyQueue.Insert(0, new KeyValuePair<Object, float>(obj, when));
			else destroyQueue.Add(new KeyValuePair<Object, float>(obj, when));
		}

		static void destroyNow(Object obj) {
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go == null) {
				Component c = (Component)obj;
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null && b.awoken) {
					if (b.enabled && b.gameObject.activeInHierarchy) send(b, "OnDisable");
					send(b, "OnDestroy");
				}
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.descendants(true).Reverse())
				foreach (Component c in t.gameObject.components.ToList()) {
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.awoken) {
						if (b.enabled && b.gameObject.activeInHierarchy) send(b, "OnDisable");
						send(b, "OnDestroy");
					}
					c.destroyed = true;
				}
			foreach (Transform t in go.transform.descendants(true)) t.gameObject.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			objects.RemoveAll(o => o.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		/// <summary>One frame: Start where due, Update, coroutines, then delayed destroys and a requested scene change.</summary>
		public static void frame() {
			Time.frameCount++;
			Time.time += Time.frameStep;
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.awoken && !b.started && !b.destroyed && !b.transform.root.gameObject.isAsset && b.enabled && b.gameObject.activeInHierarchy) { b.started = true; send(b, "Start"); }
			foreach (MonoBehaviour b in behaviours.ToList())
				if (b.started && !b.destroyed && b.enabled && b.gameObject.activeInHierarchy) send(b, "Update");
			foreach (Coroutine c in coroutines.ToList())
				if (!c.finished && !waiting(c)) step(c);
			coroutines.RemoveAll(c => c.finished);
			foreach (KeyValuePair<Object, float> d in destroyQueue.ToList())
				if (d.Value <= Time.time) { destroyQueue.Remove(d); destroyNow(d.Key); }
			if (pendingScene != null) {
				string name = pendingScene;
				pendingScene = null;
				loadScene(name);
			}
		}

		public static void frames(int n) { for (int i = 0; i < n; i++) frame(); }

		/// <summary>The operating system sending the app to the background (true) or back (false).</summary>
		public static void pause(bool paused) {
			foreach (MonoBehaviour b in behaviours.ToList()) if (b.awoken && !b.destroyed) send(b, "OnApplicationPause", paused);
		}

		internal static GameObject cloneObject(GameObject original) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = null;
			build(() => {
				copy = copyTree(original, map);
				foreach (KeyValuePair<Object, Object> pair in map.ToList())
					if (pair.Key is Component) repoint((Component)pair.Key, (Component)pair.Value, map);
			});
			return copy;
		}

		static GameObject copyTree(GameObject original, Dictionary<Object, Object> map) {
			GameObject copy = new GameObject(original.name + "(Clone)");
			map[original] = copy;
			copy.tag = original.tag;
			copy.layer = original.layer;
			if (!original.activeSelf) copy.SetActive(false);
			Transform ot = original.transform, ct = copy.transform;
			ct.localPosition = ot.localPosition; ct.localScale = ot.localScale; ct.localEulerAngles = ot.localEulerAngles;
			RectTransform ort = (RectTransform)ot, crt = (RectTransform)ct;
			crt.anchorMin = ort.anchorMin; crt.anchorMax = ort.anchorMax; crt.sizeDelta = ort.sizeDelta; crt.pivot = ort.pivot;
			map[ot] = ct;
			foreach (Component c in original.components) {
				if (c is Transform) continue;
				// A shallow copy: list and array fields stay shared with the original and
				// non-serialized fields are copied too, where Unity's Instantiate clones
				// serialized data only.
				Component cc = (Component)memberwiseClone.Invoke(c, null);
				cc.gameObject = copy;
				if (cc is MonoBehaviour) { ((MonoBehaviour)cc).awoken = false; ((MonoBehaviour)cc).started = false; }
				copy.components.Add(cc);
				map[c] = cc;
				if (cc is MonoBehaviour) added((MonoBehaviour)cc);
			}
			foreach (Transform child in ot.children.ToList()) copyTree(child.gameObject, map).transform.SetParent(ct, false);
			return copy;
		}

		static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

		static void repoint(Component original, Component copy, Dictionary<Object, Object> map) {
			if (original is Transform) return;
			for (Type t = copy.GetType(); t != typeof(Component); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object v = f.GetValue(copy);
					Object mapped;
					// UnityEvent fields become new empty events, dropping the listeners that
					// Unity's Instantiate would copy.
					if (v is Object && map.TryGetValue((Object)v, out mapped)) f.SetValue(copy, mapped);
					else if (v is UnityEngine.Events.UnityEventBase) f.SetValue(copy, Activator.CreateInstance(f.FieldType));
				}
			copy.OnCloned(original);
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		public static int sceneCount { get { return 1; } }

		/// <summary>Replaces the scene's objects at the end of the frame, as Unity does.</summary>
		public static void LoadScene(string sceneName) {
			Debug.Log("LoadScene " + sceneName);
			Engine.pendingScene = sceneName;
		}
	}
}
