// Engine stand-in: legacy animation. Nothing is posed (art stays blank); a clip has a name and a length,
// and its state runs on the clock after Update: a clip that plays once stops and rewinds at its end, a
// looping one goes on until stopped. A cross-fade switches at once. Not the Unity engine itself.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode { Default = 0, Once = 1, Loop = 2, PingPong = 4, ClampForever = 8 }

    public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

    public enum QueueMode { CompleteOthers = 0, PlayNow = 5 }

    public class AnimationClip : Object
    {
        public WrapMode wrapMode = WrapMode.Default;

        // The stand-in's clips carry no curves, so their length is given (in seconds).
        public float length { get; set; }
    }

    public class AnimationState
    {
        public readonly string name;
        public readonly AnimationClip clip;
        public float time;
        public float speed = 1f;
        public WrapMode wrapMode;
        public bool enabled;

        internal AnimationState(string name, AnimationClip clip)
        {
            this.name = name;
            this.clip = clip;
            wrapMode = clip.wrapMode;
        }

        public float length
        {
            get { return clip.length; }
        }

        internal void Stop()
        {
            enabled = false;
            time = 0f;
        }

        // Runs the state for a frame; false when a clip that plays once has reached its end.
        internal bool Advance(float dt)
        {
            time += dt * speed;
            if (wrapMode == WrapMode.ClampForever)
            {
                time = Mathf.Min(time, length);
            }
            else if ((wrapMode == WrapMode.Once || wrapMode == WrapMode.Default) && time >= length)
            {
                Stop();
                return false;
            }
            return true;
        }
    }

    public class Animation : Behaviour, IEnumerable
    {
        // The clips are the component's serialized data; their states are made from them when first asked.
        [SerializeField] List<AnimationClip> m_Clips = new List<AnimationClip>();
        [SerializeField] List<string> m_ClipNames = new List<string>();
        readonly List<AnimationState> m_States = new List<AnimationState>();
        readonly List<AnimationState> m_Queued = new List<AnimationState>();
        bool m_Begun;

        public AnimationClip clip;
        public bool playAutomatically = true;

        public Animation()
        {
            EngineLoop.AddEnginePart(this);
        }

        List<AnimationState> States
        {
            get
            {
                for (int i = m_States.Count; i < m_Clips.Count; i++)
                {
                    m_States.Add(new AnimationState(m_ClipNames[i], m_Clips[i]));
                }
                return m_States;
            }
        }

        public AnimationState this[string name]
        {
            get { return States.Find(s => s.name == name); }
        }

        public bool isPlaying
        {
            get { return States.Exists(s => s.enabled); }
        }

        public IEnumerator GetEnumerator()
        {
            return States.ToArray().GetEnumerator();
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            int i = m_ClipNames.IndexOf(newName);
            if (i >= 0)
            {
                RemoveAt(i);
            }
            m_Clips.Add(clip);
            m_ClipNames.Add(newName);
        }

        public void RemoveClip(AnimationClip clip)
        {
            for (int i = m_Clips.Count - 1; i >= 0; i--)
            {
                if (m_Clips[i] == clip)
                {
                    RemoveAt(i);
                }
            }
        }

        void RemoveAt(int i)
        {
            List<AnimationState> states = States;
            m_Queued.Remove(states[i]);
            states.RemoveAt(i);
            m_Clips.RemoveAt(i);
            m_ClipNames.RemoveAt(i);
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.enabled;
        }

        // Every state is on the one layer, so playing one stops all the others.
        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            m_Queued.Clear();
            foreach (AnimationState s in States)
            {
                if (s != state && s.enabled)
                {
                    s.Stop();
                }
            }
            state.enabled = true;
            return true;
        }

        public void CrossFade(string animation, float fadeLength = 0.3f, PlayMode mode = PlayMode.StopSameLayer)
        {
            Play(animation);
        }

        // With CompleteOthers the state starts once nothing else plays.
        public AnimationState CrossFadeQueued(string animation, float fadeLength, QueueMode queue)
        {
            AnimationState state = this[animation];
            if (queue == QueueMode.PlayNow || !isPlaying || state == null)
            {
                Play(animation);
            }
            else
            {
                m_Queued.Add(state);
            }
            return state;
        }

        public void Stop()
        {
            m_Queued.Clear();
            foreach (AnimationState s in States)
            {
                s.Stop();
            }
        }

        public void Stop(string name)
        {
            AnimationState s = this[name];
            if (s != null)
            {
                s.Stop();
            }
        }

        internal override void EngineUpdate()
        {
            if (!m_Begun)
            {
                m_Begun = true;
                if (playAutomatically && clip != null && !isPlaying)
                {
                    Play(clip.name);
                }
            }
            bool playing = false;
            foreach (AnimationState s in States.ToArray())
            {
                if (s.enabled)
                {
                    playing |= s.Advance(Time.deltaTime);
                }
            }
            if (!playing && m_Queued.Count > 0)
            {
                AnimationState next = m_Queued[0];
                m_Queued.RemoveAt(0);
                next.enabled = true;
            }
        }
    }

    public class Animator : Behaviour
    {
    }
}
