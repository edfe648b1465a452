using System;
using System.Linq;
using DragonBones;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class EventsTests
{
    // Server time set so that the device's clock reads hh:mm:00 today.
    static void ClockAt(int iHour, int iMinute)
    {
        // Unix seconds of today's hh:mm in local time, through DateTimeOffset's local offset; the
        // difference from GetNowTime() becomes the server offset, so at 15:00 local ClockAt(20,
        // 10) stores 18600 (5 h 10 min).
        int iTarget = (int)new DateTimeOffset(DateTime.Today.AddHours(iHour).AddMinutes(iMinute)).ToUnixTimeSeconds();
        AppDelegate.iServerTimeSpan = iTarget - GameUtils.GetNowTime();
    }

    // The boss panel prefab (EUIType.Boss_Panel) and its ranking row prefab, as the engine holds them.
    static void BossPrefabs()
    {
        // The ranking row: every child is found by name, and the three medal images start
        // inactive, so only the panel can turn one on for the top three rows.
        GameObject goRow = new GameObject("Item");
        Add<Button>(goRow.transform, "Button_chest");
        Add<Text>(goRow.transform, "Text_Ranking");
        foreach (string strName in new[] { "Image_one", "Image_two", "Image_three" }) Child(goRow.transform, strName).SetActive(false);
        Add<Text>(goRow.transform, "Text_name");
        Add<Text>(Child(goRow.transform, "Image_hp").transform, "Text");
        // Registered under the path the panel loads rows from; it must exist before OpenBoss, or
        // no row appears and OpenBoss waits forever.
        EngineLoop.RegisterResource("Prefabs/Ranking/Item", goRow);

        GameObject go = new GameObject("Boss_Panel");
        Transform t = go.transform;
        go.AddComponent<ParentUIEvent>();
        Transform tfRight = Child(t, "Image_Right_BG").transform;
        Add<Text>(tfRight, "Text_NextTime");
        Add<Button>(tfRight, "ButtonGreenL_Start");
        Add<Button>(tfRight, "Button_Close");
        Transform tfSlider = Child(tfRight, "Image_Silder_BG").transform;
        Child(tfSlider, "Image_Time");
        Child(tfSlider, "Image_Slicer_Title");
        Add<Text>(Child(tfSlider, "Kill").transform, "Text_killersName");
        Transform tfRanking = Child(t, "Scroll View_ranking").transform;
        Child(Child(tfRanking, "Viewport").transform, "Content");
        Add<Text>(tfRanking, "Text_prompt");
        GameObject goTip = Child(t, "PanelTip");
        Add<Text>(Child(Child(goTip.transform, "Scroll View").transform, "Viewport").transform, "Content");
        UnityArmatureComponent armature = Add<UnityArmatureComponent>(t, "Boss");
        // An idle clip with a length is added to the armature so that the panel's play call finds
        // it; the test reads it back as lastAnimationState.
        armature.animation.animations["idle"] = new AnimationData { name = "idle", duration = 1f };

        // The panel's serialized fields are filled in by hand below, as a prefab would hold them;
        // the children above are only reached through name paths such as
        // "Image_Right_BG/ButtonGreenL_Start".
        BossPanel panel = go.AddComponent<BossPanel>();
        panel.panel_tip = goTip;
        panel.Btn_tip = Add<Button>(t, "Btn_tip");
        panel.Btn_tipClose = Add<Button>(t, "Btn_tipClose");
        panel.Btn_last = Add<Button>(t, "Btn_last");
        panel.Btn_Award = Add<Button>(t, "Btn_Award");
        panel.text_Time = Add<Text>(t, "Text_Time");
        panel.text_PlayerRanking = Add<Text>(t, "Text_PlayerRanking");
        panel.text_PlayerName = Add<Text>(t, "Text_PlayerName");
        panel.text_PlayerAbility = Add<Text>(t, "Text_PlayerAbility");
        panel.text_hp = Add<Text>(t, "Text_hp");
        panel.boss_SliderText = Add<Text>(tfSlider, "Text_Slider");
        panel.boss_Solider = Add<Slider>(tfSlider, "Slider");
        panel.unityArmature = armature;
        panel.Image_Award = Add<BossAwardTitle>(t, "Image_Award").transform;
        // Reward entries go under this Content; the chest test reads their TextAwardNum texts in
        // child order.
        Child(Child(Child(panel.Image_Award, "Scroll View").transform, "Viewport").transform, "Content").AddComponent<HorizontalLayoutGroup>();
        AwardEntryPrefab();
        EngineLoop.RegisterResource("Prefabs/Boss/Panel", go);
    }

    // The 20010 reply: window 20:00-20:30, boss 3 with 600000 of its 800000 score left, one row per name.
    static void QueueBoss(byte bGrade, int iOwnTime, params string[] arrName)
    {
        Server.Queue(20010, w =>
        {
            // The fixed part of the reply is the 2000 and 2030 window, the grade byte, the boss id
            // 3 (which later becomes App.bossModelID) and its 600000 score, followed by the row
            // count.
            w.Byte(0).Short(2000).Short(2030).Byte(bGrade).Byte(10).Int(20001).String("魏").Byte(3).Int(600000).Short((short)arrName.Length);
            for (int i = 0; i < arrName.Length; i++)
                w.Int(20000 + i).String(arrName[i]).Int(90000 - i * 100).Int(arrName[i] == "蜀汉" ? iOwnTime : 0);
        });
    }

    static BossPanel OpenBoss()
    {
        App.LoadDayPanel(12);
        BossPanel panel = UICanvas.GetComponentInChildren<BossPanel>();
        // Rows exist only once the 20010 reply has been handled, so the asserts that follow see
        // the filled list.
        Until(() => panel.transform.Find("Scroll View_ranking/Viewport/Content").childCount > 0);
        return panel;
    }

    static string[] Names(int iCount, int iOwn)
    {
        // Names(3, 2) gives 将0, 将1, 蜀汉: the player's row sits at index iOwn and every other name
        // is unique.
        return Enumerable.Range(0, iCount).Select(i => i == iOwn ? "蜀汉" : "将" + i).ToArray();
    }

    [Fact]
    public void BossPanelShowsTheRankingWithThePlayersOwnRowInAndOutOfTheTop50()
    {
        Start();
        ClockAt(20, 10);
        BossPrefabs();
        QueueBoss(1, 0, Names(3, 2));
        BossPanel panel = OpenBoss();
        Transform tfList = panel.transform.Find("Scroll View_ranking/Viewport/Content");

        Assert.Equal(3, tfList.childCount);
        // Rank 1 shows its medal image instead of the rank text.
        Assert.True(tfList.GetChild(0).Find("Image_one").gameObject.activeSelf);
        Assert.False(tfList.GetChild(0).Find("Text_Ranking").gameObject.activeSelf);
        Assert.Equal("<color=#38939FFF>蜀汉</color>", tfList.GetChild(2).Find("Text_name").GetComponent<Text>().text);
        Assert.Equal("3", panel.text_PlayerRanking.text);
        // The own row is index 2, so rank 3 and score 90000 - 200 = 89800.
        Assert.Equal("89800", panel.text_hp.text);
        Assert.Equal("蜀汉", panel.text_PlayerName.text);
        Assert.Equal("600000/800000", panel.boss_SliderText.text);
        // 600000 of 800000 gives 0.75.
        Assert.Equal(0.75f, panel.boss_Solider.value, 3);
        Assert.Equal(600000, App.changeScore);
        Assert.Equal("idle", panel.unityArmature.animation.lastAnimationState.name);
        // 20:10 inside the 20:00-20:30 window: the start button and the 20 minutes left.
        Assert.True(panel.transform.Find("Image_Right_BG/ButtonGreenL_Start").gameObject.activeSelf);
        // From 20:10 to the 20:30 end is 20 minutes; the pattern accepts 19:50 to 19:59, which
        // leaves room for the seconds that pass after ClockAt.
        Assert.Matches("^19分5[0-9]秒$", panel.text_Time.text);

        // The server pushes the boss's new score (20012): the bar and its text follow it.
        Server.Queue(20012, w => w.Byte(0).Int(400000));
        Send(20012);
        Until(() => panel.boss_SliderText.text == "400000/800000");
        float fltBefore = panel.boss_Solider.value;
        Settle();
        // The new target is 400000/800000 = 0.5; the bar only has to have moved down toward it,
        // since it is not required to arrive within one Settle.
        Assert.InRange(panel.boss_Solider.value, 0.5f, fltBefore - 0.001f);

        // Rank 3's chest shows that rank's reward from the kill table (changeScore is above 0): 9920 gold, 99 yuanbao.
        tfList.GetChild(2).Find("ranking_3").GetComponent<Button>().onClick.Invoke();
        Settle(2);
        Assert.Equal(new[] { "9920", "99" }, panel.Image_Award.Find("Scroll View/Viewport/Content").Cast<Transform>().Select(tf => tf.Find("TextAwardNum").GetComponent<Text>().text));

        // Closing asks the server (20011); the panel goes when the reply allows it.
        Server.Queue(20011, w => w.Byte(0));
        panel.transform.Find("Image_Right_BG/Button_Close").GetComponent<Button>().onClick.Invoke();
        // A destroyed Unity object compares equal to null, which is how the close is seen.
        Until(() => panel == null);

        // The player 51st: no rank on the own row, as on the list.
        QueueBoss(1, 0, Names(51, 50));
        panel = OpenBoss();
        tfList = panel.transform.Find("Scroll View_ranking/Viewport/Content");
        // Ranks below the medals are written as numbers, up to 50.
        Assert.Equal("50", tfList.GetChild(49).Find("Text_Ranking").GetComponent<Text>().text);
        // The 51st row, the player's own, has no rank, and the player's own rank text shows the
        // same dash.
        Assert.Equal("-", tfList.GetChild(50).Find("Text_Ranking").GetComponent<Text>().text);
        Assert.Equal("-", panel.text_PlayerRanking.text);
        Assert.Equal("85000", panel.text_hp.text);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void BossMatchRefusedBelowTheGradeAndUntilTheCooldownEnds()
    {
        Start();
        ClockAt(20, 10);
        BossPrefabs();
        // GetNowServerTime already includes the ClockAt offset, so the cooldown ends 600 seconds
        // after this moment of server time.
        QueueBoss(3, GameUtils.GetNowServerTime() + 600, Names(2, 1));
        BossPanel panel = OpenBoss();
        Button btnStart = panel.transform.Find("Image_Right_BG/ButtonGreenL_Start").GetComponent<Button>();
        Assert.False(btnStart.gameObject.activeSelf);
        // The start button is hidden while the cooldown runs, and the wait shows 9 minutes because
        // a few seconds have already passed of the 600.
        Assert.StartsWith("需等待9分", panel.transform.Find("Image_Right_BG/Text_NextTime").GetComponent<Text>().text);

        panel.OnBtn_StartClick();
        // The grade check comes first: with the player's default office, the refusal names the
        // rank, and the cooldown message is not shown.
        Assert.Equal(new[] { "官职未到司马之职，不可参加Boss战。" }, Dialogs());

        // Office 3 passes the grade-3 check, so the next refusal can only come from the cooldown.
        App.cityClassMy.IOffcierID = 3;
        panel.OnBtn_StartClick();
        Assert.Contains("冷却时间未到", Dialogs());
        Assert.NotEqual(4, App.iMatchType);

        // Once the cooldown has passed, the boss match loads.
        AppDelegate.iServerTimeSpan += 601;
        // The match load opens a loading scene, so its prefab must be registered before the click
        // that starts the match.
        LoadingPrefab();
        panel.OnBtn_StartClick();
        Assert.Equal(4, App.iMatchType);
        Assert.Equal(3, App.bossModelID);
        Assert.NotNull(GameObject.Find("SceneLoading"));
    }

    // The Meng Huo level prefab with its MenghuoDetail, the unit card prefab, and the event screen.
    static MenghuoScene MenghuoScreen()
    {
        // Every difficulty builds its NPC cards from this prefab.
        MapRecord.CardPrefab("Prefabs/UnitCard", false);

        GameObject goLevel = new GameObject("MengHuoBeginLayer");
        Transform t = goLevel.transform;
        MenghuoDetail detail = goLevel.AddComponent<MenghuoDetail>();
        detail.text_enemyStrength = Add<Text>(t, "TextStrength");
        detail.text_num = Add<Text>(t, "TextNum");
        detail.sp_difficulty = new[] { new Sprite(), new Sprite(), new Sprite() };
        detail.img_difficulte = Add<Image>(t, "ImgDifficulty");
        detail.tfNPCList = Child(t, "NPCList").transform;
        // The award list is nested two levels under PanelInfo, as in the level prefab.
        detail.tfAwardList = Child(Child(Child(t, "PanelInfo").transform, "MatchBeginAward").transform, "PanelAwardList").transform;
        Add<Image>(detail.tfAwardList, "ImgAward1");
        detail.text_name = Add<Text>(t, "TextName");
        detail.goAwardTitle = AwardTitle(t).gameObject;
        detail.SpAward = new[] { new Sprite(), new Sprite() };
        detail.imgAward = Add<Image>(t, "ImgAward");
        EngineLoop.RegisterResource("Prefabs/MengHuo/MengHuoBeginLayer", goLevel);

        // The scene stays inactive while its fields are set, and becomes active only afterwards,
        // so its start-up code, which in Unity runs on activation, finds them filled.
        GameObject goScene = Child(UICanvas, "MenghuoScene");
        goScene.SetActive(false);
        MenghuoScene scene = goScene.AddComponent<MenghuoScene>();
        scene.tfParent = Child(goScene.transform, "Details").transform;
        scene.text_ChanllegeNum = Add<Text>(goScene.transform, "TextNum");
        goScene.SetActive(true);
        return scene;
    }

    [Fact]
    public void MenghuoListShowsADetailPerDifficultyAndRefusesTheFourthFight()
    {
        Start();
        // Two challenges used today, against the limit of three shown as "2/3".
        App.clubClassMy.FubenNum = 2;
        Server.Queue(13009, w =>
        {
            w.Byte(0).Short(3);
            for (int d = 1; d <= 3; d++)
            {
                // Difficulty d sends a strength of 1000·d and a short count of d NPC records, so
                // the lists hold 1, 2 and 3 cards, and the byte d - 1 appears as the 0/3 to 2/3
                // counts and the sprite index.
                w.Int(100 * d).Int(200 * d).Byte(0).Byte((byte)(d - 1)).Byte(3).Int(0).Int(1000 * d).Short((short)d);
                for (int i = 0; i < d; i++)
                    w.Int(i + 1).Int(101).Short(10).Byte(2).Short(1).Short(0).Short(0).Short(0).Short(0).Int(0).Int(0).Int(0).Short(80)
                     .Int(10).Int(20).Int(100).Short(0).Int(5).Int(5).Byte(5).Int(150).String("1,1").Int(0);
            }
        });
        MenghuoScene scene = MenghuoScreen();
        // Waits until one detail per difficulty has been instantiated from the registered level
        // prefab.
        Until(() => scene.tfParent.childCount == 3);

        Assert.Equal("2/3", scene.text_ChanllegeNum.text);
        MenghuoDetail[] arrDetail = scene.tfParent.Cast<Transform>().Select(tf => tf.GetComponent<MenghuoDetail>()).ToArray();
        // Each detail is named after the prefab plus its index.
        Assert.Equal(new[] { "MengHuoBeginLayer0", "MengHuoBeginLayer1", "MengHuoBeginLayer2" }, arrDetail.Select(d => d.name));
        Assert.Equal(new[] { "0/3对战", "1/3对战", "2/3对战" }, arrDetail.Select(d => d.text_num.text));
        Assert.Equal(new[] { "1000", "2000", "3000" }, arrDetail.Select(d => d.text_enemyStrength.text));
        Assert.Equal(new[] { 1, 2, 3 }, arrDetail.Select(d => d.tfNPCList.childCount));
        Assert.Same(arrDetail[1].sp_difficulty[1], arrDetail[1].img_difficulte.sprite);
        Assert.Equal("80", arrDetail[2].tfNPCList.GetChild(0).GetComponent<HeroCard>().textHitPoint.text);
        Assert.EndsWith("擒孟获", arrDetail[0].text_name.text);

        // A drag of more than 100 to the left turns one page.
        scene.DetailDown();
        // The drag is simulated by moving the list 150 to the left between the down and up calls;
        // that is past the 100 limit, so the list eases to the next page over the 20 frames.
        scene.tfParent.localPosition = new Vector3(-150, 0, 0);
        scene.DetailUp();
        EngineLoop.Run(20);
        Assert.Equal(-938f, scene.tfParent.localPosition.x, 1);

        App.clubClassMy.FubenNum = 3;
        arrDetail[0].InMatchMain();
        // At three used, no fight starts and only the refusal dialog appears.
        Assert.Equal(new[] { "挑战次数不足。" }, Dialogs());
        Assert.NotEqual(2, App.iMatchType);

        App.clubClassMy.FubenNum = 2;
        LoadingPrefab();
        arrDetail[1].InMatchMain();
        Assert.Equal(2, App.iMatchType);
        // The second detail starts the match with Meng Huo index 2.
        Assert.Equal(2, App.iMenghuoIndex);
        Assert.NotNull(GameObject.Find("SceneLoading"));
        Assert.Empty(EngineLoop.Errors);
    }

    // The main city (asks for the map list) and the war-letter dialog as its prefab holds it.
    [Fact]
    public void WarLetterUsedRaisesTheChallengeCountUpToTheVipLimit()
    {
        Start();
        App.clubClassMy.Challengenun = 1;
        // One open city that a war letter can attack, in the 13000 map list.
        Action<GameServer.Writer> mapList = w => w.Byte(0).Short(1).Int(0).Int(0).Byte(0).Byte(1).Int(1).Byte(3).Byte(3).Byte(1).Byte(3).String("{}")
            .UInt(250).Int(400).Int(0).Byte(1).Int(0).Int(0).UInt(101).UShort(1).Byte(0).String("").Int(0).Byte(0);
        Server.Queue(13000, mapList);
        GameObject goCity = new GameObject("MainCityScene");
        // Inactive while goMarketMark is assigned, so the city's start-up on activation sees it;
        // that start-up sends the first 13000 request.
        goCity.SetActive(false);
        goCity.AddComponent<NewMainCity>().goMarketMark = Child(goCity.transform, "MarketMark");
        goCity.SetActive(true);
        EngineLoop.Step();

        GameObject goDialog = Child(UICanvas, "SingleChallenge");
        SingleChallenge dialog = goDialog.AddComponent<SingleChallenge>();
        dialog.txtNum = Add<Text>(goDialog.transform, "TextNum");
        dialog.txtFrequency = Add<Text>(goDialog.transform, "TextFrequency");
        Transform tfButtons = Child(goDialog.transform, "Buttons").transform;
        Add<Text>(tfButtons, "Text");
        dialog.btnSure = Add<Button>(tfButtons, "BtnSure");
        dialog.btnYuanBao = Add<Button>(tfButtons, "BtnYuanBao");
        // The bag item holds two war letters, which become the "2" count.
        dialog.Init(new BagItemClass { ID = 4, ModelID = 3004, Num = 2 });
        // The dialog's texts are checked only after the map list from the city's request has been
        // stored.
        Until(() => App.dicMainMapList != null);
        EngineLoop.Step();
        Assert.Equal("2", dialog.txtNum.text);
        // With one of the three daily uses taken, two remain.
        Assert.Equal("今天还可使用2次战书", dialog.txtFrequency.text);
        Assert.True(dialog.btnSure.gameObject.activeSelf);
        Assert.False(dialog.btnYuanBao.gameObject.activeSelf);

        // Both replies are queued before the click: the use (14007) comes first, then the reloaded
        // map list.
        Server.Queue(14007, w => w.Byte(0));
        Server.Queue(13000, mapList);
        dialog.btnSure.onClick.Invoke();
        // The second 13000 request shows that the use reply has been handled and the map list
        // reloaded.
        Until(() => Sent(13000) == 2);
        Settle();
        Assert.Equal(new[] { "使用成功。" }, Dialogs());
        Assert.Equal(2, App.clubClassMy.Challengenun);
        // One letter was spent from the item, and one use is left today.
        Assert.Equal("1", dialog.txtNum.text);
        Assert.Equal("今天还可使用1次战书", dialog.txtFrequency.text);

        // The third use of the day reaches VIP 0's limit of three: both buttons go.
        Server.Queue(14007, w => w.Byte(0));
        Server.Queue(13000, mapList);
        dialog.btnSure.onClick.Invoke();
        Until(() => Sent(13000) == 3);
        Settle();
        Assert.Equal(3, App.clubClassMy.Challengenun);
        // At three uses neither the use button nor the buy button stays visible.
        Assert.False(dialog.btnSure.gameObject.activeSelf);
        Assert.False(dialog.btnYuanBao.gameObject.activeSelf);
        Assert.Equal("今日战书使用次数已达上限。", tfButtons.Find("Text").GetComponent<Text>().text);
        Assert.Empty(EngineLoop.Errors);
    }

    static void Swipe(float fDeltaX)
    {
        // The touch starts at the centre of the default 1280×720 screen, one phase per frame.
        Input.SetTouches(new Touch { position = new Vector2(640, 360), phase = TouchPhase.Began });
        EngineLoop.Step();
        Input.SetTouches(new Touch { position = new Vector2(640 + fDeltaX, 360), phase = TouchPhase.Moved });
        Input.SetAxis("Mouse X", fDeltaX);
        EngineLoop.Step();
        Input.SetTouches(new Touch { position = new Vector2(640 + fDeltaX, 360), phase = TouchPhase.Ended });
        EngineLoop.Step();
        // Thirty more frames let the strip finish easing to its page.
        EngineLoop.Run(30);
    }

    [Fact]
    public void YellowWipeSwipePast200TurnsTheGradePageAndAShortOneSnapsBack()
    {
        // Reset rather than Start: this scene needs only its own EventSystem and Canvas.
        EngineLoop.Reset();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject goCanvas = new GameObject("Canvas");
        goCanvas.AddComponent<Canvas>();
        GameObject goScene = Child(goCanvas.transform, "YellowWipeScene");
        goScene.SetActive(false);
        // The scene is centred on the screen, where Swipe's touches start.
        goScene.transform.position = new Vector3(640, 360, 0);
        YellowWipeScene scene = goScene.AddComponent<YellowWipeScene>();
        // The grade strip: three 800-wide pages on the drag layer (12).
        Image imgGrades = Add<Image>(goScene.transform, "Grades");
        imgGrades.gameObject.layer = 12;
        imgGrades.rectTransform.sizeDelta = new Vector2(2400, 600);
        scene.tfGradeParent = imgGrades.transform;
        scene.tfBeginGrade = Child(goScene.transform, "BeginGrade").transform;
        Add<Text>(scene.tfBeginGrade, "Text");
        // The begin button starts hidden, so only unlocking a grade can show it.
        Child(scene.tfBeginGrade, "BtnBegin").SetActive(false);
        // The drag component moves the same grade strip that the scene reads its page from.
        goScene.AddComponent<DragAramyCard>().tfParent = scene.tfGradeParent;
        goScene.SetActive(true);
        EngineLoop.Step();

        // -250 is past the 200 threshold, so the strip moves one 800-wide page to -800, whose
        // grade is open.
        Swipe(-250);
        Assert.Equal(-800f, scene.tfGradeParent.localPosition.x, 1);
        Assert.True(scene.tfBeginGrade.Find("BtnBegin").gameObject.activeSelf);
        Assert.False(scene.tfBeginGrade.Find("Text").gameObject.activeSelf);

        // -150 falls short of 200, so the strip snaps back to -800.
        Swipe(-150);
        Assert.Equal(-800f, scene.tfGradeParent.localPosition.x, 1);

        Swipe(-300);
        // The third page, at -1600, is locked: the button hides and the text gives the unlock
        // condition.
        Assert.Equal(-1600f, scene.tfGradeParent.localPosition.x, 1);
        Assert.False(scene.tfBeginGrade.Find("BtnBegin").gameObject.activeSelf);
        Assert.Equal("赢得与中军的战斗来解锁", scene.tfBeginGrade.Find("Text").GetComponent<Text>().text);
        Assert.Empty(EngineLoop.Errors);
    }

    // The boss pre-fight layer's prefab (EUIType.BOSSBeginLayer) with the unit card and unit info title it opens.
    static BOSSBeginLayer BossBeginLayer()
    {
        MapRecord.CardPrefab("Prefabs/UnitCard", false);
        GameObject goTitle = new GameObject("UnitInfoTitle");
        UnitInfoTitle title = goTitle.AddComponent<UnitInfoTitle>();
        title.textName = Add<Text>(goTitle.transform, "TextName");
        title.textLvl = Add<Text>(goTitle.transform, "TextLvl");
        title.textType = Add<Text>(goTitle.transform, "TextType");
        title.textInfo = Add<Text>(goTitle.transform, "TextInfo");
        // Clicking a card opens this title, so it must be registered before any card is clicked.
        EngineLoop.RegisterResource("Prefabs/UnitInfoTitle", goTitle);

        GameObject go = new GameObject("BOSSBeginLayer");
        Transform t = go.transform;
        BOSSBeginLayer layer = go.AddComponent<BOSSBeginLayer>();
        layer.Obj_Wait = Child(t, "Wait");
        layer.text_timer = Add<Text>(layer.Obj_Wait.transform, "TextTimer");
        layer.Obj_ListBg = Child(t, "ListBg");
        layer.scrollNPC = Add<ScrollRect>(layer.Obj_ListBg.transform, "ScrollNPC");
        // The NPC cards are centred within this 600-wide view.
        layer.scrollNPC.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 160);
        layer.tfNPCList = Child(layer.scrollNPC.transform, "NPCList").transform;
        layer.textVSNumber = Add<Text>(layer.Obj_ListBg.transform, "TextVS");
        layer.tfAwardList = Child(layer.Obj_ListBg.transform, "AwardList").transform;
        Child(layer.tfAwardList, "ImgAward3");
        layer.text_Screenings = Add<Text>(t, "TextScreenings");
        layer.text_Name = Add<Text>(t, "TextName");
        layer.goAwardTitle = AwardTitle(t).gameObject;
        EngineLoop.RegisterResource("Prefabs/BOSSBeginLayer", go);
        // The layer is opened through the UI manager as the game opens it, and the instance's
        // component is returned instead of the template's.
        return UIManager.GetInstance().AddChild(UICanvas, EUIType.BOSSBeginLayer).GetComponent<BOSSBeginLayer>();
    }

    [Fact]
    public void BossLayerCountsDownThenShowsTheLineUpBossFirstAndStartsTheMatch()
    {
        Start();
        // The boss attacks 90 seconds from now in server time.
        int iAttack = GameUtils.GetNowServerTime() + 90;
        // The record lists the NPC ids 201, 301 and 202 for cell 3 with boss 2;
        // App.dicMainMapList[3] is read from it below.
        MapRecord.Load(new MapRecord { ModelID = 3, CellID = 3, Boss = 2, BossAttTime = iAttack, Npcs = new[] { 201, 301, 202 } });
        BOSSBeginLayer layer = BossBeginLayer();

        MapClass map = App.dicMainMapList[3];
        layer.ShowBossLayer(map);
        // One tick of a little over a second fills the texts and the countdown.
        EngineLoop.Step(1.01f);
        Assert.Equal("张角的挑战", layer.text_Name.text);
        Assert.Equal("1/3", layer.text_Screenings.text);
        Assert.True(layer.Obj_Wait.activeSelf);
        Assert.False(layer.Obj_ListBg.activeSelf);
        // The pattern accepts 80 to 90 seconds left of the 90.
        Assert.Matches("^1分(2[0-9]|30)秒$", layer.text_timer.text);

        // Once the attack time has passed, the next tick shows the line-up: the boss first, three cards centred in 600.
        AppDelegate.iServerTimeSpan += 91;
        EngineLoop.Step(1.01f);
        Assert.False(layer.Obj_Wait.activeSelf);
        HeroCard[] arrCard = layer.tfNPCList.GetComponentsInChildren<HeroCard>();
        Assert.Equal(new[] { "张角", "黄巾兵", "黄巾弓手" }, arrCard.Select(c => c.textName.text));
        Assert.Equal("3V3对阵", layer.textVSNumber.text);
        // Three cards centred in the 600-wide view leave the list at x = 138.
        Assert.Equal(138f, layer.tfNPCList.localPosition.x, 1);
        // With this boss, the third award image is not shown.
        Assert.False(layer.tfAwardList.Find("ImgAward3").gameObject.activeSelf);

        arrCard[0].OnClick();
        UnitInfoTitle title = UICanvas.GetComponentInChildren<UnitInfoTitle>();
        Assert.Equal("张角", title.textName.text);
        Assert.Equal("说明：以计谋造成法术伤害", title.textInfo.text);

        LoadingPrefab();
        layer.InMatchMain();
        Assert.Same(map, App.mapClassFight);
        Assert.Equal(3, App.iFightMapCellID);
        // After the match starts, the first NPC in the map's list has ModelID 301.
        Assert.Equal(301, map.ArrNPCList[0].ModelID);
        Assert.NotNull(GameObject.Find("SceneLoading"));
        Assert.Empty(EngineLoop.Errors);
    }
}
