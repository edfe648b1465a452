using System.Collections.Generic;
using System.IO;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    // The game's Lua panel scripts are not in the repo: each test writes its own into the Lua folder.
    static LuaManager Lua(string file, string script)
    {
        string path = Path.Combine(AppConst.LuaDir, file + ".lua");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, script);
        LuaManager luaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaManager") ?? AppFacade.Instance.AddManager<LuaManager>("LuaManager");
        luaMgr.DoFile(file);
        return luaMgr;
    }

    [Fact]
    public void ScriptCreatesReadsAndWritesBoundClasses()
    {
        LuaManager luaMgr = Lua("LuaTests/Task", @"
LuaTask = {}
function LuaTask.Make(old)
  local t = TaskClass.New()
  t.ModelID = old.ModelID + 1.7
  t.IsAward = old.IsGet
  return t, t.ModelID, t.ID, t:ToString(), tostring(old),
    UnityEngine.AnimationBlendMode.IntToEnum(1) == UnityEngine.AnimationBlendMode.Additive,
    UnityEngine.AnimationBlendMode.Blend == UnityEngine.AnimationBlendMode.Additive
end
function LuaTask.SetID(t) t.ID = 5 end");

        object[] ret = luaMgr.CallFunction("LuaTask.Make", new TaskClass { ModelID = 1202, IsGet = 1 });

        TaskClass task = Assert.IsType<TaskClass>(ret[0]);
        Assert.Equal(1203, task.ModelID);
        Assert.Equal(1, task.IsAward);
        Assert.Equal(new object[] { 1203.0, 0.0, "TaskClass", "TaskClass", true, false }, ret[1..]);
        // ID is registered without a setter: Lua cannot assign it.
        Assert.Throws<LuaException>(() => luaMgr.CallFunction("LuaTask.SetID", task));
    }

    [Fact]
    public void CallMethodHandsItsArgumentsToTheLuaFunction()
    {
        Lua("Common/LuaToolsDialog", @"
LuaToolsDialog = {}
function LuaToolsDialog.Show(go, iType, strPara) LuaToolsDialog.go = go return iType * 2, strPara .. '!' end
function LuaToolsDialog.Same(go) return LuaToolsDialog.go == go end");
        GameObject go = new GameObject("UseToolsDialog");

        Assert.Equal(new object[] { 16.0, "5_3!" }, Util.CallMethod("LuaToolsDialog", "Show", go, 8, "5_3"));
        Assert.Equal(new object[] { true }, Util.CallMethod("LuaToolsDialog", "Same", go));
        // A panel whose script was never loaded answers nothing, as the game's C# expects.
        Assert.Null(Util.CallMethod("NoSuchPanel", "Show", go));
    }

    [Fact]
    public void WrongArgumentCountRaisesLuaException()
    {
        Lua("LuaTests/Bad", @"
LuaBad = {}
function LuaBad.SetValue(t) t:SetValue() end
function LuaBad.New() return TaskClass.New(1) end");

        LuaException e = Assert.Throws<LuaException>(() => Util.CallMethod("LuaBad", "SetValue", new TaskClass()));
        Assert.Contains("Bad.lua:3: no overload for method takes '1' arguments", e.Message);
        e = Assert.Throws<LuaException>(() => Util.CallMethod("LuaBad", "New"));
        Assert.Contains("invalid arguments to ctor method: TaskClass.New", e.Message);
    }

    [Fact]
    public void ThreadManagerHandsTheEventToTheLuaCallbackOnTheNextFrame()
    {
        Lua("LuaTests/Thread", @"
LuaThread = {}
function LuaThread.Start(mgr, ev) mgr:AddEvent(ev, function(data) LuaThread.data = data end) end
function LuaThread.Got() return LuaThread.data end");
        ThreadManager threadMgr = new GameObject("ThreadManager").AddComponent<ThreadManager>();
        ThreadEvent ev = new ThreadEvent { Key = "UpdateExtract", evParams = new List<object> { "lua.unity3d" } };

        Util.CallMethod("LuaThread", "Start", threadMgr, ev);
        Assert.Null(Util.CallMethod("LuaThread", "Got")[0]);
        EngineLoop.Step();

        NotiData data = Assert.IsType<NotiData>(Util.CallMethod("LuaThread", "Got")[0]);
        Assert.Equal("UpdateExtract", data.evName);
        Assert.Same(ev.evParams, data.evParam);
    }
}
