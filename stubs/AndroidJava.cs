// Stand-in for the engine's bridge to Android's Java classes (AndroidJavaClass, AndroidJavaObject,
// AndroidJavaProxy): a Java class name reaches the small C# class of that full name in stubs/,
// its methods and fields through reflection.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal readonly Type type;
        internal readonly object instance;

        internal AndroidJavaObject(Type type, object instance) { this.type = type; this.instance = instance; }

        public AndroidJavaObject(string className, params object[] args) : this(JavaType(className), null)
        {
            instance = Activator.CreateInstance(type, Unwrap(args));
        }

        internal static Type JavaType(string className)
        {
            return Type.GetType(className) ?? throw new Exception("java.lang.ClassNotFoundException: " + className);
        }

        static object[] Unwrap(object[] args)
        {
            return args.Select(a => a is AndroidJavaObject o ? o.instance : a).ToArray();
        }

        static T Wrap<T>(object value)
        {
            if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)(value == null ? null : new AndroidJavaObject(value.GetType(), value));
            return (T)value;
        }

        object Invoke(string methodName, object[] args)
        {
            BindingFlags flags = BindingFlags.Public | (instance == null ? BindingFlags.Static : BindingFlags.Instance);
            // The first public method with this name and argument count wins. Unity's bridge
            // chooses by a signature built from the arguments' types, so overloads with the same
            // count may resolve differently here.
            MethodInfo m = type.GetMethods(flags).FirstOrDefault(x => x.Name == methodName && x.GetParameters().Length == args.Length)
                ?? throw new Exception("java.lang.NoSuchMethodError: " + methodName);
            return m.Invoke(instance, Unwrap(args));
        }

        object Field(string fieldName)
        {
            return type.GetField(fieldName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(instance);
        }

        public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
        public T Call<T>(string methodName, params object[] args) { return Wrap<T>(Invoke(methodName, args)); }
        public T Get<T>(string fieldName) { return Wrap<T>(Field(fieldName)); }
        public void CallStatic(string methodName, params object[] args) { Invoke(methodName, args); }
        public T GetStatic<T>(string fieldName) { return Wrap<T>(Field(fieldName)); }
        /// <summary>
        /// Releases nothing here; in Unity, Dispose frees the Java reference the object holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(JavaType(className), null) { }
    }

    /// <summary>A Java interface carried out in C#: the Java side calls Invoke with the method's
    /// name, which runs the proxy's method of that name.</summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface) { this.javaInterface = javaInterface; }

        public virtual object Invoke(string methodName, object[] args)
        {
            MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?? throw new Exception("No such proxy method: " + javaInterface + "." + methodName);
            return m.Invoke(this, args);
        }
    }
}
