using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the program afresh and drives it with the start's commands.</summary>
public abstract class ProgramTest : IDisposable
{
    private readonly StringWriter log = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected ProgramTest()
    {
        // Output goes to the log before Start, so what the start prints is captured too.
        Console.SetOut(log);
        Program.Start();
    }

    /// <summary>Runs the commands and returns what the program printed meanwhile.</summary>
    protected string Run(params string[] commands)
    {
        // Only what these commands print is returned, counted from the log's length before them.
        var start = log.GetStringBuilder().Length;
        foreach (var command in commands)
            Program.Command(command);
        return log.ToString().Substring(start);
    }

    /// <summary>All that the program has printed.</summary>
    protected string Output => log.ToString();

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name)?.GetComponent<T>();

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    public void Dispose()
    {
        Console.SetOut(console);
        // Any "Error:" printed during the test fails it here.
        Assert.DoesNotContain("Error:", Output);
    }
}
