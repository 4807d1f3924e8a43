// Stand-in for the phone's Java side. Every Call, CallStatic and GetStatic is logged; a member that
// returns a Java object gives a new one named after the member, one that returns a string gives
// "<class>.<member>".
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args) => Log(methodName, args);

        public T Call<T>(string methodName, params object[] args) => Log<T>(methodName, args);

        public T CallStatic<T>(string methodName, params object[] args) => Log<T>(methodName, args);

        public T GetStatic<T>(string fieldName) => Log<T>(fieldName, null);

        public override string ToString() => className;

        void Log(string member, object[] args) =>
            Debug.Log("Android: " + className + "." + member + (args == null ? "" : "(" + string.Join(", ", args.Select(a => a?.ToString())) + ")"));

        T Log<T>(string member, object[] args)
        {
            Log(member, args);
            if (typeof(T) == typeof(string)) return (T)(object)(className + "." + member);
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(member);
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
