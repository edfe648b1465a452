using System.Collections.Generic;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

public class ShopsTests
{
    // The wooden-ox panel as its prefab holds it: three carts, each an animator under its named cart object.
    static WoodenScene Carts(out Animator[] arrAnim)
    {
        EngineLoop.Reset();
        GameObject goScene = new GameObject("WoodenScene");
        WoodenScene scene = goScene.AddComponent<WoodenScene>();
        arrAnim = new Animator[3];
        string[] arrName = { "MuNiu", "TongNiu", "MaChe" };
        for (int i = 0; i < 3; i++)
        {
            GameObject goCart = new GameObject(arrName[i]);
            goCart.transform.SetParent(goScene.transform);
            GameObject goBody = new GameObject("Body");
            goBody.transform.SetParent(goCart.transform);
            arrAnim[i] = goBody.AddComponent<Animator>();
        }
        scene.arrCart = arrAnim;
        return scene;
    }

    [Fact]
    public void CartSpeedPickedOnWalkReachesWoodenScene()
    {
        WoodenScene scene = Carts(out Animator[] arrAnim);
        EngineLoop.Step();
        Assert.True(arrAnim[0].GetBool("IsBegin1") && arrAnim[1].GetBool("IsBegin2") && arrAnim[2].GetBool("IsBegin3"));

        // The engine runs the Speed behaviour as each cart's animator enters its walk state.
        Speed speed = new Speed();
        for (int i = 0; i < 3; i++)
            speed.OnStateEnter(arrAnim[i], new AnimatorStateInfo(), 0);
        float[] arrX = new float[3];
        for (int i = 0; i < 3; i++)
        {
            Assert.False(arrAnim[i].GetBool("IsBegin" + (i + 1)));
            Assert.InRange(arrAnim[i].speed, 0.8f, 1.2f);
            arrX[i] = arrAnim[i].transform.parent.localPosition.x;
        }
        EngineLoop.Step(0.5f);

        for (int i = 0; i < 3; i++)
            Assert.Equal(arrX[i] + scene.fMoveSpeed * arrAnim[i].speed * 0.5f, arrAnim[i].transform.parent.localPosition.x, 3);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void CartPastTheRoadEndStartsAgainFromTheLeft()
    {
        WoodenScene scene = Carts(out Animator[] arrAnim);
        EngineLoop.Step();
        new Speed().OnStateEnter(arrAnim[0], new AnimatorStateInfo(), 0);
        arrAnim[0].transform.parent.localPosition = new Vector3(scene.fRoadLength - 1, 0, 0);

        EngineLoop.Step(0.1f);

        Assert.Equal(0f, arrAnim[0].transform.parent.localPosition.x);
        Assert.True(arrAnim[0].GetBool("IsBegin1"));
        Assert.True(arrAnim[1].transform.parent.localPosition.x > 0f);
    }

    // The dialog's Lua side is content outside the repo: the test writes the part the dialog calls.
    static UseToolsDialog ToolsDialog()
    {
        EngineLoop.Reset();
        string path = Path.Combine(AppConst.LuaDir, "Common/UseToolsDialog.lua");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, @"
UseToolsDialog = { closed = 0 }
function UseToolsDialog.Show(go, iType, strPara) UseToolsDialog.para = strPara end
function UseToolsDialog.DoUseYuanBao() UseToolsDialog.paid = true end
function UseToolsDialog.OnDestroy() UseToolsDialog.closed = UseToolsDialog.closed + 1 end
function UseToolsDialog.State() return UseToolsDialog.para, UseToolsDialog.paid, UseToolsDialog.closed end");
        AppFacade.Instance.AddManager<LuaManager>("LuaManager");
        return new GameObject("UseToolsDialog").AddComponent<UseToolsDialog>();
    }

    [Fact]
    public void YuanBaoPathReportsPaymentAndClosesTheDialog()
    {
        UseToolsDialog dialog = ToolsDialog();
        List<string> listGot = new List<string>();
        dialog.Show(8, "3600", (strPara, iValue) => listGot.Add(strPara + ":" + iValue));

        dialog.DoUseYuanBao();
        dialog.DoUseYuanBaoOK();

        Assert.Equal(new[] { "2:0" }, listGot);
        Assert.Equal(new object[] { "3600", true, 1.0 }, Util.CallMethod("UseToolsDialog", "State"));
    }

    [Fact]
    public void YuanBaoPathKeepsTheSpeedUpDialogOpen()
    {
        UseToolsDialog dialog = ToolsDialog();
        List<string> listGot = new List<string>();
        dialog.Show(5, "120,7", (strPara, iValue) => listGot.Add(strPara + ":" + iValue));

        dialog.DoUseYuanBaoOK();

        Assert.Equal(new[] { "2:0" }, listGot);
        Assert.Equal(0.0, Util.CallMethod("UseToolsDialog", "State")[2]);
    }
}
