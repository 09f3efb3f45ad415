// Stand-in for the Unity player loop: the host program drives it (scene loads, frames, input),
// and it calls the scripts' messages as Unity would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>
		/// Every frame advances exactly 1/30 s, unlike Unity, where the time between frames varies.
		/// </summary>
		public const float DeltaTime = 1f / 30f;
		public static Action<string> SceneBuilder;
		public static Action<string> Log = Console.WriteLine;
		public static bool MouseHeld;
		public static Vector3 MousePosition;
		public static List<Touch> Touches = new List<Touch>();
		public static Vector3 Acceleration;
		public static Dictionary<string, Object> Assets = new Dictionary<string, Object>();
		public static string PrefsFile;
		public static string DataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "escape-data");
		public static string SceneName = "";

		internal static readonly List<GameObject> objects = new List<GameObject>();
		// The scene's objects (and those kept across loads), active or not, in creation order.
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }
		static readonly List<Coroutine> routines = new List<Coroutine>();
		static readonly List<(MonoBehaviour who, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
		static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
		static List<MonoBehaviour> toAwake;
		static string pendingScene;
		static bool wasHeld;
		static GameObject pressed;
		internal static float time;
		internal static int frame;

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear();
			routines.Clear();
			invokes.Clear();
			doomed.Clear();
			Assets.Clear();
			Touches.Clear();
			PlayerPrefs.Load();
			AudioController.Reset();
			GameServer.Reset();
			MouseHeld = wasHeld = false;
			pressed = null;
			Acceleration = Vector3.zero;
			pendingScene = null;
			SceneName = "";
			time = 0;
			frame = 0;
		}

		// Takes a GameObject out of the scene: it becomes an asset that Instantiate copies.
		public static GameObject MakeAsset(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			return go;
		}

		public static void LoadScene(string name)
		{
			foreach (GameObject go in objects.ToArray())
				if (!go.keep && go.transform.parent == null) Kill(go);
			SceneName = name;
			toAwake = new List<MonoBehaviour>();
			try { SceneBuilder?.Invoke(name); }
			finally
			{
				List<MonoBehaviour> list = toAwake;
				toAwake = null;
				foreach (MonoBehaviour mb in list) Wake(mb);
				DestroyDue();
			}
		}

		internal static void RequestScene(string name) { pendingScene = name; }

		public static void Run(float seconds)
		{
			float end = time + seconds - 0.0001f;
			while (time < end) Frame();
		}

		public static void Frame()
		{
			frame++;
			time += DeltaTime;
			MouseEvents();
			foreach (MonoBehaviour mb in Live())
				if (!mb.started && mb.enabled && mb.awoken)
				{
					mb.started = true;
					Send(mb, "Start", null, false);
				}
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Send(mb, "Update", null, false);
			foreach (var inv in invokes.OrderBy(i => i.at).ToArray())   // by due time; ties keep their order
				if (inv.at <= time + 0.0001f && invokes.Remove(inv) && !inv.who.destroyed)
					Send(inv.who, inv.method, null, false);
			foreach (Coroutine c in routines.ToArray())
				if (!c.done && c.Ready() && routines.Contains(c)) Resume(c);
			EndOfFrame();
		}

		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour mb in Live()) Send(mb, "OnApplicationPause", paused, true);
		}

		static List<MonoBehaviour> Live()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour mb && !mb.destroyed) list.Add(mb);
			return list;
		}

		static void MouseEvents()
		{
			GameObject over = null;
			// Hover is looked up only while the button is held, so OnMouseOver comes only then,
			// unlike Unity, which sends it whenever the pointer is over a collider.
			if (MouseHeld)
			{
				RaycastHit hit;
				if (Camera.main != null && Physics.Raycast(Camera.main.ScreenPointToRay(MousePosition), out hit, Mathf.Infinity))
					over = hit.transform.gameObject;
			}
			Input.mouseDownFrame = MouseHeld && !wasHeld ? frame : -1;
			if (MouseHeld && !wasHeld)
			{
				pressed = over;
				if (over) over.SendMessage2("OnMouseDown");
			}
			else if (MouseHeld && pressed) pressed.SendMessage2("OnMouseDrag");
			if (MouseHeld && over) over.SendMessage2("OnMouseOver");
			if (!MouseHeld && wasHeld && pressed)
			{
				pressed.SendMessage2("OnMouseUp");
				pressed = null;
			}
			wasHeld = MouseHeld;
		}

		static void SendMessage2(this GameObject go, string method)
		{
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, method, null, false);
		}

		static void EndOfFrame()
		{
			DestroyDue();
			if (pendingScene != null)
			{
				string name = pendingScene;
				pendingScene = null;
				LoadScene(name);
			}
		}

		// Objects destroyed in the Awake of a scene load are gone before the scene's first frame.
		static void DestroyDue()
		{
			foreach (var d in doomed.ToArray())
				if (d.at <= time + 0.0001f && doomed.Remove(d)) DestroyNow(d.obj);
		}

		internal static void DestroyAfter(Object obj, float t)
		{
			if (obj) doomed.Add((obj, t <= 0 ? 0 : time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (!obj) return;
			if (obj is GameObject go) Kill(go);
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy", null, false);
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
			else obj.destroyed = true;
		}

		static void Kill(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy", null, false);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			routines.RemoveAll(r => r.owner.gameObject == (object)go);
			go.transform.parent?.children.Remove(go.transform);
			objects.Remove(go);
		}

		internal static void ComponentAdded(Component c)
		{
			if (!(c is MonoBehaviour mb)) return;
			if (toAwake != null) toAwake.Add(mb);
			else if (c.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (mb.awoken || mb.destroyed || !mb.gameObject.activeInHierarchy) return;
			mb.awoken = true;
			Send(mb, "Awake", null, false);
			if (mb.enabled) Send(mb, "OnEnable", null, false);
		}

		internal static void ActiveChanged(GameObject go, bool nowActive)
		{
			if (toAwake != null && nowActive) return;
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			Collect(go, list);
			foreach (MonoBehaviour mb in list)
			{
				if (nowActive)
				{
					if (!mb.awoken) Wake(mb);
					else if (mb.enabled) Send(mb, "OnEnable", null, false);
				}
				else
				{
					routines.RemoveAll(r => r.owner == mb);
					if (mb.awoken && mb.enabled) Send(mb, "OnDisable", null, false);
				}
			}
		}

		static void Collect(GameObject go, List<MonoBehaviour> list)
		{
			foreach (Component c in go.components)
				if (c is MonoBehaviour mb) list.Add(mb);
			foreach (Transform t in go.transform.children)
				if (t.gameObject.activeSelf) Collect(t.gameObject, list);
		}

		internal static GameObject Clone(GameObject original, Transform parent)
		{
			GameObject copy = new GameObject(original.name + (parent == null ? "(Clone)" : ""));
			copy.tag = original.tag;
			copy.SetActive(original.activeSelf);
			copy.transform.SetParent(parent, false);
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			copy.transform.localScale = original.transform.localScale;
			List<MonoBehaviour> fresh = new List<MonoBehaviour>();
			foreach (Component c in original.components)
			{
				if (c is Transform) continue;
				// Fields are copied shallowly, so lists, arrays and references into the original's
				// hierarchy stay shared with the original, unlike Unity, which copies them and
				// points them at the new copy.
				Component k = (Component)c.CloneShallow();
				k.gameObject = copy;
				if (k is MonoBehaviour mb) { mb.awoken = mb.started = false; fresh.Add(mb); }
				copy.components.Add(k);
			}
			foreach (Transform child in original.transform.children) Clone(child.gameObject, copy.transform);
			if (parent == null)
				foreach (MonoBehaviour mb in AllBehaviours(copy)) ComponentAdded(mb);
			return copy;
		}

		static IEnumerable<MonoBehaviour> AllBehaviours(GameObject go)
		{
			foreach (Component c in go.components)
				if (c is MonoBehaviour mb) yield return mb;
			foreach (Transform t in go.transform.children)
				foreach (MonoBehaviour mb in AllBehaviours(t.gameObject)) yield return mb;
		}

		static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();
		internal static MethodInfo FindMethod(Type type, string name, bool withArg)
		{
			if (methods.TryGetValue((type, name, withArg), out MethodInfo found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == name && m.GetParameters().Length == (withArg ? 1 : 0))
					.FirstOrDefault()
					?? (withArg ? null : t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == 1 && m.GetParameters()[0].IsOptional));
			return methods[(type, name, withArg)] = found;
		}

		// Calls a message on a script if it has the method; returns whether it had.
		internal static bool Send(MonoBehaviour mb, string name, object arg, bool withArg)
		{
			MethodInfo m = FindMethod(mb.GetType(), name, withArg);
			if (m == null) return false;
			object[] args = m.GetParameters().Length == 0 ? null : new[] { withArg ? arg : Type.Missing };
			object result;
			try { result = m.Invoke(mb, args); }
			catch (TargetInvocationException e)
			{
				// As in Unity, a script's exception is logged and the frame goes on.
				Debug.LogError("Exception: " + e.InnerException);
				return true;
			}
			if (result is IEnumerator routine) StartRoutine(mb, routine, null);
			return true;
		}

		internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine c = new Coroutine(owner, routine, name);
			routines.Add(c);
			Resume(c);
			return c;
		}

		static void Resume(Coroutine c)
		{
			try { c.Step(); }
			catch (Exception e)
			{
				Debug.LogError("Exception: " + e);
				c.done = true;
			}
			if (c.done) routines.Remove(c);
		}

		internal static void StopRoutines(MonoBehaviour owner, Predicate<Coroutine> which)
		{
			foreach (Coroutine c in routines.ToArray())
				if (c.owner == (object)owner && which(c))
				{
					routines.Remove(c);
					c.done = true;
				}
		}

		internal static void AddInvoke(MonoBehaviour who, string method, float delay)
		{
			invokes.Add((who, method, time + delay));
		}
	}
}
