// Stand-in for Unity's scene loading: the host registers a builder for each scene name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		// Takes effect at the next frame, when every object not kept by DontDestroyOnLoad is destroyed.
		public static void LoadScene(string sceneName)
		{
			if (builders.ContainsKey(sceneName))
				World.sceneToLoad = sceneName;
			else
				Debug.Log("Scene '" + sceneName + "' couldn't be loaded");
		}
	}
}
