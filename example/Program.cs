// The start: does Unity's part for the game's scripts. It points the game at the server address on
// its command line, builds the scenes, runs frames in real time and reads typed commands.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    const string Usage = "commands: click PATH | wait SECONDS | show PATH | quit";

    public static void Main(string[] args)
    {
        // Only a single argument, the server's base address, is accepted; any other count prints
        // the usage and ends before a scene is built.
        if (args.Length != 1)
        {
            Console.WriteLine("usage: Example http://127.0.0.1:PORT (the server stand-in's address)");
            return;
        }
        NetManager.http_front = args[0].TrimEnd('/');
        // Set before the first LoadScene, since Scenes.Build is what fills a scene when it is
        // loaded.
        Host.sceneBuilder = Scenes.Build;
        SceneManager.LoadScene("main");
        BlockingCollection<string> commands = new BlockingCollection<string>();
        // Input is read on a background thread and only queued for the main loop. At end of input
        // a final quit is queued, so a piped script ends the run.
        new Thread(() =>
        {
            string line;
            while ((line = Console.ReadLine()) != null) commands.Add(line);
            commands.Add("quit");
        }) { IsBackground = true }.Start();
        Console.WriteLine(Usage);
        Stopwatch clock = Stopwatch.StartNew();
        double last = 0;
        double resume = 0;
        while (true)
        {
            // The delta is the real time since the previous pass, so the Sleep below slows frames
            // without skewing timed effects.
            double now = clock.Elapsed.TotalSeconds;
            Host.Frame((float)(now - last));
            last = now;
            // At most one command runs per pass. After wait 2 at now = 10, resume is 12: frames
            // keep running, and queued commands wait for the first pass with now at 12 or later.
            if (now >= resume && commands.TryTake(out string command))
            {
                Console.WriteLine("> " + command);
                // Only the first space splits, so a path that holds spaces, like .../Scroll
                // View/Viewport, stays whole. An empty line gives an empty verb and prints the
                // usage.
                string[] words = command.Trim().Split(' ', 2);
                string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
                try
                {
                    if (words[0] == "quit")
                    {
                        Application.Quit();
                        return;
                    }
                    // Invariant culture makes 0.5 parse the same on every locale; a bad number
                    // throws and only its message is printed below.
                    if (words[0] == "wait") resume = now + double.Parse(argument, CultureInfo.InvariantCulture);
                    else if (words[0] == "click") Click(argument);
                    else if (words[0] == "show") Console.Write(Show(argument));
                    else Console.WriteLine(Usage);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            Thread.Sleep(15);
        }
    }

    /// <summary>Presses a shown button, or flips a shown toggle.</summary>
    public static void Click(string path)
    {
        // In Unity, GameObject.Find returns only active objects, so a button inside a hidden panel
        // reports as not shown.
        GameObject target = GameObject.Find(path);
        if (target == null)
        {
            Console.WriteLine(path + " is not shown");
        }
        else if (target.GetComponent<Toggle>() != null)
        {
            // Toggles are checked first; setting isOn to a new value fires the toggle's
            // onValueChanged listeners.
            target.GetComponent<Toggle>().isOn = !target.GetComponent<Toggle>().isOn;
        }
        else if (target.GetComponent<Button>() != null)
        {
            target.GetComponent<Button>().onClick.Invoke();
        }
        else
        {
            Console.WriteLine(path + " is not a button or toggle");
        }
    }

    /// <summary>That part of the screen, a line an object: name, hidden, text, sprite, toggle, turn.</summary>
    public static string Show(string path)
    {
        // Only the first name goes through GameObject.Find, which sees active objects. The rest
        // uses Transform.Find, which also reaches inactive children, so show
        // CanvasGlobal/GiveMoneyPanel lists a hidden panel.
        string[] parts = path.Trim('/').Split('/', 2);
        GameObject root = GameObject.Find(parts[0]);
        Transform target = root == null || parts.Length == 1 ? root?.transform : root.transform.Find(parts[1]);
        if (target == null) return path + " is not there\n";
        StringBuilder text = new StringBuilder();
        Print(target, string.Empty, text);
        return text.ToString();
    }

    /// <summary>
    /// Writes one line per object, depth first, indenting two spaces per level; (hidden) reflects
    /// the object's own active flag, not its parents'.
    /// </summary>
    static void Print(Transform part, string indent, StringBuilder text)
    {
        GameObject go = part.gameObject;
        text.Append(indent + go.name + (go.activeSelf ? string.Empty : " (hidden)"));
        if (go.GetComponent<Text>() != null) text.Append(" \"" + go.GetComponent<Text>().text + "\"");
        if (go.GetComponent<Image>()?.sprite != null) text.Append(" sprite " + go.GetComponent<Image>().sprite.name);
        if (go.GetComponent<Toggle>() != null) text.Append(go.GetComponent<Toggle>().isOn ? " [on]" : " [off]");
        if (part.localEulerAngles.z != 0) text.Append(" turned " + part.localEulerAngles.z + " degrees");
        text.AppendLine();
        for (int i = 0; i < part.childCount; i++) Print(part.GetChild(i), indent + "  ", text);
    }
}
