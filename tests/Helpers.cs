using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One scene: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from empty PlayerPrefs and loads the scene as the start does, then plays through
// the start's commands.
public abstract class GameTest
{
    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".prefs");
        ManagerIntro.isintro = false;
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Program.Command(command);
        }
    }

    protected static GameObject Find(string name)
    {
        return Scene.Find(name);
    }

    protected static bool Shown(string name)
    {
        return Find(name).activeInHierarchy;
    }

    protected static string Text(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    protected static bool Playing(string name)
    {
        return Find(name).GetComponent<AudioSource>().isPlaying;
    }

    // The one of these objects that is shown.
    protected static string Single(params string[] names)
    {
        return Assert.Single(names, Shown);
    }

    // Plays a run (or a retry after game over) for the given seconds, then runs into a block.
    protected static void PlayAndDie(string seconds)
    {
        Do(Shown("PanelGameOver") ? "click ManagerMap ComtinueGamePlay" : "click Player ButtonPlayGame", "wait " + seconds, "touch LoadMap");
        Do("touch " + Single("G1Block", "G2Block"));
    }

    protected static string Output(Action action)
    {
        var before = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(before);
        }
        return output.ToString();
    }

    // The address of an ad settings file holding this text.
    protected static string Settings(string text)
    {
        var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        File.WriteAllText(file, text);
        return new Uri(file).AbsoluteUri;
    }

    protected static string Settings(string video, int countdie, int scoredie)
    {
        return Settings("{\"game\": {\"admod\": {\"id\": {\"banner\": \"b-1\", \"fullbanner\": \"f-1\", \"bannervideo\": \"" + video
            + "\"}, \"setting\": {\"countdie\": " + countdie + ", \"scoredie\": " + scoredie + "}}}}");
    }
}
