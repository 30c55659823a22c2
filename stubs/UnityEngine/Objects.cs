// Stand-in for the Unity engine: the scene's objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;
		// False when null or destroyed.
		public static implicit operator bool(Object o) { return o != null && !o.destroyed; }
		internal Object Clone() { return (Object)MemberwiseClone(); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Engine.Copy(original, position, rotation); }
		public static void Destroy(Object obj) { Engine.destroys.Add(obj); }
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		bool activeValue = true;
		public string tag = "Untagged";
		public Transform transform;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}
		public bool activeSelf { get { return activeValue; } }
		public bool active { get { return activeValue; } set { activeValue = value; } }
		public void SetActive(bool value) { activeValue = value; }
		internal bool activeInHierarchy { get { return activeValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }

		// A Transform of another kind takes the place of the plain one.
		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			if (c is Transform && transform != null) components.Remove(transform);
			if (c is Transform) transform = c as Transform;
			components.Add(c);
			return c;
		}
		public T GetComponent<T>() where T : Component {
			foreach (Component c in components) if (c is T) return (T)c;
			return null;
		}
		internal void CollectInChildren<T>(List<T> list) where T : Component {
			if (!activeInHierarchy) return;
			foreach (Component c in components) if (c is T) list.Add((T)c);
			foreach (Transform child in transform.children) child.gameObject.CollectInChildren(list);
		}
		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
		// Calls the method, private or public, on each script of the object that has it.
		public void SendMessage(string methodName, object value) {
			foreach (Component c in components.ToArray())
				if (c is MonoBehaviour) Engine.Call(c, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component {
			List<T> list = new List<T>();
			gameObject.CollectInChildren(list);
			return list.ToArray();
		}
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public ParticleEmitter particleEmitter { get { return GetComponent<ParticleEmitter>(); } }
	}

	public class Transform : Component {
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal Transform parentValue;
		internal List<Transform> children = new List<Transform>();

		// Setting the parent keeps the world position and rotation.
		public Transform parent {
			get { return parentValue; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentValue != null) parentValue.children.Remove(this);
				parentValue = value;
				if (value != null) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		internal void SetParentLocal(Transform p) { parentValue = p; p.children.Add(this); }
		Vector3 lossyScale { get { return parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale); } }
		public Vector3 position {
			get { return parentValue == null ? localPosition : parentValue.position + parentValue.rotation * Vector3.Scale(parentValue.lossyScale, localPosition); }
			set {
				if (parentValue == null) { localPosition = value; return; }
				Vector3 s = parentValue.lossyScale, p = Quaternion.Inverse(parentValue.rotation) * (value - parentValue.position);
				localPosition = new Vector3(p.x / s.x, p.y / s.y, p.z / s.z);
			}
		}
		public Quaternion rotation {
			get { return parentValue == null ? localRotation : parentValue.rotation * localRotation; }
			set { localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value; }
		}
		public Vector3 forward {
			get { return rotation * Vector3.forward; }
			set { if (value.magnitude > 0) rotation = Quaternion.LookRotation(value); }
		}
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Matrix4x4 localToWorldMatrix { get { return Matrix4x4.TRS(position, rotation, lossyScale); } }
		public Matrix4x4 worldToLocalMatrix {
			get {
				Vector3 s = lossyScale;
				return Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(1 / s.x, 1 / s.y, 1 / s.z)) * Matrix4x4.TRS(Vector3.zero, Quaternion.Inverse(rotation), Vector3.one) * Matrix4x4.TRS(-position, Quaternion.identity, Vector3.one);
			}
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;
		// Runs the routine up to its first yield now; Engine.Frame goes on with it.
		public Coroutine StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			Engine.Step(c);
			return c;
		}
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine((IEnumerator)Engine.Call(this, methodName, null)); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float resumeAt;
		internal int resumeFrame;
	}

	public class WaitForSeconds {
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// The player loop, driven by the host; not Unity API.
	public static class Engine {
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroys = new List<Object>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static string levelToLoad;
		static int frameCount;
		// What the frame's OnGUI calls drew, for the host to read.
		public static List<GUIEntry> gui = new List<GUIEntry>();

		public static void Frame(float seconds) {
			Time.deltaTime = Time.fixedDeltaTime = seconds;
			Time.time += seconds;
			frameCount++;
			// Only Start, FixedUpdate, Update, OnGUI and coroutines run here. Unlike Unity, Awake,
			// OnEnable and LateUpdate are never called.
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components) if (c is MonoBehaviour) scripts.Add((MonoBehaviour)c);
			foreach (MonoBehaviour s in scripts)
				if (!s.started && Live(s)) { s.started = true; Call(s, "Start", null); }
			// FixedUpdate runs once a frame, with fixedDeltaTime equal to the frame's seconds.
			// Unity runs it zero or more times a frame at its own fixed step.
			Send(scripts, "FixedUpdate");
			Send(scripts, "Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner.gameObject.activeInHierarchy && !c.owner.destroyed && Time.time >= c.resumeAt && frameCount >= c.resumeFrame) Step(c);
			gui.Clear();
			GUI.matrix = Matrix4x4.identity;
			// OnGUI runs once a frame here, where Unity calls it for each GUI event, often several
			// times a frame.
			Send(scripts, "OnGUI");
			foreach (Object o in destroys.ToArray()) Remove(o);
			destroys.Clear();
			// A level load only empties the scene at the end of the frame. This loop builds
			// nothing of the named level, unlike Unity.
			if (levelToLoad != null) Empty();
			Input.EndFrame();
		}

		static void Empty() {
			foreach (GameObject go in objects.ToArray()) Remove(go);
			coroutines.Clear();
			levelToLoad = null;
		}

		// Empties the scene and every stand-in state.
		public static void Reset() {
			Empty();
			destroys.Clear();
			gui.Clear();
			Time.time = 0;
			Screen.width = 800;
			Screen.height = 480;
			Input.Reset();
			PlayerPrefs.DeleteAll();
			Application.loadedLevelName = "";
			Application.quitting = false;
			Application.lastURL = null;
		}

		// Takes the object out of the scene, as an asset to Instantiate from.
		public static GameObject Prefab(GameObject go) {
			objects.Remove(go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		static bool Live(MonoBehaviour s) { return !s.destroyed && s.enabled && s.gameObject.activeInHierarchy; }

		static void Send(List<MonoBehaviour> scripts, string message) {
			foreach (MonoBehaviour s in scripts) if (s.started && Live(s)) Call(s, message, null);
		}

		internal static object Call(object target, string name, object value) {
			MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return null;
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			return m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		internal static void Step(Coroutine c) {
			if (!c.routine.MoveNext()) { coroutines.Remove(c); return; }
			// Any yielded value other than a WaitForSeconds waits one frame. Unity waits until a
			// yielded Coroutine finishes.
			WaitForSeconds wait = c.routine.Current as WaitForSeconds;
			c.resumeAt = wait != null ? Time.time + wait.seconds : 0;
			c.resumeFrame = frameCount + 1;
		}

		static void Remove(Object o) {
			Component component = o as Component;
			// Destroying a Transform removes its whole object here, where Unity refuses with an
			// error.
			if (component != null && !(o is Transform)) {
				component.destroyed = true;
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = component != null ? component.gameObject : (GameObject)o;
			if (go.destroyed) return;
			go.destroyed = true;
			objects.Remove(go);
			foreach (Component c in go.components) c.destroyed = true;
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			foreach (Transform child in go.transform.children.ToArray()) Remove(child.gameObject);
		}

		// Copies the object with its children and components; references inside the copy point at the copies.
		internal static Object Copy(Object original, Vector3 position, Quaternion rotation) {
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			Component component = original as Component;
			// The copy keeps its name and every field, private or not. Unity adds "(Clone)" to the
			// name and copies only serialized fields.
			GameObject copy = Clone(component != null ? component.gameObject : (GameObject)original, map);
			foreach (Object o in map.Values)
				if (o is MonoBehaviour) Remap(o, map);
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			return map[original];
		}

		static GameObject Clone(GameObject source, Dictionary<Object, Object> map) {
			GameObject go = (GameObject)source.Clone();
			go.components = new List<Component>();
			map[source] = go;
			objects.Add(go);
			foreach (Component c in source.components) {
				Component copy = (Component)c.Clone();
				copy.gameObject = go;
				go.components.Add(copy);
				map[c] = copy;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).started = false;
			}
			go.transform = (Transform)map[source.transform];
			go.transform.children = new List<Transform>();
			go.transform.parentValue = null;
			foreach (Transform child in source.transform.children) Clone(child.gameObject, map).transform.SetParentLocal(go.transform);
			return go;
		}

		static void Remap(Object o, Dictionary<Object, Object> map) {
			for (Type t = o.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					object value = f.GetValue(o);
					Object obj = value as Object;
					Array array = value as Array;
					if (obj != null && map.ContainsKey(obj)) f.SetValue(o, map[obj]);
					else if (array != null && typeof(Object).IsAssignableFrom(f.FieldType.GetElementType())) {
						Array copy = Array.CreateInstance(f.FieldType.GetElementType(), array.Length);
						for (int i = 0; i < array.Length; i++) {
							Object item = array.GetValue(i) as Object;
							copy.SetValue(item != null && map.ContainsKey(item) ? map[item] : item, i);
						}
						f.SetValue(o, copy);
					}
				}
		}
	}
}
