// Stand-in for UnityEngine.Time: game time moved only by the frame loop (Player).
namespace UnityEngine
{
    public static class Time
    {
        internal static double scaledTime;
        internal static double realTime;

        public static float timeScale = 1f;

        public static float time
        {
            get { return (float)scaledTime; }
        }

        public static float deltaTime { get; internal set; }

        public static float realtimeSinceStartup
        {
            get { return (float)realTime; }
        }
    }
}
