using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// PlayerPrefs, the singletons and LootBoxScreen's event are static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test on the example's main menu with no saved data and an unpaid store, and plays the
/// player's part.
/// </summary>
public abstract class SceneTest
{
    static SceneTest()
    {
        Scenes.Register();
    }

    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        IntegrationManager.Instance.PurchasesPaid = false;
        IntegrationManager.Instance.IsRewardedVideoReady = true;
        Debug.isDebugBuild = false;
        Load("MainMenu");
    }

    protected static void Load(string scene)
    {
        Host.LoadScene(scene);
        Host.Frame();
    }

    protected static void Click(params string[] names)
    {
        foreach (string name in names)
        {
            Assert.True(Host.Click(GameObject.Find(name).GetComponent<Button>()), name + " can't be clicked");
            Host.Frame();
        }
    }

    protected static void Send(string name, string message, object value = null)
    {
        GameObject.Find(name).SendMessage(message, value);
        Host.Frame();
    }

    protected static void Enter(string name)
    {
        Send(name, "OnTriggerEnter", GameObject.Find("Player").GetComponent<Collider>());
    }

    protected static bool Shown(string name)
    {
        return GameObject.Find(name);
    }

    /// <summary>
    /// The text on the object, or on its label child for a button.
    /// </summary>
    protected static string TextOf(string name)
    {
        return GameObject.Find(name).transform.GetComponentInChildren<Text>().text;
    }

    protected static int Saved(string key)
    {
        return PlayerPrefs.GetInt(key);
    }

    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }
}
