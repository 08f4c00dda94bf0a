// Stand-in for UnityEngine.WaitForSeconds: waits game time (scaled by Time.timeScale).
namespace UnityEngine
{
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
