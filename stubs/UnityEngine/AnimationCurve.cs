// Stand-in for the Unity engine: a curve of keys with tangents, Hermite between keys.
using System;

namespace UnityEngine
{
    public class AnimationCurve
    {
        Keyframe[] m_keys;

        public WrapMode preWrapMode;
        public WrapMode postWrapMode;

        public AnimationCurve(params Keyframe[] keys)
        {
            m_keys = (Keyframe[])keys.Clone();
            Array.Sort(m_keys, (a, b) => a.time.CompareTo(b.time));
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            float slope = (valueEnd - valueStart) / (timeEnd - timeStart);
            return new AnimationCurve(new Keyframe(timeStart, valueStart, 0, slope), new Keyframe(timeEnd, valueEnd, slope, 0));
        }

        public Keyframe[] keys
        {
            get { return (Keyframe[])m_keys.Clone(); }
        }

        public int length
        {
            get { return m_keys.Length; }
        }

        public float Evaluate(float time)
        {
            if (m_keys.Length == 0)
            {
                return 0;
            }
            float start = m_keys[0].time;
            float end = m_keys[m_keys.Length - 1].time;
            if (time < start)
            {
                time = Wrap(time, preWrapMode, start, end);
            }
            else if (time > end)
            {
                time = Wrap(time, postWrapMode, start, end);
            }
            for (int i = 0; i < m_keys.Length - 1; i++)
            {
                Keyframe k0 = m_keys[i];
                Keyframe k1 = m_keys[i + 1];
                if (time <= k1.time)
                {
                    float dt = k1.time - k0.time;
                    if (dt <= 0)
                    {
                        return k1.value;
                    }
                    float s = (time - k0.time) / dt;
                    float s2 = s * s;
                    float s3 = s2 * s;
                    return (2 * s3 - 3 * s2 + 1) * k0.value + (s3 - 2 * s2 + s) * dt * k0.outTangent
                        + (-2 * s3 + 3 * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
                }
            }
            return m_keys[m_keys.Length - 1].value;
        }

        static float Wrap(float time, WrapMode mode, float start, float end)
        {
            float span = end - start;
            if (span <= 0)
            {
                return start;
            }
            switch (mode)
            {
                case WrapMode.Loop:
                    return start + Mathf.Repeat(time - start, span);
                case WrapMode.PingPong:
                    return start + Mathf.PingPong(time - start, span);
                default:
                    return Mathf.Clamp(time, start, end);
            }
        }
    }
}
