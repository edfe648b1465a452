/*
 * Drives the main city screens end to end against the test Server. Each test calls OnServer.Start
 * to log in, queues the reply that a screen's request will receive, builds the screen's object
 * tree by hand with the fields its component reads, then activates it and steps EngineLoop until
 * the UI reflects the reply. Panels are built inactive and switched on only after every field is
 * assigned, so their components start with a complete tree. Each reply is queued before the action
 * that sends its request. Most tests end by checking that EngineLoop recorded no errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class MainCityTests
{
    /// <summary>
    /// Adds a child named strName under tfParent carrying a Button, through OnServer.Add, which
    /// reuses a component the new object already has or adds one.
    /// </summary>
    static Button Btn(Transform tfParent, string strName)
    {
        return OnServer.Add<Button>(tfParent, strName);
    }

    // The city info panel as its prefab holds it.
    static MainCityScene CityPanel()
    {
        // The panel hangs under OnServer.UICanvas, which exists only once OnServer.Start has run,
        // so callers start the game first.
        GameObject go = OnServer.Child(OnServer.UICanvas, "MainCityPanel");
        // Deactivated before the component is added, so MainCityScene does not start while its
        // buttons and texts are still unassigned; the test switches it on.
        go.SetActive(false);
        MainCityScene panel = go.AddComponent<MainCityScene>();
        panel.button_cname = Btn(go.transform, "BtnName");
        panel.btnOfficer = Btn(go.transform, "BtnOfficer");
        panel.btnPrestige = Btn(go.transform, "BtnPrestige");
        panel.btnAchieve = Btn(go.transform, "BtnAchieve");
        // No field holds this button; it is created only so that the tree has an object at
        // Imgmap/ButtonGreenL_Pokedex.
        Btn(OnServer.Child(go.transform, "Imgmap").transform, "ButtonGreenL_Pokedex");
        panel.text_Pname = OnServer.Add<Text>(go.transform, "Pname");
        panel.text_Strength = OnServer.Add<Text>(go.transform, "Strength");
        panel.text_StrengthRank = OnServer.Add<Text>(go.transform, "StrengthRank");
        panel.objPrestige = OnServer.Child(go.transform, "Prestige");
        // The region entries end up under PrestigeContent, and the test reaches it by the path
        // Viewport/PrestigeContent.
        OnServer.Child(OnServer.Child(panel.objPrestige.transform, "Viewport").transform, "PrestigeContent");
        // The entry template sits outside the panel; its TxtName, TxtNum and ImgBar children are
        // the parts the test reads back from each entry.
        panel.PrestigeItem = new GameObject("PrestigeItem");
        OnServer.Add<Text>(panel.PrestigeItem.transform, "TxtName");
        OnServer.Add<Text>(panel.PrestigeItem.transform, "TxtNum");
        OnServer.Add<Image>(panel.PrestigeItem.transform, "ImgBar");
        panel.txtPay = OnServer.Add<Text>(go.transform, "Pay");
        panel.imgPayBar = OnServer.Add<Image>(go.transform, "PayBar");
        return panel;
    }

    [Fact]
    public void TheCityPanelShowsTheStrengthRankFromThe15002ReplyAndThePrestigeOfEachAirRegion()
    {
        // Only the city is given, so the club is the default ClubRecord (id 10001, name 蜀汉,
        // ability 1000); the city's Pay of 600 is the numerator of the pay text checked below.
        OnServer.Start(null, new GameServer.City { Pay = 600 });
        // Two records follow the leading byte. The second carries the default club's id, strength
        // and name, which are the values the panel shows, and the test expects rank 2.
        OnServer.Server.Queue(15002, w => w.Byte(2).Int(20001).Int(3000).Int(5).String("魏").Int(10001).Int(1000).Int(1).String("蜀汉"));
        MainCityScene panel = CityPanel();
        panel.gameObject.SetActive(true);
        // The reply arrives over the socket, so frames are stepped until the rank text is filled
        // rather than for a fixed count.
        OnServer.Until(() => panel.text_StrengthRank.text != "");

        Assert.Equal("排名 2", panel.text_StrengthRank.text);
        Assert.Equal("蜀汉", panel.text_Pname.text);
        Assert.Equal("1000", panel.text_Strength.text);
        Assert.Equal("600/1200", panel.txtPay.text);
        // The air regions of the login's 13007 reply, each with its prestige over the sum of its cities'.
        Transform tfContent = panel.objPrestige.transform.Find("Viewport/PrestigeContent");
        // Children enumerate in sibling order, so the expected array also fixes the order of the
        // regions; each string is an entry's name, a space and its prestige text.
        Assert.Equal(new[] { "冀州 0/3000", "司隶 0/2000" }, tfContent.Cast<Transform>().Select(tf => tf.Find("TxtName").GetComponent<Text>().text
            + " " + tf.Find("TxtNum").GetComponent<Text>().text));
        Assert.Empty(EngineLoop.Errors);
    }

    // The rank panel as its prefab holds it, with the rank card and reward item prefabs.
    static OfficerPanel Officers()
    {
        // The rank panel instantiates this card prefab from the resource path
        // Prefabs/MainCity/Officer. Its Img_TeXiao starts hidden, and only the held rank's copy
        // shows it.
        GameObject goCard = new GameObject("Officer");
        OfficerDetail detail = goCard.AddComponent<OfficerDetail>();
        detail.Img_Face = OnServer.Add<Image>(goCard.transform, "Face");
        detail.Text_Name = OnServer.Add<Text>(goCard.transform, "Name");
        OnServer.Child(goCard.transform, "Img_TeXiao").SetActive(false);
        EngineLoop.RegisterResource("Prefabs/MainCity/Officer", goCard);
        // These are the reward item prefabs for tool and up-item rewards. Each is a Button with
        // icon, background and number children, registered under its Office resource path.
        GameObject goItem = new GameObject("ItemToolPanel");
        goItem.AddComponent<Button>();
        GameObject goIcon = OnServer.Child(goItem.transform, "PanelIcon");
        OnServer.Add<Image>(goIcon.transform, "ImgIcon");
        OnServer.Add<Image>(goIcon.transform, "ImgBg");
        OnServer.Add<Text>(goItem.transform, "TextNum");
        EngineLoop.RegisterResource("Prefabs/MainCity/Office/ItemToolPanel", goItem);
        GameObject goUp = new GameObject("ItemUpPanel");
        goUp.AddComponent<Button>();
        OnServer.Add<Image>(goUp.transform, "ImgIcon");
        OnServer.Add<Image>(goUp.transform, "ImgBg");
        OnServer.Add<Text>(goUp.transform, "TextNum");
        EngineLoop.RegisterResource("Prefabs/MainCity/Office/ItemUpPanel", goUp);

        GameObject go = OnServer.Child(OnServer.UICanvas, "OfficerPanel");
        go.SetActive(false);
        OfficerPanel panel = go.AddComponent<OfficerPanel>();
        panel.Btn_Left = Btn(go.transform, "Left");
        panel.Btn_Right = Btn(go.transform, "Right");
        panel.Btn_DayLinQu = Btn(go.transform, "DayLinQu");
        panel.Btn_AllLingQu = Btn(go.transform, "AllLingQu");
        panel.Btn_Buy = Btn(go.transform, "Buy");
        panel.tfContent1 = OnServer.Child(go.transform, "Content1").transform;
        panel.Text_MondyDay = OnServer.Add<Text>(go.transform, "MondyDay");
        panel.Text_YiLinQu = OnServer.Add<Text>(go.transform, "YiLinQu");
        panel.Gob_Libao1 = OnServer.Child(go.transform, "Libao1");
        panel.Gob_Libao2 = OnServer.Child(go.transform, "Libao2");
        panel.Text_Name1 = OnServer.Add<Text>(go.transform, "Name1");
        panel.tfParent1 = OnServer.Child(go.transform, "Parent1").transform;
        panel.Btn_LQhui = OnServer.Child(go.transform, "LQhui");
        panel.Text_Name3 = OnServer.Add<Text>(go.transform, "Name3");
        panel.text_introduce = new Text[7];
        for (int i = 0; i < 7; i++) panel.text_introduce[i] = OnServer.Add<Text>(go.transform, "Intro" + i);
        panel.gob_Prestige = OnServer.Child(go.transform, "Prestige");
        panel.txtPrestige = OnServer.Add<Text>(go.transform, "TxtPrestige");
        panel.textState = OnServer.Add<Text>(go.transform, "TxtState");
        panel.imgPrestigeBar = OnServer.Add<Image>(go.transform, "PrestigeBar");
        return panel;
    }

    /// <summary>
    /// Returns the rank panel open after a fresh login whose city holds iPrestige. One frame is
    /// stepped after activation so the panel has built its cards before the test reads them.
    /// </summary>
    static OfficerPanel OfficersOpen(int iPrestige)
    {
        // The city's prestige gives its rank; its salary was last taken at time 0.
        OnServer.Start(null, new GameServer.City { Prestige = iPrestige });
        OfficerPanel panel = Officers();
        panel.gameObject.SetActive(true);
        EngineLoop.Step();
        return panel;
    }

    [Fact]
    public void TheHeldRankIsTheLastPrestigeThresholdReached()
    {
        // With 450 prestige the assertions below expect rank 3 to be the held rank, while rank 4's
        // threshold is checked to lie above 450.
        OfficerPanel panel = OfficersOpen(450);
        // Rank 4's threshold is read from the data model rather than written into the test. The
        // next line guards the assumption that 450 falls short of it.
        OfficerClass rank4 = DataModelController.GetInstance().GetOfficerModelDataByLevel(4);
        Assert.True(rank4.Needprestige > 450);

        // There is one card per rank, giving 30 children under Content1.
        Assert.Equal(30, panel.tfContent1.childCount);
        Assert.True(panel.tfContent1.Find("Officer_3/Img_TeXiao").gameObject.activeSelf);
        // The held rank's daily salary reads 30, the same amount the salary test sees added to the
        // yuanbao.
        Assert.Equal("30", panel.Text_MondyDay.text);
        // The salary was last taken at time 0, so the daily button is offered as soon as the panel
        // opens.
        Assert.True(panel.Btn_DayLinQu.gameObject.activeSelf);
        // A click on the next rank's card shows what it still needs.
        panel.tfContent1.Find("Officer_4").GetComponent<OfficerDetail>().OnPointerClick(null);
        Assert.True(panel.gob_Prestige.activeSelf);
        // The progress text is the city's prestige over the viewed rank's threshold, here 450, a
        // slash, and rank 4's Needprestige.
        Assert.Equal("450/" + rank4.Needprestige, panel.txtPrestige.text);
        // Viewing a rank other than the held one hides the daily salary button.
        Assert.False(panel.Btn_DayLinQu.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheDailySalaryAddsTheHeldRanksRewardAndAsksForTheCity()
    {
        OfficerPanel panel = OfficersOpen(450);
        int iYuanBao = OnServer.App.GetYuanBaoNum();
        // The reply carries a success status followed by the current server time.
        OnServer.Server.Queue(15032, w => w.Byte(0).Int(GameUtils.GetNowServerTime()));

        panel.Btn_DayLinQu.onClick.Invoke();
        // Waits on the yuanbao count itself, which changes only once the 15032 reply has been
        // handled.
        OnServer.Until(() => OnServer.App.GetYuanBaoNum() != iYuanBao);

        Assert.Equal(iYuanBao + 30, OnServer.App.GetYuanBaoNum());
        // After the claim, the button is hidden, the claimed text is shown, and the city's reward
        // time lies past the current server time.
        Assert.False(panel.Btn_DayLinQu.gameObject.activeSelf);
        Assert.True(panel.Text_YiLinQu.gameObject.activeSelf);
        Assert.True(OnServer.App.cityClassMy.IRewardTime > GameUtils.GetNowServerTime());
        // Settle runs 20 frames so that any request the claim triggers has gone out. Sent counts
        // only messages after the login, and the claim leads to exactly one 15001 city request.
        OnServer.Settle();
        Assert.Equal(1, OnServer.Sent(15001));
    }

    [Fact]
    public void ASalaryErrorShowsItsOwnMessage()
    {
        OfficerPanel panel = OfficersOpen(0);
        // Two failure replies, with statuses 4 and 5, are consumed one per click.
        OnServer.Server.Queue(15032, w => w.Byte(4));
        OnServer.Server.Queue(15032, w => w.Byte(5));

        panel.Btn_DayLinQu.onClick.Invoke();
        panel.Btn_DayLinQu.onClick.Invoke();
        OnServer.Until(() => OnServer.Dialogs().Count == 2);

        List<string> listMsg = OnServer.Dialogs();
        // Sorted ordinally so the check does not depend on the order in which the dialogs were
        // created.
        listMsg.Sort(StringComparer.Ordinal);
        Assert.Equal(new[] { "职位不存在", "领取时间不到" }, listMsg);
        Assert.Empty(EngineLoop.Errors);
    }

    // The city scene's district root, signposts and button groups, as the scene holds them.
    static MainCityRotation City()
    {
        // Uses the default login. The BaseCanvas it creates is sized 800 by 600, and the swipes
        // below are chosen around a quarter of that width, 200 pixels.
        OnServer.Start();
        GameObject.Find("BaseCanvas").GetComponent<RectTransform>().sizeDelta = new Vector2(800, 600);
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject goCity = new GameObject("MainCityScene");
        GameObject goZhuCheng = OnServer.Child(goCity.transform, "zhucheng");
        // There are three districts, each with a right and a left signpost.
        foreach (string strName in new[] { "chengFront", "chengLift", "chengRight" })
        {
            GameObject goCheng = OnServer.Child(goZhuCheng.transform, strName);
            OnServer.Child(goCheng.transform, "lubiaoRight");
            OnServer.Child(goCheng.transform, "lubiaoLift");
        }
        GameObject goUI = new GameObject("MainSceneUICanvas");
        goUI.SetActive(false);
        // Only the front district's button group starts active, matching the starting rotation of
        // 0.
        foreach (string strName in new[] { "ObjectFrontBtn", "ObjectLiftBtn", "ObjectRightBtn" })
            OnServer.Child(goUI.transform, strName).SetActive(strName == "ObjectFrontBtn");
        // The rotation component is added while the canvas is inactive, and it is wired to the
        // district root and the person before activation.
        MainCityRotation rotation = goUI.AddComponent<MainCityRotation>();
        rotation.tfParent = goZhuCheng.transform;
        rotation.ObjPerson = OnServer.Child(goCity.transform, "Person");
        // The person's Animator sits at Person/P1/Body.
        OnServer.Add<Animator>(OnServer.Child(rotation.ObjPerson.transform, "P1").transform, "Body");
        goUI.SetActive(true);
        // One frame lets the rotation component run its start-up.
        EngineLoop.Step();
        return rotation;
    }

    /// <summary>
    /// Sends one touch that begins at fromX and ends at toX at the same height, each phase in its
    /// own frame. It then clears the touches so that later frames see no input.
    /// </summary>
    static void Swipe(float fromX, float toX)
    {
        Input.SetTouches(new Touch { position = new Vector2(fromX, 300), phase = TouchPhase.Began });
        EngineLoop.Step();
        Input.SetTouches(new Touch { position = new Vector2(toX, 300), phase = TouchPhase.Ended });
        EngineLoop.Step();
        Input.SetTouches();
    }

    [Fact]
    public void ASwipePastAQuarterOfTheWidthTurnsToTheNextDistrict()
    {
        MainCityRotation rotation = City();
        Transform tfCheng = GameObject.Find("MainCityScene").transform.Find("zhucheng");

        // 190 pixels is under 200, so after 40 frames the city still faces front, at 0 degrees.
        Swipe(100, 290);
        EngineLoop.Run(40);
        Assert.True(rotation.transform.Find("ObjectFrontBtn").gameObject.activeSelf);
        Assert.Equal(0f, tfCheng.localEulerAngles.y, 1);

        // 250 pixels passes 200, so the front buttons are hidden at once. After 40 frames the root
        // has turned 120 degrees, a third of a circle for three districts, to the left district.
        Swipe(100, 350);
        Assert.False(rotation.transform.Find("ObjectFrontBtn").gameObject.activeSelf);
        EngineLoop.Run(40);
        Assert.Equal(120f, tfCheng.localEulerAngles.y, 1);
        Assert.True(rotation.transform.Find("ObjectLiftBtn").gameObject.activeSelf);
        // The signposts follow the district: the left district's right signpost is shown and the
        // front district's is hidden.
        Assert.True(tfCheng.Find("chengLift/lubiaoRight").gameObject.activeSelf);
        Assert.False(tfCheng.Find("chengFront/lubiaoRight").gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ACountdownTileRunsOutAfterItsLastSecond()
    {
        OnServer.Start();
        GameObject go = new GameObject("MainMap_Army_Countdown");
        MainCountDown tile = go.AddComponent<MainCountDown>();
        tile.image_Icon = OnServer.Add<Image>(go.transform, "Icon");
        tile.text_Time = OnServer.Add<Text>(go.transform, "Time");
        // Model 101 starts with 62 seconds. From the assertions, each ShowTimerOne call counts
        // down one second and shows what remains, so the first call shows 61 s as 1分1秒 and returns
        // false.
        tile.ShowUnit(101, 62);

        Assert.False(tile.ShowTimerOne());
        Assert.Equal("1分1秒", tile.text_Time.text);
        // With one second left, the next call shows 0秒 and still returns false. Only the call
        // after it returns true, once the time has run out.
        tile.intTime = 1;
        Assert.False(tile.ShowTimerOne());
        Assert.Equal("0秒", tile.text_Time.text);
        Assert.True(tile.ShowTimerOne());
        // The model id given to ShowUnit stays on the tile after the timer runs out.
        Assert.Equal(101, tile.iShowModelID);
    }

    [Fact]
    public void TheCityKeepsTheMapListItAsksForAndMarksFreeMarketRefreshes()
    {
        AppDelegate app = OnServer.Start();
        // This is the 13000 reply that GetMapMain receives, queued before the city starts. It
        // carries one map, which the test then finds under key 1 of the map list and key 101 of
        // the link list.
        OnServer.Server.Queue(13000, w => w.Byte(0).Short(1).Int(0).Int(0).Byte(0).Byte(1).Int(1).Byte(3).Byte(3).Byte(1).Byte(3).String("{}")
            .UInt(250).Int(400).Int(0).Byte(1).Int(0).Int(0).UInt(101).UShort(1).Byte(0).String("").Int(0).Byte(0));
        GameObject goCity = new GameObject("MainCityScene");
        // Kept inactive while goMarketMark is assigned, so the city starts with its mark object in
        // place.
        goCity.SetActive(false);
        NewMainCity city = goCity.AddComponent<NewMainCity>();
        city.goMarketMark = OnServer.Child(goCity.transform, "MarketMark");
        goCity.SetActive(true);
        EngineLoop.Step();
        // With the default club, the market mark is shown once the city has started.
        Assert.True(city.goMarketMark.activeSelf);

        city.GetMapMain();
        OnServer.Until(() => app.dicMainMapList != null);
        Assert.Equal("涿郡", app.dicMainMapList[1].ModelClass.Name);
        // Both dictionaries hold the same object for the map.
        Assert.Same(app.dicMainMapList[1], app.dicMainMapLinkList[101]);

        // With MarkFrequency at 1, UpdateMark hides the mark.
        app.clubClassMy.MarkFrequency = 1;
        city.UpdateMark();
        Assert.False(city.goMarketMark.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }
}
