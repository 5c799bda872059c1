// Stand-in for the Unity engine: the scene, the player loop the host calls once a frame, level loading and time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		static Dictionary<int, Action> _Levels = new Dictionary<int, Action>();

		// The host tells how each level is built, as the engine reads a scene.
		public static void AddLevel(int index, Action build) { _Levels[index] = build; }

		// Replaces every object with the level's; its scripts wake once the whole level stands.
		public static void Load(int index)
		{
			foreach (GameObject go in Scene.Objects.ToArray()) Scene.Remove(go);
			Scene.Objects.Clear();
			Scene.Routines.Clear();
			Scene.Pending.Clear();
			Application._PendingLevel = -1;
			Scene.Loading = true;
			try { _Levels[index](); }
			finally { Scene.Loading = false; }
			Application.loadedLevel = index;
			foreach (GameObject go in Scene.Objects.ToArray())
				if (go.transform.parent == null) Scene.Wake(go);
		}

		public static void Frame()
		{
			Scene.RunStarts();
			Time.Advance();
			// One FixedUpdate per frame while time runs, where Unity runs as many as fixed steps
			// fit in the elapsed time, which may be none or several.
			if (Time.timeScale > 0) Scene.Send("FixedUpdate");
			Scene.Send("Update");
			Scene.RunCoroutines();
			foreach (Animation a in Scene.Live<Animation>()) a.Sample(Time.deltaTime);
			Scene.Send("LateUpdate");
			GUI.Drawn.Clear();
			// OnGUI runs once a frame here; Unity calls it several times a frame, once per GUI
			// event such as layout, repaint and input.
			Scene.Send("OnGUI");
			Scene.RunDestroys();
			Input.EndFrame();
			if (Application._PendingLevel >= 0) Load(Application._PendingLevel);
		}
	}

	internal static class Scene
	{
		internal class Routine
		{
			public MonoBehaviour Owner;
			public string Name;
			public IEnumerator Body;
			public double ResumeAt;
		}
		internal static List<GameObject> Objects = new List<GameObject>();
		internal static List<Routine> Routines = new List<Routine>();
		internal static List<KeyValuePair<Object, double>> Pending = new List<KeyValuePair<Object, double>>();
		internal static bool Loading;
		static Dictionary<string, MethodInfo> _Methods = new Dictionary<string, MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int parameters)
		{
			string key = type.FullName + "." + name + "/" + parameters;
			MethodInfo found;
			if (_Methods.TryGetValue(key, out found)) return found;
			for (Type t = type; found == null && t != typeof(MonoBehaviour); t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == parameters) { found = m; break; }
			return _Methods[key] = found;
		}

		// Calls the script's method by name, with the value where it takes one.
		internal static bool Call(MonoBehaviour script, string name, object value, bool withValue)
		{
			MethodInfo m = withValue ? Find(script.GetType(), name, 1) : null;
			object[] args = m != null ? new object[] { value } : null;
			if (m == null) m = Find(script.GetType(), name, 0);
			if (m == null) return false;
			try { m.Invoke(script, args); }
			catch (TargetInvocationException e) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
			return true;
		}

		internal static IEnumerable<T> Live<T>() where T : Component
		{
			foreach (GameObject go in Objects.ToArray())
				if (!go._destroyed && go.activeInHierarchy)
					foreach (Component c in go._components.ToArray())
						if (c is T && !c._destroyed) yield return (T)c;
		}

		internal static void Send(string message)
		{
			foreach (MonoBehaviour s in Live<MonoBehaviour>())
				if (s._started && s.gameObject.activeInHierarchy) Call(s, message, null, false);
		}

		// Awake for each script of an active object that has not had it yet.
		internal static void Wake(GameObject root)
		{
			if (Loading || !root.activeInHierarchy) return;
			foreach (MonoBehaviour s in root.GetComponentsInChildren<MonoBehaviour>())
			{
				if (s._awoken) continue;
				s._awoken = true;
				Call(s, "Awake", null, false);
			}
		}

		internal static void RunStarts()
		{
			for (bool any = true; any; )
			{
				any = false;
				foreach (MonoBehaviour s in Live<MonoBehaviour>())
				{
					if (!s._awoken || s._started) continue;
					s._started = any = true;
					Call(s, "Start", null, false);
				}
			}
		}

		internal static void StartCoroutine(MonoBehaviour owner, string name, IEnumerator body)
		{
			Routine r = new Routine { Owner = owner, Name = name, Body = body };
			if (Step(r)) Routines.Add(r);
		}
		internal static void StopCoroutine(MonoBehaviour owner, string name)
		{
			Routines.RemoveAll(r => r.Owner == owner && r.Name == name);
		}
		static bool Step(Routine r)
		{
			if (!r.Body.MoveNext()) return false;
			WaitForSeconds w = r.Body.Current as WaitForSeconds;
			r.ResumeAt = Time._Time + (w != null ? w._seconds : 0) - 1e-6;
			return true;
		}
		internal static void RunCoroutines()
		{
			foreach (Routine r in Routines.ToArray())
			{
				if (!Routines.Contains(r) || Time._Time < r.ResumeAt) continue;
				if (!r.Owner || !r.Owner.gameObject.activeInHierarchy || !Step(r)) Routines.Remove(r);
			}
		}

		internal static void Destroy(Object obj, double at)
		{
			if (!ReferenceEquals(obj, null)) Pending.Add(new KeyValuePair<Object, double>(obj, at));
		}
		internal static void RunDestroys()
		{
			foreach (KeyValuePair<Object, double> p in Pending.ToArray())
			{
				if (p.Value > Time._Time + 1e-6) continue;
				Pending.Remove(p);
				GameObject go = p.Key as GameObject;
				if (go != null)
				{
					if (go.transform._parent != null) go.transform._parent._children.Remove(go.transform);
					Remove(go);
				}
				else if (p.Key is Component)
				{
					((Component)p.Key).gameObject._components.Remove((Component)p.Key);
					p.Key._destroyed = true;
				}
			}
			Routines.RemoveAll(r => !r.Owner);
		}
		internal static void Remove(GameObject go)
		{
			go._destroyed = true;
			Objects.Remove(go);
			foreach (Component c in go._components) c._destroyed = true;
			foreach (Transform child in go.transform._children) Remove(child.gameObject);
		}

		// Copies the hierarchy; references into it are pointed at the copies.
		internal static GameObject Clone(GameObject original)
		{
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			List<Component> sources = new List<Component>();
			GameObject root = CloneTree(original, map, sources);
			root.name = original.name + "(Clone)";
			foreach (Component src in sources)
			{
				if (!(src is MonoBehaviour)) continue;
				for (Type t = src.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
						f.SetValue(map[src], Remap(f.GetValue(src), map));
			}
			return root;
		}
		static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<Component> sources)
		{
			GameObject go = new GameObject(src.name);
			go.tag = src.tag;
			go.layer = src.layer;
			go._active = src._active;
			Transform t = go.transform;
			t.localPosition = src.transform.localPosition;
			t.localRotation = src.transform.localRotation;
			t.localScale = src.transform.localScale;
			map[src] = go;
			map[src.transform] = t;
			foreach (Component c in src._components)
			{
				if (c is Transform || c._destroyed) continue;
				Component copy = c is MonoBehaviour ? (Component)Activator.CreateInstance(c.GetType()) : c.Copy();
				copy._go = go;
				go._components.Add(copy);
				map[c] = copy;
				sources.Add(c);
			}
			foreach (Transform child in src.transform._children)
			{
				if (child._destroyed) continue;
				Transform ct = CloneTree(child.gameObject, map, sources).transform;
				ct._parent = t;
				t._children.Add(ct);
			}
			return go;
		}
		static object Remap(object value, Dictionary<object, object> map)
		{
			object mapped;
			if (value != null && map.TryGetValue(value, out mapped)) return mapped;
			Array array = value as Array;
			if (array == null || !typeof(Object).IsAssignableFrom(array.GetType().GetElementType())) return value;
			Array copy = (Array)array.Clone();
			for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
			return copy;
		}
	}

	public static class Time
	{
		internal static double _Time;
		public static float timeScale = 1f;
		public static float time { get { return (float)_Time; } }
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		// One fixed step a frame, scaled like the engine's game time.
		internal static void Advance()
		{
			deltaTime = fixedDeltaTime * timeScale;
			_Time += deltaTime;
		}
	}

	public enum RuntimePlatform { WindowsEditor, WindowsPlayer, LinuxPlayer }

	public static class Application
	{
		internal static int _PendingLevel = -1;
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static int loadedLevel { get; internal set; }
		// The level is loaded at the end of the frame.
		public static void LoadLevel(int index) { _PendingLevel = index; }
	}
}
