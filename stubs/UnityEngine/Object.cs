// Stand-in for UnityEngine.Object, the base of everything the engine owns. A destroyed object
// compares equal to null, as in Unity, so references kept across scene loads read as gone.
namespace UnityEngine
{
    public class Object
    {
        string _name;
        [System.NonSerialized] internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed;
            bool bNull = (object)b == null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        /// <summary>Copies a GameObject with its children and components.</summary>
        public static Object Instantiate(Object original) { return Engine.Copy((GameObject)original); }

        public static void DontDestroyOnLoad(Object target) { Engine.Keep(target); }

        public static void print(object message) { Debug.Log(message); }
    }
}
