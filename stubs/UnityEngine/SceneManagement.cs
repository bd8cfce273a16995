// Stand-in for Unity's scene loading (part of the engine, a host program not rebuilt here): a load's
// progress climbs over a few frames and holds at 0.9 for one frame before it is done; the stand-in
// records which build index was loaded and loads nothing.
using System;

namespace UnityEngine
{
    public class AsyncOperation
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
        internal int sceneBuildIndex;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The build index of the last scene whose load is done; -1 while none is.
        public static int loadedBuildIndex { get; private set; } = -1;
        static AsyncOperation loading;

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => loading = new AsyncOperation { sceneBuildIndex = sceneBuildIndex };

        internal static void NewScene()
        {
            loading = null;
            loadedBuildIndex = -1;
        }

        internal static void Step()
        {
            if (loading == null)
                return;
            if (loading.progress >= 0.9f)
            {
                loading.isDone = true;
                loadedBuildIndex = loading.sceneBuildIndex;
                loading = null;
            }
            else
                loading.progress = Math.Min(0.9f, loading.progress + 0.3f);
        }
    }
}
