/*
 * Drives the game from typed lines: Main calls Start once, then passes each console line to Run
 * until input ends or the engine reports quit. Run splits a line into words and picks a command by
 * its first word and its word count. It then advances the engine by at least one frame, so every
 * line moves time forward, even one that failed. Commands either queue input that the engine hands
 * to the scripts in the next frame (clicks, keys, touches) or act on scene objects directly
 * through reflection, sliders and dropdowns.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Reads the player's typed commands and turns them into taps, keys and button presses, running
/// at least one frame for each.
/// </summary>
public static class Commands
{
    const string usage = "commands: click NAME | key KEY | call OBJECT METHOD [ARG] | set OBJECT VALUE | pinch PIXELS | wait SECONDS | show | quit";

    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    // Registers the scenes and opens the menu, scene 0.
    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        // LoadScene only queues the load. The first frame builds the menu at its end, and the
        // second gives the menu's scripts Awake, Start and a first Update.
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // A null separator splits on any whitespace and empty entries are dropped, so a blank line
        // yields no words and runs no frame.
        string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        int frames = 1;
        try
        {
            // Keying on the word and the count rejects a wrong number of arguments: "click" alone
            // becomes "click 1" and prints the usage.
            switch (words[0] + " " + words.Length)
            {
                case "click 2": Click(words[1]); break;
                case "key 2": Engine.PressKey(Enum.Parse<KeyCode>(words[1])); break;
                case "call 3":
                case "call 4": Call(Find(words[1]), words[2], words.Length == 4 ? words[3] : null); break;
                case "set 3": Set(Find(words[1]), words[2]); break;
                case "pinch 2": Pinch(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                // Seconds become frames at 60 per second, rounded up, so "wait 0.5" gives 30. The
                // small subtraction stops a product that lands a hair above a whole number from
                // adding a frame, and zero or a negative time still gives 1.
                case "wait 2": frames = Math.Max(1, (int)Math.Ceiling(double.Parse(words[1], CultureInfo.InvariantCulture) * 60 - 1e-6)); break;
                case "show 1": Show(); break;
                case "quit 1": Application.Quit(); break;
                default: Console.WriteLine(usage); break;
            }
        }
        catch (Exception e) when (e is ArgumentException || e is FormatException || e is MissingMethodException)
        {
            Console.WriteLine(e.Message);
        }
        catch (TargetInvocationException e)
        {
            Console.WriteLine("Exception: " + e.InnerException);
        }
        for (int i = 0; i < frames && !Engine.quit; i++)
            Engine.Frame();
    }

    static GameObject Find(string name)
    {
        // Active objects sort first (false before true), and OrderBy is stable, so scene order
        // decides among equals.
        GameObject found = Engine.sceneObjects.Where(o => o.name == name).OrderBy(o => !o.activeInHierarchy).FirstOrDefault();
        if (found == null) throw new ArgumentException("no object " + name);
        return found;
    }

    // A square (the piece on it, else the cell), an active tray slot by its piece name, or table.
    static void Click(string name)
    {
        GameObject target;
        if (name == "table") target = Find("Table");
        else if (Regex.IsMatch(name, "^[A-H][1-8]$")) target = Engine.sceneObjects.First(o => o.name == name && o.tag == "cells");
        else target = Engine.sceneObjects.FirstOrDefault(o => o.name == name && o.tag == "inv" && o.activeInHierarchy);
        if (target == null) throw new ArgumentException("no tray slot " + name);
        Camera camera = Camera.main;
        Vector3 world = target.transform.position, at = camera.transform.position;
        // The 3D camera looks straight down, so board depth runs along z in scene 2 and along y in
        // the other scenes.
        float depth = SceneManager.GetActiveScene().buildIndex == 2 ? world.z - at.z : world.y - at.y;
        // The offset from the camera is divided by camera.pixelSize and shifted to the screen
        // centre, so a target right under the camera lands at (width/2, height/2).
        Vector2 pixel = new Vector2((world.x - at.x) / camera.pixelSize + Screen.width / 2f, depth / camera.pixelSize + Screen.height / 2f);
        if (Application.platform == RuntimePlatform.Android)
            Engine.SetTouches(new Touch { position = pixel, phase = TouchPhase.Ended });
        else
            Engine.Click(pixel);
    }

    // What a button does: a public method of the object's scripts or of the GameObject itself.
    static void Call(GameObject target, string method, string argument)
    {
        int count = argument == null ? 0 : 1;
        // The GameObject is searched first, then its components in order; the first public
        // instance method with the right name and parameter count wins.
        foreach (object owner in new object[] { target }.Concat(target.GetComponents<Component>()))
        {
            MethodInfo found = owner.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == count);
            if (found == null) continue;
            object[] values = count == 0 ? null : new[] { Convert.ChangeType(argument, found.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
            found.Invoke(owner, values);
            return;
        }
        throw new MissingMethodException(target.name + " has no " + method + " taking " + count + " argument(s)");
    }

    // Moves a slider or picks a dropdown entry by its index.
    static void Set(GameObject target, string value)
    {
        if (target.GetComponent<Slider>() is Slider slider)
            slider.value = float.Parse(value, CultureInfo.InvariantCulture);
        else
            target.GetComponent<Dropdown>().value = int.Parse(value);
    }

    // Two fingers move apart by the given pixels in one frame.
    static void Pinch(float pixels)
    {
        Vector2 centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
        // Each finger starts 50 pixels from the centre and moves the given distance, so the
        // fingers end 100+p apart when spreading and 100 apart when squeezing. "pinch 40" puts
        // them at centre±70 with deltas ±20 (from ±50); "pinch -40" puts them at centre±50 with
        // deltas ∓20 (from ±70).
        float half = 50f + Math.Max(0f, -pixels) / 2f + pixels / 2f;
        Engine.SetTouches(
            new Touch { position = new Vector2(centre.x - half, centre.y), deltaPosition = new Vector2(-pixels / 2f, 0f), phase = TouchPhase.Moved },
            new Touch { position = new Vector2(centre.x + half, centre.y), deltaPosition = new Vector2(pixels / 2f, 0f), phase = TouchPhase.Moved });
    }

    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().buildIndex);
        foreach (GameObject o in Engine.sceneObjects)
            if (o.activeInHierarchy && o.GetComponent<Text>() is Text text)
                Console.WriteLine(o.name + ": " + text.text);
        if (Engine.label != null)
            Console.WriteLine("GUI: " + Engine.label);
        foreach (GameObject piece in GameObject.FindGameObjectsWithTag("fiqur").OrderBy(p => p.GetComponent<OnFiqurClick>().cellID))
            Console.WriteLine("piece " + piece.GetComponent<OnFiqurClick>().cellID + " " + piece.name);
    }
}
