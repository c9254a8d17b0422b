/*
 * Runs scene "car" as a console game. Launch registers CarScene.Build, loads the scene and plays
 * one frame. Main then reads one command a line and hands each to Do until input ends or the
 * engine reports the game over. Do matches a line's first word and word count: clicks call a
 * manager's method, key and axis set input for later frames, run plays frames, hit, enter and exit
 * deliver contacts, and show prints what is seen and heard.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

// The host's part: builds scene "car" and plays it on typed commands, one a line (README.md).
public static class Program
{
    /// <summary>
    /// Each step is 0.02 seconds of game time at time scale 1, so "run 50" plays one second.
    /// </summary>
    const float Frame = 0.02f;

    public static void Main()
    {
        Launch();
        string line;
        while (!Engine.Over && (line = Console.ReadLine()) != null) Do(line);
        // Input that ends without a quit command still quits, so OnApplicationQuit runs and the
        // prefs are saved.
        if (!Engine.Over) Engine.Quit();
    }

    public static void Launch()
    {
        Engine.Register("car", CarScene.Build);
        Engine.Launch("car");
        // One frame right away sends Start to every script of the new scene.
        Engine.Step(Frame);
    }

    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w.FirstOrDefault(), w.Length)
        {
            case (null, 0): break;
            case ("click", 2): Click(w[1]); break;
            // Enum.TryParse also accepts a number such as "9999" that names no key, so IsDefined
            // turns it away. A released key counts as going up during the next step.
            case ("key", 2) when Enum.TryParse(w[1], out KeyCode key) && Enum.IsDefined(key): Engine.Release(key); break;
            // Hold returns false for an axis the input does not know, so the case fails and the
            // line falls through to the unknown-command message.
            case ("axis", 3) when float.TryParse(w[2], out var value) && Engine.Hold(w[1], value): break;
            case ("run", 2) when int.TryParse(w[1], out var frames):
                // Zero or a negative count runs nothing, and the loop stops as soon as the game is
                // over.
                for (; frames > 0 && !Engine.Over; frames--) Engine.Step(Frame);
                break;
            case ("hit", 3): Contact(w[1], w[2], "OnCollisionEnter"); break;
            case ("enter", 3): Contact(w[1], w[2], "OnTriggerEnter"); break;
            case ("exit", 3): Contact(w[1], w[2], "OnTriggerExit"); break;
            case ("show", 1): Show(); break;
            case ("quit", 1): Engine.Quit(); break;
            default: Console.WriteLine("unknown command or name: " + line); break;
        }
    }

    // A UI button: a public method of the scene's GUIManager, SoundManager or RatePopup.
    static void Click(string method)
    {
        // Scripts are tried in this order, and the first that declares, not inherits, a public
        // parameterless method of that name wins; a missing RatePopup gives null and is skipped.
        var target = new MonoBehaviour[] { GUIManager.Instance, SoundManager.Instance, Engine.Find("RatePopup")?.GetComponent<RatePopup>() }
            .FirstOrDefault(b => b != null && b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.GetParameters().Length == 0);
        if (target == null)
        {
            Console.WriteLine("no button " + method);
            return;
        }
        // SendMessage calls the method on every script of the target's object, not only on the
        // target.
        target.gameObject.SendMessage(method);
        // A button's frame ends before the game quits.
        if (Engine.Quitting) Engine.Step(Frame);
    }

    static void Contact(string a, string b, string message)
    {
        // Find sees only active objects of the running scene, so prefabs and hidden objects count
        // as missing.
        var (first, second) = (Engine.Find(a), Engine.Find(b));
        foreach (var (o, name) in new[] { (first, a), (second, b) })
            if (o?.GetComponent<Collider>() == null)
            {
                Console.WriteLine(o == null ? "no object " + name : name + " has no collider");
                return;
            }
        // Each side is told about the other: a Collision for hits, the other's Collider for
        // triggers.
        object Other(GameObject self, GameObject other) => message == "OnCollisionEnter" ? new Collision(self, other) : other.GetComponent<Collider>();
        first.SendMessage(message, Other(first, second));
        second.SendMessage(message, Other(second, first));
    }

    // What a player would see and hear.
    static void Show()
    {
        var canvas = Engine.Find("Canvas").transform;
        // An object is on screen when the canvas is among its ancestors; the canvas itself has no
        // parent and is left out.
        bool OnScreen(GameObject o) => o.transform.parent != null && (o.transform.parent == canvas || OnScreen(o.transform.parent.gameObject));
        var active = Engine.Active();
        Console.WriteLine($"state {GUIManager.Instance.currentState}, time scale {Time.timeScale}");
        Console.WriteLine("screens: " + string.Join(", ", active.Where(OnScreen).Select(o => o.name)));
        foreach (var text in active.Select(o => o.GetComponent<UnityEngine.UI.Text>()).Where(t => t != null))
            Console.WriteLine($"text {text.gameObject.name}: {text.text}");
        foreach (var o in active.Where(o => o.GetComponent<Renderer>() != null || o.GetComponent<Camera>() != null))
        {
            var line = $"  {o.name} at {o.transform.position} turned {o.transform.eulerAngles}";
            foreach (var m in o.GetComponent<Renderer>()?.materials ?? new Material[0]) line += $", {m.name} offset {m.GetTextureOffset("_MainTex")}";
            if (o.GetComponent<Animator>() is Animator animator) line += ", JumpDown " + animator.GetBool("JumpDown");
            Console.WriteLine(line);
        }
        Console.WriteLine($"sky {RenderSettings.skybox?.name} turned {RenderSettings.skybox?.GetFloat("_Rotation"):0.00}");
        foreach (var source in active.Select(o => o.GetComponent<AudioSource>()).Where(s => s != null))
            Console.WriteLine($"audio {source.gameObject.name}: {(source.enabled ? "on" : "off")}, volume {source.volume}");
        // Repeated sounds are counted, so three button clicks read "button x3"; the list is
        // emptied after each show.
        Console.WriteLine("heard: " + string.Join(", ", Engine.Heard.GroupBy(s => s).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key)));
        Engine.Heard.Clear();
    }
}
