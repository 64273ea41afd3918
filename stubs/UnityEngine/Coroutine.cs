// Engine stand-in: coroutines and what they can yield. Not the Unity engine itself.
using System.Collections;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float m_Seconds;

        public WaitForSeconds(float seconds)
        {
            m_Seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        float m_End;

        public WaitForSecondsRealtime(float time)
        {
            m_End = Time.realtimeSinceStartup + time;
        }

        public override bool keepWaiting
        {
            get { return Time.realtimeSinceStartup < m_End; }
        }
    }

    public class WaitUntil : CustomYieldInstruction
    {
        System.Func<bool> m_Predicate;

        public WaitUntil(System.Func<bool> predicate)
        {
            m_Predicate = predicate;
        }

        public override bool keepWaiting
        {
            get { return !m_Predicate(); }
        }
    }

    // A yielded object that is done when isDone says so (WWW, AsyncOperation and the like).
    public interface IEngineAsync
    {
        bool isDone { get; }
    }

    public class AsyncOperation : YieldInstruction, IEngineAsync
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; }
        public int priority { get; set; }

        public AsyncOperation()
        {
            isDone = true;
            progress = 1f;
            allowSceneActivation = true;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour m_Owner;
        internal readonly IEnumerator m_Routine;
        internal readonly string m_MethodName;
        internal bool m_Done;
        internal object m_Wait;
        internal float m_WaitUntil;
        internal bool m_EndOfFrame;
        internal Coroutine m_Child;
        internal int m_StepFrame = -1;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            m_Owner = owner;
            m_Routine = routine;
            m_MethodName = methodName;
        }

        internal void Stop()
        {
            m_Done = true;
            if (m_Child != null)
            {
                m_Child.Stop();
            }
            m_Owner.m_Coroutines.Remove(this);
        }

        // True when what the routine last yielded lets it go on now.
        internal bool Ready(bool endOfFrame)
        {
            if (m_Done)
            {
                return false;
            }
            if (m_EndOfFrame)
            {
                return endOfFrame;
            }
            if (m_Child != null)
            {
                return m_Child.m_Done;
            }
            if (m_Wait is WaitForSeconds)
            {
                return Time.time >= m_WaitUntil;
            }
            if (m_Wait is IEngineAsync)
            {
                return ((IEngineAsync)m_Wait).isDone;
            }
            if (m_Wait is CustomYieldInstruction)
            {
                return !((CustomYieldInstruction)m_Wait).keepWaiting;
            }
            // A yielded WaitForFixedUpdate lands here, like null or any other unmatched object. It
            // resumes whenever Ready is asked with endOfFrame false, rather than after the fixed
            // update as in Unity.
            return !endOfFrame;
        }

        // Runs the routine to its next yield.
        internal void Step()
        {
            m_StepFrame = Time.frameCount;
            m_Wait = null;
            m_Child = null;
            m_EndOfFrame = false;
            bool more;
            try
            {
                more = m_Routine.MoveNext();
            }
            catch (System.Exception e)
            {
                Debug.LogException(e);
                more = false;
            }
            if (m_Done)
            {
                return;
            }
            if (!more)
            {
                m_Done = true;
                m_Owner.m_Coroutines.Remove(this);
                return;
            }
            object y = m_Routine.Current;
            m_Wait = y;
            if (y is WaitForSeconds)
            {
                m_WaitUntil = Time.time + ((WaitForSeconds)y).m_Seconds;
            }
            else if (y is WaitForEndOfFrame)
            {
                m_EndOfFrame = true;
            }
            else if (y is Coroutine)
            {
                m_Child = (Coroutine)y;
            }
            else if (y is IEnumerator && !(y is CustomYieldInstruction))
            {
                m_Child = m_Owner.StartCoroutine((IEnumerator)y);
                if (m_Child != null && m_Child.m_Done)
                {
                    Step();
                }
            }
        }
    }
}
