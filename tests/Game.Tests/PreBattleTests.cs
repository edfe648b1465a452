/*
 * Drives the pre-battle layer (MatchBeginLayer) against server replies served through OnServer,
 * whose members are imported statically. MapRecord writes one city entry into a GameServer.Writer
 * in the field order the map replies use. Its Load queues a map-list reply and makes a NewMainCity
 * request it, and CardPrefab registers an enemy card object tree under a resource path.
 * BeginLayerPrefab registers the layer's tree. The tests open the layer on the loaded city, queue
 * refresh replies, call Refrash, and check the cards, the VS text, the reward row, the YuanBao
 * balance and the scene the battle start loads.
 */
using System.Linq;
using Reader = GameServer.Reader;
using Writer = GameServer.Writer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static OnServer;

// One city with its enemy line-up as the map replies carry it (MapClass.SetValue; NPCs as
// UnitClass.SetValueByData reads them for the map list). The 13008 refresh leaves out the
// expedition, the garrison and the pay timer.
public class MapRecord
{
    /// <summary>
    /// Defaults describe a city at key 2 (the tests index dicMainMapList[2]) with strength 700. A
    /// refresh that raises IStrength to 1100 is what brings difficulty 3 in the first test.
    /// </summary>
    public int ModelID = 2, CellID = 2, Boss, BossAttTime, IStrength = 700;
    public uint ID = 102;
    public byte IsAcross = 1, RefrashFree, TurnNow = 1, TurnMax = 3;
    public string Garrison = "";
    public int[] Npcs = new int[0];

    public Writer Write(Writer w, bool blnRefresh = false)
    {
        // The NPC count is written twice: once in the header and again before the NPC list.
        w.Int(Boss).Int(BossAttTime).Byte(0).Byte(IsAcross).Int(CellID).Byte(3).Byte((byte)Npcs.Length).Byte(TurnNow).Byte(TurnMax)
         .String("{}").UInt(250).Int(IStrength);
        // A refresh record (blnRefresh) leaves out the int written here, and on 346 the garrison
        // string and its int. The refreshed map in the first test therefore keeps its garrison
        // "12" from the map list.
        if (!blnRefresh) w.Int(0);
        w.Byte(1).Int(0).Int(0).UInt(ID).UShort((ushort)ModelID).Byte(RefrashFree);
        if (!blnRefresh) w.String(Garrison).Int(0);
        w.Byte((byte)Npcs.Length);
        for (int i = 0; i < Npcs.Length; i++)
            w.UInt((uint)(900 + i)).Int(Npcs[i]).UShort(1).Byte(0).UShort(0).UShort(0).UShort(0).UShort(0).UShort(0).Int(0).Int(0).Int(0)
             .Short(50).Int(10).Int(20).Int(100).Short(0).Int(10).Int(10).Byte(5).UInt(150).Int(100 * (i + 1));
        return w;
    }

    // The map list as the main city asks for it (NewMainCity.GetMapMain) into AppDelegate.
    public static void Load(params MapRecord[] arrMap)
    {
        // The reply is queued before the request is made, so it is waiting when GetMapMain asks.
        // The city object is kept inactive until goMarketMark is set, and a frame runs before the
        // request.
        Server.Queue(13000, w => { w.Byte(0).Short((short)arrMap.Length); foreach (MapRecord m in arrMap) m.Write(w); });
        GameObject goCity = new GameObject("MainCityScene");
        goCity.SetActive(false);
        NewMainCity city = goCity.AddComponent<NewMainCity>();
        city.goMarketMark = Child(goCity.transform, "MarketMark");
        goCity.SetActive(true);
        EngineLoop.Step();
        city.GetMapMain();
        Until(() => App.dicMainMapList != null);
    }

