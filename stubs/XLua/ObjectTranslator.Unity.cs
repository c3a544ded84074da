// Stand-in for xLua's ObjectTranslator (continued): the pushes of Unity value types that the game's
// DelegateBridge calls by name. Each goes to Lua as a copy held in a userdata.
using System;

namespace XLua
{
	public partial class ObjectTranslator
	{
		public void PushUnityEngineVector2(IntPtr L, UnityEngine.Vector2 v) { PushObject(L, v); }
		public void PushUnityEngineVector3(IntPtr L, UnityEngine.Vector3 v) { PushObject(L, v); }
		public void PushUnityEngineColor(IntPtr L, UnityEngine.Color v) { PushObject(L, v); }
		public void PushUnityEngineQuaternion(IntPtr L, UnityEngine.Quaternion v) { PushObject(L, v); }
		public void PushUnityEngineBounds(IntPtr L, UnityEngine.Bounds v) { PushObject(L, v); }
	}
}
