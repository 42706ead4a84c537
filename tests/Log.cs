using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

// The scripts hold static singletons: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Log
{
    // What the game and the engine stand-in log while the action runs.
    public static string Of(Action action)
    {
        var output = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            action();
        }
        finally
        {
            Console.SetOut(output);
        }
        return log.ToString();
    }

    public static int Count(string log, string line)
    {
        return Regex.Matches(log, Regex.Escape(line)).Count;
    }
}
