/*
 * Reads console lines until input ends or Engine.quit turns true, and turns each into engine
 * frames, a call on a scene object, or a listing of what is on screen. Main registers the scene
 * builders before loading, because LoadScene outside a frame builds the named scene at once from
 * that registry. Click and Show both search Engine.objects, so they see whatever the last frame
 * left there.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: opens a scene and plays it frame by frame from typed commands
/// (click OBJECT METHOD [ARG], wait N, show).
/// </summary>
public static class ConsolePlayer
{
    public static void Main(string[] args)
    {
        Scenes.Register();
        // With no argument the menu scene "game" opens.
        SceneManager.LoadScene(args.Length > 0 ? args[0] : "game");
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Command(line);
        }
    }

    public static void Command(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        // A count that fails to parse falls through to the usage line. Zero or a negative count
        // runs no frame, and "wait 60" runs 60 frames, one second at time scale 1.
        if (w[0] == "wait" && w.Length == 2 && int.TryParse(w[1], out int frames))
        {
            for (int i = 0; i < frames && !Engine.quit; i++) Engine.Frame();
        }
        else if (w[0] == "show") Show();
        else if (w[0] == "click" && (w.Length == 3 || w.Length == 4)) Click(w[1], w[2], w.Length == 4 ? w[3] : null);
        else Console.WriteLine("commands: click OBJECT METHOD [ARG] | wait N | show");
    }

    /// <summary>A button press: the method on the component that has it, or SetActive on the object.</summary>
    static void Click(string name, string method, string arg)
    {
        // Several objects may share a name. Ordering by the negated activeInHierarchy puts active
        // ones first, and the stable sort keeps scene order among equals.
        GameObject go = Engine.objects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (go == null)
        {
            Console.WriteLine("no object " + name);
            return;
        }
        if (method == "SetActive")
        {
            // With no argument this sets true, so only "0" or "false" hide the object.
            go.SetActive(arg != "0" && arg != "false");
            return;
        }
        foreach (MonoBehaviour c in go.GetComponents<MonoBehaviour>())
        {
            // The first component with a public method of that name takes the call. A non-integer
            // argument or a wrong argument count ends up in the catch and is printed.
            MethodInfo m = c.GetType().GetMethod(method);
            if (m == null) continue;
            try
            {
                m.Invoke(c, arg == null ? null : new object[] { int.Parse(arg) });
            }
            catch (Exception e)
            {
                // An exception thrown inside the invoked method arrives wrapped, so the inner one
                // is printed.
                Console.Error.WriteLine(e.InnerException ?? e);
            }
            return;
        }
        Console.WriteLine(name + " has no " + method);
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.current);
        foreach (GameObject go in Engine.objects.Where(o => o.activeInHierarchy))
        {
            foreach (Component c in go.GetComponents<Component>())
            {
                if (c is Text t) Console.WriteLine("text " + go.name + ": " + t.text);
                if (c is Slider s) Console.WriteLine("slider " + go.name + ": " + s.value + "/" + s.maxValue);
                if (c is Image i) Console.WriteLine("image " + go.name + ": " + i.color + " fill " + i.fillAmount);
                if (c is RectTransform r) Console.WriteLine("canvas " + go.name + ": " + r.sizeDelta.x + "x" + r.sizeDelta.y);
                if (c is SpriteRenderer) Console.WriteLine("sprite " + go.name + " at " + go.transform.position + (go.transform.localScale.x != 1 ? " scale " + go.transform.localScale.x : string.Empty));
            }
        }
        foreach (string drawn in Engine.gui) Console.WriteLine("gui " + drawn);
    }
}
