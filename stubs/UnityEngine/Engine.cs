// Stand-in of the Unity engine: the inner loop that wakes, updates, copies and destroys objects, runs coroutines,
// sends mouse and trigger messages and loads scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<string> sceneNames = new List<string>();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static string sceneName = string.Empty;
		static string pendingLoad;
		static bool building;
		static List<GameObject> built = new List<GameObject>();
		static List<Object> pendingDestroy = new List<Object>();
		static List<Routine> routines = new List<Routine>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static Dictionary<Pair, bool> touching = new Dictionary<Pair, bool>();
		static GameObject hovered;
		static GameObject pressed;
		static int frame;
		static double now;
		static double fixedNow;

		class Routine
		{
			internal MonoBehaviour owner;
			internal IEnumerator steps;
			internal int frame;
			internal double wakeAt;
		}

		struct Pair
		{
			internal Collider a;
			internal Collider b;
		}

		internal static void Register(GameObject go)
		{
			objects.Add(go);
			go.inScene = true;
			if (building) built.Add(go);
		}

		/// <summary>Takes an object and its children out of the scene: a prefab that only Instantiate copies.</summary>
		internal static void MakeAsset(GameObject go)
		{
			objects.Remove(go);
			built.Remove(go);
			go.inScene = false;
			foreach (Transform child in go.transform.children) MakeAsset(child.gameObject);
		}

		// Messages

		static MethodInfo Method(Type type, string name, int args)
		{
			string key = type.FullName + ":" + name + ":" + args;
			MethodInfo found;
			if (methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args) { found = m; break; }
			methods[key] = found;
			return found;
		}

		/// <summary>Calls the script's method of that name, if it has one; an exception is logged, as the engine does.</summary>
		internal static object Send(MonoBehaviour target, string message, params object[] args)
		{
			MethodInfo m = Method(target.GetType(), message, args.Length);
			if (m == null) return null;
			try
			{
				return m.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogError(e.InnerException);
				return null;
			}
		}

		/// <summary>Sends the message to every script of the object that has woken.</summary>
		internal static void SendAll(GameObject go, string message, params object[] args)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && ((MonoBehaviour)c).awoken && !go.destroyed) Send((MonoBehaviour)c, message, args);
		}

		// Objects and components

		internal static Component AddComponent(GameObject go, Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (typeof(Component).IsAssignableFrom(r.type) && !HasComponent(go, r.type)) AddComponent(go, r.type);
			Component c = (Component)Activator.CreateInstance(type, true);
			c.go = go;
			go.components.Add(c);
			if (!building && go.inScene && go.activeInHierarchy) Wake(go);
			return c;
		}

		static bool HasComponent(GameObject go, Type type)
		{
			foreach (Component c in go.components)
				if (type.IsInstanceOfType(c)) return true;
			return false;
		}

		/// <summary>Awake the first time, then OnEnable, for each script not yet enabled.</summary>
		static void Wake(GameObject go)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb == null || !go.activeInHierarchy) continue;
				if (!mb.awoken)
				{
					mb.awoken = true;
					Send(mb, "Awake");
				}
				if (!mb.enabledNow && go.activeInHierarchy)
				{
					mb.enabledNow = true;
					Send(mb, "OnEnable");
				}
			}
		}

		/// <summary>OnBecameVisible to each active object with a renderer not yet shown, as the engine sends it on the first render.</summary>
		static void Render()
		{
			// Visibility here needs only an active object with a renderer, with no check of any
			// camera's view, unlike Unity, which sends OnBecameVisible once some camera renders
			// the object.
			foreach (GameObject go in objects.ToArray())
				if (!go.visible && !go.destroyed && go.activeInHierarchy && go.GetComponent<Renderer>() != null)
				{
					go.visible = true;
					SendAll(go, "OnBecameVisible");
				}
		}

		static void Activate(GameObject go)
		{
			Wake(go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active && go.activeInHierarchy) Activate(child.gameObject);
		}

		static void Deactivate(GameObject go)
		{
			// Deactivation clears the enabled flags but sends no OnDisable, which Unity sends to
			// each enabled script of an object that goes inactive.
			foreach (Component c in go.components)
				if (c is MonoBehaviour) ((MonoBehaviour)c).enabledNow = false;
			if (go.visible)
			{
				go.visible = false;
				SendAll(go, "OnBecameInvisible");
			}
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) Deactivate(child.gameObject);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.active == value) return;
			bool was = go.activeInHierarchy;
			go.active = value;
			if (building || !go.inScene || go.destroyed) return;
			if (!was && go.activeInHierarchy) Activate(go);
			else if (was && !go.activeInHierarchy) Deactivate(go);
		}

		/// <summary>Copies the object with its children and components; references inside the copy point at the copies.</summary>
		internal static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> sources = new List<Component>();
			bool wasBuilding = building;
			building = false;
			GameObject copy = CopyTree(source, null, map, sources);
			building = wasBuilding;
			copy.name = source.name + "(Clone)";
			foreach (Component c in sources) CopyFields(c, (Component)map[c], map);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			if (copy.activeInHierarchy && !building) Activate(copy);
			return map[original];
		}

		static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map, List<Component> sources)
		{
			GameObject copy = new GameObject();
			copy.name = source.name;
			copy.tag = source.tag;
			copy.layer = source.layer;
			copy.active = source.active;
			copy.transform.CopyLocal(source.transform, parent);
			map[source] = copy;
			map[source.transform] = copy.transform;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
				cc.go = copy;
				copy.components.Add(cc);
				map[c] = cc;
				sources.Add(c);
			}
			foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map, sources);
			return copy;
		}

		/// <summary>Scripts keep their public and [SerializeField] fields of kinds the engine saves; engine parts keep all.</summary>
		static void CopyFields(Component source, Component copy, Dictionary<Object, Object> map)
		{
			bool script = source is MonoBehaviour;
			Type stop = script ? typeof(MonoBehaviour) : typeof(Component);
			for (Type t = source.GetType(); t != stop; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (script && (f.IsInitOnly || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false)) || !Saved(f.FieldType))) continue;
					f.SetValue(copy, Remap(f.GetValue(source), map));
				}
			copy.Cloned();
		}

		static bool Saved(Type t)
		{
			if (t.IsArray) return Saved(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Saved(t.GetGenericArguments()[0]);
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			Object o = value as Object;
			Object mapped;
			if (o != null && map.TryGetValue(o, out mapped)) return mapped;
			Array array = value as Array;
			if (array != null)
			{
				Array a = (Array)array.Clone();
				for (int i = 0; i < a.Length; i++) a.SetValue(Remap(a.GetValue(i), map), i);
				return a;
			}
			if (value is IList && value.GetType().IsGenericType)
			{
				IList list = (IList)Activator.CreateInstance(value.GetType());
				foreach (object item in (IList)value) list.Add(Remap(item, map));
				return list;
			}
			return value;
		}

		internal static void Destroy(Object obj)
		{
			if (obj != null) pendingDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			Component component = obj as Component;
			if (component != null && !(component is Transform))
			{
				// Only OnDestroy is sent; Unity calls OnDisable first on an enabled script.
				if (component is MonoBehaviour && ((MonoBehaviour)component).awoken) Send((MonoBehaviour)component, "OnDestroy");
				component.gameObject.components.Remove(component);
				return;
			}
			GameObject go = obj as GameObject ?? (component != null ? component.gameObject : null);
			if (go == null || go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) DestroyNow(child.gameObject);
			SendAll(go, "OnDestroy");
			go.destroyed = true;
			objects.Remove(go);
			if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
			if (hovered == go) hovered = null;
			if (pressed == go) pressed = null;
		}

		static bool Gone(MonoBehaviour mb)
		{
			return mb.go.destroyed || !mb.go.components.Contains(mb);
		}

		// Coroutines

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator steps)
		{
			Routine r = new Routine();
			r.owner = owner;
			r.steps = steps;
			if (Step(r)) routines.Add(r);
			return new Coroutine();
		}

		static bool Step(Routine r)
		{
			try
			{
				if (!r.steps.MoveNext()) return false;
			}
			catch (Exception e)
			{
				Debug.LogError(e);
				return false;
			}
			r.frame = frame;
			// Only WaitForSeconds delays a routine; any other yielded value, a nested coroutine
			// included, resumes it next frame, whereas Unity waits for the nested one to finish.
			WaitForSeconds wait = r.steps.Current as WaitForSeconds;
			r.wakeAt = wait == null ? 0 : now + wait.seconds - 1e-6;
			return true;
		}

		static void RunRoutines()
		{
			foreach (Routine r in routines.ToArray())
			{
				// Routines stop only when their script is gone; Unity also stops them when the
				// object is deactivated.
				if (Gone(r.owner)) routines.Remove(r);
				else if (frame > r.frame && now >= r.wakeAt && !Step(r)) routines.Remove(r);
			}
		}

		// Physics and mouse

		internal static IEnumerable<Collider> Colliders()
		{
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && ((Collider)c).enabled) yield return (Collider)c;
		}

		static void Triggers()
		{
			List<Collider> all = new List<Collider>(Colliders());
			Dictionary<Pair, bool> next = new Dictionary<Pair, bool>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					// No Rigidbody is needed for trigger messages here, unlike Unity, which needs
					// one on at least one of the two objects.
					if (!a.isTrigger && !b.isTrigger) continue;
					Vector3 amin, amax, bmin, bmax;
					a.Bounds(out amin, out amax);
					b.Bounds(out bmin, out bmax);
					// Overlap is tested on the world axis-aligned bounds of each box, not on their
					// true rotated shapes.
					if (amin.x > bmax.x || bmin.x > amax.x || amin.y > bmax.y || bmin.y > amax.y || amin.z > bmax.z || bmin.z > amax.z) continue;
					Pair p = new Pair { a = a, b = b };
					next[p] = true;
					if (!touching.ContainsKey(p))
					{
						SendAll(a.gameObject, "OnTriggerEnter", b);
						SendAll(b.gameObject, "OnTriggerEnter", a);
					}
				}
			foreach (Pair p in touching.Keys)
				if (!next.ContainsKey(p) && !p.a.gameObject.destroyed && !p.b.gameObject.destroyed)
				{
					SendAll(p.a.gameObject, "OnTriggerExit", p.b);
					SendAll(p.b.gameObject, "OnTriggerExit", p.a);
				}
			touching = next;
		}

		/// <summary>
		/// Only enter, exit, down and up are sent; Unity's OnMouseOver, OnMouseDrag and
		/// OnMouseUpAsButton never reach scripts here.
		/// </summary>
		static void MouseMessages()
		{
			Camera cam = Camera.main;
			RaycastHit hit;
			GameObject over = cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
			if (over != hovered)
			{
				if (hovered != null) SendAll(hovered, "OnMouseExit");
				hovered = over;
				if (over != null) SendAll(over, "OnMouseEnter");
			}
			if (Input.GetMouseButtonDown(0) && over != null)
			{
				pressed = over;
				SendAll(over, "OnMouseDown");
			}
			if (Input.GetMouseButtonUp(0) && pressed != null)
			{
				GameObject up = pressed;
				pressed = null;
				SendAll(up, "OnMouseUp");
			}
		}

		// The frame

		static List<MonoBehaviour> Scripts()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) list.Add((MonoBehaviour)c);
			return list;
		}

		static void Call(string message)
		{
			foreach (MonoBehaviour mb in Scripts())
			{
				if (Gone(mb) || !mb.go.activeInHierarchy) continue;
				if (!mb.started)
				{
					mb.started = true;
					Send(mb, "Start");
				}
				if (message != null && !Gone(mb) && mb.go.activeInHierarchy) Send(mb, message);
			}
		}

		internal static void Frame(float dt)
		{
			frame++;
			now += dt;
			Time.time = (float)now;
			Time.deltaTime = dt;
			Call(null);
			MouseMessages();
			// The step is the constant 0.02 s, Unity's default, rather than Time.fixedDeltaTime as
			// in Unity.
			while (fixedNow + 0.02 <= now + 1e-9)
			{
				fixedNow += 0.02;
				Time.deltaTime = 0.02f;
				Call("FixedUpdate");
				Triggers();
			}
			Time.deltaTime = dt;
			Call("Update");
			RunRoutines();
			Call("LateUpdate");
			Render();
			GUI.drawn.Clear();
			Call("OnGUI");
			GUILayout.clicked = null;
			// Destruction waits until after rendering and OnGUI here, while Unity finishes it
			// after the current Update loop and before rendering.
			while (pendingDestroy.Count > 0)
			{
				List<Object> list = pendingDestroy;
				pendingDestroy = new List<Object>();
				foreach (Object o in list) DestroyNow(o);
			}
			LoadPending();
		}

		// Scenes

		internal static void RequestLoad(string name) { pendingLoad = name; }

		static void LoadPending()
		{
			if (pendingLoad == null) return;
			string name = pendingLoad;
			pendingLoad = null;
			if (!builders.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			sceneName = name;
			Debug.Log("Scene loaded: " + name);
			building = true;
			built = new List<GameObject>();
			try
			{
				builders[name]();
			}
			finally
			{
				building = false;
			}
			foreach (GameObject go in built.ToArray())
				if (!go.destroyed && go.inScene && go.activeInHierarchy) Wake(go);
		}

		internal static void Quit()
		{
			foreach (GameObject go in objects.ToArray()) SendAll(go, "OnApplicationQuit");
			PlayerPrefs.Save();
		}
	}
}
