// Stand-in for Unity's coroutine yield instructions (not Unity). The Host frame loop (Host.cs) resumes them.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal string methodName;
        internal bool done;
        internal object wait;              // what the routine waits for
        internal double until;             // WaitForSeconds / WaitForSecondsRealtime deadline
        internal long frame, stamp;        // frame and resume-phase stamp at which it yielded
        internal Coroutine parent;         // resumed when this one ends
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForSecondsRealtime : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }
}
