// Stand-in for the xLua runtime's attributes (namespace XLua) and for the hot-fix injection tool's
// [HotFix] marker (namespace XXHotfixTransform). They only mark code; nothing reads them here.
using System;

namespace XLua
{
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HotfixAttribute : Attribute { }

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

namespace XXHotfixTransform
{
	/// <summary>The injection tool's marker on methods it gives hot-fix hooks (written [HotFix]).</summary>
	[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
	public class HotFixAttribute : Attribute { }
}
