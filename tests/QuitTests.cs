/*
 * Runs a Lua behaviour whose first Update clears the pool, message centres, bundles and resources
 * and then asks CTools to exit. The test checks that the frame loop stops after that one frame,
 * with everything released and OnApplicationQuit called in Lua.
 */
using UnityEngine;
using Xunit;

// A Lua behaviour frees memory and quits; the host's frame loop (as in example/) ends.
public class QuitTests
{
	[Fact]
	public void LuaFreesMemoryAndQuits()
	{
		TestHost.Reset();
		PoolManager.ClearPool();
		TestBundles.Write("quit_res", "note.txt", "bye");
		object[] r = TestHost.Lua(@"
			Game = {}
			function Game.Start(self) self.this.usingUpdate = true end
			function Game.Update(self)
				CS.PoolManager.ClearPool()
				CS.MessageCenterManager.ClearAll()
				CS.CTools.UnLoadAllBundle(true, true)
				CS.CTools.ResUnload(true)
				CS.CTools.Exit()
			end
			function Game.OnApplicationQuit(self) Game.quit = true end
			CS.MessageCenterManager.CreateMsgCenter_Http('quit', 'http://127.0.0.1:1/', '')
			CS.UnityEngine.GameObject('game'):AddComponent(typeof(CS.LuaBehaviour)):setBehaviour(Game)
			return CS.PoolManager.loadGameOject('Prefabs/Blank', nil, CS.UnityEngine.Vector3.zero, true), CS.CTools.LoadBundleSync('quit_res')");
		Assert.True(GameObject.Find("GO_MsgCenter_quit") != null && (GameObject)r[0] != null);

		int frames = 0;
		// The 100-frame cap turns a quit that never comes into a failed assert instead of an
		// endless loop.
		while (frames < 100 && !EngineLoop.QuitRequested)
		{
			EngineLoop.RunFrame(0.05f);
			frames++;
		}
		Assert.Equal(1, frames);
		Assert.Equal(true, TestHost.Lua("return Game.quit")[0]);
		// Destroyed and unloaded objects compare equal to null through the engine's == operator.
		Assert.True((GameObject)r[0] == null && (AssetBundle)r[1] == null);
		Assert.Null(GameObject.Find("GO_MsgCenter_quit"));
		Assert.Empty(API.BundleTable);
		Assert.Null(PoolManager.GetPrefab("Blank"));
	}
}
