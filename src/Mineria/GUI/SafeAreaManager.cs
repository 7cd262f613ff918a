/*
 * Shifts registered UI objects sideways on notched devices, in a direction that depends on which
 * landscape orientation the device is in. One persistent instance polls the orientation on a
 * timer. A change to the other landscape orientation, or every 120th poll, runs _HouseKeeping,
 * which re-places every live entry and drops destroyed ones. Static methods find that instance and
 * forward to private versions, which do nothing unless Start found the device notched. Each entry
 * records whether its shift is applied, so a shift is never applied twice.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using Mineria.Data;
using Mineria.Data.Animation;
using Mineria.GUI;

namespace Mineria.GUI {
	public class SafeAreaManager : MonoBehaviour {
		/// <summary>
		/// One registered object: its edge, its group tag for bulk removal, the extra distance
		/// added to SafeAreaEdgeOffset, and whether that shift is currently applied.
		/// </summary>
		private class SafeAreaObject {
			public GameObject UIObject;
			public SafeAreaManager.SafeAreaEdge Edge;
			public bool IsShifted;
			public string Tag;
			public int ExtraOffset;
			}

		public enum SafeAreaEdge {
			Left,
			Right
			}

		public int SafeAreaEdgeOffset = 64;

		bool _isEnabled;
		Dictionary<GameObject, SafeAreaObject> _mapObjects = new Dictionary<GameObject, SafeAreaObject>();
		DeviceOrientation _orietation = DeviceOrientation.LandscapeLeft;
		int _updateCount = 0;

		private static SafeAreaManager s_instance;
		private static object s_lock = new System.Object();

		void Awake()
		{
			// The first instance survives scene loads, and any later one destroys its whole
			// GameObject.
			if (s_instance == null)
			{
				s_instance = this;
				DontDestroyOnLoad(gameObject);
			}
			else if (s_instance != this)
			{
				Destroy(gameObject);
			}
		}

		void Start()
		{
			_isEnabled = Device.IsNotched;
			if (true == _isEnabled)
			{
				// The first poll comes after 0.1 s and then one every 0.5 s. With no notch nothing
				// polls, and every register call is ignored.
				InvokeRepeating("OnUpdate", 0.1f, 0.5f);
			}
		}

		void OnDestroy() {
			if (true == _isEnabled)
			{
				CancelInvoke("OnUpdate");
			}
		}

		void OnUpdate()
		{
			if (true == _isEnabled)
			{
				// Only landscape readings update the stored orientation. Portrait, face-up or
				// unknown readings keep the last one, which starts as LandscapeLeft.
				switch (Input.deviceOrientation) {
				case DeviceOrientation.LandscapeLeft:
				case DeviceOrientation.LandscapeRight:
					if (Input.deviceOrientation != _orietation) {
						_orietation = Input.deviceOrientation;
						// Resetting the count makes the check below run housekeeping on this same
						// poll. Otherwise it runs every 120 polls, about once a minute.
						_updateCount = 0;
						}
					break;
					}
				if (_updateCount % 120 == 0) {
					_HouseKeeping ();
					}

				_updateCount ++;
				}
			else
			{
				CancelInvoke("OnUpdate");
			}
		}

		void _RegisterObject (GameObject go, string tagGroup, SafeAreaManager.SafeAreaEdge edge, int extraOffset) {
			if (true == _isEnabled && null != go) {
				SafeAreaObject obj = new SafeAreaObject();
				obj.UIObject = go;
				obj.Edge = edge;
				obj.Tag = tagGroup;
				obj.IsShifted = false;
				obj.ExtraOffset = extraOffset;
				// Throws ArgumentException if this GameObject is already registered.
				_mapObjects.Add (go, obj);
				_UpdateSafeAreaObject (obj);
				}
			}

		void _UnregisterObject (GameObject go) {
			if (true == _isEnabled) {
				// Removing an entry does not undo a shift already applied.
				_mapObjects.Remove (go);
				}
			}

		void _UnregisterObjects (string tagGroup) {
			if (true == _isEnabled) {
				List<GameObject> rgObjToRemove = new List<GameObject>();
				foreach (GameObject obj in _mapObjects.Keys) {
					// Unity treats destroyed GameObjects as null, so those entries are dropped
					// whatever their tag.
					if (null != obj) {
						if (_mapObjects [obj].Tag == tagGroup) {
							rgObjToRemove.Add (obj);
							}
						}
					else {
						rgObjToRemove.Add (obj);
						}
					}
				// Keys are removed after the loop because changing a Dictionary while enumerating
				// its keys throws.
				_RemoveObjects(rgObjToRemove);
				}
			}

		void _HouseKeeping () {
			if (true == _isEnabled) {
				List<GameObject> rgObjToRemove = new List<GameObject>();
				foreach (GameObject obj in _mapObjects.Keys) {
					if (null != obj) {
						_UpdateSafeAreaObject (_mapObjects [obj]);
						}
					else {
						rgObjToRemove.Add (obj);
						}
					}
				_RemoveObjects(rgObjToRemove);
				}
			}

		void _RemoveObjects (List<GameObject> rgObjectToRemove) {
			foreach (GameObject obj in rgObjectToRemove) {
				_mapObjects.Remove (obj);
				}
			}

		/// <summary>
		/// Left-edge entries are shifted under LandscapeLeft and Right-edge entries under
		/// LandscapeRight, and the other orientation passes the negated amount. Example: Left edge,
		/// offset 64, extra 10, LandscapeLeft gives UpdateXPos(74) and IsShifted true; a later
		/// LandscapeRight gives UpdateXPos(-74) and IsShifted false. Repeating the same orientation
		/// does nothing.
		/// </summary>
		void _UpdateSafeAreaObject(SafeAreaObject obj) {
				switch (obj.Edge) {
				case SafeAreaEdge.Left:
					switch (_orietation) {
					case DeviceOrientation.LandscapeLeft:
						if (false == obj.IsShifted) {
							obj.UIObject.UpdateXPos(SafeAreaEdgeOffset + obj.ExtraOffset);
							obj.IsShifted = true;
							}
						break;
					case DeviceOrientation.LandscapeRight:
						if (true == obj.IsShifted) {
							obj.UIObject.UpdateXPos(-SafeAreaEdgeOffset - obj.ExtraOffset);
							obj.IsShifted = false;
							}
						break;
						}
					break;
				case SafeAreaEdge.Right:
					switch (_orietation) {
					case DeviceOrientation.LandscapeLeft:
						if (true == obj.IsShifted) {
							obj.UIObject.UpdateXPos(SafeAreaEdgeOffset + obj.ExtraOffset);
							obj.IsShifted = false;
							}
						break;
					case DeviceOrientation.LandscapeRight:
						if (false == obj.IsShifted) {
							obj.UIObject.UpdateXPos(-SafeAreaEdgeOffset - obj.ExtraOffset);
							obj.IsShifted = true;
							}
						break;
						}
					break;
					}
			}

		private static bool _EnsureInstance()
		{
			// object.Equals compares the C# reference, so only a real null triggers the lookup; a
			// destroyed instance still held here does not.
			if (object.Equals(s_instance, null))
			{
				lock (s_lock)
				{
					if (object.Equals(s_instance, null))
					{
						s_instance = TransformUtils.FindObjectOfType<SafeAreaManager>();
					}
				}
			}

			// When no manager is found, every static call below does nothing.
			return object.Equals(s_instance, null) == false;
		}

		static public void RegisterObject(GameObject go, string tagGroup, SafeAreaEdge edge) {
			RegisterObject (go, tagGroup, edge, 0);
		}

		static public void RegisterObject(GameObject go, string tagGroup, SafeAreaEdge edge, int extraOffset) {
			if (_EnsureInstance()) {
				s_instance._RegisterObject (go, tagGroup, edge, extraOffset);
				}
			}

		static public void RegisterChildren(GameObject parent, string tagGroup, SafeAreaEdge edge) {
			RegisterChildren (parent, tagGroup, edge, 0);
			}

		static public void RegisterChildren(GameObject parent, string tagGroup, SafeAreaEdge edge, int extraOffset) {
			if (_EnsureInstance()) {
				// Only direct children are registered, all with the same tag, edge and offset.
				for (int i = 0; i < parent.transform.childCount; i++) {
					s_instance._RegisterObject (parent.transform.GetChild (i).gameObject, tagGroup, edge, extraOffset);
					}
				}
			}

		static public void UnregisterObject(GameObject go) {
			if (_EnsureInstance()) {
				s_instance._UnregisterObject (go);
				}
			}

		static public void UnregisterObjects(string tagGroup) {
			if (_EnsureInstance()) {
				s_instance._UnregisterObjects (tagGroup);
				}
			}
		}
	}
