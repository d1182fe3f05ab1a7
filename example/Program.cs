/*
 * Drives the game from text. Main builds the scene through Scene.Build, runs half a second of
 * frames, prints what shows, then turns each input line into a command. Command either sends mouse
 * messages to an object found by name, or sets Input or GUI state for the next frames to read; it
 * then runs two frames, which wait and screen skip. Wait paces Engine.Frame calls at thirty a
 * second. Print lists the active objects' texts, sticks, cameras, icons and playing sounds.
 */
using System;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// The start: builds the scene for the device its arguments name, runs the engine stand-in's frames and feeds it the
/// commands typed, one a line, until quit or the end of input. Logs go to standard error.
/// </summary>
public static class Program
{
    /// <summary>
    /// Each frame is 1/30 s, so Wait(1) runs 30 frames and Thread.Sleep gets (int)33.33 = 33 ms per
    /// frame.
    /// </summary>
    const float FRAME = 1 / 30f;

    public static void Main(string[] args)
    {
        try
        {
            Scene.Build(args);
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            // The exit comes before any frame runs, so nothing of a half-built scene is printed.
            Environment.Exit(1);
        }
        // Half a second is 15 frames, run before the first screen is printed.
        Wait(0.5f);
        Print();
        string line;
        // Engine.quit is tested before ReadLine, so a quit raised during the last frames ends the
        // loop without waiting for another line. A null line means the input has ended. "quit" is
        // matched after trimming.
        while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            // Repeated spaces give no empty words; a blank line gives zero words and is skipped
            // below.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words.Length > 0) Command(words);
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is IndexOutOfRangeException)
            {
                // The filter covers a missing word (IndexOutOfRangeException from words[1]), a bad
                // number (FormatException from Number), and an unknown command, name or key
                // (ArgumentException). Any other exception is not caught here.
                Console.WriteLine("? " + e.Message);
            }
        }
        // The client's connection thread would keep the process.
        Environment.Exit(0);
    }

    static void Command(string[] words)
    {
        switch (words[0])
        {
            case "click":
                // Both messages are sent before any frame runs, so one click is a down and an up
                // within the same step.
                Send(words[1], "OnMouseDown");
                Send(words[1], "OnMouseUp");
                break;
            case "down":
                Send(words[1], "OnMouseDown");
                break;
            case "exit":
                Send(words[1], "OnMouseExit");
                break;
            case "up":
                Send(words[1], "OnMouseUp");
                break;
            case "wait":
                Wait(Number(words[1]));
                // The return skips the two extra frames, so "wait 1" runs exactly 30.
                return;
            case "tap":
                GUI.click = new Vector2(Number(words[1]), Number(words[2]));
                break;
            case "key":
                Input.keys.Add(Enum.Parse<KeyCode>(words[1]));
                break;
            case "drag":
                Input.buttons.Add("Fire1");
                Input.axes["Mouse X"] = Number(words[1]);
                Input.axes["Mouse Y"] = Number(words[2]);
                break;
            case "touch":
                // One or two fingers, from the bottom left; a finger that has not moved has just begun.
                Touch[] fingers = new Touch[Math.Max(1, words.Length / 4)];
                // The finger count is words.Length / 4: "touch 10 20 0 0" has 5 words, giving one
                // finger; 9 words give two. With fewer than 5 words the count is still 1, and
                // words[4] throws IndexOutOfRangeException.
                for (int i = 0; i < fingers.Length; i++)
                {
                    Vector2 at = new Vector2(Number(words[4 * i + 1]), Number(words[4 * i + 2]));
                    Vector2 delta = new Vector2(Number(words[4 * i + 3]), Number(words[4 * i + 4]));
                    fingers[i] = new Touch { phase = delta == Vector2.zero ? TouchPhase.Began : TouchPhase.Moved, position = at, deltaPosition = delta };
                }
                Input.touches = fingers;
                break;
            case "scroll":
                Input.axes["Mouse ScrollWheel"] = Number(words[1]);
                break;
            case "screen":
                Print();
                // The screen is printed as it stands, without running a frame.
                return;
            default:
                throw new ArgumentException("commands: click, down, exit, up NAME; wait SECONDS; tap X Y; key NAME; drag DX DY; touch X Y DX DY [X Y DX DY]; scroll D; screen; quit");
        }
        // One frame takes the input, the next shows what it did.
        Wait(2 * FRAME);
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same on every locale; text that is not a number
    /// throws FormatException.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Send(string name, string message)
    {
        // A null from Find becomes an ArgumentException, which the input loop reports after "?".
        GameObject target = GameObject.Find(name) ?? throw new ArgumentException("nothing named " + name + " shows");
        target.SendMessage(message);
    }

    /// <summary>
    /// Runs frames for that many seconds, paced in real time, at least one.
    /// </summary>
    static void Wait(float seconds)
    {
        // The count is Max(1, round(seconds / FRAME)). Wait(0.5) gives 15 and Wait(2 * FRAME)
        // gives 2. Wait(0.01) rounds 0.3 to 0, which is raised to 1. The loop also stops early
        // once Engine.quit is set.
        for (int i = 0; i < Math.Max(1, (int)Math.Round(seconds / FRAME)) && !Engine.quit; i++)
        {
            Engine.Frame(FRAME);
            // The sleep is fixed at 33 ms, whatever time the frame took.
            Thread.Sleep((int)(FRAME * 1000));
        }
    }

    /// <summary>
    /// What the screen shows: the camera, texts, sticks, the sound icon and the sounds playing, then the GUI drawn.
    /// </summary>
    static void Print()
    {
        foreach (GameObject o in Engine.objects.ToArray())
        {
            // Inactive objects, and those under an inactive parent, print nothing.
            if (!o.activeInHierarchy) continue;
            GUIText text = o.GetComponent<GUIText>();
            // An empty text is left out. The colour is shown only when it is not white.
            if (text != null && text.text != string.Empty)
                Console.WriteLine("text  " + o.name + ": " + text.text + (text.color == Color.white ? "" : " (" + text.color + ")") + ", size " + text.fontSize);
            Mikado stick = o.GetComponent<Mikado>();
            if (stick != null)
            {
                Vector3 at = o.transform.position;
                // The invariant format keeps '.' as the decimal separator on every locale.
                Console.WriteLine(FormattableString.Invariant($"stick {o.name}: {stick.point} points at x {at.x:0.0} z {at.z:0.0}, height {at.y:0.00}, turn {o.transform.rotation.eulerAngles.y:0}"));
            }
            Camera view = o.GetComponent<Camera>();
            if (view != null)
            {
                Vector3 at = o.transform.position, turn = o.transform.rotation.eulerAngles;
                Console.WriteLine(FormattableString.Invariant($"view  {o.name}: at {at}, pitch {turn.x:0}, yaw {turn.y:0}, field of view {view.fieldOfView:0}"));
            }
            SpriteRenderer icon = o.GetComponent<SpriteRenderer>();
            if (icon != null)
            {
                Vector3 scale = o.transform.localScale, at = o.transform.localPosition;
                // With no sprite, sprite?.name yields null and the name prints as nothing.
                Console.WriteLine(FormattableString.Invariant($"icon  {o.name}: {icon.sprite?.name}, scale {scale.x:0.###} x {scale.y:0.###} at ({at.x:0.###}, {at.y:0.###})"));
            }
            AudioSource audio = o.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying) Console.WriteLine("sound " + o.name);
        }
        foreach (var (what, where) in GUI.drawn) Console.WriteLine("gui   " + what + " at " + where);
        // A blank line ends each screen.
        Console.WriteLine();
    }
}
