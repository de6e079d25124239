// Stand-in for the xLua runtime: the attributes, GenFlag, RawObject and LuaException.
using System;

namespace XLua
{
	public enum GenFlag { No = 0 }

	public class LuaCallCSharpAttribute : Attribute
	{
		public LuaCallCSharpAttribute(GenFlag flag = GenFlag.No) { }
	}

	public class CSharpCallLuaAttribute : Attribute { }

	public class ReflectionUseAttribute : Attribute { }

	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type t) { }
	}

	// Kept as it is in Lua; handed to C# as its Target where an object is wanted.
	public interface RawObject
	{
		object Target { get; }
	}

	public class LuaException : Exception
	{
		public LuaException(string message) : base(message) { }
	}
}
