// Stand-in for Unity's Android bridge: there is no JVM here, so a Java class is the C# type in
// stubs/ whose full name is the Java class name, and its methods are found by name and argument
// types through reflection, as JNI finds a Java method by name and signature.
using System;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// A Java object, or with no object a Java class, whose methods are called by name.
    /// </summary>
    public class AndroidJavaObject
    {
        private readonly Type javaClass;
        private readonly object javaObject;

        internal AndroidJavaObject(Type javaClass, object javaObject)
        {
            this.javaClass = javaClass;
            this.javaObject = javaObject;
        }

        public void Call(string methodName, params object[] args)
        {
            Invoke(javaObject, methodName, args);
        }

        public T Call<T>(string methodName, params object[] args)
        {
            return Return<T>(Invoke(javaObject, methodName, args));
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Invoke(null, methodName, args);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            return Return<T>(Invoke(null, methodName, args));
        }

        /// <summary>
        /// A string or primitive stays itself; any other Java object is wrapped.
        /// </summary>
        internal static object Wrap(object value)
        {
            return value == null || value is string || value.GetType().IsPrimitive || value is AndroidJavaObject
                ? value
                : new AndroidJavaObject(value.GetType(), value);
        }

        /// <summary>
        /// Finds the method whose name and parameter types fit the arguments; a null argument fits
        /// any parameter of the given type, and there is no conversion between primitive types.
        /// </summary>
        internal static MethodInfo Find(Type type, BindingFlags flags, string methodName, object[] args, Type nullType)
        {
            var method = type.GetMethods(flags).FirstOrDefault(m => m.Name == methodName
                && m.GetParameters().Length == args.Length
                && m.GetParameters().Select(p => p.ParameterType)
                    .Zip(args, (p, a) => a == null ? nullType == null || p == nullType : p.IsInstanceOfType(a))
                    .All(fits => fits));
            if (method == null)
            {
                throw new MissingMethodException("java.lang.NoSuchMethodError: " + type.FullName + "." + methodName);
            }
            return method;
        }

        private object Invoke(object target, string methodName, object[] args)
        {
            var flags = BindingFlags.Public | (target == null ? BindingFlags.Static : BindingFlags.Instance);
            return Find(javaClass, flags, methodName, args, null).Invoke(target, args);
        }

        private static T Return<T>(object value)
        {
            return (T)(typeof(T) == typeof(AndroidJavaObject) ? Wrap(value) : value);
        }
    }

    /// <summary>
    /// A Java class by its full name, for static calls.
    /// </summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className)
            : base(typeof(AndroidJavaClass).Assembly.GetType(className)
                ?? throw new TypeLoadException("java.lang.ClassNotFoundException: " + className), null)
        {
        }
    }

    /// <summary>
    /// A C# object that stands for a Java interface; the Java side calls it through Invoke.
    /// </summary>
    public class AndroidJavaProxy
    {
        public readonly string javaInterface;

        public AndroidJavaProxy(string javaInterface)
        {
            this.javaInterface = javaInterface;
        }

        /// <summary>
        /// Calls this proxy's own method of that name and those argument types, private ones
        /// included; a null argument counts as an AndroidJavaObject.
        /// </summary>
        public virtual AndroidJavaObject Invoke(string methodName, object[] args)
        {
            var javaArgs = args.Select(AndroidJavaObject.Wrap).ToArray();
            var flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            var method = AndroidJavaObject.Find(GetType(), flags, methodName, javaArgs, typeof(AndroidJavaObject));
            return (AndroidJavaObject)AndroidJavaObject.Wrap(method.Invoke(this, javaArgs));
        }
    }
}
