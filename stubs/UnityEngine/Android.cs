// Stand-in for the Android device behind AndroidJavaClass/AndroidJavaObject: an object records what
// is set on it, and startActivity prints the intent it is given.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        readonly string className;
        readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T Call<T>(string methodName, params object[] args)
        {
            calls.Add(methodName + "(" + string.Join(", ", args) + ")");
            return this is T self ? self : default;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity") Debug.Log(className + " startActivity " + args[0]);
        }

        /// <summary>A static field, named by its class and field names.</summary>
        public T GetStatic<T>(string fieldName)
        {
            string field = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)field : (T)(object)new AndroidJavaObject(field);
        }

        public override string ToString() => className + " { " + string.Join("; ", calls) + " }";
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
