// Stand-in for Android's Java bridge: each call is printed as class.method(args). Nothing reaches
// Android.
using System;
using System.Linq;

namespace UnityEngine
{
    public delegate void AndroidJavaRunnable();

    public class AndroidJavaObject
    {
        readonly string className;

        public AndroidJavaObject(string className, params object[] args) => this.className = className;

        public void Call(string methodName, params object[] args)
        {
            Print(methodName, args);
            if (methodName == "runOnUiThread")
                foreach (AndroidJavaRunnable runnable in args.OfType<AndroidJavaRunnable>()) runnable();
        }

        // Returns the object it was called on.
        public T Call<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return this is T self ? self : default;
        }

        // Returns a new object of this class.
        public T CallStatic<T>(string methodName, params object[] args)
        {
            Print(methodName, args);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className) : default;
        }

        // A string field gives its own name, an object field a new object of that name.
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(fieldName);
            return default;
        }

        void Print(string methodName, object[] args)
        {
            Console.WriteLine(className + "." + methodName + "(" + string.Join(", ", args.Select(Show)) + ")");
        }

        static string Show(object arg)
        {
            if (arg is AndroidJavaObject javaObject) return javaObject.className;
            if (arg is Delegate) return "runnable";
            return Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
