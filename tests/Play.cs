using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The stand-in's state is static: one test at a time, each from a freshly loaded scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the console player as a user types, on fresh settings.</summary>
static class Play
{
    public static void Open(string scene)
    {
        PlayerPrefs.DeleteAll();
        Engine.quit = false;
        Time.timeScale = 1;
        Scenes.Register();
        SceneManager.LoadScene(scene);
    }

    /// <summary>Runs the commands and returns what they printed.</summary>
    public static string Do(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            foreach (string command in commands) ConsolePlayer.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    /// <summary>Runs frames until done holds, for ten seconds at the most.</summary>
    public static void Until(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++) Engine.Frame();
        Assert.True(done());
    }

    public static T Get<T>(string name)
    {
        return GameObject.Find(name).GetComponent<T>();
    }

    public static string TextOf(string name)
    {
        return Get<Text>(name).text;
    }

    /// <summary>A clone of the run's enemy or obstacle prefab, as its spawner makes them, at x.</summary>
    public static GameObject Spawn(string prefab, float x)
    {
        return UnityEngine.Object.Instantiate(Engine.objects.Find(o => o.name == prefab), new Vector3(x, -1.5f), Quaternion.identity);
    }
}
