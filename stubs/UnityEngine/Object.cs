// Stand-in for the Unity engine: objects, game objects, components and scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object
	{
		internal bool _destroyed;
		string _name;
		public virtual string name { get { return _name; } set { _name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o._destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o) || (o == null && _destroyed); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			// The cast accepts only a GameObject original, so passing a component throws. Unity
			// also clones a component's object and returns the cloned component.
			GameObject go = Scene.Clone((GameObject)original);
			go.transform.position = position;
			go.transform.rotation = rotation;
			Scene.Wake(go);
			return go;
		}
		public static T[] FindObjectsOfType<T>() where T : Component { return new List<T>(Scene.Live<T>()).ToArray(); }
		// Takes effect at the end of the frame, or at the end of the frame t seconds of game time later.
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Scene.Destroy(obj, Time._Time + t); }
	}

	public sealed class GameObject : Object
	{
		internal List<Component> _components = new List<Component>();
		internal bool _active = true;
		public string tag = "Untagged";
		public int layer;

		public GameObject(string name)
		{
			this.name = name;
			Transform t = new Transform();
			t._go = this;
			_components.Add(t);
			Scene.Objects.Add(this);
		}

		public Transform transform { get { return (Transform)_components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return _active; } }
		public bool activeInHierarchy
		{
			get { return _active && (ReferenceEquals(transform._parent, null) || transform._parent.gameObject.activeInHierarchy); }
		}
		/// <summary>
		/// Deactivating only clears the flag here, while Unity also sends OnDisable to the object's
		/// enabled scripts.
		/// </summary>
		public void SetActive(bool value)
		{
			_active = value;
			if (value) Scene.Wake(this);
		}
		public bool CompareTag(string t) { return tag == t; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c._go = this;
			_components.Add(c);
			Scene.Wake(this);
			return c;
		}
		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in _components)
				if (c is T && !c._destroyed) return (T)c;
			return null;
		}
		// Like the engine's, these look only at active objects.
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}
		void Collect<T>(List<T> list) where T : Component
		{
			if (!activeInHierarchy) return;
			foreach (Component c in _components)
				if (c is T && !c._destroyed) list.Add((T)c);
			foreach (Transform child in transform._children)
				child.gameObject.Collect(list);
		}
		public T GetComponentInChildren<T>() where T : Component
		{
			T[] all = GetComponentsInChildren<T>();
			return all.Length > 0 ? all[0] : null;
		}

		public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
		public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
		public void SendMessage(string methodName, object value, SendMessageOptions options)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (Component c in _components.ToArray())
				if (c is MonoBehaviour) received |= Scene.Call((MonoBehaviour)c, methodName, value, true);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Scene.Objects)
				if (go.name == name && go.activeInHierarchy && !go._destroyed) return go;
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object
	{
		internal GameObject _go;
		public GameObject gameObject { get { return _go; } }
		public Transform transform { get { return _go.transform; } }
		public override string name { get { return _go.name; } set { _go.name = value; } }

		public T GetComponent<T>() where T : Component { return _go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : Component { return _go.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() where T : Component { return _go.GetComponentsInChildren<T>(); }

		public Rigidbody rigidbody { get { return _go.rigidbody; } }
		public Renderer renderer { get { return _go.renderer; } }
		public Collider collider { get { return _go.collider; } }
		public Animation animation { get { return _go.animation; } }
		public Camera camera { get { return _go.camera; } }

		// A copy for a cloned object; engine components that own an asset copy it here.
		internal virtual Component Copy() { return (Component)MemberwiseClone(); }
	}

	public class MonoBehaviour : Component
	{
		internal bool _awoken, _started;

		public void StartCoroutine(string methodName)
		{
			// Returns nothing here, while Unity's StartCoroutine returns a Coroutine.
			MethodInfo m = Scene.Find(GetType(), methodName, 0);
			Scene.StartCoroutine(this, methodName, (IEnumerator)m.Invoke(this, null));
		}
		public void StopCoroutine(string methodName) { Scene.StopCoroutine(this, methodName); }
	}

	public class WaitForSeconds
	{
		internal float _seconds;
		public WaitForSeconds(float seconds) { _seconds = seconds; }
	}

	public sealed class Transform : Component
	{
		internal Transform _parent;
		internal List<Transform> _children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get { return _parent; }
			set
			{
				// Keeps the world position, rotation and scale, as the engine does.
				Vector3 p = position, s = lossyScale;
				Quaternion r = rotation;
				if (!ReferenceEquals(_parent, null)) _parent._children.Remove(this);
				_parent = ReferenceEquals(value, null) ? null : value;
				if (_parent != null) _parent._children.Add(this);
				position = p;
				rotation = r;
				localScale = _parent == null ? s : Divide(s, _parent.lossyScale);
			}
		}
		Vector3 lossyScale { get { return _parent == null ? localScale : Vector3.Scale(_parent.lossyScale, localScale); } }
		static Vector3 Divide(Vector3 a, Vector3 b) { return new Vector3(a.x / b.x, a.y / b.y, a.z / b.z); }
		internal Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }

		public Vector3 position
		{
			get { return _parent == null ? localPosition : _parent.TransformPoint(localPosition); }
			set { localPosition = _parent == null ? value : Divide(Quaternion.Inverse(_parent.rotation) * (value - _parent.position), _parent.lossyScale); }
		}
		public Quaternion rotation
		{
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 right { get { return rotation * Vector3.right; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public int childCount { get { return _children.Count; } }
		public Transform GetChild(int index) { return _children[index]; }
		public Transform FindChild(string name)
		{
			foreach (Transform t in _children)
				if (t.name == name) return t;
			return null;
		}
		public void RotateAround(Vector3 point, Vector3 axis, float angle)
		{
			Quaternion q = Quaternion.AngleAxis(angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}
		internal bool IsChildOf(Transform ancestor)
		{
			for (Transform t = this; t != null; t = t._parent)
				if (ReferenceEquals(t, ancestor)) return true;
			return false;
		}
		public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up); }
	}
}
