using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new process would, on its own data folder, and drives it with the start's
/// commands.
/// </summary>
public static class GameRun
{
    static readonly Dictionary<FieldInfo, object> firstValues = new Dictionary<FieldInfo, object>();

    /// <summary>
    /// The scripts' static fields as a new process has them, kept before any test changes them.
    /// </summary>
    static GameRun()
    {
        foreach (Type type in typeof(Values).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsLiteral && !field.IsInitOnly)
                {
                    object value = field.GetValue(null);
                    firstValues[field] = value is Array ? ((Array)value).Clone() : value;
                }
            }
        }
    }

    public static string Folder()
    {
        return Directory.CreateTempSubdirectory("game").FullName;
    }

    /// <summary>
    /// Fresh engine and script state, setup (PlayerPrefs as a former run left them), the scene,
    /// and its first frame.
    /// </summary>
    public static void Start(string folder, Action setup = null)
    {
        PlayerLoop.Reset();
        foreach (KeyValuePair<FieldInfo, object> first in firstValues)
        {
            first.Key.SetValue(null, first.Value is Array ? ((Array)first.Value).Clone() : first.Value);
        }
        Environment.SetEnvironmentVariable("GAME_DATA_PATH", folder);
        if (setup != null)
        {
            setup();
        }
        Scene.Build();
        PlayerLoop.Frame();
    }

    public static void Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            Program.Run(line);
        }
    }

    /// <summary>
    /// What the commands print.
    /// </summary>
    public static string Output(params string[] lines)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Run(lines);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    /// <summary>
    /// A seed whose first Random.Range(0, max) falls from low to high.
    /// </summary>
    public static void Roll(int max, int low, int high)
    {
        int seed = 0;
        int roll;
        do
        {
            UnityEngine.Random.InitState(++seed);
            roll = UnityEngine.Random.Range(0, max);
        }
        while (roll < low || roll > high);
        UnityEngine.Random.InitState(seed);
    }

    public static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    public static bool Shown(string name)
    {
        return GameObject.Find(name);
    }
}
