using System;
using UnityEngine;

/// <summary>
/// The server's clock: the time it gave at login, moved on by the game time since then.
/// </summary>
public static class ServerTimeKit
{
    /// <summary>
    /// The server's opening time, in seconds; set at login.
    /// </summary>
    public static int onlineTime;

    static long loginServerTime;
    static double loginGameTime;

    /// <summary>
    /// Called at login with the server's time in seconds.
    /// </summary>
    public static void setServerTime(long seconds)
    {
        loginServerTime = seconds;
        loginGameTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// The server's time now, in whole seconds.
    /// </summary>
    public static int getSecondTime()
    {
        // Frames add up 0.1 s in floating point: the margin keeps ten of them from reading 0.99 s.
        double passed = Time.realtimeSinceStartup - loginGameTime;
        return (int)(loginServerTime + (long)Math.Floor(passed + 0.01));
    }
}
