// Stand-in for the Unity engine's scene loading (not the engine itself), with only the members that
// the game's scripts call; the scenes themselves are the host's build list.
namespace UnityEngine.SceneManagement
{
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
    }

    public static class SceneUtility
    {
        /// <summary>
        /// The scene file's path in the build list, or "" past its end.
        /// </summary>
        public static string GetScenePathByBuildIndex(int buildIndex)
        {
            return buildIndex >= 0 && buildIndex < Host.scenes.Count ? "Assets/Scenes/" + Host.scenes[buildIndex].Key + ".unity" : "";
        }
    }
}
