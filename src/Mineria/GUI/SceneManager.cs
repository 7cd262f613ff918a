/*
 * Moves between Unity scenes in timed steps and tracks the scene object being shown. NavigateTo
 * starts a coroutine that shows a loading view on the current scene, waits, clears dialogs and
 * background tiles and removes the scene, waits again, then loads the new one. RegisterCurrent
 * installs a scene, hands it the loading prefab stored by the last NavigateTo, then forgets that
 * prefab.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using Mineria.Managers;
using Mineria.Utils;
using Mineria.Data;

namespace Mineria.GUI {
	public class SceneManager {
		public static SceneManager s_instance = new SceneManager();

		BaseScene _currentScene;
		string _loadingPrefab;
		public static BaseScene CurrentScene {
			get {
				return s_instance._currentScene;
				}
			}

		public static string ActiveSceneName {
			get {
				return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
				}
			}

		public static void NavigateTo(string sceneName) {
			NavigateTo (sceneName, null);
			}

		public static void NavigateTo(string sceneName, string loadingPrefab) {
			UpdateManager.BeginCoroutine(_NavigateTo (sceneName, loadingPrefab));
			}

		public static IEnumerator _NavigateTo(string sceneName, string loadingPrefab) {
			DataUtils.LogFormat ("scene {0} on navigating to {1}.", ActiveSceneName, sceneName);

			// Step 1: Start transition
			try {
				s_instance._loadingPrefab = loadingPrefab;
				if (null != s_instance._currentScene) {
					s_instance._currentScene.ShowLoading (loadingPrefab);
					}
				}
			catch (Exception e) {
				DataUtils.LogFormat ("scene {0} @ step 1 on navigating to {1}. error: {2}", ActiveSceneName, sceneName, e);
				}
			// The waits sit outside the try blocks because C# forbids yield return inside a try
			// that has a catch. Each step's own catch logs the failure and lets the sequence go
			// on.
			yield return new WaitForSeconds (0.5f);

			// Step 2: Remove current scene
			try {
				UIDialog.ClearAllDialogs ();
				BackgroundTileTool.CurrentInstance.Reset ();
				TransformUtils.SwapAndDestroy<BaseScene> (ref s_instance._currentScene);
				}
			catch (Exception e) {
				DataUtils.LogFormat ("scene {0} @ step 2 on navigating to {1}. error: {2}", ActiveSceneName, sceneName, e);
				}
			yield return new WaitForSeconds (0.5f);

			// Step 3: Navigate
			try {
				UnityEngine.SceneManagement.SceneManager.LoadScene(sceneName);
				// LoadScene completes on the next frame, so ActiveSceneName here still names the
				// scene being left.
				DataUtils.LogFormat ("scene {0} success on navigating to {1}.", ActiveSceneName, sceneName);
				}
			catch (Exception e) {
				DataUtils.LogFormat ("scene {0} @ step 3 on navigating to {1}. error: {2}", ActiveSceneName, sceneName, e);
				}
			}

		public static void RegisterCurrent(BaseScene scene) {
			UIDialog.ClearAllDialogs ();
			TransformUtils.SwapAndDestroy<BaseScene> (ref s_instance._currentScene);
			s_instance._currentScene = scene;
			if (null != s_instance._currentScene) {
				s_instance._currentScene.ShowLoading (s_instance._loadingPrefab);
				}
			// Cleared so a later registration passes null rather than a stale prefab.
			s_instance._loadingPrefab = null;
			}
		}
	}
