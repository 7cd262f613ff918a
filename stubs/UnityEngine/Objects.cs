// Stand-in of the Unity engine: objects, components and behaviours, played by EngineLoop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		internal bool _isDestroyed;

		// A destroyed object compares equal to null, as in the engine.
		public static bool operator ==(Object a, Object b)
		{
			bool aIsNull = ((object)a == null) || a._isDestroyed;
			bool bIsNull = ((object)b == null) || b._isDestroyed;
			return (aIsNull && bIsNull) || (!aIsNull && !bIsNull && ReferenceEquals(a, b));
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static implicit operator bool(Object o) { return o != null; }

		// Destroyed at the end of the frame.
		public static void Destroy(Object obj) { EngineLoop.s_toDestroy.Add(obj); }

		public static void DestroyImmediate(Object obj) { EngineLoop._Destroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go._keepOnLoad = true;
		}

		public static T FindObjectOfType<T>() where T : Object
		{
			foreach (GameObject go in GameObject.s_live) {
				foreach (Component c in go._components) {
					if (c is T component) {
						return component;
					}
				}
			}
			return null;
		}

		// Placeholders carry no components, so a copy takes the name and the local transform.
		public static GameObject Instantiate(GameObject original, Transform parent)
		{
			// Only the name plus (Clone) and the local transform are copied, unlike Unity, which
			// also copies every component and child of the original.
			GameObject copy = new GameObject(original.name + "(Clone)");
			copy.transform.parent = parent;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.localScale = original.transform.localScale;
			return copy;
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> s_live = new List<GameObject>();

		internal List<Component> _components = new List<Component>();
		internal bool _keepOnLoad;
		Transform _transform;

		public GameObject(string name)
		{
			this.name = name;
			this._transform = this.AddComponent<Transform>();
			s_live.Add(this);
		}

		public Transform transform { get { return this._transform; } }

		// Awake runs inside AddComponent.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.name = this.name;
			component._gameObject = this;
			this._components.Add(component);
			if (component is MonoBehaviour behaviour) {
				EngineLoop.s_behaviours.Add(behaviour);
				behaviour._Call("Awake");
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in this._components) {
				if (c is T found) {
					return found;
				}
			}
			return null;
		}
	}

	public class Component : Object
	{
		internal GameObject _gameObject;

		public GameObject gameObject { get { return this._gameObject; } }

		public Transform transform { get { return this._gameObject.transform; } }

		public T GetComponent<T>() where T : Component { return this._gameObject.GetComponent<T>(); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> _children = new List<Transform>();

		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent {
			get { return this._parent; }
			set {
				if ((object)this._parent != null) {
					this._parent._children.Remove(this);
				}
				// The local position, rotation and scale stay as they were, unlike Unity's parent
				// setter, which adjusts them to keep the world pose.
				this._parent = value;
				if ((object)value != null) {
					value._children.Add(this);
				}
			}
		}

		public int childCount { get { return this._children.Count; } }

		public Transform GetChild(int index) { return this._children[index]; }

		public Vector3 lossyScale {
			get { return (object)this._parent == null ? this.localScale : _Scale(this._parent.lossyScale, this.localScale); }
		}

		public Quaternion rotation {
			get { return (object)this._parent == null ? this.localRotation : this._parent.rotation * this.localRotation; }
		}

		public Vector3 position {
			get {
				if ((object)this._parent == null) {
					return this.localPosition;
				}
				return this._parent.position + this._parent.rotation * _Scale(this._parent.lossyScale, this.localPosition);
			}
		}

		static Vector3 _Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field here, so changing it calls no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool _started;

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			EngineLoop.s_invokes.Add(new EngineLoop.Invoke { Target = this, Method = methodName, NextTime = Time.time + time, Rate = repeatRate });
		}

		public void CancelInvoke(string methodName)
		{
			EngineLoop.s_invokes.RemoveAll(i => i.Target == this && i.Method == methodName);
		}

		// Runs to the first yield at once, then resumes on the frame loop.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine { Owner = this, Routine = routine };
			EngineLoop._Resume(coroutine);
			EngineLoop.s_coroutines.Add(coroutine);
			return coroutine;
		}

		// Methods are found by name, private ones too, as the engine finds them.
		internal void _Call(string methodName)
		{
			const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
			for (Type t = this.GetType(); t != typeof(MonoBehaviour); t = t.BaseType) {
				MethodInfo method = t.GetMethod(methodName, flags, null, Type.EmptyTypes, null);
				if (method != null) {
					try {
						method.Invoke(this, null);
					}
					catch (TargetInvocationException e) {
						Console.WriteLine(e.InnerException);
					}
					return;
				}
			}
		}
	}

	public class Coroutine
	{
		internal MonoBehaviour Owner;
		internal IEnumerator Routine;
		internal float WakeTime;
		internal bool Done;
	}

	public class WaitForSeconds
	{
		internal float Seconds;

		public WaitForSeconds(float seconds) { this.Seconds = seconds; }
	}
}
