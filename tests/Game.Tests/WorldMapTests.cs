/*
 * Drives the world map scene through xunit against a scripted game server and a hand-built scene
 * tree. Each test calls WorldMap first: it queues a map list reply, builds the ground pieces and
 * city cells, adds the WorldMapScene controller and waits for the login and recruit answers. Then
 * it clicks cells or calls scene and app methods, queues the next reply, waits on app state and
 * steps the engine loop once so the scene redraws. The City records, the map dictionary dicCell
 * and the queued replies are shared by every test, and a test must queue its reply before the
 * click that sends the request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using GameServer;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class WorldMapTests
{
    // One city as the map replies carry it (MapClass.SetValue order, full record).
    class City
    {
        public int ModelID, Boss, BossAttTime, TimeEnd, IStrength = 500;
        public byte IsAcross;
        public bool IsOpen = true;
        public string Garrison = "";

        /// <summary>
        /// Writes one record in the same field order the client reads. The value 100 + ModelID is
        /// the key the client files the city under in dicMainMapLinkList (104 for city 4), and
        /// IStrength decides the difficulty (700 gives 2).
        /// </summary>
        public Writer Write(Writer w)
        {
            return w.Int(Boss).Int(BossAttTime).Byte(0).Byte(IsAcross).Int(ModelID).Byte(3).Byte(3).Byte(1).Byte(3).String("{}").UInt(250)
                .Int(IStrength).Int(0).Byte((byte)(IsOpen ? 1 : 0)).Int(TimeEnd).Int(0).UInt((uint)(100 + ModelID)).UShort((ushort)ModelID)
                .Byte(0).String(Garrison).Int(0).Byte(0);
        }
    }

    static Dictionary<int, MapCell> dicCell;

    /// <summary>
    /// The reply to request 13000 is a zero byte, a short count and then each city's record in
    /// array order. The first test checks that exactly one 13000 request goes out.
    /// </summary>
    static void QueueMapList(City[] arrCity)
    {
        OnServer.Server.Queue(13000, w => { w.Byte(0).Short((short)arrCity.Length); foreach (City c in arrCity) c.Write(w); });
    }

    // The world map scene as the engine loads it: ShiJieDiTu's ground pieces and ChengChi's cities by
    // group and name, each city with its MapCell; the controller on "WorldMapScene" with the ground
    // materials in pairs; the map list queued on the server stand-in, the recruit list its own answer.
    static WorldMapScene WorldMap(City[] arrCity, Action<Transform> onCity3 = null)
    {
        AppDelegate app = OnServer.Start();
        QueueMapList(arrCity);
        Transform tfDiTu = new GameObject("ShiJieDiTu").transform;
        GameObject goChengChi = new GameObject("ChengChi");
        // ChengChi stays inactive while its cells are built, so Unity does not run their Awake
        // until every field is set. This is also why onCity3 can still add a stage to city 3
        // before the cells start.
        goChengChi.SetActive(false);
        dicCell = new Dictionary<int, MapCell>();
        // Every map model from the data tables gets a cell, not only the cities in arrCity. That
        // is how city 3 can hold a cell and take clicks while the reply leaves it out.
        foreach (MapModelClass model in DataModelController.GetInstance().GetMapModelData().Values)
        {
            Transform tfGround = tfDiTu.Find(model.MapGroupName) ?? OnServer.Child(tfDiTu, model.MapGroupName).transform;
            // The ground material takes the even name 2 × ModelID, so city 1 starts as
            // DiMian_Mat_2. The air map test expects that name back after the air view ends, when
            // the air view has set DiMian_Mat_3.
            OnServer.Add<MeshRenderer>(tfGround, model.MapName).material = new Material { name = "DiMian_Mat_" + 2 * model.ModelID };
            Transform tfGroup = goChengChi.transform.Find(model.MapGroupName) ?? OnServer.Child(goChengChi.transform, model.MapGroupName).transform;
            MapCell cell = OnServer.Add<MapCell>(tfGroup, model.MapName);
            cell.iCellType = 1;
            cell.tfDiMian = OnServer.Add<MeshRenderer>(cell.transform, "DiMian").transform;
            cell.tfDiMian.GetComponent<MeshRenderer>().material = new Material();
            cell.arrTextureWuDing = new Texture[] { new Texture(), new Texture(), new Texture() };
            cell.arrMaterialMingZi = new Material[] { new Material(), new Material(), new Material() };
            cell.goFlag = OnServer.Child(cell.transform, "Flag");
            cell.goFlag.SetActive(false);
            cell.textFlagName = OnServer.Add<TextMesh>(cell.goFlag.transform, "Name");
            cell.meshRFlag = OnServer.Add<SkinnedMeshRenderer>(cell.goFlag.transform, "Mesh");
            cell.arrMaterialFlag = new Material[] { new Material(), new Material() };
            cell.objShuangJian = OnServer.Child(cell.transform, "ShuangJian");
            cell.objShuangJian.SetActive(false);
            cell.tfWuDing = OnServer.Child(cell.transform, "WuDing").transform;
            cell.meshMingZi = OnServer.Add<MeshRenderer>(cell.transform, "MingZi");
            // Cells are keyed by ModelID, so a model repeated in the data would overwrite the
            // earlier cell in dicCell.
            dicCell[model.ModelID] = cell;
        }
        if (onCity3 != null)
            onCity3(dicCell[3].transform);
        goChengChi.SetActive(true);
        GameObject goScene = new GameObject("WorldMapScene");
        goScene.tag = "WorldMapScene";
        WorldMapScene scene = goScene.AddComponent<WorldMapScene>();
        // Twelve ground materials named DiMian_Mat_0 to DiMian_Mat_11, in the same naming as the
        // pieces, so the scene can swap a piece between an even material and the odd one after it.
        scene.materialDiMian = Enumerable.Range(0, 12).Select(i => new Material { name = "DiMian_Mat_" + i }).ToArray();
        // Waits until the recruit list has come in as well, then runs one frame so the scene has
        // drawn the cities before any test checks them.
        OnServer.Until(() => app.dicMyRecruit != null);
        EngineLoop.Step();
        return scene;
    }

    static bool Has(int iModelID, string strChild)
    {
        // Unity names instantiated prefabs with a "(Clone)" suffix, so this tells whether the
        // scene placed that marker prefab under the city.
        return dicCell[iModelID].transform.Find(strChild + "(Clone)") != null;
    }

    /// <summary>
    /// One city for each state. City 1 is taken and garrisoned, and city 2 is open at strength 700.
    /// City 4 is closed with 601 seconds left, and city 5 is closed with its end time already 5
    /// seconds past. City 3 is left out, so it counts as not yet the player's.
    /// </summary>
    static City[] Cities()
    {
        int iNow = GameUtils.GetNowServerTime();
        return new[] {
            new City { ModelID = 1, IsAcross = 1, Garrison = "12" },
            new City { ModelID = 2, IStrength = 700 },
            new City { ModelID = 4, IsOpen = false, TimeEnd = iNow + 601 },
            new City { ModelID = 5, IsOpen = false, TimeEnd = iNow - 5 },
        };
    }

    [Fact]
    public void TheMapListReplyShowsEachCityInItsState()
    {
        WorldMap(Cities());

        Assert.Equal(1, OnServer.Sent(13000));
        Assert.Equal(4, OnServer.App.dicMainMapList.Count);
        Assert.Same(OnServer.App.dicMainMapList[4], OnServer.App.dicMainMapLinkList[104]);
        // IStrength 700 becomes difficulty 2.
        Assert.Equal(2, OnServer.App.dicMainMapList[2].IDifficulty);
        Assert.True(dicCell[1].goFlag.activeSelf);
        // The flag shows because city 1 is across and has a garrison; city 2 has neither.
        Assert.Equal("驻", dicCell[1].textFlagName.text);
        Assert.False(dicCell[2].goFlag.activeSelf);
        // Not yet the player's: 3 follows the taken city 1 and can be explored; 4 counts down; 5 is locked.
        Assert.True(dicCell[3].blnCanOpen);
        Assert.True(Has(3, "MainMapSuoGuan"));
        Assert.True(Has(4, "MainMapShaLou"));
        Assert.True(Has(5, "MainMapSuo"));
        Assert.False(Has(2, "MainMapSuo") || Has(2, "MainMapShaLou") || Has(2, "MainMapSuoGuan"));
        Assert.Empty(EngineLoop.Errors);
    }

    // The pre-battle layer as its prefab holds it.
    static void RegisterBeginLayer()
    {
        GameObject go = new GameObject("MatchBeginLayer");
        MatchBeginLayer layer = go.AddComponent<MatchBeginLayer>();
        layer.goBelow = OnServer.Child(go.transform, "Below");
        GameObject goTop = OnServer.Child(go.transform, "Top");
        layer.textName = OnServer.Add<Text>(goTop.transform, "TextName");
        OnServer.Add<Text>(OnServer.Child(goTop.transform, "ImgBgTop").transform, "Text");
        GameObject goDifficulty = OnServer.Child(go.transform, "Difficulty");
        layer.imgDifficulty = OnServer.Add<Image>(goDifficulty.transform, "Img");
        OnServer.Add<Text>(goDifficulty.transform, "Text");
        layer.tfBtnBegin = OnServer.Child(go.transform, "BtnBegin").transform;
        layer.tfBtnRefrash = OnServer.Child(go.transform, "BtnRefrash").transform;
        layer.tfBtnRefrashFree = OnServer.Child(go.transform, "BtnRefrashFree").transform;
        layer.tfAwardList = OnServer.Child(go.transform, "AwardList").transform;
        OnServer.Child(layer.tfAwardList, "Reward3");
        OnServer.Child(go.transform, "Canvas").SetActive(false);
        layer.textVSNumber = OnServer.Add<Text>(go.transform, "VS");
        layer.scrollNPC = OnServer.Add<ScrollRect>(go.transform, "Scroll");
        layer.tfNPCList = OnServer.Child(go.transform, "NPCList").transform;
        EngineLoop.RegisterResource("Prefabs/MatchBeginLayer", go);
    }

    [Fact]
    public void AClickOnAnOpenCityOpensThePreBattleLayer()
    {
        WorldMap(Cities());
        RegisterBeginLayer();

        dicCell[2].OnPointerClick(null);

        MatchBeginLayer layer = UnityEngine.Object.FindObjectOfType<MatchBeginLayer>();
        // The pre-battle layer is built from the registered prefab, with the city's name filled in
        // and its Canvas switched on. Difficulty 2 shows as arrDifficultyName[1].
        Assert.Equal("广宗", layer.textName.text);
        Assert.True(layer.transform.Find("Canvas").gameObject.activeSelf);
        Assert.Equal(Contans.arrDifficultyName[1], layer.imgDifficulty.transform.parent.Find("Text").GetComponent<Text>().text);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ExploringACitySendsOpenMapAndShowsItsCountdownOnTheReply()
    {
        WorldMap(Cities());
        int iEnd = GameUtils.GetNowServerTime() + 900;
        // The reply to 13002 is a zero byte and the price 800, then city 3's record, closed with
        // 900 seconds to go. The dialog shows that price before the request is confirmed.
        OnServer.Server.Queue(13002, w => new City { ModelID = 3, IsOpen = false, TimeEnd = iEnd }.Write(w.Byte(0).Int(800)));

        dicCell[3].OnPointerClick(null);
        GameObject goDialog = OnServer.UICanvas.Find(EUIType.SingleButtonDialog.ToString()).gameObject;
        Assert.Equal("800", goDialog.transform.Find("TextCostPay").GetComponent<Text>().text);
        goDialog.transform.Find("BtnOK").GetComponent<Button>().onClick.Invoke();
        // The reply adds city 3 to dicMainMapList, which is the signal the answer has been
        // handled. The extra step lets the scene swap the explore marker for the hourglass.
        OnServer.Until(() => OnServer.App.dicMainMapList.ContainsKey(3));
        EngineLoop.Step();

        Assert.Equal(1, OnServer.Sent(13002));
        // 4200 is the coin count after the 800 has been taken.
        Assert.Equal(4200, OnServer.App.GetCoinNum());
        Assert.False(dicCell[3].blnCanOpen);
        Assert.True(Has(3, "MainMapShaLou"));
        Assert.False(Has(3, "MainMapSuoGuan"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void SpeedUpCostsFivePercentOfTheSecondsLeftRoundedUp()
    {
        WorldMap(Cities());
        // The dialog's prefab, and its Lua side (content outside the repo) as far as the dialog calls it.
        EngineLoop.RegisterResource("Prefabs/UseToolsDialog", new GameObject("UseToolsDialog", typeof(UseToolsDialog)));
        Directory.CreateDirectory(Path.Combine(AppConst.LuaDir, "Common"));
        File.WriteAllText(Path.Combine(AppConst.LuaDir, "Common/UseToolsDialog.lua"), "UseToolsDialog = {}\nfunction UseToolsDialog.Show() end\nfunction UseToolsDialog.OnDestroy() end\n");
        // The speed-up reply carries 31 and city 4 now open. The check on the YuanBao count uses
        // this 31, not the figure the dialog showed.
        OnServer.Server.Queue(13004, w => new City { ModelID = 4 }.Write(w.Byte(0).Int(31)));
        int iYuanBao = OnServer.App.GetYuanBaoNum();

        dicCell[4].OnPointerClick(null);
        UnityEngine.Object.FindObjectOfType<UseToolsDialog>().DoUseYuanBaoOK();
        GameObject goDialog = OnServer.UICanvas.Find(EUIType.SingleButtonDialog.ToString()).gameObject;
        // 601 or 600 seconds left, as the clock turns: ceil(30.05) or ceil(30).
        Assert.Contains(goDialog.transform.Find("TextCostYuanBao").GetComponent<Text>().text, new[] { "31", "30" });
        goDialog.transform.Find("BtnOK").GetComponent<Button>().onClick.Invoke();
        OnServer.Until(() => OnServer.App.dicMainMapList[4].IsOpen);
        EngineLoop.Step();

        Assert.Equal(iYuanBao - 31, OnServer.App.GetYuanBaoNum());
        Assert.False(Has(4, "MainMapShaLou"));
        // Once the city is open the hourglass is gone and the tool dialog has been destroyed.
        Assert.Null(UnityEngine.Object.FindObjectOfType<UseToolsDialog>());
    }

    // The stage marker on a city and the city's "Quad" that holds the turn markers, as the scene holds them.
    static GuanKa Stage(Transform tfCity)
    {
        // The GuanKa needs its own renderer, a hidden Timer, a Boss renderer and six materials.
        // The sibling Quad is empty and gets the turn markers from the scene.
        GuanKa guanKa = OnServer.Add<GuanKa>(tfCity, "GuanKa");
        guanKa.gameObject.AddComponent<MeshRenderer>();
        OnServer.Add<TextMesh>(guanKa.transform, "Timer").gameObject.SetActive(false);
        OnServer.Add<MeshRenderer>(guanKa.transform, "Boss");
        guanKa.arrMaterial = new Material[] { new Material(), new Material(), new Material(), new Material(), new Material(), new Material() };
        OnServer.Child(tfCity, "Quad");
        return guanKa;
    }

    [Fact]
    public void ABossStageShowsItsFlameAndCountdown()
    {
        int iAttack = GameUtils.GetNowServerTime() + 600;
        GuanKa guanKa = null;
        // City 3 carries Boss 2 with the attack 600 seconds ahead. The stage is built through
        // onCity3, so it is in place before the cells wake.
        WorldMap(new[] { new City { ModelID = 1, IsAcross = 1 }, new City { ModelID = 3, Boss = 2, BossAttTime = iAttack } }, tfCity => guanKa = Stage(tfCity));

        Transform tfTimer = guanKa.transform.Find("Timer");
        Assert.True(tfTimer.gameObject.activeSelf);
        Assert.NotNull(guanKa.transform.Find("MainMap_Flame"));
        // The countdown starts from the seconds left when the map was shown, then ticks on the frames; the
        // login sets the server's clock, which may stand a second behind the one the attack time was read from.
        int iLeft = Enumerable.Range(590, 12).First(i => GameUtils.GetTimeStr(i) == tfTimer.GetComponent<TextMesh>().text);
        EngineLoop.Step(1.01f);
        Assert.Equal(GameUtils.GetTimeStr(iLeft - 1), tfTimer.GetComponent<TextMesh>().text);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AStageShowsItsTurnMarkersOncePerMapList()
    {
        // Turn 1 of 3: three turns left, a marker each.
        City[] arrCity = { new City { ModelID = 1, IsAcross = 1 }, new City { ModelID = 3 } };
        WorldMapScene scene = WorldMap(arrCity, tfCity => Stage(tfCity));
        Transform tfQuad = dicCell[3].transform.Find("Quad");
        // Three markers, for the three turns left.
        Assert.Equal(3, tfQuad.childCount);

        Dictionary<int, Recruit> dicRecruit = OnServer.App.dicMyRecruit;
        QueueMapList(arrCity);
        scene.GetMapMain();
        // The recruit dictionary is replaced on each answer, so a new reference means the second
        // round has been handled. The count staying at 3 shows the old markers were not kept next
        // to new ones.
        OnServer.Until(() => OnServer.App.dicMyRecruit != dicRecruit);
        EngineLoop.Step();
        Assert.Equal(3, tfQuad.childCount);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheUnionAirMapOpensAgainAfterChangeWorldMapAirShowLeavesIt()
    {
        WorldMap(Cities());
        // YingChuan/UI_DiTu_1 is city 1's ground piece, the one whose material the air view swaps.
        MeshRenderer groundCity1 = GameObject.Find("ShiJieDiTu").transform.Find("YingChuan/UI_DiTu_1").GetComponent<MeshRenderer>();

        // The pass of 司隶 (city 5) opens its air map: 司隶's cities in the air view, the others greyed.
        dicCell[5].OnPointerClick(null);
        OnServer.Until(() => OnServer.App.iShowAirMapNow == 2);
        EngineLoop.Step();
        Assert.Equal("DiMian_Mat_3", groundCity1.material.name);
        // In the air view city 4 loses its hourglass.
        Assert.False(Has(4, "MainMapShaLou"));

        // Leaving the air view brings back the even material and city 4's hourglass.
        OnServer.App.ChangeWorldMapAirShow(0);
        EngineLoop.Step();
        Assert.Equal(0, OnServer.App.iShowAirMapNow);
        Assert.Equal("DiMian_Mat_2", groundCity1.material.name);
        Assert.True(Has(4, "MainMapShaLou"));

        dicCell[5].OnPointerClick(null);
        OnServer.Until(() => OnServer.App.iShowAirMapNow == 2);
        // The second click sends UNION_MAPS again, so the count is 2. This shows the map is not
        // left shut after ChangeWorldMapAirShow(0).
        Assert.Equal(2, OnServer.Sent(Codes.UNION_MAPS));
        Assert.Empty(EngineLoop.Errors);
    }
}
