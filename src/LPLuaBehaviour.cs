#if !XLUA_GENERAL && !MONO_XLUA_ALLEGACY
using XLua;
#endif
using UnityEngine;

public class LPLuaBehaviour : MonoBehaviour {
	
	private LuaTable mLuaTable;
	
	private LuaFunction mlAwake, mlStart, mlUpdate, mlFixedUpdate, mlLateUpdate, mlOnEnable, mlOnDisable, mlOnDestroy, mlOnApplicationPause;

	public void BindLuaClass(LuaTable luaTable, string className) {
		mLuaTable = luaTable;

		mlAwake = luaTable.Get<LuaFunction>( "Awake" );
		mlStart = luaTable.Get<LuaFunction>( "Start" );
		mlUpdate = luaTable.Get<LuaFunction>( "Update" );
		mlFixedUpdate = luaTable.Get<LuaFunction>( "FixedUpdate" );
		mlLateUpdate = luaTable.Get<LuaFunction>( "LateUpdate" );
		mlOnEnable = luaTable.Get<LuaFunction>( "OnEnable" );
		mlOnDisable = luaTable.Get<LuaFunction>( "OnDisable" );
		mlOnDestroy = luaTable.Get<LuaFunction>( "OnDestroy" );
		mlOnApplicationPause = luaTable.Get<LuaFunction>("OnApplicationPause");


		if( mlAwake != null )
			mlAwake.Call( mLuaTable ); 
	}

	void Start () {
		if( mlStart != null )
			mlStart.Call( mLuaTable ); 
	}
	
	// Update is called once per frame
	void Update () {
		if( mlUpdate != null )
			mlUpdate.Call( mLuaTable );
	}
	
	void FixedUpdate() {
		if( mlFixedUpdate != null )
			mlFixedUpdate.Call( mLuaTable );
	}
	
	void LateUpdate() {
		if( mlLateUpdate != null )
			mlLateUpdate.Call( mLuaTable );
	}
	
	void OnEnable() {
		if( mlOnEnable != null )
			mlOnEnable.Call( mLuaTable );		
	}

	void OnDisable() {
		if( mlOnDisable != null )
			mlOnDisable.Call( mLuaTable );		
	}
	
	void OnDestroy() {
		if( mlOnDestroy != null )
			mlOnDestroy.Call( mLuaTable );		
	}

    void OnApplicationPause ()
    {
		if (mlOnApplicationPause != null)
			mlOnApplicationPause.Call(mLuaTable);

    }
}
