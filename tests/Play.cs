using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as in the engine: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test launches scene "car" through the example's own start, on prefs of its own.
public abstract class Play : IDisposable
{
    readonly StringWriter output = new StringWriter();

    protected Play()
    {
        Engine.PrefsPath = Path.GetTempFileName();
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        Console.SetOut(output);
        Program.Launch();
    }

    protected static void Do(params string[] lines) => Array.ForEach(lines, Program.Do);
    protected static GameObject Find(string name) => Engine.Find(name);
    protected static bool Shown(string name) => Find(name) != null;
    protected static GUIManager.MainStates State => GUIManager.Instance.currentState;

    // How often the output has a line that holds the words.
    protected int Printed(string words) => output.ToString().Split('\n').Count(l => l.Contains(words));

    public void Dispose() => File.Delete(Engine.PrefsPath);
}
