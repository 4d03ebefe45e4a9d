// Stand-in of the Unity engine (not the engine): scenes are builders that the player registers by name.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static string current;
        static string next;
        static AsyncOperation loading;

        /// <summary>Replaces every object of the scene; within a frame, at its end.</summary>
        public static void LoadScene(string sceneName)
        {
            if (Engine.inFrame) next = sceneName;
            else Open(sceneName);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return loading = new AsyncOperation { scene = sceneName };
        }

        static void Open(string sceneName)
        {
            Action build = scenes[sceneName];
            Engine.Clear();
            current = sceneName;
            build();
        }

        /// <summary>After each frame: a pending load happens, and an async one rises to 0.9 in three frames, then loads.</summary>
        internal static void Tick()
        {
            if (next != null)
            {
                string sceneName = next;
                next = null;
                Open(sceneName);
            }
            if (loading == null) return;
            if (loading.progress < 0.9f)
            {
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
                return;
            }
            Open(loading.scene);
            loading.isDone = true;
            loading = null;
        }
    }
}

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress;
        public bool isDone;
        internal string scene;
    }
}
