/*
 * Exposes UIListItem to Lua through xLua. __Register fills the instance method, getter and setter
 * tables and the class table with static callbacks, and each callback runs when Lua touches that
 * member. Every callback finds the ObjectTranslator for the Lua state, reads the receiver from
 * stack slot 1 and its arguments from the following slots, calls the C# member, pushes any result
 * and returns how many values it pushed. Overloaded members are picked by argument count and type,
 * and a C# exception thrown inside a callback is raised as a Lua error with the exception text.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;


    public class UIListItemWrap 
    {
        /// <summary>
        /// Builds the Lua-side tables for UIListItem in two Begin/End pairs. The object part is
        /// closed before the class part starts, since each pair works on the tables its Begin call
        /// left on the stack.
        /// </summary>
        public static void __Register(System.IntPtr L)
        {

            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            // The numbers match the registrations below: no metamethods, 13 methods, 4 getters and
            // 4 setters. Adding or removing an entry means changing the matching count here.
            Utils.BeginObjectRegister(typeof(UIListItem), L, translator, 0, 13, 4, 4, -1);
            // Offset -3 addresses the method table, -2 the getter table and -1 the setter table,
            // as left on the stack by BeginObjectRegister.
            Utils.RegisterFunc(L, -3, "OnInput", (XLua.LuaDLL.lua_CSFunction) _m_OnInput);
            Utils.RegisterFunc(L, -3, "Copy", (XLua.LuaDLL.lua_CSFunction) _m_Copy);
            Utils.RegisterFunc(L, -3, "FindOuterEdges", (XLua.LuaDLL.lua_CSFunction) _m_FindOuterEdges);
            Utils.RegisterFunc(L, -3, "TruncateRight", (XLua.LuaDLL.lua_CSFunction) _m_TruncateRight);
            Utils.RegisterFunc(L, -3, "TruncateLeft", (XLua.LuaDLL.lua_CSFunction) _m_TruncateLeft);
            Utils.RegisterFunc(L, -3, "TruncateTop", (XLua.LuaDLL.lua_CSFunction) _m_TruncateTop);
            Utils.RegisterFunc(L, -3, "TruncateBottom", (XLua.LuaDLL.lua_CSFunction) _m_TruncateBottom);
            Utils.RegisterFunc(L, -3, "Untruncate", (XLua.LuaDLL.lua_CSFunction) _m_Untruncate);
            Utils.RegisterFunc(L, -3, "Hide", (XLua.LuaDLL.lua_CSFunction) _m_Hide);
            Utils.RegisterFunc(L, -3, "SetList", (XLua.LuaDLL.lua_CSFunction) _m_SetList);
            Utils.RegisterFunc(L, -3, "GetScrollList", (XLua.LuaDLL.lua_CSFunction) _m_GetScrollList);
            Utils.RegisterFunc(L, -3, "FindText", (XLua.LuaDLL.lua_CSFunction) _m_FindText);
            Utils.RegisterFunc(L, -3, "IsContainer", (XLua.LuaDLL.lua_CSFunction) _m_IsContainer);
            Utils.RegisterFunc(L, -2, "selected", (XLua.LuaDLL.lua_CSFunction) _g_get_selected);
            Utils.RegisterFunc(L, -2, "Index", (XLua.LuaDLL.lua_CSFunction) _g_get_Index);
            Utils.RegisterFunc(L, -2, "TextObj", (XLua.LuaDLL.lua_CSFunction) _g_get_TextObj);
            Utils.RegisterFunc(L, -2, "activeOnlyWhenSelected", (XLua.LuaDLL.lua_CSFunction) _g_get_activeOnlyWhenSelected);
            // Text has a setter but no getter in these tables, and TextObj has a getter but no
            // setter.
            Utils.RegisterFunc(L, -1, "selected", (XLua.LuaDLL.lua_CSFunction) _s_set_selected);
            Utils.RegisterFunc(L, -1, "Text", (XLua.LuaDLL.lua_CSFunction) _s_set_Text);
            Utils.RegisterFunc(L, -1, "Index", (XLua.LuaDLL.lua_CSFunction) _s_set_Index);
            Utils.RegisterFunc(L, -1, "activeOnlyWhenSelected", (XLua.LuaDLL.lua_CSFunction) _s_set_activeOnlyWhenSelected);
            Utils.EndObjectRegister(typeof(UIListItem), L, translator, null, null, null, null, null);

            
            // The class table gets 2 fields, Create and UnderlyingSystemType, and no static
            // getters or setters. __CreateInstance runs when Lua calls the class itself.
            Utils.BeginClassRegister(typeof(UIListItem), L, (XLua.LuaDLL.lua_CSFunction) __CreateInstance, 2, 0, 0);
            // -4 addresses the class table, so Lua calls this with a dot, UIListItem.Create(...),
            // and no self is passed.
            Utils.RegisterFunc(L, -4, "Create", (XLua.LuaDLL.lua_CSFunction) _m_Create_xlua_st_);
            
			
			// Lets Lua code read the System.Type of UIListItem from the class table.
			Utils.RegisterObject(L, translator, -4, "UnderlyingSystemType", typeof(UIListItem));
			
			
            Utils.EndClassRegister(typeof(UIListItem), L, translator);
        }

        /// <summary>
        /// MonoPInvokeCallback marks this static method as a callback that native Lua code may
        /// call, which ahead-of-time targets such as IL2CPP need.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int __CreateInstance(System.IntPtr L)
        {
            
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // Calling the class table passes the table itself as argument 1, so a top of 1
                // means Lua gave no constructor arguments. Any other count falls through to the
                // error below.
                if(XLua.LuaDLL.Lua.lua_gettop(L) == 1)
                {
                    
                    UIListItem result = new UIListItem();
                    translator.Push(L, result);
                    
                    return 1;
                }
                
            } catch (System.Exception e) {
                // Raises the C# exception as a Lua error carrying its text, instead of letting it
                // cross into native code.
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UIListItem constructor!");
        }
        
		
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_OnInput(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // FastGetCSObj fetches the receiver without a type check. A receiver of another
                // type surfaces as an InvalidCastException, which the catch below raises as a Lua
                // error.
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // POINTER_INFO is a struct passed by ref. After OnInput, the possibly changed copy
                // is returned to Lua by the Push, and Update writes it back into the value at slot
                // 2. Without Update, Lua's argument would keep its old contents.
                POINTER_INFO pointerInfo;
                translator.Get<POINTER_INFO>(L, 2, out pointerInfo);
                
                ((AutoSpriteControlBase)item).OnInput(ref pointerInfo);
                translator.Push(L, pointerInfo);
                translator.Update(L, 2, pointerInfo);
                
                return 1;
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Copy(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    
                    // Overloads are chosen by stack size. item:Copy(src) gives a top of 2 (self
                    // plus source) and calls the SpriteRoot version here. item:Copy(src, flags)
                    // gives 3 and takes the next branch.
                    if (XLua.LuaDLL.Lua.lua_gettop(L) == 2 && translator.Assignable<SpriteRoot>(L, 2))
                    {
                        UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                        SpriteRoot source = (SpriteRoot)translator.GetObject(L, 2, typeof(SpriteRoot));
                        
                        ((SpriteRoot)item).Copy( source);
                        
                        return 0;
                    }
                    // A ControlCopyFlags in slot 3 selects the AutoSpriteControlBase overload. The
                    // casts on item pick which base class's Copy is called.
                    if (XLua.LuaDLL.Lua.lua_gettop(L) == 3 && translator.Assignable<SpriteRoot>(L, 2) && translator.Assignable<ControlCopyFlags>(L, 3))
                    {
                        UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                        SpriteRoot source = (SpriteRoot)translator.GetObject(L, 2, typeof(SpriteRoot));
                        ControlCopyFlags flags;
                        translator.Get<ControlCopyFlags>(L, 3, out flags);
                        
                        ((AutoSpriteControlBase)item).Copy( source, flags);
                        
                        return 0;
                    }
                    
                }
                
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached when neither branch matched, for example with a source that is not a
            // SpriteRoot or with four arguments.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UIListItem.Copy!");
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FindOuterEdges(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                
                ((AutoSpriteControlBase)item).FindOuterEdges();
                
                // FindOuterEdges gives Lua nothing back, hence zero results.
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TruncateRight(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // lua_tonumber yields 0 for a value that is neither a number nor a numeric string.
                // So item:TruncateRight('x') truncates with pct 0 rather than raising an error.
                // The double is then narrowed to float.
                float pct = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
                
                ((SpriteRoot)item).TruncateRight( pct);
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TruncateLeft(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // Same conversion as TruncateRight: a non-numeric argument becomes 0.
                float pct = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
                
                ((SpriteRoot)item).TruncateLeft( pct);
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TruncateTop(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // Same conversion as TruncateRight: a non-numeric argument becomes 0.
                float pct = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
                
                ((SpriteRoot)item).TruncateTop( pct);
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_TruncateBottom(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // Same conversion as TruncateRight: a non-numeric argument becomes 0.
                float pct = (float)XLua.LuaDLL.Lua.lua_tonumber(L, 2);
                
                ((SpriteRoot)item).TruncateBottom( pct);
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Untruncate(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                
                ((SpriteRoot)item).Untruncate();
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Hide(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // lua_toboolean follows Lua truth, where only nil and false give false. So
                // item:Hide(0) hides, and a call with no argument reads nil and does not hide.
                bool hide = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
                
                ((SpriteRoot)item).Hide( hide);
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_SetList(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // The list goes through the translator's general object conversion, unlike the
                // numbers and booleans that are read straight off the stack.
                UIScrollList list = (UIScrollList)translator.GetObject(L, 2, typeof(UIScrollList));
                
                item.SetList( list);
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_GetScrollList(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                UIScrollList list;
                
                list = item.GetScrollList();
                // The single return value is the list, pushed through the translator because it is
                // an object.
                translator.Push(L, list);
                
                return 1;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_FindText(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                
                item.FindText();
                
                return 0;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_IsContainer(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                bool isContainer;
                
                isContainer = item.IsContainer();
                // The boolean goes directly onto the stack, without the translator.
                XLua.LuaDLL.Lua.lua_pushboolean(L, isContainer);
                
                return 1;
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _m_Create_xlua_st_(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
            
            
                {
                    
                    // This is a static call with no self. Slot 1 is the name, which may be nil or
                    // a string, and slot 2 must convert to Vector3. UIListItem.Create('row', pos)
                    // has a top of 2 and lands here; adding a Quaternion makes 3 and lands in the
                    // next branch.
                    if (XLua.LuaDLL.Lua.lua_gettop(L) == 2 && (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Vector3>(L, 2))
                    {
                        // For a nil name lua_tostring gives null, which is passed on to Create
                        // unchanged.
                        string name = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                        UnityEngine.Vector3 pos;
                        translator.Get(L, 2, out pos);
                        
                        UIListItem result = UIListItem.Create( name, pos);
                        translator.Push(L, result);
                        
                        return 1;
                    }
                    if (XLua.LuaDLL.Lua.lua_gettop(L) == 3 && (XLua.LuaDLL.Lua.lua_isnil(L, 1) || XLua.LuaDLL.Lua.lua_type(L, 1) == LuaTypes.LUA_TSTRING) && translator.Assignable<UnityEngine.Vector3>(L, 2) && translator.Assignable<UnityEngine.Quaternion>(L, 3))
                    {
                        string name = XLua.LuaDLL.Lua.lua_tostring(L, 1);
                        UnityEngine.Vector3 pos;
                        translator.Get(L, 2, out pos);
                        UnityEngine.Quaternion rotation;
                        translator.Get(L, 3, out rotation);
                        
                        UIListItem result = UIListItem.Create( name, pos, rotation);
                        translator.Push(L, result);
                        
                        return 1;
                    }
                    
                }
                
            } catch (System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            
            // Reached for any other argument count or types, for example a number as the name or a
            // missing position.
            return XLua.LuaDLL.Lua.luaL_error(L, "invalid arguments to UIListItem.Create!");
        }
        
		
		
        /// <summary>
        /// Getters receive the object in slot 1 and push exactly one value. The return 1 after the
        /// try is reached only when no exception occurred.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_selected(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
			
                XLua.LuaDLL.Lua.lua_pushboolean(L, item.selected);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_Index(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
			
                // Index is pushed as a Lua integer through xLua's own helper, matching
                // xlua_tointeger in the setter below.
                XLua.LuaDLL.Lua.xlua_pushinteger(L, item.Index);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_TextObj(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
			
                // TextObj is an object, not a primitive, so it is pushed through the translator.
                translator.Push(L, item.TextObj);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _g_get_activeOnlyWhenSelected(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
			
                XLua.LuaDLL.Lua.lua_pushboolean(L, item.activeOnlyWhenSelected);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 1;
        }
        
        
        /// <summary>
        /// Setters receive the object in slot 1 and the new value in slot 2, and push nothing. As
        /// with Hide, any value other than nil or false sets selected to true.
        /// </summary>
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_selected(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                item.selected = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_Text(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                // The cast reaches the Text property on AutoSpriteControlBase. lua_tostring also
                // accepts a number and gives its string form, while other non-string values give
                // null.
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                ((AutoSpriteControlBase)item).Text = XLua.LuaDLL.Lua.lua_tostring(L, 2);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_Index(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // Reads the new Index with the integer helper that matches the getter's push.
                item.Index = XLua.LuaDLL.Lua.xlua_tointeger(L, 2);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
        [MonoPInvokeCallbackAttribute(typeof(XLua.LuaDLL.lua_CSFunction))]
        private static int _s_set_activeOnlyWhenSelected(System.IntPtr L)
        {
            try {
                ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
                UIListItem item = (UIListItem)translator.FastGetCSObj(L, 1);
                // Same Lua truth rule as selected: only nil and false store false.
                item.activeOnlyWhenSelected = XLua.LuaDLL.Lua.lua_toboolean(L, 2);
            } catch(System.Exception e) {
                return XLua.LuaDLL.Lua.luaL_error(L, "c# exception:" + e);
            }
            return 0;
        }
        
    }
}
