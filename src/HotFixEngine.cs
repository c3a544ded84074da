/*
 * Lazily created singleton that wraps an XLua LuaEnv. Its loader turns a require name such as
 * 'ui.login' into 'ui/login' and loads LUA bytes through LPDownload; Start runs the main module.
 */
using System;
using UnityEngine;
using XLua;

public class HotFixEngine
{
    public HotFixEngine()
    {
        mLuaEnv = new LuaEnv();
        mLuaEnv.AddLoader(LuaLoader);
    }
    public static HotFixEngine instance
    {
        get
        {
            if (mInst == null)
                mInst = new HotFixEngine();
            return mInst;
        }
    }

    public void Start()
    {
        mLuaEnv.DoString("require 'main'", "chunk", null);
    }
    private byte[] LuaLoader(ref string path)
    {
        return (byte[])LPDownload.instance.Load(LPDownload.eResourceType.LUA, path.Replace('.', '/'));
    }
    private LuaEnv mLuaEnv;
    private static HotFixEngine mInst;
}
