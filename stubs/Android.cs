// Stand-in for Unity's bridge to the Android activity (AndroidJavaClass, AndroidJavaObject): these
// machines have no Android. Call prints the Java method and its arguments; the activity's answers come
// back through the game's public Set… methods, called by whoever plays the activity.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        protected readonly string name;

        public AndroidJavaObject(string name)
        {
            this.name = name;
        }

        public void Call(string methodName, params object[] args) => Console.WriteLine(name + "." + methodName + "(" + string.Join(", ", args) + ")");

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(name + "." + fieldName);
    }
}
