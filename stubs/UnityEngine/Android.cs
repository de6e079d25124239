// Stand-in for the Unity engine: AndroidJavaObject/AndroidJavaClass, reaching a stand-in device (there is no JVM).
// Every call is logged in AndroidJavaObject.Calls as "className.method(arg1,arg2,...)" (a static field read as
// "className.field"; arguments invariant: byte[] as "byte[N]", bool as true/false, null as null, a Java object as its name)
// and answered from AndroidJavaObject.Answers["className.method"]: the value if it is of the asked type, or what a
// Func<object[], object> there returns for the call's arguments. Anything unset answers the type's default, except that an
// AndroidJavaObject result (e.g. getInstance, currentActivity) is a new object named "className.method", so calls on it log
// and answer under that name (e.g. "com.x.Util.getInstance.getMac()"). The stand-in itself sets no answer;
// EngineLoop.Reset clears both Calls and Answers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public static readonly List<string> Calls = new List<string>();
		public static readonly Dictionary<string, object> Answers = new Dictionary<string, object>();
		internal readonly string className;

		internal AndroidJavaObject(string className) { this.className = className; }

		public void Call(string methodName, params object[] args) => Answer<object>(methodName, args, false);
		public ReturnType Call<ReturnType>(string methodName, params object[] args) => Answer<ReturnType>(methodName, args, false);
		public void CallStatic(string methodName, params object[] args) => Answer<object>(methodName, args, false);
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => Answer<ReturnType>(methodName, args, false);
		public FieldType GetStatic<FieldType>(string fieldName) => Answer<FieldType>(fieldName, new object[0], true);

		public void Dispose() { }

		T Answer<T>(string member, object[] args, bool field)
		{
			string key = className + "." + member;
			args = args ?? new object[] { null };
			lock (Calls) Calls.Add(field ? key : key + "(" + string.Join(",", args.Select(Show)) + ")");
			object a;
			lock (Answers) Answers.TryGetValue(key, out a);
			if (a is Func<object[], object> f) a = f(args);
			if (a is T v) return v;
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(key) : default(T);
		}

		static string Show(object a) => a switch
		{
			null => "null",
			byte[] b => "byte[" + b.Length + "]",
			bool b => b ? "true" : "false",
			AndroidJavaObject o => o.className,
			IFormattable f => f.ToString(null, CultureInfo.InvariantCulture),
			_ => a.ToString()
		};
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
