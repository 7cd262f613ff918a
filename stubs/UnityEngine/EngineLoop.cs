// Stand-in of the Unity engine: the frame loop that the host calls, time, device state, logging and
// resources. No assets ship, so a loaded resource is a blank placeholder.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class EngineLoop
	{
		internal class Invoke
		{
			public MonoBehaviour Target;
			public string Method;
			public float NextTime;
			public float Rate;
		}

		internal static List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
		internal static List<Invoke> s_invokes = new List<Invoke>();
		internal static List<Coroutine> s_coroutines = new List<Coroutine>();
		internal static List<Object> s_toDestroy = new List<Object>();

		// Plays one frame: a pending scene load, Start, Update, due invokes, due coroutines, then the
		// objects destroyed during the frame.
		public static void Step(float deltaTime)
		{
			Time.time += deltaTime;
			SceneManagement.SceneManager._CompleteLoad();
			foreach (MonoBehaviour behaviour in s_behaviours.ToArray()) {
				if (!behaviour._isDestroyed && behaviour.enabled && !behaviour._started) {
					behaviour._started = true;
					behaviour._Call("Start");
				}
			}
			foreach (MonoBehaviour behaviour in s_behaviours.ToArray()) {
				if (!behaviour._isDestroyed && behaviour.enabled && behaviour._started) {
					behaviour._Call("Update");
				}
			}
			foreach (Invoke invoke in s_invokes.ToArray()) {
				while (s_invokes.Contains(invoke) && invoke.NextTime <= Time.time) {
					invoke.NextTime += invoke.Rate;
					invoke.Target._Call(invoke.Method);
				}
			}
			foreach (Coroutine coroutine in s_coroutines.ToArray()) {
				if (!coroutine.Done && coroutine.WakeTime <= Time.time) {
					_Resume(coroutine);
				}
			}
			s_coroutines.RemoveAll(c => c.Done);
			while (s_toDestroy.Count > 0) {
				Object obj = s_toDestroy[0];
				s_toDestroy.RemoveAt(0);
				_Destroy(obj);
			}
		}

		internal static void _Resume(Coroutine coroutine)
		{
			try {
				coroutine.Done = !coroutine.Routine.MoveNext();
			}
			catch (Exception e) {
				Console.WriteLine(e);
				coroutine.Done = true;
			}
			WaitForSeconds wait = coroutine.Done ? null : coroutine.Routine.Current as WaitForSeconds;
			coroutine.WakeTime = Time.time + (null == wait ? 0 : wait.Seconds);
		}

		// Destroying a GameObject destroys its children and its components; OnDestroy runs on each behaviour.
		internal static void _Destroy(Object obj)
		{
			if ((object)obj == null || obj._isDestroyed) {
				return;
			}
			GameObject go = obj as GameObject;
			if ((object)go != null) {
				foreach (Transform child in go.transform._children.ToArray()) {
					_Destroy(child.gameObject);
				}
				foreach (Component component in go._components.ToArray()) {
					_Destroy(component);
				}
				go.transform.parent = null;
				go._isDestroyed = true;
				GameObject.s_live.Remove(go);
				return;
			}
			Component destroyed = obj as Component;
			if ((object)destroyed == null) {
				obj._isDestroyed = true;
				return;
			}
			MonoBehaviour behaviour = destroyed as MonoBehaviour;
			if ((object)behaviour != null) {
				s_behaviours.Remove(behaviour);
				s_invokes.RemoveAll(i => ReferenceEquals(i.Target, behaviour));
				s_coroutines.ForEach(c => c.Done |= ReferenceEquals(c.Owner, behaviour));
				behaviour._Call("OnDestroy");
			}
			destroyed._gameObject._components.Remove(destroyed);
			destroyed._isDestroyed = true;
		}
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public enum DeviceOrientation
	{
		Unknown,
		Portrait,
		PortraitUpsideDown,
		LandscapeLeft,
		LandscapeRight,
		FaceUp,
		FaceDown,
	}

	// Device state that the host sets.
	public static class Input
	{
		public static DeviceOrientation deviceOrientation { get; set; }
	}

	public static class Screen
	{
		public static int width { get; set; }
		public static int height { get; set; }
		public static Rect safeArea { get; set; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }

		public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }

		public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
	}

	public static class Resources
	{
		// A blank placeholder named after the path, kept out of the scene as an asset is.
		public static T Load<T>(string path) where T : Object
		{
			GameObject placeholder = new GameObject(path);
			GameObject.s_live.Remove(placeholder);
			return placeholder as T;
		}
	}
}
