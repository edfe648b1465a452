/*
 * Drives the ranking and ranked-PVP screens against replies served through the statically imported
 * OnServer members. RankScreen builds the strength list's panels and row template, and PvpScreen
 * builds the ranked grid, registers its slot card and troop card prefabs, and adds a hidden
 * opponent panel. The tests start a club with chosen season times and PVP list, queue the replies
 * the screens ask for, then wait on Sent counts, texts or active states. Season state depends on
 * the club's RankBegin/RankEnd against the server clock and on the static
 * AppDelegate.iServerTimeSpan, which one test shifts and resets.
 */
using System.Linq;
using Writer = GameServer.Writer;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class RankPvpTests
{
    // The ranking screen as its scene holds it: the tab buttons, the middle panels and the strength list with its row template.
    static StrengthDisplay RankScreen()
    {
        // The row template is registered as a resource, and each ranked row instantiated from it
        // shows rank, name and number through its three Text children.
        GameObject goRow = new GameObject("StrengthRow");
        Text textRank = Add<Text>(goRow.transform, "TextRank"), textName = Add<Text>(goRow.transform, "TextName"), textNum = Add<Text>(goRow.transform, "TextNum");
        EngineLoop.RegisterResource("Prefabs/Rank/StrengthRow", goRow);
        StrengthUnit unit = goRow.AddComponent<StrengthUnit>();
        unit.text_Ranking = textRank; unit.text_Name = textName; unit.text_Number = textNum;

        GameObject goMiddle = Child(UICanvas, "Image_Middle");
        foreach (string strName in new[] { "Season", "Trophy", "Medal", "Strength", "Skeleton" }) Child(goMiddle.transform, strName);
        StrengthDisplay display = Add<StrengthDisplay>(goMiddle.transform.Find("Strength"), "StrengthContent");
        GameObject goMine = Child(goMiddle.transform.Find("Strength"), "MyRow");
        // The player's own row starts hidden; the strength test expects it shown once the list
        // arrives.
        goMine.SetActive(false);
        display.Name = Add<Text>(Child(goMine.transform, "Bg").transform, "Name");
        display.Me_trophy = Add<Text>(goMine.transform, "MyNumber");
        display.image_Season = goRow;

        RankScene scene = Add<RankScene>(UICanvas, "RankScene");
        Button[] arrBtn = new Button[6];
        // Buttons are made in the order Return, Season, Trophy, Medal, Strength, Skeleton, and
        // each gets an "Image_display" child.
        for (int i = 0; i < 6; i++)
        {
            arrBtn[i] = Add<Button>(scene.transform, "Button" + i);
            Child(arrBtn[i].transform, "Image_display");
        }
        scene.button_Return = arrBtn[0]; scene.button_Season = arrBtn[1]; scene.button_Trophy = arrBtn[2];
        scene.button_Medal = arrBtn[3]; scene.button_Strength = arrBtn[4]; scene.button_Skeleton = arrBtn[5];
        return display;
    }

    /// <summary>
    /// The 15002 reply is a count of 3, then per entry a rank, a club id, a number and a name. Rows
    /// are laid out by rank, not by reply order. An entry with an empty name shows its id instead.
    /// The row whose id equals the player's club (10001) gets its name coloured 43,133,255. The own
    /// row shows the club's name and its Ability 1234, not the 900 from the list.
    /// </summary>
    [Fact]
    public void StrengthListFromA15002ReplyIsRankedWithThePlayersOwnRowMarked()
    {
        Start(new ClubRecord { Id = 10001, Name = "蜀汉", Ability = 1234 });
        Server.Queue(15002, w => w.Byte(3).Int(2).Int(10001).Int(900).String("蜀汉").Int(1).Int(20002).Int(1500).String("魏").Int(3).Int(30003).Int(700).String(""));
        StrengthDisplay display = RankScreen();
        Until(() => display.transform.childCount == 3);

        Text[][] rows = display.transform.Cast<Transform>().Select(r => r.GetComponentsInChildren<Text>()).ToArray();
        Assert.Equal(new[] { "1 魏 1500", "2 蜀汉 900", "3 30003 700" }, rows.Select(r => string.Join(" ", r.Select(t => t.text))));
        Assert.Equal(new Color(43 / 255f, 133 / 255f, 1, 1), rows[1][1].color);
        Assert.NotEqual(rows[1][1].color, rows[0][1].color);
        Assert.True(display.Name.transform.parent.parent.gameObject.activeSelf);
        Assert.Equal("蜀汉", display.Name.text);
        Assert.Equal("1234", display.Me_trophy.text);
        Assert.True(display.transform.parent.gameObject.activeSelf);
        Assert.False(GameObject.Find("Image_Middle").transform.Find("Season").gameObject.activeSelf);
    }

    // The ranked screen as its scene holds it, with the slot card and troop card prefabs it instantiates.
    static PVPScenes PvpScreen()
    {
        GameObject goCard = new GameObject("Class");
        goCard.AddComponent<Button>();
        goCard.AddComponent<Animator>();
        goCard.AddComponent<PVP_Card>();
        Add<Text>(goCard.transform, "Text").gameObject.SetActive(false);
        Child(goCard.transform, "UnUse");
        // Lock, Unlock, Choose and Canvas_Lock start hidden, so every one the tests see active was
        // switched on by the grid's setup.
        foreach (string strName in new[] { "Lock", "Unlock", "Choose", "Canvas_Lock" }) Child(goCard.transform, strName).SetActive(false);
        Add<Image>(goCard.transform.Find("Unlock"), "Frame");
        Add<Toggle>(goCard.transform.Find("Canvas_Lock"), "Image_explain");
        EngineLoop.RegisterResource("Prefabs/PVP/Class", goCard);

        MapRecord.CardPrefab("Prefabs/UnitCard", false);

        PVPScenes scene = Add<PVPScenes>(UICanvas, "PVPScenes");
        Transform t = scene.transform;
        Add<Text>(Child(t, "Text").transform, "TxtTimer").transform.parent.gameObject.SetActive(false);
        Child(t, "TxtWait");
        scene.Obj_Class = goCard;
        scene.obj_Content = Add<ToggleGroup>(t, "Content").gameObject;
        scene.gobjOpen = Child(t, "OpenPanel");
        scene.button_Open = Add<Button>(scene.gobjOpen.transform, "BtnOpen");
        Add<Text>(scene.button_Open.transform, "Text_Money");
        scene.text_Title = Add<Text>(scene.gobjOpen.transform, "TextTitle");
        // Five frame sprites; the tests check a card's Unlock/Frame image by identity against
        // these entries.
        scene.spFrame = Enumerable.Range(0, 5).Select(i => new Sprite()).ToArray();

        AttributeDisplay opponent = Add<AttributeDisplay>(t, "AttributeDisplay");
        opponent.scrollNPC = Add<ScrollRect>(opponent.transform, "Scroll");
        // The opponent list view is 600 wide; whether the troops fit in it decides whether
        // horizontal dragging is enabled.
        opponent.scrollNPC.GetComponent<RectTransform>().sizeDelta = new Vector2(600, 160);
        opponent.tfNPCList = Child(opponent.scrollNPC.transform, "NPCList").transform;
        opponent.tfAwardList = Child(opponent.transform, "AwardList").transform;
        opponent.textVSNumber = Add<Text>(opponent.transform, "TextVS");
        opponent.text_Name = Add<Text>(opponent.transform, "TextName");
        opponent.text_Strenth = Add<Text>(opponent.transform, "TextStrength");
        opponent.text_Money = Add<Text>(opponent.transform, "TextMoney");
        opponent.goAwardTitle = AwardTitle(opponent.transform).gameObject;
        opponent.gameObject.SetActive(false);
        return scene;
    }

    /// <summary>
    /// Grid cards are found by their name, "Class_" followed by the slot index.
    /// </summary>
    static Transform Card(PVPScenes scene, int i) { return scene.obj_Content.transform.Find("Class_" + i); }

    static ClubRecord InSeason(string strPvpList)
    {
        // The season window contains Server.Now(): it began 100 before it and ends 10000 after it.
        return new ClubRecord { PvpList = strPvpList, RankBegin = GameServer.Server.Now() - 100, RankEnd = GameServer.Server.Now() + 10000 };
    }

    // The 18000 reply for a first row that is open: an opponent of power 900 in slot 0, the other four empty.
    static void QueueList()
    {
        // Slot 0 carries 7, 0 and power 900; slots 1 to 4 each carry three zero ints.
        Server.Queue(18000, w => { w.Byte(0).Int(1).Int(0).Short(1).Int(7).Int(0).Int(900); for (int i = 1; i < 5; i++) w.Int(0).Int(0).Int(0); });
    }

    /// <summary>
    /// A PvpList of three entries gives three rows of five cards, 15 in all. Row 0 is open: slot 0,
    /// holding the opponent, has level 2 with frame sprite 2 and Choose shown, and the rest have
    /// level 3. Row 1 has level 1 and shows Lock. Row 2 has level 0 and no Lock, and only its five
    /// toggles join the Content ToggleGroup.
    /// </summary>
    [Fact]
    public void SeasonGridIsBuiltFromPvpListWithOnlyTheFirstLockedRowUnlockable()
    {
        Start(InSeason("1,0,0"));
        QueueList();
        PVPScenes scene = PvpScreen();
        Until(() => Sent(18001) == 1);

        Assert.Equal(15, scene.obj_Content.transform.childCount);
        Assert.Equal(new[] { 2, 3, 3, 3, 3, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 }, scene.listClass.Select(o => o.iLevel));
        Assert.Same(scene.spFrame[2], Card(scene, 0).Find("Unlock/Frame").GetComponent<Image>().sprite);
        Assert.True(Card(scene, 0).Find("Choose").gameObject.activeSelf);
        Assert.True(Card(scene, 5).Find("Lock").gameObject.activeSelf);
        Assert.False(Card(scene, 10).Find("Lock").gameObject.activeSelf);
        ToggleGroup group = scene.obj_Content.GetComponent<ToggleGroup>();
        for (int i = 10; i < 15; i++)
            Assert.Same(group, Card(scene, i).Find("Canvas_Lock/Image_explain").GetComponent<Toggle>().group);
        Assert.Null(Card(scene, 2).Find("Canvas_Lock/Image_explain").GetComponent<Toggle>().group);
    }

    /// <summary>
    /// With the season over, no list is requested and row 0 is all level 3. Clicking card 7 opens
    /// the purchase panel for that row (cards 6-10 counted from one) at cost 1000. The 18005 reply
    /// and the new club info with PvpList "1,1,0" and 4000 coins open row 1 to level 3 and make row
    /// 2 level 1 with Lock shown. After one more frame there are still exactly 15 cards.
    /// </summary>
    [Fact]
    public void OpeningALockedRowPaysItsCostAndTheNewClubInfoOpensIt()
    {
        Start(new ClubRecord { PvpList = "1,0,0", RankBegin = GameServer.Server.Now() - 1000, RankEnd = GameServer.Server.Now() - 10 });
        PVPScenes scene = PvpScreen();
        EngineLoop.Step();
        Assert.Equal(new[] { 3, 3, 3, 3, 3, 1, 1, 1, 1, 1, 0, 0, 0, 0, 0 }, scene.listClass.Select(o => o.iLevel));

        Card(scene, 7).GetComponent<Button>().onClick.Invoke();
        Assert.True(scene.gobjOpen.activeSelf);
        Assert.Equal("是否开启6-10格？", scene.text_Title.text);
        Assert.Equal("1000", scene.button_Open.transform.Find("Text_Money").GetComponent<Text>().text);

        Server.Queue(18005, w => w.Byte(0).Int(1000));
        Server.Queue(15000, w => new ClubRecord { Coin = 4000, PvpList = "1,1,0", RankBegin = GameServer.Server.Now() - 1000, RankEnd = GameServer.Server.Now() - 10 }.Write(w.Byte(0)));
        scene.button_Open.onClick.Invoke();
        Until(() => App.GetCoinNum() == 4000);
        Until(() => App.clubClassMy.PVPList == "1,1,0" && scene.listClass.Count == 15 && scene.listClass[5].iLevel == 3);
        Assert.Equal(new[] { 3, 3, 3, 3, 3, 3, 3, 3, 3, 3, 1, 1, 1, 1, 1 }, scene.listClass.Select(o => o.iLevel));
        Assert.True(Card(scene, 10).Find("Lock").gameObject.activeSelf);
        EngineLoop.Step();
        Assert.Equal(15, scene.obj_Content.transform.childCount);
    }

    /// <summary>
    /// Each troop's id counts from 1, its model is 101 (checked on 707), and its Short(80) is what
    /// the card shows as hit points.
    /// </summary>
    static void Troops(Writer w, int iCount)
    {
        w.Short((short)iCount);
        for (int i = 0; i < iCount; i++)
            w.Int(i + 1).Int(101).Short(10).Byte(2).Short(1).Short(0).Short(0).Short(0).Short(0).Int(0).Int(0).Int(0).Short(80)
             .Int(10).Int(20).Int(100).Short(0).Int(5).Int(5).Byte(5).Int(150).String("1,1").Int(0);
    }

    [Fact]
    public void ChosenOpponentIsShownAndARefreshPaysForANewOne()
    {
        Start(InSeason("1"));
        QueueList();
        // The chosen opponent's 18001 reply names club 20002 with power 900 and five troops, shown
        // as "5V5" and "100". The refresh reply on 677 adds an int 100 after the short, and the
        // balance then drops from 1000 to 900.
        Server.Queue(18001, w => Troops(w.Byte(0).Int(30).Int(12).Int(0).Int(20002).Short(5).Int(3).Byte(20).Byte(5).Byte(5).String("").Int(2).Int(900), 5));
        PVPScenes scene = PvpScreen();
        AttributeDisplay opponent = scene.transform.Find("AttributeDisplay").GetComponent<AttributeDisplay>();
        Until(() => opponent.gameObject.activeSelf);

        Assert.Equal("20002", opponent.text_Name.text);
        Assert.Equal("900", opponent.text_Strenth.text);
        Assert.Equal("5V5", opponent.textVSNumber.text);
        Assert.Equal("100", opponent.text_Money.text);
        Assert.Equal(5, opponent.tfNPCList.childCount);
        Assert.Equal("80", opponent.tfNPCList.GetChild(0).GetComponent<HeroCard>().textHitPoint.text);
        // Five troops fit the 600 wide view: centred, no dragging.
        Assert.False(opponent.scrollNPC.horizontal);
        // Five troops fit the view, so dragging is off and the list is placed at x = 30. Six
        // troops after the refresh turn horizontal dragging on.
        Assert.Equal(30f, opponent.tfNPCList.localPosition.x);

        EngineLoop.Step();
        Server.Queue(18002, w => Troops(w.Byte(0).Int(30).Int(12).Int(0).Int(30003).Short(5).Int(100).Int(3).Byte(20).Byte(6).Byte(6).String("").Int(2).Int(1200), 6));
        opponent.Refresh();
        Until(() => opponent.text_Name.text == "30003");
        Assert.Equal(1000 - 100, App.GetYuanBaoNum());
        Assert.Equal(1, scene.iRefash);
        Assert.Equal("120", opponent.text_Money.text);
        Assert.True(opponent.scrollNPC.horizontal);
        // After the refresh, slot 0's frame becomes sprite 4 and the refresh counter is 1.
        Assert.Same(scene.spFrame[4], Card(scene, 0).Find("Unlock/Frame").GetComponent<Image>().sprite);
    }

    [Fact]
    public void TheArmyPanelsRefreshShowsEachEnemyTroopOnItsCard()
    {
        Start(InSeason("1"));
        QueueList();
        PVPScenes scene = PvpScreen();
        Until(() => Sent(18001) == 1);
        // The scene's other opponent panel, as its prefab holds it.
        ArmyDisplay army = Add<ArmyDisplay>(scene.transform, "ArmyDisplay");
        army.scrollNPC = Add<ScrollRect>(army.transform, "Scroll");
        army.tfNPCList = Child(army.scrollNPC.transform, "NPCList").transform;
        army.textVSNumber = Add<Text>(army.transform, "TextVS");
        army.text_Strenth = Add<Text>(army.transform, "TextStrength");
        EngineLoop.Step();

        // This reply has no opponent club id, and its bytes 2 and 6 become the "2/6" text; the two
        // troops give two cards.
        Server.Queue(18002, w => Troops(w.Byte(0).Int(30).Int(12).Int(0).Short(5).Int(100).Int(3).Byte(20).Byte(2).Byte(6).String("").Int(2).Int(1200), 2));
        army.Refresh();
        Until(() => army.textVSNumber.text == "2/6");
        Assert.Equal(2, army.tfNPCList.childCount);
        Assert.Equal(new[] { "80", "80" }, army.tfNPCList.Cast<Transform>().Select(t => t.GetComponent<HeroCard>().textHitPoint.text));
        Assert.Equal(101, army.tfNPCList.GetChild(0).GetComponent<HeroCard>().solder.iSoldModelID);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void TheServersOwnClubIsInARunningSeasonSoPvpAsksForTheList()
    {
        // The player's coins are changed on the server and fetched with GetClubInfo; waiting for
        // 777 shows the client now holds the server's own club. That club is in a running season,
        // so opening PVP sends the list request once and shows no dialog.
        Start();
        // The club as the server keeps it (the login's 15000 reply was the test's ClubRecord).
        Server.Accounts["player"].Player.Coin = 777;
        AppFacade.Instance.GetManager<NetworkManager>("NetworkManager").GetClubInfo();
        Until(() => App.GetCoinNum() == 777);
        PvpScreen();
        Until(() => Sent(18000) == 1);
        Assert.Empty(Dialogs());
    }

    [Fact]
    public void SeasonStartReachedOnScreenRequestsTheListOnce()
    {
        // Before the season starts, the screen shows the not-started dialog and only five cards.
        Start(new ClubRecord { PvpList = "1", RankBegin = GameServer.Server.Now() + 100, RankEnd = GameServer.Server.Now() + 10000 });
        PVPScenes scene = PvpScreen();
        EngineLoop.Step();
        Assert.Contains("赛季未开启。", Dialogs());
        Assert.Equal(5, scene.obj_Content.transform.childCount);

        QueueList();
        // Shifting the static server time span makes the client's clock read exactly
        // RankTimeBegin. Within the next frames the screen sends the list request once, moves on
        // to 18001, keeps five cards, marks slot 0 at level 2 and hides the timer text.
        AppDelegate.iServerTimeSpan = App.clubClassMy.RankTimeBegin - GameUtils.GetNowTime();
        EngineLoop.Run(5);
        Until(() => Sent(18001) == 1);
        Settle();
        Assert.Equal(1, Sent(18000));
        Assert.Equal(5, scene.obj_Content.transform.childCount);
        Assert.Equal(2, scene.listClass[0].iLevel);
        Assert.False(scene.transform.Find("Text").gameObject.activeSelf);
        // The span is static, so it is set back to 0 to keep it from leaking into later tests.
        AppDelegate.iServerTimeSpan = 0;
    }
}
