// Stand-in for the Unity engine: AndroidJavaClass / AndroidJavaObject. A Java class's static field
// is a .NET object registered by player/ or the tests; Call invokes its public method of that exact
// name. With nothing registered they throw, as they do off Android.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message, Exception inner = null) : base(message, inner) { }
	}

	public class AndroidJavaObject : IDisposable
	{
		readonly object target;
		readonly string className;

		internal AndroidJavaObject(object target, string className = null)
		{
			this.target = target;
			this.className = className;
		}

		public void Call(string methodName, params object[] args) => Invoke(methodName, args);
		public T Call<T>(string methodName, params object[] args) => As<T>(Invoke(methodName, args));

		public T GetStatic<T>(string fieldName)
		{
			if (className == null || !AndroidJavaClass.registry.TryGetValue((className, fieldName), out object value))
				throw new AndroidJavaException($"java.lang.NoSuchFieldError: {className}.{fieldName}");
			return As<T>(value);
		}

		public void Dispose() { }

		object Invoke(string methodName, object[] args)
		{
			args ??= new object[0];
			MethodInfo method = target?.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
				.FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
			if (method == null)
				throw new AndroidJavaException($"java.lang.NoSuchMethodError: no method with name='{methodName}'");
			try { return method.Invoke(target, args); }
			catch (TargetInvocationException e) { throw new AndroidJavaException(e.InnerException.GetType().Name + ": " + e.InnerException.Message, e.InnerException); }
		}

		static T As<T>(object value)
		{
			if (typeof(T) == typeof(AndroidJavaObject))
				return (T)(object)(value == null ? null : value as AndroidJavaObject ?? new AndroidJavaObject(value));
			if (value == null)
				return default;
			return value is T t ? t : (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		internal static readonly Dictionary<(string, string), object> registry = new Dictionary<(string, string), object>();
		public AndroidJavaClass(string className) : base(null, className) { }

		// Stand-in hook: what GetStatic(field) of this Java class returns.
		public static void Register(string className, string field, object value) => registry[(className, field)] = value;
	}
}
