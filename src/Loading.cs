/*
 * Loads a scene in the background, fills LoadingFiller with the load progress, and records in
 * ShowAds whether the target scene is the one named Gameplay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Loading : MonoBehaviour
{
    private AsyncOperation asynchOperation;
    public Image LoadingFiller;
    public bool ShowAds;

    public void LoadScene(string SceneName)
    {
        if (SceneName == "Gameplay")
        {
            ShowAds = true;
        }
        else
        {
            ShowAds = false;
        }

        asynchOperation = SceneManager.LoadSceneAsync(SceneName);
        asynchOperation.allowSceneActivation = false;
    }

    public void LoadScene(int SceneIndex)
    {
        // The build path is cut down to its bare file name, so a path ending in Gameplay.unity
        // counts as Gameplay.
        if (System.IO.Path.GetFileNameWithoutExtension(SceneUtility.GetScenePathByBuildIndex(SceneIndex)) == "Gameplay")
        {
            ShowAds = true;
        }
        else
        {
            ShowAds = false;
        }

        asynchOperation = SceneManager.LoadSceneAsync(SceneIndex);
        asynchOperation.allowSceneActivation = false;
    }

    void Update()
    {
        if (asynchOperation != null)
        {
            LoadingFiller.fillAmount = asynchOperation.progress;
            // While activation is held off, Unity's progress stops at 0.9, so this marks a
            // finished load and lets the scene switch. The fill therefore tops out at 0.9.
            if (asynchOperation.progress == 0.9f)
            {
                asynchOperation.allowSceneActivation = true;
            }
        }
    }
}
