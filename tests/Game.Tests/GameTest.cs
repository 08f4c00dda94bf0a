using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the host does, from a fresh start: the login answered, then host commands.
/// Output holds what the host printed.
/// </summary>
public abstract class GameTest : IDisposable
{
    public const string Login = "reply /yxzh/login_port/login user={10001,Tester,30,2,5000,300} time=1700000000 guide=0";

    private readonly StringWriter output = new StringWriter();
    private readonly TextWriter console = Console.Out;

    protected GameTest(string login = Login)
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Host.Start();
        Run(login);
    }

    protected string Output
    {
        get { return output.ToString(); }
    }

    /// <summary>Runs host commands, one a line, and gives what they printed.</summary>
    protected string Run(params string[] lines)
    {
        int from = output.GetStringBuilder().Length;
        foreach (string line in lines) Host.Execute(line);
        return output.ToString().Substring(from);
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }
}
