// Stand-in for UnityEngine.Application: a scene load is reported on the console, not performed.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Console.WriteLine("scene: " + name);
        }
    }
}
