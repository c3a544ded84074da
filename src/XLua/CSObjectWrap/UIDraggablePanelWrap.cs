/*
 * Exposes the UIDraggablePanel component to Lua through xLua. __Register fills a method table, a
 * getter table and a setter table for panel instances, then builds a small class table whose
 * constructor is __CreateInstance. Each static callback it installs reads its arguments off the
 * Lua stack, calls the matching panel member, and pushes any result back. Every instance callback
 * takes the panel from stack slot 1, so Lua must call methods with colon syntax. Init and
 * UpdateItem pick an overload by argument count and Lua type, and each Lua-facing callback turns a
 * thrown C# exception into a Lua error.
 */
namespace XLua.CSObjectWrap
{
    using System;
	using XLua;
    using System.Collections.Generic;
	using UnityEngine;

    /// <summary>
    /// Static holder for the registration routine and the callbacks it hands to Lua; it keeps no
    /// state of its own, so the only thing the callbacks share is the ObjectTranslator looked up
    /// for the Lua state L.
    /// </summary>
    public class UIDraggablePanelWrap 
    {
		public UIDraggablePanelWrap ()
		{
		}

		/// <summary>
		/// Must run against a Lua state before Lua code can index UIDraggablePanel objects or reach
		/// the class. It fills the method, getter and setter tables in that order, closes them with
		/// EndObjectRegister, and only then builds the class table.
		/// </summary>
		public static void __Register(System.IntPtr L)
        {
            // The translator is per Lua state and does every conversion between Lua values and C#
            // objects for this state, both here and in each callback.
            ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
            // The counts 16, 12 and 11 size the method, getter and setter tables and match the
            // RegisterFunc calls that follow; keep them in step when a member is added or removed.
            Utils.BeginObjectRegister(typeof(UIDraggablePanel), L, objectTranslator, 0, 16, 12, 11, -1);
			// -3 addresses the method table that BeginObjectRegister left on the stack, with -2
			// the getter table and -1 the setter table below, so nothing may be pushed between
			// Begin and End or these slots would point at the wrong tables.
			Utils.RegisterFunc(L, -3, "Start", UIDraggablePanelWrap._m_Start);
			Utils.RegisterFunc(L, -3, "OnDestroy", UIDraggablePanelWrap._m_OnDestroy);
			Utils.RegisterFunc(L, -3, "Init", UIDraggablePanelWrap._m_Init);
			Utils.RegisterFunc(L, -3, "SetDragAmount", UIDraggablePanelWrap._m_SetDragAmount);
			Utils.RegisterFunc(L, -3, "MoveRelative", UIDraggablePanelWrap._m_MoveRelative);
			Utils.RegisterFunc(L, -3, "getMinY", UIDraggablePanelWrap._m_getMinY);
			Utils.RegisterFunc(L, -3, "TailToHead", UIDraggablePanelWrap._m_TailToHead);
			Utils.RegisterFunc(L, -3, "HeadToTail", UIDraggablePanelWrap._m_HeadToTail);
			Utils.RegisterFunc(L, -3, "UpdateCurrentPosition", UIDraggablePanelWrap._m_UpdateCurrentPosition);
			Utils.RegisterFunc(L, -3, "getCurrentIndexByY", UIDraggablePanelWrap._m_getCurrentIndexByY);
			Utils.RegisterFunc(L, -3, "SetIndexHeadtoTail", UIDraggablePanelWrap._m_SetIndexHeadtoTail);
			Utils.RegisterFunc(L, -3, "SetIndexTailtoHead", UIDraggablePanelWrap._m_SetIndexTailtoHead);
			Utils.RegisterFunc(L, -3, "SaveItem", UIDraggablePanelWrap._m_SaveItem);
			Utils.RegisterFunc(L, -3, "UpdateItem", UIDraggablePanelWrap._m_UpdateItem);
			Utils.RegisterFunc(L, -3, "UpdateItemByIndex", UIDraggablePanelWrap._m_UpdateItemByIndex);
			Utils.RegisterFunc(L, -3, "RemoveAll", UIDraggablePanelWrap._m_RemoveAll);
			// isInitialized is registered only as a getter, so Lua can read it but has no setter
			// with which to assign it.
			Utils.RegisterFunc(L, -2, "isInitialized", UIDraggablePanelWrap._g_get_isInitialized);
			Utils.RegisterFunc(L, -2, "mapHeightDic", UIDraggablePanelWrap._g_get_mapHeightDic);
			Utils.RegisterFunc(L, -2, "screenHeight", UIDraggablePanelWrap._g_get_screenHeight);
			Utils.RegisterFunc(L, -2, "totalHeightIncrement", UIDraggablePanelWrap._g_get_totalHeightIncrement);
			Utils.RegisterFunc(L, -2, "Arrangement", UIDraggablePanelWrap._g_get_Arrangement);
			Utils.RegisterFunc(L, -2, "CellWidth", UIDraggablePanelWrap._g_get_CellWidth);
			Utils.RegisterFunc(L, -2, "CellHeight", UIDraggablePanelWrap._g_get_CellHeight);
			Utils.RegisterFunc(L, -2, "LineCount", UIDraggablePanelWrap._g_get_LineCount);
			Utils.RegisterFunc(L, -2, "topToButtom", UIDraggablePanelWrap._g_get_topToButtom);
			Utils.RegisterFunc(L, -2, "TemplatePrefab", UIDraggablePanelWrap._g_get_TemplatePrefab);
			Utils.RegisterFunc(L, -2, "mList", UIDraggablePanelWrap._g_get_mList);
			Utils.RegisterFunc(L, -2, "mCallback", UIDraggablePanelWrap._g_get_mCallback);
			// Setter names repeat the getter names, so an assignment from Lua such as
			// panel.CellWidth = 80 is routed to the matching _s_set_ callback.
			Utils.RegisterFunc(L, -1, "mapHeightDic", UIDraggablePanelWrap._s_set_mapHeightDic);
			Utils.RegisterFunc(L, -1, "screenHeight", UIDraggablePanelWrap._s_set_screenHeight);
			Utils.RegisterFunc(L, -1, "totalHeightIncrement", UIDraggablePanelWrap._s_set_totalHeightIncrement);
			Utils.RegisterFunc(L, -1, "Arrangement", UIDraggablePanelWrap._s_set_Arrangement);
			Utils.RegisterFunc(L, -1, "CellWidth", UIDraggablePanelWrap._s_set_CellWidth);
			Utils.RegisterFunc(L, -1, "CellHeight", UIDraggablePanelWrap._s_set_CellHeight);
			Utils.RegisterFunc(L, -1, "LineCount", UIDraggablePanelWrap._s_set_LineCount);
			Utils.RegisterFunc(L, -1, "topToButtom", UIDraggablePanelWrap._s_set_topToButtom);
			Utils.RegisterFunc(L, -1, "TemplatePrefab", UIDraggablePanelWrap._s_set_TemplatePrefab);
			Utils.RegisterFunc(L, -1, "mList", UIDraggablePanelWrap._s_set_mList);
			Utils.RegisterFunc(L, -1, "mCallback", UIDraggablePanelWrap._s_set_mCallback);
			// Closes the three instance tables with no further handlers supplied.
			Utils.EndObjectRegister(typeof(UIDraggablePanel), L, objectTranslator, null, null, null, null, null);
			// The class table gets __CreateInstance as its constructor and room for one field, the
			// UnderlyingSystemType entry added next, with no static getters or setters.
			Utils.BeginClassRegister(typeof(UIDraggablePanel), L, UIDraggablePanelWrap.__CreateInstance, 1, 0, 0);
			Utils.RegisterObject(L, objectTranslator, -4, "UnderlyingSystemType", typeof(UIDraggablePanel));
			Utils.EndClassRegister(typeof(UIDraggablePanel), L, objectTranslator);
        }

