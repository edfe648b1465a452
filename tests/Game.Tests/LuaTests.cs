/*
 * Exercises the Lua bridge: Lua() writes a test's script under AppConst.LuaDir and runs it through
 * the LuaManager kept by AppFacade. Each test then calls the script's functions through
 * luaMgr.CallFunction or through Util.CallMethod, which takes a table name and a function name.
 * The checks cover bound classes, enums, events, ThreadManager callbacks and AppDelegate members
 * as Lua sees them, and the LuaException messages for bad calls. Results come back as object
 * arrays, with Lua numbers as doubles.
 */
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using LuaInterface;
using UnityEngine;
using Xunit;

public class LuaTests
{
    // The game's Lua panel scripts are not in the repo: each test writes its own into the Lua folder.
    internal static LuaManager Lua(string file, string script)
    {
        string path = Path.Combine(AppConst.LuaDir, file + ".lua");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, script);
        // The manager is created on first use and reused after that, since AppFacade keeps it from
        // test to test.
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

        // ModelID 1202 + 1.7 is 1203.7 in Lua; the int property keeps 1203, so the fraction is
        // dropped, not rounded.
        object[] ret = luaMgr.CallFunction("LuaTask.Make", new TaskClass { ModelID = 1202, IsGet = 1 });

        TaskClass task = Assert.IsType<TaskClass>(ret[0]);
        Assert.Equal(1203, task.ModelID);
        Assert.Equal(1, task.IsAward);
        // ret[1..] skips the returned object; the new task's ID is still 0, and both the new task
        // and the argument print as TaskClass.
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

        // Show doubles 8 to 16.0 and appends an exclamation mark; Same then finds the GameObject
        // stored by Show equal to the one passed again.
        Assert.Equal(new object[] { 16.0, "5_3!" }, Util.CallMethod("LuaToolsDialog", "Show", go, 8, "5_3"));
        Assert.Equal(new object[] { true }, Util.CallMethod("LuaToolsDialog", "Same", go));
        // A panel whose script was never loaded answers nothing, as the game's C# expects.
        Assert.Null(Util.CallMethod("NoSuchPanel", "Show", go));
    }

    [Fact]
    public void ChineseNamesAndWholeNumbersCrossAsToLuaPassesThem()
    {
        OnServer.Start();
        Lua("LuaTests/Unit", @"
LuaUnit = {}
function LuaUnit.Show(unit, id) return unit.Name, 'com.game.bag' .. id end");
        UnitModelClass unit = DataModelController.GetInstance().GetUnitModelClassByModelID(102);

        // The id must come back as text with no fractional part, exactly as C# concatenation
        // writes it.
        Assert.Equal(new object[] { unit.Name, "com.game.bag" + unit.ID }, Util.CallMethod("LuaUnit", "Show", unit, unit.ID));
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
        // No TaskClass constructor takes one argument from Lua.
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
        // Before a frame runs, the callback has not fired, so the stored data is still nil, seen
        // in C# as null.
        Assert.Null(Util.CallMethod("LuaThread", "Got")[0]);
        EngineLoop.Step();

        NotiData data = Assert.IsType<NotiData>(Util.CallMethod("LuaThread", "Got")[0]);
        Assert.Equal("UpdateExtract", data.evName);
        // After one Step, the callback receives a NotiData carrying the event's key and the very
        // same parameter list.
        Assert.Same(ev.evParams, data.evParam);
    }

    [Fact]
    public void LuaHandlerOnHeroCardClickRunsUntilRemoved()
    {
        Lua("LuaTests/Card", @"
LuaCard = { n = 0 }
function LuaCard.OnClicked(sender, e) LuaCard.n = LuaCard.n + 1 LuaCard.sender = sender end
function LuaCard.Add(card) card.CardClicked = card.CardClicked + LuaCard.OnClicked end
function LuaCard.Remove(card) card.CardClicked = card.CardClicked - LuaCard.OnClicked end
function LuaCard.Set(card) card.CardClicked = LuaCard.OnClicked end
function LuaCard.Got() return LuaCard.n, LuaCard.sender end");
        HeroCard card = new GameObject("HeroCard").AddComponent<HeroCard>();

        Util.CallMethod("LuaCard", "Add", card);
        card.OnClick();
        Assert.Equal(new object[] { 1.0, card }, Util.CallMethod("LuaCard", "Got"));
        Util.CallMethod("LuaCard", "Remove", card);
        card.OnClick();
        // After removal a click no longer reaches the handler, so the count stays at 1.
        Assert.Equal(1.0, Util.CallMethod("LuaCard", "Got")[0]);
        // Outside HeroCard the event only takes + and -: a plain assignment is refused.
        Assert.Throws<LuaException>(() => Util.CallMethod("LuaCard", "Set", card));
    }

    [Fact]
    public void ScriptCallsAppDelegateMethodsAndFields()
    {
        Lua("LuaTests/App", @"
LuaApp = {}
function LuaApp.Run(ad)
  ad:setIntValue(2, 14)
  ad.iServerID = 3
  return ad:getInt(2), ad:getInt(9), ad.iServerID, AppDelegate.fCanvasWidth, ad.GuideStep
end
function LuaApp.Load(ad) ad:LoadScene() end");
        AppDelegate ad = new GameObject("AppDelegate").AddComponent<AppDelegate>();

        // getInt(9) was never set and gives 0; a fresh AppDelegate reads GuideStep as 999.
        Assert.Equal(new object[] { 14.0, 0.0, 3.0, (double)AppDelegate.fCanvasWidth, 999.0 }, Util.CallMethod("LuaApp", "Run", ad));
        // The field set from Lua is visible from C#.
        Assert.Equal(3, ad.iServerID);
        LuaException e = Assert.Throws<LuaException>(() => Util.CallMethod("LuaApp", "Load", ad));
        // The binding rejects a call to LoadScene with no arguments from Lua.
        Assert.Contains("invalid arguments to method: AppDelegate.LoadScene", e.Message);
    }
}
