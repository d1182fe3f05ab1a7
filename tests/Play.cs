using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using RenbeDor;
using UnityEngine;

/// <summary>
/// Runs the game as the start does: the scene from Scene.Build, frames of 1/30 s, clicks on what shows. Each test
/// begins with no saved values.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        PlayerPrefs.DeleteAll();
        Restart();
    }

    /// <summary>
    /// Clears the world and builds the scene again, as a new start of the program with these arguments.
    /// </summary>
    protected static void Restart(params string[] args)
    {
        Engine.Clear();
        RenbeDorContext.listMI.Clear();
        Scene.Build(args);
        Wait(0.5f);
    }

    protected static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Max(1, (int)(seconds * 30)); i++) Engine.Frame(1 / 30f);
    }

    protected static void Click(string name)
    {
        Send(name, "OnMouseDown");
        Send(name, "OnMouseUp");
        Wait(0);
    }

    protected static void Send(string name, string message)
    {
        GameObject.Find(name).SendMessage(message);
    }

    protected static bool Shows(string name) => GameObject.Find(name) != null;

    protected static string Text(string name) => GameObject.Find(name).GetComponent<GUIText>().text;

    protected static bool Playing(string sound) => ((AudioSource)typeof(SoundManager).GetField(sound).GetValue(SoundManager.Instance)).isPlaying;

    protected static Mikado[] Sticks => GameManager.Instance.mikados;

    /// <summary>
    /// The sticks lying on this one.
    /// </summary>
    protected static Mikado[] Above(Mikado stick) =>
        ((ArrayList)GameManager.Instance.matrixUps[Array.IndexOf(Sticks, stick)]).Cast<int>().Select(i => Sticks[i]).ToArray();

    /// <summary>
    /// A stick still on the table with nothing on it, other than those named.
    /// </summary>
    protected static Mikado Clean(params Mikado[] but) => Sticks.First(m => !Moved(m) && Above(m).Length == 0 && !but.Contains(m));

    protected static Mikado Covered() => Sticks.First(m => !Moved(m) && Above(m).Length > 0);

    protected static bool Moved(Mikado stick) => (bool)typeof(Mikado).GetField("isMoved", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(stick);

    /// <summary>
    /// What the action prints, standard output and error together.
    /// </summary>
    protected static string Output(Action action)
    {
        TextWriter output = Console.Out, error = Console.Error;
        StringWriter written = new StringWriter();
        Console.SetOut(TextWriter.Synchronized(written));
        Console.SetError(Console.Out);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
            Console.SetError(error);
        }
        return written.ToString();
    }
}
