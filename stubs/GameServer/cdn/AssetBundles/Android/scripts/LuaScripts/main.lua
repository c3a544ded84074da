-- Entry of the downloaded hot-fix scripts. Intro runs it once the scripts download is done,
-- through HotFixEngine.Start() (require 'main'), which reads it from LPDownload's LUA resources
-- (LuaScripts/main.lua). Patches to C# methods are set here with xlua.hotfix(CS.Class, 'Method', f).
HOTFIX_VERSION = 1

-- A behaviour driven from Lua: LPLuaBehaviour (registered into Lua by LPLuaBehaviourWrap) calls
-- this table's Awake, Start, Update... on its game object.
local HotFixStatus = {}

function HotFixStatus:Awake()
	self.gameObject.name = 'HotFixStatus v' .. HOTFIX_VERSION
end

local go = CS.UnityEngine.GameObject('HotFixStatus')
HotFixStatus.gameObject = go
go:AddComponent(typeof(CS.LPLuaBehaviour)):BindLuaClass(HotFixStatus, 'main')
