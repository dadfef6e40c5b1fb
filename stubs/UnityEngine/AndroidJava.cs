// Stand-ins for UnityEngine's AndroidJavaObject and AndroidJavaClass. A Java class name is the
// full name of a C# class of this program (the Android side lives under stubs/Android); Call
// runs that object's method of the same name, GetStatic reads a static field.
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            System.Type[] types = new System.Type[args.Length];
            for (int i = 0; i < args.Length; i++) types[i] = args[i].GetType();
            MethodInfo m = GetType().GetMethod(methodName, types);
            if (m == null) Debug.LogError("java method not found: " + methodName);
            else m.Invoke(this, args);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        readonly System.Type type;

        public AndroidJavaClass(string className) { type = typeof(AndroidJavaClass).Assembly.GetType(className); }

        public T GetStatic<T>(string fieldName) { return (T)type.GetField(fieldName).GetValue(null); }
    }
}
