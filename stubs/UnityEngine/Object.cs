// Stand-in for the Unity engine: the base of every engine object. A destroyed object compares
// equal to null and converts to false, as in Unity.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string m_name;
        internal bool destroyed;

        public virtual string name
        {
            get { return m_name; }
            set { m_name = value; }
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull)
            {
                return aNull && bNull;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object obj)
        {
            return obj != null;
        }

        public override bool Equals(object other)
        {
            return other is Object obj ? this == obj : other == null && destroyed;
        }

        public override int GetHashCode()
        {
            return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);
        }

        public override string ToString()
        {
            // This gives the bare name, while Unity's ToString also adds the object's type in
            // brackets after the name.
            return name;
        }

        /// <summary>Destroys at the end of the frame.</summary>
        public static void Destroy(Object obj)
        {
            EngineHost.Destroy(obj);
        }

        /// <summary>The stand-in has a single scene that is never unloaded.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return EngineHost.Instantiate(original, null, false);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return EngineHost.Instantiate(original, parent, false);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            T copy = EngineHost.Instantiate(original, null, false);
            Transform transform = copy is GameObject go ? go.transform : (copy as Component).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (Object found in EngineHost.FindActive(typeof(T)))
            {
                return (T)found;
            }
            return null;
        }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object obj in EngineHost.FindActive(typeof(T)))
            {
                found.Add((T)obj);
            }
            return found.ToArray();
        }
    }
}
