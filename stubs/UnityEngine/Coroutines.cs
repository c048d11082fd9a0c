// Part of the stand-in for the Unity engine: the coroutine handle and the values a coroutine may
// yield. StandInPlayer steps the coroutines; these only hold what to wait for.
using System.Collections;
using System.Collections.Generic;
namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour m_Owner;
        internal IEnumerator m_Routine;
        internal bool m_Done;
        internal StandInPlayer.Wait m_Wait;
        internal double m_WaitUntil;
        internal int m_YieldFrame;
        internal Coroutine m_Inner;                 // the coroutine this one waits for
        internal List<Coroutine> m_Waiters;         // coroutines waiting for this one
        internal Coroutine() { }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float m_Seconds;
        public WaitForSeconds(float seconds) { m_Seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    // Scene loading is not modelled: an operation is done at once.
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone => true;
        public float progress => 1f;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
}