    // The enemy card prefab (HeroCard on the root or, with blnInChild, on a child) at this resource path.
    public static void CardPrefab(string strPath, bool blnInChild)
    {
        GameObject goRoot = new GameObject("Card");
        // With blnInChild the HeroCard and its parts sit on a child named "UnitCard"; otherwise
        // they sit on the root that is registered.
        Transform t = blnInChild ? Child(goRoot.transform, "UnitCard").transform : goRoot.transform;
        HeroCard card = t.gameObject.AddComponent<HeroCard>();
        card.textHitPoint = Add<Text>(t, "TextNum");
        card.textName = Add<Text>(t, "TextName");
        card.imgTop = Add<Image>(t, "ImgTop");
        card.imgLogo = Add<Image>(t, "ImgLogo");
        card.unitType = Add<UnitType>(t, "UnitType");
        card.unitType.textType = Add<Text>(card.unitType.transform, "Text");
        card.tfStarParent = Child(t, "Stars").transform;
        for (int i = 1; i <= 5; i++) Child(card.tfStarParent, "ImgStar" + i).SetActive(false);
        EngineLoop.RegisterResource(strPath, goRoot);
    }
}

public class PreBattleTests
{
    // The pre-battle layer's prefab (EUIType.MatchBeginLayer) with its enemy card prefab.
    static void BeginLayerPrefab()
    {
        // The layer's enemy cards load from "Prefabs/Match/AwardCard" with the card on a child.
        // "Expedetail" starts hidden, and the first test expects it shown after ShowLayer for a
        // garrisoned city.
        MapRecord.CardPrefab("Prefabs/Match/AwardCard", true);
        GameObject go = new GameObject("MatchBeginLayer");
        Transform t = go.transform;
        MatchBeginLayer layer = go.AddComponent<MatchBeginLayer>();
        layer.goBelow = Child(t, "Below");
        GameObject goTop = Child(t, "Top");
        layer.textName = Add<Text>(goTop.transform, "TextName");
        Add<Text>(Child(goTop.transform, "ImgBgTop").transform, "Text");
        GameObject goDifficulty = Child(t, "Difficulty");
        layer.imgDifficulty = Add<Image>(goDifficulty.transform, "Img");
        Add<Text>(goDifficulty.transform, "Text");
        GameObject goButtons = Child(t, "Buttons");
        layer.tfBtnBegin = Child(goButtons.transform, "BtnBegin").transform;
        Child(goButtons.transform, "Expedetail").SetActive(false);
        layer.tfBtnRefrash = Child(goButtons.transform, "BtnRefrash").transform;
        layer.tfBtnRefrashFree = Child(goButtons.transform, "BtnRefrashFree").transform;
        layer.tfAwardList = Child(t, "AwardList").transform;
        Child(layer.tfAwardList, "Reward3");
        Child(t, "Canvas").SetActive(false);
        layer.textVSNumber = Add<Text>(t, "TextVS");
        layer.scrollNPC = Add<ScrollRect>(t, "ScrollNPC");
        layer.tfNPCList = Child(layer.scrollNPC.transform, "NPCList").transform;
        EngineLoop.RegisterResource("Prefabs/MatchBeginLayer", go);
    }

    static string[] Cards(MatchBeginLayer layer)
    {
        // Names are read in child order, so the asserts also check the order in which the
        // line-up's NPCs were drawn.
        return layer.tfNPCList.GetComponentsInChildren<HeroCard>().Select(c => c.textName.text).ToArray();
    }

