// The start: does the engine's host part. It registers the scenes, loads the first one and reads
// commands from standard input, one a line, until quit or the end of input.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// A first argument picks the scene index given to Engine.Register in Scenes.Register; with no
    /// argument scene 0, the loading screen, is built.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        // Reading stops at the end of input or at a line that is "quit" once trimmed; every other
        // line, blank ones included, goes to Run.
        for (string line; (line = Console.ReadLine()) != null && line.Trim() != "quit";) Run(line);
    }

    public static void Run(string line)
    {
        // The split gives at most three words, so the last keeps its inner spaces: "type Input a b
        // c" gives "type", "Input" and "a b c".
        var words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        try
        {
            switch (words[0])
            {
                case "wait":
                    // Seconds become whole frames of Engine.step: "wait 1" plays 50 frames.
                    // Math.Round sends halves to even, so "wait 0.01" gives 0.5 and plays no
                    // frame.
                    for (int i = (int)Math.Round(Number(words[1]) / Engine.step); i > 0; i--) Engine.Frame();
                    break;
                case "click":
                    // A click takes exactly one frame, and the point is in world units.
                    Engine.Frame(new Vector2(Number(words[1]), Number(words[2])));
                    break;
                case "press":
                    var button = Find<Button>(words[1]);
                    if (button != null && button.interactable) button.onClick.Invoke();
                    break;
                case "slide":
                    var slider = Find<Slider>(words[1]);
                    if (slider == null) break;
                    slider.value = Number(words[2]);
                    // The listeners are called here by hand after the value is set.
                    slider.onValueChanged.Invoke();
                    break;
                case "type":
                    var field = Find<InputField>(words[1]);
                    // A literal backslash-n typed in the command becomes a newline, and a missing
                    // third word clears the field.
                    if (field != null) field.text = (words.Length > 2 ? words[2] : "").Replace("\\n", "\n");
                    break;
                case "show":
                    foreach (var g in Engine.scene.Where(g => g.activeInHierarchy).ToList())
                    {
                        // An enabled Text wins over an InputField on the same object, and objects
                        // with neither print nothing.
                        var text = g.GetComponent<Text>() is { enabled: true } t ? t.text : g.GetComponent<InputField>()?.text;
                        if (text != null) Console.WriteLine(g.name + ": " + text);
                    }
                    break;
                default:
                    Console.WriteLine("unknown command: " + words[0]);
                    break;
            }
        }
        catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException)
        {
            // Only a missing word or a number that does not parse is caught here; any other
            // exception goes on to the caller.
            Console.WriteLine("cannot read: " + line);
        }
    }

    /// <summary>
    /// The invariant culture makes "0.5" parse the same whatever the machine's locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    static T Find<T>(string name) where T : Component
    {
        var found = GameObject.Find(name)?.GetComponent<T>();
        // The message covers both a missing object and one without a T, and null is returned in
        // both cases.
        if (found == null) Console.WriteLine("no active " + typeof(T).Name + " named " + name);
        return found;
    }
}
