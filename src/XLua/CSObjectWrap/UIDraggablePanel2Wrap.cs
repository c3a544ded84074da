/*
 * Exposes the UIDraggablePanel2 component to Lua scripts through xLua. __Register fills the
 * instance tables with methods, getters and setters, and fills a class table with a constructor,
 * one static function and the underlying type. Every callback follows the same path: find the
 * ObjectTranslator for the Lua state, take the receiver from stack slot 1, convert the other slots
 * to C# values, call the component member, then push any result and return how many values were
 * pushed. Init, UpdateItem, RemoveAt and RemoveItem are overloaded, so their callbacks pick the C#
 * overload by exact stack size and a type test on each slot. Any C# exception is caught and raised
 * as a Lua error that carries the exception text.
 */
using System;
using XLua;
using System.Collections.Generic;
using LuaAPI = XLua.LuaDLL.Lua;
using RealStatePtr = System.IntPtr;

namespace XLua.CSObjectWrap
{
    /// <summary>
    /// Holds only static callbacks and the registration routine; no callback reads or writes
    /// instance fields of this class.
    /// </summary>
    public class UIDraggablePanel2Wrap 
    {
        /// <summary>
        /// Parameterless constructor with an empty body; the class has no instance state to set up.
        /// </summary>
        public UIDraggablePanel2Wrap()
        {
        }

        /// <summary>
        /// Publishes UIDraggablePanel2 to the Lua state L. Only the members registered here are
        /// reachable from Lua, so a new component member needs both its own callback below and a
        /// RegisterFunc line here.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {
            // The translator bound to this Lua state maps Lua userdata to C# objects; every
            // callback fetches the same translator from the pool by L.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The numbers after the translator equal the registrations that follow: 0 metamethods,
            // 22 methods, 11 getters and 9 setters.
            Utils.BeginObjectRegister(typeof(UIDraggablePanel2), L, translator, 0, 22, 11, 9, -1);

