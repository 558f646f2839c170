/*
 * Stand-in for the Unity engine's frame. Frame runs one frame with a given real delta time: Start
 * once on each active, enabled script, then Update, LateUpdate and OnDrawGizmos on all. Outside
 * play mode only scripts whose class has [ExecuteInEditMode] run. Reset clears the scene and the
 * engine's state, as loading a new scene would; PlayerPrefs stay.
 */
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class PlayerLoop
	{
		public static void Frame(float realDeltaTime)
		{
			Time.unscaledDeltaTime = realDeltaTime;
			foreach (MonoBehaviour script in Scripts())
			{
				if (!script.started && Runs(script))
				{
					script.started = true;
					script.Send("Start");
				}
			}
			foreach (string message in new string[] { "Update", "LateUpdate", "OnDrawGizmos" })
			{
				foreach (MonoBehaviour script in Scripts())
				{
					if (script.started && Runs(script))
					{
						script.Send(message);
					}
				}
			}
		}

		public static void Reset()
		{
			foreach (GameObject obj in GameObject.all.ToArray())
			{
				Object.DestroyImmediate(obj);
			}
			Time.timeScale = 1f;
			Application.isPlaying = true;
			Application.isEditor = false;
			Application.loadedLevel = -1;
			Application.openedURL = null;
			Gizmos.spheres.Clear();
		}

		static List<MonoBehaviour> Scripts()
		{
			return GameObject.all.SelectMany(obj => obj.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Runs(MonoBehaviour script)
		{
			return script && script.enabled && script.gameObject.activeInHierarchy
				&& (Application.isPlaying || script.GetType().IsDefined(typeof(ExecuteInEditMode), true));
		}
	}
}
