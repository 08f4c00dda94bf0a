/*
 * Sends a debug message to the Unity console through Debug.Log.
 */
using UnityEngine;

public static class Log
{
    public static void debug(string message)
    {
        Debug.Log(message);
    }
}
