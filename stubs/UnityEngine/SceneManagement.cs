// Stand-in for the Unity engine's scene loading (not the engine itself), with only the members that
// the game's scripts call; the scenes themselves are the host's build list.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Host.BeginLoad(Host.scenes.FindIndex(scene => scene.Key == sceneName));
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return Host.BeginLoad(sceneBuildIndex);
        }

        /// <summary>
        /// Indexes the scenes loaded now: only the current one, at 0.
        /// </summary>
        public static Scene GetSceneAt(int index)
        {
            if (index != 0)
            {
                throw new ArgumentException("Index out of range");
            }
            return new Scene { name = Host.scenes[Host.current].Key };
        }
    }
}
