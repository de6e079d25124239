-- Lua entry of the client: the behaviour table that EnterGame2 binds to the boot GameObject.
local TestEnter = {}

function TestEnter.Start(self)
    CS.UnityEngine.Debug.Log("TestEnter: Lua side started")
end

return TestEnter