            // Entries under METHOD_IDX are called with colon syntax, such as panel:Awake(), so the
            // panel lands in stack slot 1; the string is the name Lua sees.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Awake", _m_Awake);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Start", _m_Start);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "OnDestroy", _m_OnDestroy);
            // One Lua name covers eight C# overloads of Init, which _m_Init tells apart by
            // argument count and argument types.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "Init", _m_Init);
            // RestrictWithinBounds and MoveRelative are the only registered instance methods whose
            // callbacks push a boolean result back to Lua.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RestrictWithinBounds", _m_RestrictWithinBounds);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetDragAmount", _m_SetDragAmount);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "MoveRelative", _m_MoveRelative);
            // TailToHead and HeadToTail take no arguments beyond the receiver.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "TailToHead", _m_TailToHead);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "HeadToTail", _m_HeadToTail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateCurrentPosition", _m_UpdateCurrentPosition);
            // The two SetIndex entries each forward one integer index.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetIndexHeadtoTail", _m_SetIndexHeadtoTail);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SetIndexTailtoHead", _m_SetIndexTailtoHead);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "SaveItem", _m_SaveItem);
            // UpdateItem maps to three C# overloads, selected in _m_UpdateItem by stack size.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateItem", _m_UpdateItem);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdateItemByIndex", _m_UpdateItemByIndex);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdatePositionWhileRemoveTweening", _m_UpdatePositionWhileRemoveTweening);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "UpdatePosition", _m_UpdatePosition);
            // GetItem is the only registered instance method whose callback returns an object, an
            // LPUIListItem, to Lua.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "GetItem", _m_GetItem);
            // RemoveAt takes an index and RemoveItem takes an item object; each has five overloads
            // that differ only in trailing optional arguments.
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAt", _m_RemoveAt);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveItem", _m_RemoveItem);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "RemoveAll", _m_RemoveAll);
            Utils.RegisterFunc(L, Utils.METHOD_IDX, "AddItem", _m_AddItem);
            
			
			// bounds and isInitialized appear only in the getter table and have no setter entry,
			// so Lua can read them but cannot assign them through this wrapper.
			Utils.RegisterFunc(L, Utils.GETTER_IDX, "bounds", _g_get_bounds);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "isInitialized", _g_get_isInitialized);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "Arrangement", _g_get_Arrangement);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CellWidth", _g_get_CellWidth);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "CellHeight", _g_get_CellHeight);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "LineCount", _g_get_LineCount);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "topToButtom", _g_get_topToButtom);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "TemplatePrefab", _g_get_TemplatePrefab);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "mList", _g_get_mList);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "firstOffset", _g_get_firstOffset);
            Utils.RegisterFunc(L, Utils.GETTER_IDX, "offset_y", _g_get_offset_y);
            
            // Each of the nine setters pairs with the getter of the same name above.
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "Arrangement", _s_set_Arrangement);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CellWidth", _s_set_CellWidth);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "CellHeight", _s_set_CellHeight);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "LineCount", _s_set_LineCount);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "topToButtom", _s_set_topToButtom);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "TemplatePrefab", _s_set_TemplatePrefab);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "mList", _s_set_mList);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "firstOffset", _s_set_firstOffset);
            Utils.RegisterFunc(L, Utils.SETTER_IDX, "offset_y", _s_set_offset_y);
            
			// The five nulls leave every optional handler of the instance table unset.
			Utils.EndObjectRegister(typeof(UIDraggablePanel2), L, translator, null, null,
			    null, null, null);

            // The class table uses __CreateInstance as its constructor and is sized for 2 class
            // fields, the static function and UnderlyingSystemType, with 0 static getters and 0
            // static setters.
            Utils.BeginClassRegister(typeof(UIDraggablePanel2), L, __CreateInstance, 2, 0, 0);
            // Static members go under CLS_IDX and are called with dot syntax on the class table,
            // for example UIDraggablePanel2.CalculateRelativeWidgetBounds2(a, b, c).
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CalculateRelativeWidgetBounds2", _m_CalculateRelativeWidgetBounds2_xlua_st_);
            
            
			// Lets Lua code read the System.Type of UIDraggablePanel2 from the class table.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "UnderlyingSystemType", typeof(UIDraggablePanel2));
            Utils.EndClassRegister(typeof(UIDraggablePanel2), L, translator);
        }

        /// <summary>
        /// MonoPInvokeCallback marks the method as a native Lua callback of type lua_CSFunction;
        /// every callback in this class carries the same attribute.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int __CreateInstance(RealStatePtr L)
        {
            
            // The catch below turns any exception thrown while creating or pushing the object into
            // a Lua error.
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // A stack of exactly one value means the script passed no constructor arguments;
                // any other stack size skips this block and reaches the invalid-arguments error.
                if(LuaAPI.lua_gettop(L) == 1)
                {
                    // The component object is created with new, with no arguments.
                    UIDraggablePanel2 gen_ret = new UIDraggablePanel2();
                    // The new object is pushed as the single result, hence the return value of 1.
                    translator.Push(L, gen_ret);
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                // The message is the prefix "c# exception:" followed by the exception's string
                // form, which includes its type and message.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached only when the stack size was not one, for example a call that passes a
            // constructor argument.
            return LuaAPI.luaL_error(L, "invalid arguments to UIDraggablePanel2 constructor!");
            
        }
        
        
        /// <summary>
        /// Forwards a Lua call to the component's Awake; any arguments after the receiver are
        /// ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Awake(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // Slot 1 must hold the panel, which colon syntax supplies; if it holds an object
                // of another type, the cast throws and the catch turns that into a Lua error.
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // Awake returns nothing, so no value is pushed.
                    gen_to_be_invoked.Awake(  );
                    
                    
                    
                    // Returning 0 tells Lua that the call produced no results.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the component's Start with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Start(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // The receiver comes from slot 1, the same as in every instance callback.
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // Extra Lua arguments are not read and have no effect.
                    gen_to_be_invoked.Start(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to the component's OnDestroy with no arguments and no results.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_OnDestroy(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // The receiver is read from slot 1 with the same cast as the other lifecycle
                // wrappers.
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // Any exception thrown inside OnDestroy is reported to Lua by the catch below.
                    gen_to_be_invoked.OnDestroy(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Picks one of eight Init overloads. Lua passes the panel plus 2 to 9 arguments, so the
        /// stack holds 3 to 10 values; each branch needs one exact count and tests the type of
        /// every slot it will read.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_Init(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                // The receiver is taken before the argument count is checked, so a wrong receiver
                // fails here even when the arguments would match.
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
                // The count includes the receiver, so panel:Init(5, onChange) gives a count of 3.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Longest form: an integer, a change delegate, a save delegate, a boolean flag,
                // two numbers, two Transforms and an Action. Each branch requires an exact count,
                // so reordering the branches would not change which one matches.
                if (gen_param_count == 10&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7)&& translator.Assignable<UnityEngine.Transform>(L, 8)&& translator.Assignable<UnityEngine.Transform>(L, 9)&& translator.Assignable<System.Action>(L, 10))
                {
                    // The type test above only checks that slot 2 is a number, not that the number
                    // is whole.
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    // GetDelegate turns the Lua value in slot 3 into a ChangeIndexDelegate that
                    // the component can invoke later.
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    // Slot 5 was already checked to be a boolean, so this reads the value the
                    // script actually passed.
                    System.Boolean _onlyVisibleChild = LuaAPI.lua_toboolean(L, 5);
                    // Lua numbers are doubles, so narrowing them to float can lose precision.
                    System.Single _x = (float)LuaAPI.lua_tonumber(L, 6);
                    System.Single _y = (float)LuaAPI.lua_tonumber(L, 7);
                    // Assignable has already confirmed that slot 8 converts to a Transform, so
                    // GetObject returns that Transform.
                    UnityEngine.Transform _topRoot = (UnityEngine.Transform)translator.GetObject(L, 8, typeof(UnityEngine.Transform));
                    UnityEngine.Transform _bottomRoot = (UnityEngine.Transform)translator.GetObject(L, 9, typeof(UnityEngine.Transform));
                    // The completion Action is converted from the Lua value in slot 10.
                    System.Action _scrollCompeleteCallBack = translator.GetDelegate<System.Action>(L, 10);
                    
                    // All nine values are forwarded in the same order they were read from slots 2
                    // to 10.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate, _onlyVisibleChild, _x, _y, _topRoot, _bottomRoot, _scrollCompeleteCallBack );
                    
                    
                    return 0;
                }
                // Nine values: the same as the branch above without the Action in slot 10.
                if (gen_param_count == 9&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7)&& translator.Assignable<UnityEngine.Transform>(L, 8)&& translator.Assignable<UnityEngine.Transform>(L, 9))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    System.Boolean _onlyVisibleChild = LuaAPI.lua_toboolean(L, 5);
                    System.Single _x = (float)LuaAPI.lua_tonumber(L, 6);
                    System.Single _y = (float)LuaAPI.lua_tonumber(L, 7);
                    UnityEngine.Transform _topRoot = (UnityEngine.Transform)translator.GetObject(L, 8, typeof(UnityEngine.Transform));
                    UnityEngine.Transform _bottomRoot = (UnityEngine.Transform)translator.GetObject(L, 9, typeof(UnityEngine.Transform));
                    
                    // Calls the overload that takes both Transforms but no completion callback.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate, _onlyVisibleChild, _x, _y, _topRoot, _bottomRoot );
                    
                    
                    return 0;
                }
                // Eight values: only the first Transform is read and passed on.
                if (gen_param_count == 8&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7)&& translator.Assignable<UnityEngine.Transform>(L, 8))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    System.Boolean _onlyVisibleChild = LuaAPI.lua_toboolean(L, 5);
                    System.Single _x = (float)LuaAPI.lua_tonumber(L, 6);
                    System.Single _y = (float)LuaAPI.lua_tonumber(L, 7);
                    UnityEngine.Transform _topRoot = (UnityEngine.Transform)translator.GetObject(L, 8, typeof(UnityEngine.Transform));
                    
                    // The overload receives everything up to and including the first Transform.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate, _onlyVisibleChild, _x, _y, _topRoot );
                    
                    
                    return 0;
                }
                // Seven values: the integer, both delegates, the flag and the two numbers, with no
                // Transforms.
                if (gen_param_count == 7&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 7))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    System.Boolean _onlyVisibleChild = LuaAPI.lua_toboolean(L, 5);
                    System.Single _x = (float)LuaAPI.lua_tonumber(L, 6);
                    System.Single _y = (float)LuaAPI.lua_tonumber(L, 7);
                    
                    // The two numbers from slots 6 and 7 are passed as the x and y arguments.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate, _onlyVisibleChild, _x, _y );
                    
                    
                    return 0;
                }
                // Six values: only the first of the two numbers is present.
                if (gen_param_count == 6&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 6))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    System.Boolean _onlyVisibleChild = LuaAPI.lua_toboolean(L, 5);
                    System.Single _x = (float)LuaAPI.lua_tonumber(L, 6);
                    
                    // Passes a single float, the x value, after the flag.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate, _onlyVisibleChild, _x );
                    
                    
                    return 0;
                }
                // Five values, with a real boolean required in slot 5. A call such as
                // panel:Init(5, f, g, nil) has five values but fails this test and, matching no
                // other branch, ends in the error below.
                if (gen_param_count == 5&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 5))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    System.Boolean _onlyVisibleChild = LuaAPI.lua_toboolean(L, 5);
                    
                    // Forwards the integer, both delegates and the flag.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate, _onlyVisibleChild );
                    
                    
                    return 0;
                }
                // Four values: the integer and both delegates, with no flag.
                if (gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3)&& translator.Assignable<UIDraggablePanel2.SaveIndexDelegate>(L, 4))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    UIDraggablePanel2.SaveIndexDelegate _saveValueDelegate = translator.GetDelegate<UIDraggablePanel2.SaveIndexDelegate>(L, 4);
                    
                    // Calls the three-parameter overload.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate, _saveValueDelegate );
                    
                    
                    return 0;
                }
                // Shortest accepted form: the integer and the change delegate; panel:Init(5) has
                // only two values and matches no branch.
                if (gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& translator.Assignable<UIDraggablePanel2.ChangeIndexDelegate>(L, 3))
                {
                    System.Int32 _k = LuaAPI.xlua_tointeger(L, 2);
                    UIDraggablePanel2.ChangeIndexDelegate _changeValueDelegate = translator.GetDelegate<UIDraggablePanel2.ChangeIndexDelegate>(L, 3);
                    
                    // Forwards only the integer and the change delegate.
                    gen_to_be_invoked.Init( _k, _changeValueDelegate );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                // Exceptions thrown by argument conversion or by Init itself are reported the same
                // way.
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when no branch matched, either because the count is outside 3 to 10 or
            // because a slot failed its type test; the error names Init.
            return LuaAPI.luaL_error(L, "invalid arguments to UIDraggablePanel2.Init!");
        }
        
        /// <summary>
        /// This callback checks neither argument count nor argument types before calling the
        /// method.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RestrictWithinBounds(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // lua_toboolean reads nil or false as false and any other value as true, so a
                    // missing argument counts as false.
                    System.Boolean instant = LuaAPI.lua_toboolean(L, 2);
                    System.Boolean horizontal = LuaAPI.lua_toboolean(L, 3);
                    // Slots 2 to 4 map in order to instant, horizontal and vertical.
                    System.Boolean vertical = LuaAPI.lua_toboolean(L, 4);
                    
                        // The boolean result of RestrictWithinBounds is pushed as Lua's single
                        // return value.
                        System.Boolean gen_ret = gen_to_be_invoked.RestrictWithinBounds( instant, horizontal, vertical );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    // One value has been pushed, so the callback returns 1.
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards two numbers and a flag to SetDragAmount, with no type tests.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetDragAmount(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // lua_tonumber gives 0 for a value that is neither a number nor a numeric
                    // string, so a missing x or y becomes 0.
                    System.Single x = (float)LuaAPI.lua_tonumber(L, 2);
                    System.Single y = (float)LuaAPI.lua_tonumber(L, 3);
                    // A missing third argument reads as false.
                    System.Boolean restrictWithinPanel = LuaAPI.lua_toboolean(L, 4);
                    gen_to_be_invoked.SetDragAmount( x, y, restrictWithinPanel );
                    
                    
                    
                    // SetDragAmount returns nothing, so Lua receives no values.
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Reads a Vector3 offset from Lua, calls MoveRelative and returns its boolean result.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_MoveRelative(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // The translator's value-type conversion fills the Vector3 from slot 2;
                    // nothing tests slot 2 before this call.
                    UnityEngine.Vector3 _relative;translator.Get(L, 2, out _relative);
                    
                        // The result of MoveRelative is pushed as a Lua boolean.
                        System.Boolean gen_ret = gen_to_be_invoked.MoveRelative( _relative );
                        LuaAPI.lua_pushboolean(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to TailToHead; arguments after the receiver are ignored.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_TailToHead(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // No result is pushed, so the callback returns 0.
                    gen_to_be_invoked.TailToHead(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to HeadToTail with no arguments; it mirrors the TailToHead wrapper above.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_HeadToTail(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // Exceptions from HeadToTail reach Lua through the catch below.
                    gen_to_be_invoked.HeadToTail(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to UpdateCurrentPosition with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateCurrentPosition(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // Lua receives no return value from this call.
                    gen_to_be_invoked.UpdateCurrentPosition(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes one integer index to SetIndexHeadtoTail.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetIndexHeadtoTail(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // Slot 2 is converted to Int32 without a type test, and any further arguments
                    // are ignored.
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetIndexHeadtoTail( _index );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes one integer index to SetIndexTailtoHead, in the same way as the wrapper above.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SetIndexTailtoHead(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // The index comes from slot 2 without a type test.
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.SetIndexTailtoHead( _index );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to SaveItem with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_SaveItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // SaveItem returns nothing, so the callback returns 0.
                    gen_to_be_invoked.SaveItem(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses among three UpdateItem overloads by stack size: receiver only, receiver plus
        /// index, or receiver plus index and boolean.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
                // For example, panel:UpdateItem(3, true) gives 3 values and runs the second
                // branch, while panel:UpdateItem(3) gives 2 and runs the third.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // With only the receiver on the stack, the parameterless overload is called.
                if (gen_param_count == 1)
                {
                    
                    gen_to_be_invoked.UpdateItem(  );
                    
                    
                    
                    return 0;
                }
                // Slot 3 must be a real boolean; panel:UpdateItem(3, nil) has 3 values, fails this
                // test and ends in the invalid-arguments error.
                if (gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    
                    // Forwards the index and the boolean flag.
                    gen_to_be_invoked.UpdateItem( _index, _preViewItem );
                    
                    
                    return 0;
                }
                // An index alone, which must be a Lua number.
                if (gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    
                    // Calls the single-parameter overload.
                    gen_to_be_invoked.UpdateItem( _index );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack size is not 1, 2 or 3, or when a slot has the wrong type.
            return LuaAPI.luaL_error(L, "invalid arguments to UIDraggablePanel2.UpdateItem!");
        }
        
        /// <summary>
        /// Passes one index to UpdateItemByIndex, with no overload dispatch.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdateItemByIndex(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // The index is read from slot 2 without a type test.
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.UpdateItemByIndex( _index );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes a Transform to UpdatePositionWhileRemoveTweening.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdatePositionWhileRemoveTweening(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // Unlike the overloaded methods, slot 2 gets no Assignable test before
                    // GetObject converts it to a Transform.
                    UnityEngine.Transform _item = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    
                    // The Transform is forwarded as it was converted.
                    gen_to_be_invoked.UpdatePositionWhileRemoveTweening( _item );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Forwards to UpdatePosition with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_UpdatePosition(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // No value is returned to Lua.
                    gen_to_be_invoked.UpdatePosition(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Looks up an item by index and returns it to Lua.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_GetItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // The index comes from slot 2 without a type test.
                    System.Int32 _idx = LuaAPI.xlua_tointeger(L, 2);
                    
                        // The LPUIListItem returned by GetItem is pushed as the single result.
                        LPUIListItem gen_ret = gen_to_be_invoked.GetItem( _idx );
                        translator.Push(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Chooses among five RemoveAt overloads by stack size 2 to 6. After the index, the
        /// optional trailing arguments are a boolean flag, a delay, a RemoveIndexDelegate and an
        /// Action taking an LPUIListItem.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAt(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
                // For example, panel:RemoveAt(2, false, 0.3) gives 4 values and runs the
                // three-argument branch with a delay of 0.3.
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Full form: every slot from 2 to 6 must pass its test, with delegates in slots 5
                // and 6.
                if (gen_param_count == 6&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& translator.Assignable<UIDraggablePanel2.RemoveIndexDelegate>(L, 5)&& translator.Assignable<System.Action<LPUIListItem>>(L, 6))
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    System.Single _delay = (float)LuaAPI.lua_tonumber(L, 4);
                    // The tween callback is converted to RemoveIndexDelegate, the delegate type
                    // the component declares.
                    UIDraggablePanel2.RemoveIndexDelegate _tweenCallBack = translator.GetDelegate<UIDraggablePanel2.RemoveIndexDelegate>(L, 5);
                    // The last argument becomes an Action that receives an LPUIListItem.
                    System.Action<LPUIListItem> _clearEffectAction = translator.GetDelegate<System.Action<LPUIListItem>>(L, 6);
                    
                    // Forwards all five values in slot order.
                    gen_to_be_invoked.RemoveAt( _index, _preViewItem, _delay, _tweenCallBack, _clearEffectAction );
                    
                    
                    return 0;
                }
                // Five values: everything except the Action.
                if (gen_param_count == 5&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& translator.Assignable<UIDraggablePanel2.RemoveIndexDelegate>(L, 5))
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    System.Single _delay = (float)LuaAPI.lua_tonumber(L, 4);
                    UIDraggablePanel2.RemoveIndexDelegate _tweenCallBack = translator.GetDelegate<UIDraggablePanel2.RemoveIndexDelegate>(L, 5);
                    
                    gen_to_be_invoked.RemoveAt( _index, _preViewItem, _delay, _tweenCallBack );
                    
                    
                    return 0;
                }
                // Four values: the index, the boolean flag and the delay.
                if (gen_param_count == 4&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    // The delay is narrowed from a Lua double to float.
                    System.Single _delay = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.RemoveAt( _index, _preViewItem, _delay );
                    
                    
                    return 0;
                }
                // Three values: the index and a boolean that must be real, not nil.
                if (gen_param_count == 3&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.RemoveAt( _index, _preViewItem );
                    
                    
                    return 0;
                }
                // Two values: only the index.
                if (gen_param_count == 2&& LuaAPI.lua_type(L, 2) == LuaTypes.LUA_TNUMBER)
                {
                    System.Int32 _index = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.RemoveAt( _index );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when the stack size is outside 2 to 6 or a slot fails its type test.
            return LuaAPI.luaL_error(L, "invalid arguments to UIDraggablePanel2.RemoveAt!");
        }
        
        /// <summary>
        /// Same overload pattern as RemoveAt, but slot 2 holds the LPUIListItem to remove instead
        /// of an index.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
                int gen_param_count = LuaAPI.lua_gettop(L);
            
                // Slot 2 must be assignable to LPUIListItem; the other slots are tested as in
                // RemoveAt.
                if (gen_param_count == 6&& translator.Assignable<LPUIListItem>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& translator.Assignable<UIDraggablePanel2.RemoveIndexDelegate>(L, 5)&& translator.Assignable<System.Action<LPUIListItem>>(L, 6))
                {
                    // GetObject converts slot 2 to the LPUIListItem that Assignable just accepted.
                    LPUIListItem _item = (LPUIListItem)translator.GetObject(L, 2, typeof(LPUIListItem));
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    System.Single _delay = (float)LuaAPI.lua_tonumber(L, 4);
                    UIDraggablePanel2.RemoveIndexDelegate _tweenCallBack = translator.GetDelegate<UIDraggablePanel2.RemoveIndexDelegate>(L, 5);
                    System.Action<LPUIListItem> _clearEffectAction = translator.GetDelegate<System.Action<LPUIListItem>>(L, 6);
                    
                    // Forwards the item, the flag, the delay and both callbacks.
                    gen_to_be_invoked.RemoveItem( _item, _preViewItem, _delay, _tweenCallBack, _clearEffectAction );
                    
                    
                    return 0;
                }
                // Five values: no Action in slot 6.
                if (gen_param_count == 5&& translator.Assignable<LPUIListItem>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4)&& translator.Assignable<UIDraggablePanel2.RemoveIndexDelegate>(L, 5))
                {
                    LPUIListItem _item = (LPUIListItem)translator.GetObject(L, 2, typeof(LPUIListItem));
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    System.Single _delay = (float)LuaAPI.lua_tonumber(L, 4);
                    UIDraggablePanel2.RemoveIndexDelegate _tweenCallBack = translator.GetDelegate<UIDraggablePanel2.RemoveIndexDelegate>(L, 5);
                    
                    gen_to_be_invoked.RemoveItem( _item, _preViewItem, _delay, _tweenCallBack );
                    
                    
                    return 0;
                }
                // Four values: the item, the flag and the delay.
                if (gen_param_count == 4&& translator.Assignable<LPUIListItem>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3)&& LuaTypes.LUA_TNUMBER == LuaAPI.lua_type(L, 4))
                {
                    LPUIListItem _item = (LPUIListItem)translator.GetObject(L, 2, typeof(LPUIListItem));
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    System.Single _delay = (float)LuaAPI.lua_tonumber(L, 4);
                    
                    gen_to_be_invoked.RemoveItem( _item, _preViewItem, _delay );
                    
                    
                    return 0;
                }
                // Three values: the item and a real boolean.
                if (gen_param_count == 3&& translator.Assignable<LPUIListItem>(L, 2)&& LuaTypes.LUA_TBOOLEAN == LuaAPI.lua_type(L, 3))
                {
                    LPUIListItem _item = (LPUIListItem)translator.GetObject(L, 2, typeof(LPUIListItem));
                    System.Boolean _preViewItem = LuaAPI.lua_toboolean(L, 3);
                    
                    gen_to_be_invoked.RemoveItem( _item, _preViewItem );
                    
                    
                    return 0;
                }
                // Two values: the item alone.
                if (gen_param_count == 2&& translator.Assignable<LPUIListItem>(L, 2))
                {
                    LPUIListItem _item = (LPUIListItem)translator.GetObject(L, 2, typeof(LPUIListItem));
                    
                    gen_to_be_invoked.RemoveItem( _item );
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            // Reached when nothing matched, for example when slot 2 holds a number, which the
            // RemoveAt callback would accept but this one does not.
            return LuaAPI.luaL_error(L, "invalid arguments to UIDraggablePanel2.RemoveItem!");
        }
        
        /// <summary>
        /// Forwards to RemoveAll with no arguments.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_RemoveAll(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
                    
                {
                    
                    // Nothing is pushed, so Lua receives no values.
                    gen_to_be_invoked.RemoveAll(  );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        /// <summary>
        /// Passes an insertion index to AddItem.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_AddItem(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
            
            
            
                
                {
                    // The index is read from slot 2 without a type test.
                    System.Int32 insertIndex = LuaAPI.xlua_tointeger(L, 2);
                    
                    gen_to_be_invoked.AddItem( insertIndex );
                    
                    
                    
                    return 0;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
        }
        
        
        /// <summary>
        /// Static wrapper with no receiver, so the three Transform arguments sit in slots 1 to 3.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _m_CalculateRelativeWidgetBounds2_xlua_st_(RealStatePtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                
            
                {
                    // None of the three slots is type-tested; each is converted directly by
                    // GetObject.
                    UnityEngine.Transform _playerContainerParent = (UnityEngine.Transform)translator.GetObject(L, 1, typeof(UnityEngine.Transform));
                    UnityEngine.Transform _topRoot = (UnityEngine.Transform)translator.GetObject(L, 2, typeof(UnityEngine.Transform));
                    UnityEngine.Transform _bottomRoot = (UnityEngine.Transform)translator.GetObject(L, 3, typeof(UnityEngine.Transform));
                    
                        // The static method is called on the type itself, not on a panel object.
                        UnityEngine.Bounds gen_ret = UIDraggablePanel2.CalculateRelativeWidgetBounds2( _playerContainerParent, _topRoot, _bottomRoot );
                        // The returned Bounds struct goes through the translator's dedicated
                        // Bounds push, the same one the bounds getter uses.
                        translator.PushUnityEngineBounds(L, gen_ret);
                    
                    
                    
                    return 1;
                }
                
            }
            catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            
        }
        
        
        /// <summary>
        /// Getters read the receiver from slot 1 and push one value; the return of 1 after the try
        /// runs only when no exception occurred.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_bounds(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // The Bounds value is pushed through the dedicated Bounds push.
                    translator.PushUnityEngineBounds(L, gen_to_be_invoked.bounds);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads isInitialized; this field has a getter but no setter entry.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_isInitialized(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Pushed as a Lua boolean.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.isInitialized);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the Arrangement field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_Arrangement(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Arrangement has the enum type EArrangement and is pushed through the
                    // translator's general Push.
                    translator.Push(L, gen_to_be_invoked.Arrangement);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the CellWidth field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CellWidth(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // A float widens to a Lua number without loss.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CellWidth);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the CellHeight field, the same way as CellWidth.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_CellHeight(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Pushed as a Lua number.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.CellHeight);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the LineCount field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_LineCount(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Pushed as an integer rather than a float number.
                    LuaAPI.xlua_pushinteger(L, gen_to_be_invoked.LineCount);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the topToButtom field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_topToButtom(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Pushed as a Lua boolean.
                    LuaAPI.lua_pushboolean(L, gen_to_be_invoked.topToButtom);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads TemplatePrefab, a GameObject reference, through the general Push.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_TemplatePrefab(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // The GameObject is handed to Lua through the translator.
                    translator.Push(L, gen_to_be_invoked.TemplatePrefab);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads mList, a List of LPUIListItem.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_mList(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // The list is pushed through the translator's general Push.
                    translator.Push(L, gen_to_be_invoked.mList);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the firstOffset field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_firstOffset(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Pushed as a Lua number.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.firstOffset);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        /// <summary>
        /// Reads the offset_y field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _g_get_offset_y(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                    // Pushed as a Lua number.
                    LuaAPI.lua_pushnumber(L, gen_to_be_invoked.offset_y);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 1;
            
        }
        
        
        
        /// <summary>
        /// Setters take the object from slot 1 and the new value from slot 2, and return 0 because
        /// they push nothing.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_Arrangement(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // The translator converts slot 2 to the enum before the field is assigned.
                UIDraggablePanel2.EArrangement gen_value;translator.Get(L, 2, out gen_value);
				gen_to_be_invoked.Arrangement = gen_value;
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets CellWidth from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CellWidth(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // There is no type test, so a non-numeric value stores 0.
                gen_to_be_invoked.CellWidth = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets CellHeight the same way as CellWidth.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_CellHeight(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // A value that is neither a number nor a numeric string becomes 0.
                gen_to_be_invoked.CellHeight = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets LineCount from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_LineCount(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // Converted to Int32 without a type test.
                gen_to_be_invoked.LineCount = LuaAPI.xlua_tointeger(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets topToButtom from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_topToButtom(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // nil or false stores false; any other value stores true.
                gen_to_be_invoked.topToButtom = LuaAPI.lua_toboolean(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets the TemplatePrefab reference.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_TemplatePrefab(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // Slot 2 is converted to a GameObject by GetObject, without an Assignable test.
                gen_to_be_invoked.TemplatePrefab = (UnityEngine.GameObject)translator.GetObject(L, 2, typeof(UnityEngine.GameObject));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets the mList field.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_mList(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // The field receives whatever GetObject returns for slot 2 as a List of
                // LPUIListItem, replacing the component's current list reference.
                gen_to_be_invoked.mList = (System.Collections.Generic.List<LPUIListItem>)translator.GetObject(L, 2, typeof(System.Collections.Generic.List<LPUIListItem>));
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets firstOffset from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_firstOffset(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // The Lua double is narrowed to float.
                gen_to_be_invoked.firstOffset = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
        /// <summary>
        /// Sets offset_y from slot 2.
        /// </summary>
        [MonoPInvokeCallback(typeof(XLua.LuaDLL.lua_CSFunction))]
        static int _s_set_offset_y(RealStatePtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIDraggablePanel2 gen_to_be_invoked = (UIDraggablePanel2)translator.FastGetCSObj(L, 1);
                // The Lua double is narrowed to float; a non-numeric value stores 0.
                gen_to_be_invoked.offset_y = (float)LuaAPI.lua_tonumber(L, 2);
            } catch(System.Exception gen_e) {
                return LuaAPI.luaL_error(L, "c# exception:" + gen_e);
            }
            return 0;
            
        }
        
		
		
		
		
    }
}
