/*
 * Tests the union hall and the union war layer against the simulated server, using OnServer's
 * helpers imported statically. WarLayer first queues the reply to 23024 (the player's union info)
 * and waits for it to land on the AppDelegate. It then does the same with the 23028 city list for
 * air 1, wires the layer's fields by hand and shows entry 2 of that list. WarOpen supplies the
 * club record that holds the war window. The tests vary the union, the JunLing count and the city
 * owner to reach each outcome of the layer's challenge check.
 */
using System.IO;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class UnionTests
{
    [Fact]
    public void HallOpensTheTabIUnionPanelNamesAndHandsItsDisplayToTheLuaPanel()
    {
        AppDelegate app = Start();
        Directory.CreateDirectory(Path.Combine(AppConst.LuaDir, "Union"));
        // The stub stores the GameObject passed to Init and counts OnDestroy calls, so State can
        // return both, before and after the hall is destroyed.
        File.WriteAllText(Path.Combine(AppConst.LuaDir, "Union/UnionMainPanel.lua"),
            "UnionMainPanel = { closed = 0 }\nfunction UnionMainPanel.Init(go) UnionMainPanel.go = go end\n" +
            "function UnionMainPanel.OnDestroy() UnionMainPanel.closed = UnionMainPanel.closed + 1 end\n" +
            "function UnionMainPanel.State() return UnionMainPanel.go, UnionMainPanel.closed end\n");
        // iUnionPanel 3 selects the Territory tab: after one frame the hall shows that tab's
        // function label, activates the Territory display, hides Home, and passes the Home display
        // object to the Lua panel's Init.
        app.iUnionPanel = 3;
        UnionMainScene hall = Add<UnionMainScene>(UICanvas, "UnionMainScene");
        hall.goHomeDisplay = Child(hall.transform, "Home");
        hall.goTerritoryDisplay = Child(hall.transform, "Territory");
        hall.goMemberDisplay = Child(hall.transform, "Member");
        hall.goScienceDisplay = Child(hall.transform, "Science");
        hall.goShopDisplay = Child(hall.transform, "Shop");
        // Every display except Home starts hidden, so the switch to Territory shows up in the
        // active flags.
        foreach (Transform tf in hall.transform) if (tf.name != "Home") tf.gameObject.SetActive(false);
        hall.txtFunction = Add<Text>(hall.transform, "TxtFunction");
        EngineLoop.Step();

        Assert.Equal("统战部", hall.txtFunction.text);
        Assert.True(hall.goTerritoryDisplay.activeSelf);
        Assert.False(hall.goHomeDisplay.activeSelf);
        Assert.Same(hall.goHomeDisplay, Util.CallMethod("UnionMainPanel", "State")[0]);

        // Destroying the hall resets iUnionPanel to 100 and calls the Lua OnDestroy once; Lua
        // numbers come back as doubles, hence 1.0.
        Object.Destroy(hall.gameObject);
        EngineLoop.Step();
        Assert.Equal(100, app.iUnionPanel);
        Assert.Equal(1.0, Util.CallMethod("UnionMainPanel", "State")[1]);
        Assert.Empty(EngineLoop.Errors);
    }

    // The union war layer as its prefab holds it, opened for a city of air 1 that the 23028 list brought,
    // with the player's union info from 23024 (union id 0: no union); an owner of -1 is the player.
    static UnionMatchBeginLayer WarLayer(ClubRecord club, int iUnionID, byte iJunLing, int iOwnerCID, int iOwnerUnionID)
    {
        AppDelegate app = Start(club);
        // A negative owner id is replaced with the player's own club id, which is how the case
        // where the player already holds the city is produced.
        if (iOwnerCID < 0) iOwnerCID = (int)app.iClubID;
        NetworkManager net = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        // Each reply starts with status byte 0; iUnionID and iJunLing are written into their
        // places in the 23024 reply.
        Server.Queue(23024, w => w.Byte(0).UInt(club.Id).String("").Int(iUnionID).Int(0).Byte(0).Byte(0).Short(0).Int(0).Short(0)
            .Int(0).Int(0).Int(0).Int(0).Byte(iJunLing).String("").String(""));
        net.GetUnionMyInfo();
        Until(() => app.unionClassMy != null);
        // The list holds a single entry, later read from dicUnionMapShowList under key 2, with
        // fight cell 12. An owner id above zero gets an owner name and an owner union above zero
        // gets a union name; otherwise both are empty strings.
        Server.Queue(23028, w => w.Byte(0).Short(1).Int(2).Int(1).Int(800).Int(12).Byte(1).Int(iOwnerCID).String(iOwnerCID > 0 ? "曹操" : "")
            .Int(iOwnerUnionID).String(iOwnerUnionID > 0 ? "魏" : "").Int(0).Byte(3).Byte(3));
        net.GetUnionMapListByAirID(1);
        Until(() => app.dicUnionMapShowList != null);

        UnionMatchBeginLayer layer = Add<UnionMatchBeginLayer>(UICanvas, "UnionMatchBeginLayer");
        Transform t = layer.transform;
        layer.textVSNumber = Add<Text>(t, "TextVS");
        layer.textMapName = Add<Text>(t, "TextMapName");
        layer.textMapType = Add<Text>(t, "TextMapType");
        layer.textInfo = Add<Text>(t, "TextInfo");
        layer.tfImgAbility = Child(t, "ImgAbility").GetComponent<RectTransform>();
        layer.tfTextAbility = Add<Text>(t, "TextAbility").GetComponent<RectTransform>();
        layer.scrollNPC = Add<ScrollRect>(t, "Scroll");
        layer.tfNPCList = Child(layer.scrollNPC.transform, "NPCList").transform;
        layer.tfBg = t;
        layer.tfAwardList = Child(t, "AwardList").transform;
        Child(layer.tfAwardList, "ImgAward2");
        layer.imgDifficulty = Add<Image>(Child(t, "Difficulty").transform, "Img");
        Add<Text>(layer.imgDifficulty.transform.parent, "Text");
        layer.textJunLing = Add<Text>(t, "TextJunLing");
        layer.goChallenge = Child(t, "BtnChallenge");
        // goChallenge starts inactive, so its active state afterwards is set by ShowLayer alone.
        layer.goChallenge.SetActive(false);
        layer.textNoChallenge = Add<Text>(t, "TextNoChallenge");
        layer.textAwardJifen = Add<Text>(t, "TextJifen");
        layer.textAwardZiJin = Add<Text>(t, "TextZiJin");
        // ShowLayer takes the entry under key 2 and fills the texts and the challenge button from
        // it and from the union info.
        layer.ShowLayer(app.dicUnionMapShowList[2]);
        return layer;
    }

    static ClubRecord WarOpen(bool blnHours = true)
    {
        // Days 0 to 7 and hours 0 to 24 cover the whole week; with blnHours false the hour window
        // runs from 0 to 0, which the first theory row expects to show the truce reason.
        return new ClubRecord { WeekBegin = 0, WeekEnd = 7, HourBegin = 0, HourEnd = (byte)(blnHours ? 24 : 0) };
    }

    [Fact]
    public void WarLayerOpenForAnotherUnionsCityInsideTheWarWindowStartsTheMatch()
    {
        UnionMatchBeginLayer layer = WarLayer(WarOpen(), 77, 2, 555, 88);
        Assert.Equal("广宗", layer.textMapName.text);
        Assert.Equal("村寨", layer.textMapType.text);
        // The defender line puts the owner union in angle brackets before the owner name, with a
        // trailing space; JunLing is shown as the current count over 15.
        Assert.Equal("守军 <魏> 曹操 ", layer.textInfo.text);
        Assert.Equal("2/15", layer.textJunLing.text);
        Assert.True(layer.goChallenge.activeSelf);
        Assert.Equal(string.Empty, layer.textNoChallenge.text);

        // LoadingPrefab registers the overlay that InMatchMain opens. Starting the match sets
        // match type 3, fight cell 12, and the same map entry object as unionMapClassFight.
        LoadingPrefab();
        layer.InMatchMain();
        AppDelegate app = App;
        Assert.Equal(3, app.iMatchType);
        Assert.Equal(12, app.iFightMapCellID);
        Assert.Same(app.dicUnionMapShowList[2], app.unionMapClassFight);
        Assert.NotNull(GameObject.Find("SceneLoading"));
    }

    [Theory]
    [InlineData(false, 77, 555, 88, "休战期不能进行盟战")]
    [InlineData(true, 77, -1, 88, "您已驻守该城池")]
    [InlineData(true, 77, 555, 77, "您的联盟已驻守该城池")]
    [InlineData(true, 0, 555, 88, "加入联盟才能参与盟战")]
    public void WarLayerClosedShowsItsReason(bool blnHours, int iUnionID, int iOwnerCID, int iOwnerUnionID, string strReason)
    {
        UnionMatchBeginLayer layer = WarLayer(WarOpen(blnHours), iUnionID, 2, iOwnerCID, iOwnerUnionID);
        Assert.Equal(strReason, layer.textNoChallenge.text);
        Assert.False(layer.goChallenge.activeSelf);
    }

    [Fact]
    public void WarLayerWithoutJunLingRefusesTheChallenge()
    {
        // With 0 JunLing the challenge is still offered, but InMatchMain refuses it with a dialog
        // and leaves the match type and fight map unset.
        UnionMatchBeginLayer layer = WarLayer(WarOpen(), 77, 0, 555, 88);
        Assert.Equal("0/15", layer.textJunLing.text);
        layer.InMatchMain();
        Assert.Contains("您的军令不足，不能进行挑战。", Dialogs());
        Assert.NotEqual(3, App.iMatchType);
        Assert.Null(App.unionMapClassFight);
    }
}
