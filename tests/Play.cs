using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one world: the tests run one at a time, each from a fresh engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    // The example from its splash scene, with what the scripts print caught.
    public static StringWriter Start()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        RestartGameOnClick.continueScore = 0;
        Example.Start();
        return output;
    }

    // The game scene, reached through the menu once the tutorial is done.
    public static StringWriter Game()
    {
        StringWriter output = Start();
        Example.Do("wait 2.1");
        PlayerPrefs.SetInt("tutorialCheck", 1);
        Example.Do("click Play");
        return output;
    }

    // A scene of the few objects that a script no scene of the game holds needs.
    public static StringWriter Build(Action build)
    {
        StringWriter output = Start();
        Engine.buildList.Add(("Test", build));
        UnityEngine.SceneManagement.SceneManager.LoadScene("Test");
        Engine.Frame();
        return output;
    }

    public static GameObject Find(string name) => Engine.objects.First(o => o.name == name);
    public static string Label(string name) => Find(name).GetComponent<UnityEngine.UI.Text>().text;
    public static GameObject Runner => GameObject.FindGameObjectWithTag("Player");
    public static int Scene => UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;
}
