// Plays the game for the tests as the example does: scenes built by Scenes on SceneManager's
// sceneLoaded, frames run by Engine.Frame. The stand-in's state is static, so tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
    /// <summary>
    /// Loads a scene on a fresh install, a level with the install's max health, and runs its first
    /// frame.
    /// </summary>
    public static void Load(string scene)
    {
        PlayerPrefs.DeleteAll();
        if (scene != "mainmenu")
            PlayerPrefs.SetFloat("MaxHealth", 50f);
        Time.timeScale = 1f;
        AdCallerScript.watch = AdCallerScript.watched = AdCallerScript.showInterstitial = false;
        Advertisement.result = ShowResult.Finished;
        CrossPlatformInputManager.SetButtonUp("Sword");
        CrossPlatformInputManager.SetAxis("Horizontal", 0f);
        SceneManager.sceneLoaded -= Scenes.Build;
        SceneManager.sceneLoaded += Scenes.Build;
        Open(scene);
    }

    /// <summary>Loads a scene as the game does, keeping the prefs, and runs its first frame.</summary>
    public static void Open(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame();
    }

    public static void Run(float seconds)
    {
        for (float t = 0f; t < seconds; t += 0.02f)
            Engine.Frame();
    }

    /// <summary>The running score, read from the pref that IncrementScore saves.</summary>
    public static int Score()
    {
        ScoreScript.score_INST.IncrementScore(0);
        return PlayerPrefs.GetInt("Score");
    }

    /// <summary>The contact that the physics engine would report with the named object's collider.</summary>
    public static void Touch(string trigger, string message, string other) =>
        GameObject.Find(trigger).SendMessage(message, GameObject.Find(other).GetComponent<Collider2D>());

    public static string Printed(Action act)
    {
        TextWriter was = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try { act(); }
        finally { Console.SetOut(was); }
        return printed.ToString();
    }
}