		/// <summary>
		/// Builds a new UIDraggablePanel when Lua calls the class. It accepts only a stack holding
		/// exactly one value; any other count falls through to the invalid-arguments error.
		/// Returning 1 tells Lua that the object pushed by the translator is its single result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int __CreateInstance(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				if (LuaDLL.Lua.lua_gettop(L) == 1)
				{
					UIDraggablePanel obj = new UIDraggablePanel();
					objectTranslator.Push(L, obj);
					result = 1;
					return result;
				}
			}
			catch (Exception ex)
			{
				// A thrown exception becomes a Lua error whose message is c# exception: followed
				// by the exception's full text; the same pattern closes each callback below.
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			// Reached only when the stack-count test above fails.
			result = LuaDLL.Lua.luaL_error(L, "invalid arguments to UIDraggablePanel constructor!");
			return result;
		}

		/// <summary>
		/// Passes straight through to the panel's Start; like the other void wrappers it returns 0,
		/// so Lua receives no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_Start(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				// FastGetCSObj reads the C# object behind the value in slot 1; calling with a dot
				// instead of a colon shifts the arguments, and the cast or the call then throws
				// and is reported as a Lua error.
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.Start();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the panel's OnDestroy with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_OnDestroy(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.OnDestroy();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Resolves two Init overloads by stack size: five values (self, integer, number,
		/// change-index callback, save-index callback) or four values, in which case the save-index
		/// delegate is passed as null.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_Init(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				// The count includes self in slot 1, so it is one more than the number of
				// arguments written in the Lua call.
				int num = LuaDLL.Lua.lua_gettop(L);
				// Each slot is type-checked before anything is converted; Assignable accepts a
				// value the translator can turn into the delegate type, such as a Lua function,
				// and a mismatch in any slot skips this branch.
				if (num == 5 && LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && objectTranslator.Assignable<UIDraggablePanel.ChangeIndexDelegate>(L, 4) && objectTranslator.Assignable<UIDraggablePanel.SaveIndexDelegate>(L, 5))
				{
					// Slot 2 is read as an integer and narrowed to int; slot 3 is read as a double
					// and narrowed to float.
					int iNumRunner = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
					float screenHeight = (float)LuaDLL.Lua.lua_tonumber(L, 3);
					UIDraggablePanel.ChangeIndexDelegate mcallback = objectTranslator.GetDelegate<UIDraggablePanel.ChangeIndexDelegate>(L, 4);
					UIDraggablePanel.SaveIndexDelegate saveIndex = objectTranslator.GetDelegate<UIDraggablePanel.SaveIndexDelegate>(L, 5);
					uIDraggablePanel.Init(iNumRunner, screenHeight, mcallback, saveIndex);
					result = 0;
					return result;
				}
				// Example: panel:Init(10, 720, onChange) leaves four values on the stack, fails
				// the five-value test above and lands here, becoming Init(10, 720f, onChange,
				// null).
				if (num == 4 && LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && objectTranslator.Assignable<UIDraggablePanel.ChangeIndexDelegate>(L, 4))
				{
					int iNumRunner2 = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
					float screenHeight2 = (float)LuaDLL.Lua.lua_tonumber(L, 3);
					UIDraggablePanel.ChangeIndexDelegate mcallback2 = objectTranslator.GetDelegate<UIDraggablePanel.ChangeIndexDelegate>(L, 4);
					uIDraggablePanel.Init(iNumRunner2, screenHeight2, mcallback2, null);
					result = 0;
					return result;
				}
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			// Reached when neither branch matched, for instance five values whose last one is a
			// number rather than something assignable to SaveIndexDelegate.
			result = LuaDLL.Lua.luaL_error(L, "invalid arguments to UIDraggablePanel.Init!");
			return result;
		}

		/// <summary>
		/// Unlike Init, this wrapper checks neither count nor types before converting slots 2 to 4
		/// and calling the panel.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_SetDragAmount(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				// Under standard Lua semantics lua_tonumber yields 0 for a value it cannot
				// convert, so a missing or non-numeric amount reaches the panel as 0.
				float amountX = (float)LuaDLL.Lua.lua_tonumber(L, 2);
				float amountY = (float)LuaDLL.Lua.lua_tonumber(L, 3);
				// lua_toboolean is false only for nil, false or an absent slot, so omitting the
				// last argument means updateScrollbars is false.
				bool updateScrollbars = LuaDLL.Lua.lua_toboolean(L, 4);
				uIDraggablePanel.SetDragAmount(amountX, amountY, updateScrollbars);
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Returns one boolean result to Lua, the value MoveRelative reports.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_MoveRelative(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				Vector3 relative;
				// The translator converts slot 2 into a Vector3 value; the argument count is not
				// checked first.
				objectTranslator.Get(L, 2, out relative);
				bool value = uIDraggablePanel.MoveRelative(relative);
				LuaDLL.Lua.lua_pushboolean(L, value);
				result = 1;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Returns getMinY's float to Lua as a single number result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_getMinY(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				float value = uIDraggablePanel.getMinY();
				LuaDLL.Lua.lua_pushnumber(L, value);
				result = 1;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the panel's TailToHead with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_TailToHead(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.TailToHead();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the panel's HeadToTail with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_HeadToTail(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.HeadToTail();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the panel's UpdateCurrentPosition with no arguments and no
		/// results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_UpdateCurrentPosition(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.UpdateCurrentPosition();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Converts the number in slot 2 to float, asks the panel for the index at that y, and
		/// returns the index to Lua as one integer result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_getCurrentIndexByY(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				float startY = (float)LuaDLL.Lua.lua_tonumber(L, 2);
				int value = uIDraggablePanel.getCurrentIndexByY(startY);
				LuaDLL.Lua.xlua_pushinteger(L, value);
				result = 1;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Slot 2 is read with xlua_tointeger and narrowed to int before the panel call; nothing is
		/// returned to Lua.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_SetIndexHeadtoTail(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				int index = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
				uIDraggablePanel.SetIndexHeadtoTail(index);
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Same shape as SetIndexHeadtoTail: one integer from slot 2, no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_SetIndexTailtoHead(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				int iNum = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
				uIDraggablePanel.SetIndexTailtoHead(iNum);
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the panel's SaveItem with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_SaveItem(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.SaveItem();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Resolves three UpdateItem overloads by stack size: self alone calls the parameterless
		/// form, four values need number, number, boolean, and three values need two numbers and
		/// supply isMove as true.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_UpdateItem(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				int num = LuaDLL.Lua.lua_gettop(L);
				// A count of one means only self was passed.
				if (num == 1)
				{
					uIDraggablePanel.UpdateItem();
					result = 0;
					return result;
				}
				// The fourth slot must be a real boolean: panel:UpdateItem(2, 50, nil) keeps the
				// count at four but fails this type test, then fails the three-value test too, and
				// ends in the invalid-arguments error.
				if (num == 4 && LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 4) == LuaTypes.LUA_TBOOLEAN)
				{
					int index = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
					float y = (float)LuaDLL.Lua.lua_tonumber(L, 3);
					bool isMove = LuaDLL.Lua.lua_toboolean(L, 4);
					uIDraggablePanel.UpdateItem(index, y, isMove);
					result = 0;
					return result;
				}
				// Example: panel:UpdateItem(3, -120.5) gives a count of three, so the call becomes
				// UpdateItem(3, -120.5f, true).
				if (num == 3 && LuaDLL.Lua.lua_type(L, 2) == LuaTypes.LUA_TNUMBER && LuaDLL.Lua.lua_type(L, 3) == LuaTypes.LUA_TNUMBER)
				{
					int index2 = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
					float y2 = (float)LuaDLL.Lua.lua_tonumber(L, 3);
					uIDraggablePanel.UpdateItem(index2, y2, true);
					result = 0;
					return result;
				}
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			// Reached when no overload matched, including any count other than one, three or four.
			result = LuaDLL.Lua.luaL_error(L, "invalid arguments to UIDraggablePanel.UpdateItem!");
			return result;
		}

		/// <summary>
		/// Reads an integer index from slot 2 and passes it to UpdateItemByIndex; nothing is
		/// returned.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_UpdateItemByIndex(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				int index = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
				uIDraggablePanel.UpdateItemByIndex(index);
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Passes straight through to the panel's RemoveAll with no arguments and no results.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _m_RemoveAll(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.RemoveAll();
				result = 0;
				return result;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
		}

		/// <summary>
		/// Getters push inside the try block and return 1 after it, so a failed lookup of self is
		/// still reported as a Lua error rather than a missing result.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_isInitialized(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.lua_pushboolean(L, uIDraggablePanel.isInitialized);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// The dictionary is pushed through the translator as a C# object, not built into a Lua
		/// table here.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_mapHeightDic(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				objectTranslator.Push(L, uIDraggablePanel.mapHeightDic);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// screenHeight is read and written with the integer API in this file, while Init takes its
		/// screen-height argument as a float.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_screenHeight(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.xlua_pushinteger(L, uIDraggablePanel.screenHeight);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Pushes totalHeightIncrement with the integer API, matching its setter.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_totalHeightIncrement(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.xlua_pushinteger(L, uIDraggablePanel.totalHeightIncrement);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// The EArrangement enum value is pushed through the translator rather than as a plain
		/// number.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_Arrangement(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				objectTranslator.Push(L, uIDraggablePanel.Arrangement);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// The float field is widened to double for lua_pushnumber; the same holds for CellHeight.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_CellWidth(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.lua_pushnumber(L, (double)uIDraggablePanel.CellWidth);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_CellHeight(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.lua_pushnumber(L, (double)uIDraggablePanel.CellHeight);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Pushes LineCount with the integer API, matching its setter.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_LineCount(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.xlua_pushinteger(L, uIDraggablePanel.LineCount);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Pushes topToButtom as a Lua boolean.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_topToButtom(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				LuaDLL.Lua.lua_pushboolean(L, uIDraggablePanel.topToButtom);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Pushes the panel's TemplatePrefab GameObject through the translator.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_TemplatePrefab(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				objectTranslator.Push(L, uIDraggablePanel.TemplatePrefab);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Pushes the panel's list of LPUIListItem objects through the translator.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_mList(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				objectTranslator.Push(L, uIDraggablePanel.mList);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Pushes the panel's current ChangeIndexDelegate through the translator.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _g_get_mCallback(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				objectTranslator.Push(L, uIDraggablePanel.mCallback);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			result = 1;
			return result;
		}

		/// <summary>
		/// Setters read the new value from slot 2, assign it, and return 0 results; here the field
		/// is replaced by whatever Dictionary&lt;int, float&gt; the translator produces from that
		/// slot.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_mapHeightDic(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.mapHeightDic = (Dictionary<int, float>)objectTranslator.GetObject(L, 2, typeof(Dictionary<int, float>));
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		/// <summary>
		/// Slot 2 goes through xlua_tointeger and is narrowed to int before the assignment.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_screenHeight(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.screenHeight = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		/// <summary>
		/// Same integer path as screenHeight, storing into totalHeightIncrement.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_totalHeightIncrement(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.totalHeightIncrement = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		/// <summary>
		/// The translator converts slot 2 into an EArrangement before the field is assigned.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_Arrangement(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				UIDraggablePanel.EArrangement arrangement;
				objectTranslator.Get(L, 2, out arrangement);
				uIDraggablePanel.Arrangement = arrangement;
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		/// <summary>
		/// No type check is made; under standard Lua semantics a value lua_tonumber cannot convert
		/// is stored as 0, then narrowed to float.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_CellWidth(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.CellWidth = (float)LuaDLL.Lua.lua_tonumber(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		/// <summary>
		/// Same conversion as CellWidth, storing into CellHeight.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_CellHeight(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.CellHeight = (float)LuaDLL.Lua.lua_tonumber(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		/// <summary>
		/// Slot 2 goes through xlua_tointeger and is narrowed to int before the assignment.
		/// </summary>
		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_LineCount(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				uIDraggablePanel.LineCount = (int)LuaDLL.Lua.xlua_tointeger(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_topToButtom(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				// lua_toboolean treats every value other than nil and false as true, so assigning
				// 0 from Lua sets topToButtom to true.
				uIDraggablePanel.topToButtom = LuaDLL.Lua.lua_toboolean(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_TemplatePrefab(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
                // GetObject asks the translator for a GameObject from slot 2 and the result is
                // cast before being stored.
                uIDraggablePanel.TemplatePrefab = (GameObject)objectTranslator.GetObject(L, 2, typeof(GameObject));
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_mList(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				// Replaces the panel's list reference with the List<LPUIListItem> the translator
				// produces from slot 2.
				uIDraggablePanel.mList = (List<LPUIListItem>)objectTranslator.GetObject(L, 2, typeof(List<LPUIListItem>));
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaDLL.lua_CSFunction))]
		private static int _s_set_mCallback(IntPtr L)
		{
			int result;
			try
			{
				ObjectTranslator objectTranslator = ObjectTranslatorPool.Instance.Find(L);
				UIDraggablePanel uIDraggablePanel = (UIDraggablePanel)objectTranslator.FastGetCSObj(L, 1);
				// GetDelegate turns the Lua value in slot 2 into a ChangeIndexDelegate and stores
				// it directly in the field, outside any Init call.
				uIDraggablePanel.mCallback = objectTranslator.GetDelegate<UIDraggablePanel.ChangeIndexDelegate>(L, 2);
			}
			catch (Exception ex)
			{
				result = LuaDLL.Lua.luaL_error(L, "c# exception:" + ex);
				return result;
			}
			return 0;
		}
    }
}
