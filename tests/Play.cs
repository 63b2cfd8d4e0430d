/*
 * Gives the tests a player's view of the game. Run starts a scene and feeds it commands, Then
 * feeds more to the running one, and both return everything printed meanwhile. The other helpers
 * look up objects and read the countdown and the menu alpha.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the example's scenes by its own commands, as a player would.
static class Play
{
    public static string Run(string scene, params string[] commands) => Capture(() => Game.Start(scene), commands);
    public static string Then(params string[] commands) => Capture(() => { }, commands);

    static string Capture(Action start, string[] commands)
    {
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            start();
            foreach (var command in commands) Game.Run(command);
        }
        finally
        {
            // Restored in finally, so a throwing command still leaves Console writing to the real
            // output.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// Single throws on a missing or duplicate name.
    /// </summary>
    public static GameObject Obj(string name) => Engine.objects.Single(g => g.name == name);
    public static T Get<T>(string name) => Obj(name).GetComponent<T>();
    public static string Text(string name) => Get<TMP_Text>(name).text;
    public static float TimeLeft => Get<TimeController>("TimeController").TimeLeft;
    public static float TimeGained(params string[] commands)
    {
        float before = TimeLeft;
        Then(commands);
        return TimeLeft - before;
    }

    public static float MenuAlpha => Get<CanvasGroup>("InGameMenu").alpha;
}
