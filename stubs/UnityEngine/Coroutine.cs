// Stand-in for UnityEngine.Coroutine: a routine that the frame loop resumes.
// yield return null (or any other value) waits a frame; WaitForSeconds waits game time; a nested
// IEnumerator or Coroutine is waited for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done;
        float resumeAt;
        Coroutine waitFor;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        internal bool Ready
        {
            get { return Time.time + 0.0001f >= resumeAt && (waitFor == null || waitFor.done); }
        }

        /// <summary>Runs to the next yield; false once the routine has ended.</summary>
        internal bool Step()
        {
            waitFor = null;
            while (!done)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (System.Exception e)
                {
                    // A routine that throws is logged and stops.
                    Messages.Report(e);
                    done = true;
                    return false;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count == 0) done = true;
                    continue;
                }
                object y = top.Current;
                if (y is WaitForSeconds wait)
                {
                    resumeAt = Time.time + wait.seconds;
                    return true;
                }
                if (y is IEnumerator nested)
                {
                    stack.Push(nested);
                    continue;
                }
                if (y is Coroutine other && !other.done)
                {
                    waitFor = other;
                }
                return true;
            }
            return false;
        }
    }
}
