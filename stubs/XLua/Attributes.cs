// Stand-in for the xLua runtime's attributes (namespace XLua), with [HotFix], the second spelling of
// [Hotfix] that five files use (nothing declares it; they import XLua). They only mark code.
using System;

namespace XLua
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HotfixAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HotFixAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HotfixDelegateAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class LuaCallCSharpAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class BlackListAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class DoNotGenAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class GenDelegateBridgeAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class DoNotToLuaAttribute : Attribute { }

	public enum DoNotGenCodeOption
	{
		AllConstructor,
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class DoNotGenCodeAttribute : Attribute
	{
		public DoNotGenCodeAttribute(DoNotGenCodeOption option) { }
	}

	/// <summary>Marks the static functions that Lua calls; the Wrap files import only XLua, so it lives here.</summary>
	[AttributeUsage(AttributeTargets.Method)]
	public class MonoPInvokeCallbackAttribute : Attribute
	{
		public MonoPInvokeCallbackAttribute(Type type) { }
	}
}

// xLua's namespace of cast helpers: BaseHold.Blockers.cs imports it and takes nothing from it.
namespace XLua.Cast { internal static class Placeholder { } }
