/*
 * Reads typed commands from standard input, one per line, and turns each into engine input or a
 * query. Load first registers and builds the example scene. Run then splits a line into words,
 * fills the shared static Input state, and plays one frame of FrameTime seconds. Frames clear
 * one-frame keys, buttons and mouse deltas but keep held axes. A line with a bad number or too few
 * words is reported and skipped, so one typo does not end the session.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The host's part: loads the example scene, then plays frames from typed commands (JOBS.md).
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per played frame; wait divides by it, so one second is 50 frames.
    /// </summary>
    public const float FrameTime = 0.02f;

    public static void Main()
    {
        // Makes every number printed to the output, such as positions and Show's floats, use a dot
        // whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Load();
        for (string line; (line = Console.ReadLine()) != null;)
        {
            try
            {
                Run(line);
            }
            catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("Can't read: " + line);
            }
        }
    }

    // Registers the example scene and plays its first frame.
    public static void Load()
    {
        Host.scenes["Example"] = Scene.Build;
        SceneManager.LoadScene("Example");
        // The scene is built at the start of this frame: the frame destroys any old objects, runs
        // Scene.Build, then sends Start and the first updates to the new scripts.
        Host.Frame(FrameTime);
    }

    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
        {
            return;
        }
        switch (words[0])
        {
            case "Jump":
                Input.buttonsDown.Add("Jump");
                break;
            case "mouse":
                Input.mouseDelta = new Vector2(Number(words[1]), Number(words[2]));
                break;
            case "scroll":
                Input.mouseScrollDelta = new Vector2(0, Number(words[1]));
                break;
            case "move":
                // Axes are not cleared by a frame, so a move holds until the next move, and move 0
                // 0 stops.
                Input.axes["Horizontal"] = Number(words[1]);
                Input.axes["Vertical"] = Number(words[2]);
                break;
            case "enter":
            case "exit":
                Collider other = GameObject.Find(words[1])?.GetComponent<Collider>();
                if (other == null)
                {
                    Console.WriteLine("No collider named " + words[1]);
                    return;
                }
                Host.Trigger(GameObject.Find("Player").GetComponent<Collider>(), other, words[0] == "enter");
                break;
            case "send":
                GameObject target = GameObject.Find(words[1]);
                if (target == null)
                {
                    Console.WriteLine("No object named " + words[1]);
                    return;
                }
                target.SendMessage(words[2]);
                return;
            case "wait":
                // Rounds seconds to whole frames: wait 1 plays 50 and wait 0.1 plays 5, while zero
                // or a negative time plays none.
                for (int i = (int)Math.Round(Number(words[1]) / FrameTime); i > 0; i--)
                {
                    Host.Frame(FrameTime);
                }
                return;
            case "show":
                Show();
                return;
            default:
                // Enum.TryParse also accepts digits such as 3 as a KeyCode value, so the first
                // character must be a letter; names match with case, so f is unknown while F gives
                // KeyCode.F.
                if (!Enum.TryParse(words[0], out KeyCode key) || !char.IsLetter(words[0][0]))
                {
                    Console.WriteLine("Unknown command: " + words[0]);
                    return;
                }
                Input.keysDown.Add(key);
                break;
        }
        // Each input command breaks to here and plays exactly one frame; send, wait and show
        // return before it.
        Host.Frame(FrameTime);
    }

    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static void Show()
    {
        foreach (GameObject shown in Host.Objects)
        {
            Console.WriteLine($"{shown.name} {(shown.activeSelf ? "active" : "inactive")} position {shown.transform.position} rotation {Euler(shown.transform.rotation)}");
            foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                Type type = component.GetType();
                // DeclaredOnly keeps the component's own members and leaves out inherited ones
                // such as name, gameObject and transform.
                const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
                var state = type.GetFields(flags).Select(f => (f.Name, f.GetValue(component)))
                    .Concat(type.GetProperties(flags).Select(p => (p.Name, p.GetValue(component))));
                Console.WriteLine($"  {type.Name} " + string.Join(" ", state.Select(s => $"{s.Name}={Value(s.Item2)}")));
            }
        }
        Console.WriteLine("Cursor " + Cursor.lockState);
    }

    /// <summary>
    /// A missing or destroyed Unity object prints none, since the overloaded == treats it as null;
    /// floats keep at most two decimals, so 2.5 prints as 2.5 and 3 as 3.
    /// </summary>
    static string Value(object value) => value switch
    {
        UnityEngine.Object o => o == null ? "none" : o.name,
        float f => f.ToString("0.##"),
        string s => '"' + s + '"',
        _ => value?.ToString() ?? "none",
    };

    // Unity's Euler angles (Z, then X, then Y) of a rotation, in degrees from 0 to 360.
    static Vector3 Euler(Quaternion q)
    {
        double x = Math.Asin(Math.Clamp(2 * (q.w * q.x - q.y * q.z), -1, 1));
        double y = Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
        double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
        return new Vector3(Degrees(x), Degrees(y), Degrees(z));
    }

    /// <summary>
    /// Adds 360 before the remainder so negative angles from Atan2 and Asin wrap into 0 to 360:
    /// -110 becomes 250 and -90 becomes 270.
    /// </summary>
    static float Degrees(double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
}