    /// <summary>
    /// The paid refresh reply is a status byte, the cost 50, then a refresh record, and the balance
    /// drop to 950 is waited on first. The request body starts with the map's ID 102. The new cards
    /// follow the reply's NPC order, and the VS text's second count follows the NPC count, 1 then
    /// 2. After ClearMyMainMapList, a refresh sends the map-list request a second time (Sent(13000)
    /// == 2). The line-up shown afterwards is the refresh's single NPC, not the two NPCs from the
    /// list reply.
    /// </summary>
    [Fact]
    public void PaidRefreshOfATakenCityRedrawsTheEnemyAndRewardsAndStartTakesTheNewLineUpIntoBattle()
    {
        Start();
        MapRecord.Load(new MapRecord { Npcs = new[] { 201 }, Garrison = "12" });
        BeginLayerPrefab();

        // As a map cell opens it (MapCell.ShowMatchBeginLayer).
        MatchBeginLayer layer = UIManager.GetInstance().GetChild(EUIType.MatchBeginLayer).GetComponent<MatchBeginLayer>();
        layer.ShowLayer(App.dicMainMapList[2], null, null);
        Assert.Equal("广宗", layer.textName.text);
        Assert.Equal("3人 VS 1人", layer.textVSNumber.text);
        Assert.Equal(new[] { "黄巾兵" }, Cards(layer));
        Assert.False(layer.tfAwardList.Find("Reward3").gameObject.activeSelf);
        Assert.True(layer.tfBtnRefrash.gameObject.activeSelf);
        Assert.False(layer.tfBtnRefrashFree.gameObject.activeSelf);
        Assert.True(layer.tfBtnBegin.parent.Find("Expedetail").gameObject.activeSelf);

        // The paid refresh costs what the reply says and brings a stronger line-up (difficulty 3 at 1100 against 1000).
        Server.Queue(13008, w => new MapRecord { Npcs = new[] { 202, 201 }, IStrength = 1100 }.Write(w.Byte(0).Short(50), true));
        layer.Refrash();
        Until(() => App.GetYuanBaoNum() == 950);
        EngineLoop.Step();
        Assert.Equal(102u, new Reader(Server.Body(13008)).UInt());
        Assert.Equal(new[] { "黄巾弓手", "黄巾兵" }, Cards(layer));
        Assert.Equal("3人 VS 2人", layer.textVSNumber.text);
        Assert.True(layer.tfAwardList.Find("Reward3").gameObject.activeSelf);
        MapClass map = App.dicMainMapList[2];
        Assert.Equal(3, map.IDifficulty);
        Assert.Equal("12", map.StrGarrisonID);

        // With the map list cleared (AppDelegate.ClearMyMainMapList) a refresh asks for the list again and keeps its line-up.
        App.ClearMyMainMapList();
        Server.Queue(13000, w => new MapRecord { Npcs = new[] { 202, 201 } }.Write(w.Byte(0).Short(1)));
        Server.Queue(13008, w => new MapRecord { Npcs = new[] { 201 }, IStrength = 1100 }.Write(w.Byte(0).Short(50), true));
        layer.Refrash();
        Until(() => Sent(13000) == 2 && App.dicMainMapList != null);
        EngineLoop.Step();
        Assert.Equal(new[] { "黄巾兵" }, Cards(layer));
        map = App.dicMainMapList[2];
        Assert.Equal(1, map.NpcNum);

        LoadingPrefab();
        EngineLoop.RegisterScene("LoadingScene", () => new GameObject("LoadingScene").AddComponent<LoadingScene>());
        // Three frames take the layer through the loading scene into "MatchScene_2", with the same
        // MapClass object set as the fight's map and match type 0.
        layer.InMatchMain();
        EngineLoop.Run(3);
        Assert.Equal("MatchScene_2", SceneManager.GetActiveScene().name);
        Assert.Same(map, App.mapClassFight);
        Assert.Equal(0, App.iMatchType);
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// With 40 YuanBao, below the 50 a refresh costs, Refrash sends no refresh request, the balance
    /// stays 40, and only the shortage dialog appears.
    /// </summary>
    [Fact]
    public void PaidRefreshWithoutFiftyYuanBaoOffersRechargeAndSendsNothing()
    {
        Start(new ClubRecord { YuanBao = 40 });
        MapRecord.Load(new MapRecord { Npcs = new[] { 201 } });
        BeginLayerPrefab();
        MatchBeginLayer layer = UIManager.GetInstance().GetChild(EUIType.MatchBeginLayer).GetComponent<MatchBeginLayer>();
        layer.ShowLayer(App.dicMainMapList[2], null, null);

        layer.Refrash();
        Settle();
        Assert.Equal(0, Sent(13008));
        Assert.Equal(40, App.GetYuanBaoNum());
        Assert.Equal(new[] { "您的元宝不足。" }, Dialogs());
    }
}
