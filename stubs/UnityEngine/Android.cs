// Stand-in for Unity's Android Java bridge (not Unity): compiles only. The scripts reach it only when
// Application.platform is Android, which it never is here.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal AndroidJavaObject() { }
        public AndroidJavaObject(string className, params object[] args) { throw Unsupported(); }
        internal static Exception Unsupported() { return new NotSupportedException("Android Java calls are not available outside Android."); }
        public T Call<T>(string methodName, params object[] args) { throw Unsupported(); }
        public void Call(string methodName, params object[] args) { throw Unsupported(); }
        public T CallStatic<T>(string methodName, params object[] args) { throw Unsupported(); }
        public T GetStatic<T>(string fieldName) { throw Unsupported(); }
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { throw Unsupported(); }
    }
}
