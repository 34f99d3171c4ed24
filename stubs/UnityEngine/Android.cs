// Stand-in for Android's Java bridge in Unity (AndroidJavaObject, AndroidJavaClass), which can't run here:
// an object keeps its Java class name and the calls made on it, in order, for the host to read.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public string className { get; }

        public List<(string methodName, object[] args)> calls { get; } = new List<(string methodName, object[] args)>();

        public void Call(string methodName, params object[] args)
        {
            this.calls.Add((methodName, args));
        }

        public T Call<T>(string methodName, params object[] args)
        {
            this.Call(methodName, args);
            return default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private static Dictionary<string, AndroidJavaObject> statics = new Dictionary<string, AndroidJavaObject>();

        public AndroidJavaClass(string className) : base(className)
        {
        }

        // A string field answers its own name, "class.FIELD"; an object field answers the same object each time.
        public T GetStatic<T>(string fieldName)
        {
            string field = base.className + "." + fieldName;
            if (typeof(T) == typeof(string))
            {
                return (T)(object)field;
            }
            if (!AndroidJavaClass.statics.ContainsKey(field))
            {
                AndroidJavaClass.statics[field] = new AndroidJavaObject(field);
            }
            return (T)(object)AndroidJavaClass.statics[field];
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            AndroidJavaObject result = new AndroidJavaObject(base.className);
            result.Call(methodName, args);
            return (T)(object)result;
        }
    }
}
