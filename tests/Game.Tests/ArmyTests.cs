using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Srv = GameServer;

// The army screens on the engine stand-in, with the player's club, units, bag and training rows
// loaded from the server stand-in by the game's own requests. The screens' objects are built here
// as their prefabs would hold them.
public class ArmyTests : IDisposable
{
    /// <summary>
    /// xUnit makes a new instance of this class for each test, so each test gets its own server,
    /// which Dispose releases; Load points the client at its port.
    /// </summary>
    readonly Srv.Server server = new Srv.Server(0, 0);
    /// <summary>
    /// AD, net and canvas stay null until Load sets them, so helpers that touch canvas, such as
    /// Instantiate and OpenInsertPanel, need Load to have run first.
    /// </summary>
    AppDelegate AD;
    NetworkManager net;
    GameObject canvas;

    public void Dispose()
    {
        server.Dispose();
    }

    static void Until(Func<bool> done)
    {
        // Each pass runs one engine frame and sleeps 5 ms, for at most 400 passes; the final
        // Assert checks the condition once more, so a wait that never succeeds fails the test
        // there rather than throwing.
        for (int i = 0; i < 400 && !done(); i++) { EngineLoop.Step(); Thread.Sleep(5); }
        Assert.True(done());
    }

    static GameObject Go(string name, Transform parent)
    {
        GameObject go = new GameObject(name);
        // SetParent with false keeps the child's local position, rotation and scale instead of its
        // world ones; a null parent leaves the object as a scene root.
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Go(name, parent).AddComponent<T>();
    }

    static Transform Stars(Transform parent)
    {
        Transform tf = Go("Stars", parent).transform;
        // The five stars ImgStar1 to ImgStar5 all start hidden; the screens switch on one per
        // star, and the tests look them up by these names.
        for (int i = 1; i <= 5; i++) Go("ImgStar" + i, tf).SetActive(false);
        return tf;
    }

    static UnitType TypeIcon(Transform parent)
    {
        UnitType t = Add<UnitType>("UnitType", parent);
        // The type icon's label is a child named Text, wired into textType.
        t.textType = Add<Text>("Text", t.transform);
        return t;
    }

    // Connects, then asks for the club, city, units, bag and training rows, each answered by the server.
    void Load(Srv.Unit[] units, Srv.Item[] items, Action<Srv.Writer> rows)
    {
        // Frame state and queued messages left by an earlier test are cleared first, so nothing
        // from that test runs in this one's frames.
        EngineLoop.Reset();
        OnServer.ClearMessages();
        // The client connects to this test's server, whose port is known only once the server is
        // running.
        AppConst.SocketPort = server.ServerPort;
        canvas = Go("UICanvas", null);
        canvas.tag = "UICanvas";
        Go("BaseCanvas", null).GetComponent<RectTransform>().sizeDelta = new Vector2(960, 640);
        AppFacade facade = AppFacade.Instance;
        AD = facade.AddManager<AppDelegate>("AppDelegate");
        facade.AddManager<ResourceManager>("ResourceManager");
        net = facade.AddManager<NetworkManager>("NetworkManager");
        // Every delivered message id is recorded; the connection counts as made once the id one
        // above iServerClientID arrives.
        var got = new List<int>();
        net.AddMessageDelegate(s => got.Add(s.MsgId));
        net.SendConnect();
        Until(() => got.Contains(net.iServerClientID + 1));

        // Each reply is queued before its request is sent, so it is ready when the request lands,
        // and each wait is on the AppDelegate field that reply fills. The leading 0 byte is the
        // result code; the failure test shows a nonzero one being refused.
        var player = new Srv.Player { ClubId = 10001, GuideStep = 300 };
        server.Queue(15000, w => player.Write(w.Byte(0)));
        net.GetClubInfo();
        Until(() => AD.clubClassMy != null);
        server.Queue(15001, w => player.City.Write(w.Byte(0)));
        net.GetMainCity(0, false);
        Until(() => AD.cityClassMy != null);
        // The unit list starts with a one-byte count, so the cast wraps any array longer than 255.
        server.Queue(12000, w => { w.Byte((byte)units.Length); foreach (var u in units) u.Write(w); });
        net.GetUnitList();
        Until(() => AD.dicMyBaseUnitList != null);
        // The bag reply carries the club id, matching ClubId 10001 above, and a two-byte item
        // count before the items.
        server.Queue(14000, w => { w.Int(10001).UShort((ushort)items.Length); foreach (var i in items) i.Write(w); });
        net.GetItemList(0);
        Until(() => AD.dicMyUpItemList != null);
        // The caller writes the training-row reply, normally through Rows.
        server.Queue(12008, rows);
        net.GetAllUnitUpList();
        Until(() => AD.dicAllUnitUpList != null);
    }

    // The unit card prefab of the unit strip (EUIType.UnitChooseCard).
    static GameObject CardPrefab()
    {
        GameObject root = Go("UnitChooseCard", null);
        // The HeroCard sits on a child of the root, which is why Instantiate below finds it with
        // GetComponentInChildren.
        HeroCard card = Add<HeroCard>("UnitCard", root.transform);
        card.tfTransform = card.transform;
        card.textHitPoint = Add<Text>("TextNum", card.transform);
        card.imgTop = Add<Image>("ImgTop", card.transform);
        card.imgLogo = Add<Image>("ImgLogo", card.transform);
        card.imgGreen = Add<Image>("ImgGreen", card.transform);
        card.processSlider = Add<Slider>("Slider", card.transform);
        card.unitType = TypeIcon(card.transform);
        card.tfStarParent = Stars(card.transform);
        return root;
    }

    // One training row (Prefabs/ArmyInsertCard/UPItem_new).
    static GameObject RowPrefab()
    {
        Card_UpItem row = Add<Card_UpItem>("UPItem_new", null);
        Transform tf = row.transform;
        row.Image_Lock = Add<Image>("ImgLock", tf);
        row.image_Lock = new[] { new Sprite(), new Sprite() };
        row.Name = Add<Text>("Name", tf);
        row.Reward_Intro = Add<Text>("Reward", tf);
        // Each reward label has a child Text of its own, as in the prefab.
        Add<Text>("Text", row.Reward_Intro.transform);
        row.Reward_Intro_2 = Add<Text>("Reward2", tf);
        Add<Text>("Text", row.Reward_Intro_2.transform);
        row.Needlevel = Add<Text>("Needlevel", tf);
        row.gob_1 = Go("Gob1", tf);
        row.gob_2 = Go("Gob2", tf);
        row.button_jiangli = Add<Button>("BtnJiangli", row.gob_1.transform);
        // The card, item and up-button arrays line up with the four slots built below: slot i+1
        // fills index i, so Button_Up[3] is the fourth slot's button.
        row.Image_Card = new Image[4];
        row.Image_UpItem = new Image[4];
        row.Button_Up = new Image[4];
        row.Sprite_ButtonUp = new[] { new Sprite(), new Sprite() };
        for (int i = 0; i < 4; i++)
        {
            Transform slot = Go("Slot" + (i + 1), tf).transform;
            row.Image_Card[i] = Add<Image>("Card", slot);
            Go("ImgCard", slot);
            row.Image_UpItem[i] = Add<Image>("UpItem", slot);
            row.Button_Up[i] = Add<Image>("BtnUp", slot);
        }
        return row.gameObject;
    }

    // The unit info layer as the camp's and the insert screen's prefabs hold it.
    static UnitInfoLayer InfoLayer(Transform parent)
    {
        UnitInfoLayer info = Add<UnitInfoLayer>("UnitInfo", parent);
        Transform ti = info.transform;
        // The thirteen stat labels are set by reflection from their field names. GetField returns
        // null for a name that is not a public field, so a misspelt name makes SetValue throw and
        // the test fails at once.
        foreach (string f in new[] { "textName", "textLvl", "textNum", "textHurt", "textLife", "textAtt", "textAttAdd", "textPhysicalDef", "textMagicDef", "textCritRate", "textCritValue", "textAttRange", "textMoveDis" })
            typeof(UnitInfoLayer).GetField(f).SetValue(info, Add<Text>(f, ti));
        info.img_Type = Add<Image>("ImgType", ti);
        info.uType = TypeIcon(ti);
        info.tfStarParent = Stars(ti);
        info.gobPerBar = Go("PerBar", ti);
        // The star-up bar's slider and count label are children of PerBar; the camp test reads the
        // count through GetComponentInChildren<Text>.
        Add<Slider>("Slider", info.gobPerBar.transform);
        Add<Text>("Text", info.gobPerBar.transform);
        info.Btn_PerUp = Add<Button>("BtnPerUp", ti);
        return info;
    }

    // The card-insert panel (InsertCardPanel) with its unit strip, row list, info layer and card detail.
    InsertCardScence OpenInsertPanel()
    {
        // The unit strip and the row list load these two prefabs by path, so both are registered
        // before the panel wakes.
        EngineLoop.RegisterResource("Prefabs/UnitChooseCard", CardPrefab());
        EngineLoop.RegisterResource("Prefabs/ArmyInsertCard/UPItem_new", RowPrefab());
        GameObject panel = Go("InsertCardPanel", canvas.transform);
        // The panel stays inactive while its fields are wired and is switched on at the end, so
        // its wake-up code finds every field in place.
        panel.SetActive(false);
        InsertCardScence scene = panel.AddComponent<InsertCardScence>();
        Transform tf = panel.transform;
        scene.button_return = Add<Button>("BtnReturn", tf);
        scene.button_equipup = Add<Button>("Btnequip", tf);
        scene.button_tiejiang = Add<Button>("BtnTieJiang", tf);
        scene.Btn_right = Go("BtnRight", tf).transform;
        scene.Btn_Left = Go("BtnLeft", tf).transform;
        scene.text_page = Add<Text>("TextPage", tf);
        scene.text_FacePage = Add<Text>("TextFacePage", tf);
        scene.objUpitempAdd = Go("ImgUpItemAdd", tf);
        scene.gob_texiao = Go("TeXiao", tf);
        Transform cards = Add<ScrollRect>("UnitCardScrollView", tf).transform;
        scene.TFUnitCard = cards;
        scene.tfCardList = Go("Content", cards).transform;
        Transform rows = Add<ScrollRect>("UpItemScrollView", tf).transform;
        Go("Image", rows);
        // The row list's content sits under Viewport, as in a ScrollRect prefab; Row searches its
        // children.
        scene.tfUPItemList = Go("Content", Go("Viewport", rows).transform).transform;
        scene.tfIpage = Go("Pages", tf).transform;
        // Three page markers, Page0 to Page2.
        for (int i = 0; i < 3; i++) Go("Page" + i, scene.tfIpage);

        UnitInfoLayer info = InfoLayer(tf);
        scene.infoLayer = info;
        scene.UnitInfo = info.gameObject;

        Card_Detail detail = Add<Card_Detail>("CardDetail", tf);
        Transform td = detail.transform;
        detail.textName = Add<Text>("TextName", td);
        detail.textIntro = Add<Text>("TextIntro", td);
        detail.textAdd = Add<Text>("TextAdd", td);
        detail.textCost = Add<Text>("TextCost", td);
        detail.textState = Add<Text>("TextState", td);
        detail.imgIcon = Add<Image>("ImgIcon", td);
        detail.btnInsert = Add<Button>("BtnInsert", td);
        detail.btnClose = Add<Button>("BtnClose", td);
        // The card detail starts hidden; a slot click opens it, as the first test checks.
        detail.gameObject.SetActive(false);
        scene.care_detail = detail.gameObject;

        panel.SetActive(true);
        // One frame runs so that anything the panel does on its first frame is done before the
        // test reads it.
        EngineLoop.Step();
        return scene;
    }

    Card_UpItem Row(InsertCardScence scene, int iRowId)
    {
        // Rows are named UpItem_ plus their row number. Last takes the most recently added match
        // in case an earlier copy is still in the list after the rows are rebuilt. With no match
        // at all, Last throws and the test fails.
        return scene.tfUPItemList.Cast<Transform>().Select(t => t.GetComponent<Card_UpItem>())
            .Last(r => r.name == "UpItem_" + iRowId);
    }

    static void Rows(Srv.Writer w, int iModel, params (int id, int row, string str, byte equip)[] list)
    {
        // Writes a 0 result byte and a two-byte row count, then for each row its id, row number,
        // slot string (one flag per slot, comma-separated), bonus byte and, only when iModel is
        // positive, the model id. For example, Rows(w, 101, (55, 1, "1,1,1,0", 0)) writes 0, 1,
        // 55, 1, "1,1,1,0", 0, 101; the refresh replies pass 0 and so leave out the model id.
        w.Byte(0).Short((short)list.Length);
        foreach (var r in list) { w.Int(r.id).Int(r.row).String(r.str).Byte(r.equip); if (iModel > 0) w.Int(iModel); }
    }

    static Srv.Unit Liubei()
    {
        // Model 101 with 20 life per soldier: the insert test reads this 20 on the info layer, and
        // 40 once the row bonus adds 20.
        return new Srv.Unit { Id = 7, ModelId = 101, Locked = true, LifePerSoldier = 20, HurtPerSoldier = 10, Soldiers = 100 };
    }

    [Fact]
    public void InsertScreenReadsRowsInsertsACardForItsCoinAndClaimsTheRowBonus()
    {
        // Row 1 of Liubei's cards (2001-2004) holds three; the bag has the fourth, 2004 (cost 200).
        Load(new[] { Liubei() }, new[] { new Srv.Item { Id = 31, ModelId = 2004, Category = 2 } },
            w => Rows(w, 101, (55, 1, "1,1,1,0", 0)));
        // Model 101 is set as the clicked unit; the panel's rows are the ones keyed 101 in
        // dicAllUnitUpList.
        AD.setIntValue(EEnumValue.EClick, 101);
        InsertCardScence scene = OpenInsertPanel();

        Card_UpItem row = Row(scene, 1);
        Assert.Equal("攻击卡组", row.Name.text);
        // Index 2 is the third slot, filled in "1,1,1,0"; index 3 is the empty fourth slot, whose
        // up button shows.
        Assert.True(row.Image_Card[2].gameObject.activeSelf);
        Assert.True(row.Button_Up[3].gameObject.activeSelf);
        Assert.Equal("20", scene.infoLayer.textLife.text);

        row.Onclick_Card4();
        Card_Detail detail = scene.care_detail.GetComponent<Card_Detail>();
        Assert.True(detail.gameObject.activeSelf);
        Assert.Equal("经验符", detail.textName.text);
        // A frame passes before the insert is pressed.
        EngineLoop.Step();
        // The insert reply (12002) is queued together with the row refresh (12004) that follows
        // it. The wait is on the refreshed slot string; after that, the coin, the bag and the
        // model lookup must all have dropped the used card.
        server.Queue(12002, w => w.Byte(0));
        server.Queue(12004, w => Rows(w, 0, (55, 1, "1,1,1,1", 0)));
        detail.btnInsert.onClick.Invoke();
        Until(() => AD.dicAllUnitUpList[101][0]["str"] == "1,1,1,1");
        // The player starts with 1000 coin and card 2004 costs 200, which leaves 800.
        Assert.Equal(1000 - 200, AD.GetCoinNum());
        Assert.False(AD.dicMyUpItemList.ContainsKey(31));
        Assert.False(AD.dicUpModelid.ContainsKey(2004));
        // The server received exactly one insert and then one refresh, in that order.
        Assert.Equal(new[] { 12002, 12004 }, server.Received.Where(c => c == 12002 || c == 12004));

        // The full row offers its bonus (row 1: life +20); the claim reads the rows again.
        EngineLoop.Step();
        // The row is looked up again after a frame, because the refresh rebuilds it.
        row = Row(scene, 1);
        Assert.True(row.gob_1.activeSelf);
        Assert.Equal(1, row.StateJiangli);
        // The claim reply (12009) is queued with a refresh whose bonus byte is now 1. The bonus
        // must reach both the stored unit and, after a few frames, the info layer.
        server.Queue(12009, w => w.Byte(0));
        server.Queue(12004, w => Rows(w, 0, (55, 1, "1,1,1,1", 1)));
        row.button_jiangli.onClick.Invoke();
        Until(() => AD.dicAllUnitUpList[101][0]["IfEquip"] == "1");
        EngineLoop.Run(3);
        Assert.Equal("40", scene.infoLayer.textLife.text);
        Assert.Equal(40, AD.dicMyBaseUnitList[101].LifePerSoldier);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void InsertFailureShowsTheServersReasonAndKeepsTheCoin()
    {
        // Card 2002 is in the bag; row 1 holds only its first card.
        Load(new[] { Liubei() }, new[] { new Srv.Item { Id = 32, ModelId = 2002, Category = 2 } },
            w => Rows(w, 101, (56, 1, "1,0,0,0", 0)));
        AD.setIntValue(EEnumValue.EClick, 101);
        InsertCardScence scene = OpenInsertPanel();

        Row(scene, 1).Onclick_Card2();
        EngineLoop.Step();
        // A nonzero result byte refuses the insert, and the client shows the server's reason in a
        // SingleButtonDialog under the canvas.
        server.Queue(12002, w => w.Byte(12));
        scene.care_detail.GetComponent<Card_Detail>().btnInsert.onClick.Invoke();
        Until(() => canvas.transform.Find("SingleButtonDialog") != null);

        Assert.Equal("金币不足。", canvas.transform.Find("SingleButtonDialog/TextInfo").GetComponent<Text>().text);
        // Nothing changed on the client: the coin is still 1000, item 32 is still in the bag, and
        // no refresh was requested.
        Assert.Equal(1000, AD.GetCoinNum());
        Assert.True(AD.dicMyUpItemList.ContainsKey(32));
        Assert.DoesNotContain(12004, server.Received);
    }

    [Fact]
    public void HeroCardShowsStarUpProgressASwordThatFitsAnyUnitAndARedCountBelowTheStartSoldiers()
    {
        // Model 102 at star 1 with 60 tools, and 80 of its 100 soldiers left.
        var guanyu = new Srv.Unit { Id = 8, ModelId = 102, Locked = true, Star = 1, ToolNum = 60, Soldiers = 100, SoldiersNow = 80 };
        Srv.Unit liubei = Liubei();
        liubei.Star = 2;
        // Item 1001 of category 1 is the sword; no training rows are sent.
        Load(new[] { liubei, guanyu }, new[] { new Srv.Item { Id = 11, ModelId = 1001, Category = 1 } }, w => Rows(w, 101));
        UnitClass unit = AD.dicMyBaseUnitList[102];

        // Camp card: 60 tools against the 50 that star 2 costs (StarNeed "2,50"), so the arrow shows.
        HeroCard camp = Instantiate(CardPrefab());
        camp.ShowCampCard(unit, 1);
        Assert.Equal("60/50", camp.textHitPoint.text);
        Assert.Equal(50, camp.processSlider.maxValue);
        Assert.True(camp.imgGreen.gameObject.activeSelf);
        Assert.True(camp.tfStarParent.Find("ImgStar1").gameObject.activeSelf);
        Assert.False(camp.tfStarParent.Find("ImgStar2").gameObject.activeSelf);

        // Liubei's card: no star-up yet, but sword 1001 (quality 3, any unit) fits his empty slot.
        HeroCard sword = Instantiate(CardPrefab());
        sword.ShowCampCard(AD.dicMyBaseUnitList[101], 1);
        Assert.True(sword.imgGreen.gameObject.activeSelf);

        // In a battle the count turns red once the unit is below the soldiers it started with.
        AD.iMatchType = 0;
        AD._dicStartSoldiersNum = new Dictionary<int, int> { { 102, 100 }, { 101, 100 } };
        HeroCard match = Instantiate(CardPrefab());
        match.showCard(unit);
        Assert.Equal("80", match.textHitPoint.text);
        Assert.Equal(Color.red, match.textHitPoint.color);
        // Model 101's card, checked against the same start counts, must not turn red.
        HeroCard full = Instantiate(CardPrefab());
        full.showCard(AD.dicMyBaseUnitList[101]);
        Assert.NotEqual(Color.red, full.textHitPoint.color);
    }

    HeroCard Instantiate(GameObject prefab)
    {
        // The clone goes under the canvas, and the HeroCard is found on its child, as CardPrefab
        // builds it.
        GameObject go = UnityEngine.Object.Instantiate(prefab, canvas.transform);
        return go.GetComponentInChildren<HeroCard>();
    }

    [Fact]
    public void RightInfoLayerListsTheUnitsEquipmentChoicesByIdAndItsSkillIcons()
    {
        // Liubei, at the top star, wears equipment 11; 12 and 13 are the same model (for infantry), 14 another.
        Srv.Unit liubei = Liubei();
        // Only the first of the three equipment slots holds anything: item 11.
        liubei.Equip = new[] { 11, 0, 0 };
        liubei.Star = 5;
        Srv.Unit guanyu = new Srv.Unit { Id = 8, ModelId = 102 };
        Load(new[] { liubei, guanyu }, new[] {
            new Srv.Item { Id = 11, ModelId = 1001, Category = 1, Lvl = 1 },
            new Srv.Item { Id = 12, ModelId = 1001, Category = 1, Lvl = 3 },
            new Srv.Item { Id = 13, ModelId = 1001, Category = 1, Lvl = 5 },
            new Srv.Item { Id = 14, ModelId = 1002, Category = 1, Lvl = 2 } }, w => Rows(w, 101));
        // ToolDes is the entry prefab the layer clones for each equipment choice; its five labels
        // and its frame are looked up by these names.
        GameObject tool = Go("ToolDes", null);
        foreach (string t in new[] { "CritRateValueText", "CritDemageValueText", "LvText", "ProfessionText", "ToolNameText" }) Add<Text>(t, tool.transform);
        Add<Image>("ImgKuang", tool.transform);
        EngineLoop.RegisterResource("Prefabs/ToolDes", tool);

        // Empty ToolDetailPanel and UnitInfoDetail objects are placed on the canvas beside the
        // layer.
        Go("ToolDetailPanel", canvas.transform);
        Go("UnitInfoDetail", canvas.transform);
        UnitRightInfoLayer layer = Add<UnitRightInfoLayer>("UnitRightInfo", canvas.transform);
        Transform tf = layer.transform;
        layer.tfSkillParent = Go("Skills", tf).transform;
        for (int i = 1; i <= 5; i++) Add<Image>("ImageSkill" + i, layer.tfSkillParent).gameObject.SetActive(false);
        layer.tfStarParent = Stars(tf);
        layer.tfEquipParent = Go("Equips", tf).transform;
        // Three equipment slots, each a background holding a hidden choose frame, the worn item's
        // icon and a tool image.
        for (int i = 1; i <= 3; i++)
        {
            Transform bg = Go("ImgToolBg" + i, layer.tfEquipParent).transform;
            Go("ImgChoose" + i, bg).SetActive(false);
            Add<Image>("ImageEqu" + i, bg);
            Add<Image>("ImgTool", bg);
        }
        layer.tfDetailTop = Go("DetailTop", tf).transform;
        Add<Image>("ImageEqu", layer.tfDetailTop).gameObject.SetActive(false);
        Add<Image>("Image", layer.tfDetailTop);
        Add<Text>("CritRateValueText", layer.tfDetailTop);
        Add<Text>("CritDemageValueText", layer.tfDetailTop);
        layer.tfScrollView = Go("ScrollContent", tf).transform;
        layer.ImgRight = Add<Image>("ImgRight", tf);
        layer.ImgChip = Add<Image>("ImgChip", tf);
        layer.textChipNum = Add<Text>("TextChip", tf);
        layer.textPro = Add<Text>("TextPro", tf);
        layer.textName = Add<Text>("TextName", tf);
        layer.utype = TypeIcon(tf);
        // One frame lets the layer wake before anything is shown on it.
        EngineLoop.Step();

        layer.showRightLayer(AD.dicMyBaseUnitList[101]);
        Assert.Equal("已达最大星级", layer.textChipNum.text);
        // At the top star, the chip text reads as maxed and the chip bar is 147 wide.
        Assert.Equal(147f, layer.ImgChip.rectTransform.sizeDelta.x);
        layer.showChooseEqu(1);
        Assert.True(layer.tfDetailTop.Find("ImageEqu").gameObject.activeSelf);
        // Choosing slot 1 lists the other items of the worn model 1001: items 12 and 13, at levels
        // 3 and 5. The worn item 11 and item 14 of model 1002 are left out. The levels are sorted
        // so the check does not depend on the entries' order.
        Assert.Equal(new[] { "3", "5" }, layer.tfScrollView.Cast<Transform>().Select(t => t.Find("LvText").GetComponent<Text>().text).OrderBy(s => s));
        Assert.All(layer.tfScrollView.Cast<Transform>(), t => Assert.Equal("步兵", t.Find("ProfessionText").GetComponent<Text>().text));

        // Guanyu at star 1 with no equipment, shown after Liubei: one star and no gear.
        layer.showRightLayer(AD.dicMyBaseUnitList[102]);
        Assert.Equal(1, layer.tfStarParent.Cast<Transform>().Count(t => t.gameObject.activeSelf));
        // The first slot's icon, which was on for the previous unit, is off again.
        Assert.False(layer.tfEquipParent.Find("ImgToolBg1/ImageEqu1").gameObject.activeSelf);

        // Shown by model alone, the layer names each skill sprite skill_ plus the skill id, shows
        // a chip count of 0 of 20, and lights no stars.
        layer.showRightModelLayer(DataModelController.GetInstance().GetUnitModelClassByModelID(102));
        Assert.Equal("skill_10201", layer.tfSkillParent.Find("ImageSkill1").GetComponent<Image>().sprite.name);
        Assert.Equal("skill_10202", layer.tfSkillParent.Find("ImageSkill2").GetComponent<Image>().sprite.name);
        Assert.Equal("0/20", layer.textChipNum.text);
        Assert.DoesNotContain(layer.tfStarParent.Cast<Transform>(), t => t.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void CampInfoLayerShowsTheStarUpBarWithItsButtonAndWhatTheWornEquipmentAdds()
    {
        // Liubei at star 1 has 60 of the 50 tools star 2 costs and wears equipment 11 (model 1001, attack 12 per level).
        Srv.Unit liubei = Liubei();
        liubei.ToolNum = 60;
        liubei.Equip = new[] { 11, 0, 0 };
        // Item 11 is at level 2, so at 12 attack per level it adds 24, giving 100(+24).
        Load(new[] { liubei }, new[] { new Srv.Item { Id = 11, ModelId = 1001, Category = 1, Lvl = 2 } }, w => Rows(w, 101));
        UnitInfoLayer info = InfoLayer(canvas.transform);
        // The layer starts hidden; ShowEquipLayer must switch it on.
        info.gameObject.SetActive(false);

        info.ShowEquipLayer(AD.dicMyBaseUnitList[101]);
        Assert.True(info.gameObject.activeSelf);
        Assert.Equal("刘备", info.textName.text);
        Assert.Equal("60/50", info.gobPerBar.GetComponentInChildren<Text>().text);
        Assert.True(info.Btn_PerUp.gameObject.activeSelf);
        Assert.True(info.tfStarParent.Find("ImgStar1").gameObject.activeSelf);
        Assert.False(info.tfStarParent.Find("ImgStar2").gameObject.activeSelf);
        Assert.Equal("100(+24)", info.textAtt.text);
        Assert.Equal("5%(+5%)", info.textCritRate.text);
        Assert.Equal("150(+20)", info.textCritValue.text);
    }

    // A popup prefab's skill icons: Img_skillN with its icon and the "Image" lock overlay.
    static Transform SkillIcons(Transform parent)
    {
        // Five slots, Img_skill1 to Img_skill5, each holding its icon and the lock overlay named
        // Image.
        Transform tf = Go("Skills", parent).transform;
        for (int i = 1; i <= 5; i++)
        {
            Transform slot = Go("Img_skill" + i, tf).transform;
            Add<Image>("Img_icon" + i, slot);
            Go("Image", slot);
        }
        return tf;
    }

    [Fact]
    public void StarUpPopupOpenedFromTheCampLuaShowsTheGainsAndTheNewSkillAndClosesOnItsButton()
    {
        // Guanyu just reached star 2 with his first skill learnt; the camp's Lua hands the popup the stats before.
        OnServer.Start();
        // This test runs on OnServer's harness rather than this class's server and Load. The unit
        // list holds one unit: model 102 at star 2, with attack 110 and physical defence 12.
        var guanyu = new Srv.Unit { Id = 8, ModelId = 102, Locked = true, Star = 2, Attack = 110, PhyDef = 12 };
        OnServer.Server.Queue(12000, w => guanyu.Write(w.Byte(1)));
        AppFacade.Instance.GetManager<NetworkManager>("NetworkManager").GetUnitList();
        OnServer.Until(() => OnServer.App.dicMyBaseUnitList.Count == 1);
        // A small UpStarPanel Lua script is written into the Lua folder and run, so
        // Util.CallMethod reaches ShowPerUnlockPanel the same way the camp's script does.
        System.IO.File.WriteAllText(System.IO.Path.Combine(AppConst.LuaDir, "UpStarPanel.lua"),
            "UpStarPanel = {}\nfunction UpStarPanel.Show(panel, id, att, def, mdef, num) panel:ShowPerUnlockPanel(id, att, def, mdef, num) end\n");
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").DoFile("UpStarPanel");

        PerUpStar prefab = Add<PerUpStar>("UpStar", null);
        Transform t = prefab.transform;
        foreach (string f in new[] { "Text_Name", "Text_type", "Text1", "Text2", "Text3", "Text4", "Text_Add1", "Text_Add2", "Text_Add3", "Text_Add4", "Text_Skill", "Text_tishi" })
            typeof(PerUpStar).GetField(f).SetValue(prefab, Add<Text>(f, t));
        prefab.Img_perFace = Add<Image>("ImgFace", t);
        prefab.tfStart = Stars(t);
        prefab.tfSkillImage = SkillIcons(t);
        prefab.Button_Close = Add<Button>("BtnClose", t);
        EngineLoop.RegisterResource("Prefabs/Person/UpStar", prefab.gameObject);
        // UIManager clones the registered prefab for EUIType.Person_UpStar under OnServer's
        // canvas.
        PerUpStar panel = UIManager.GetInstance().AddChild(OnServer.UICanvas, EUIType.Person_UpStar).GetComponent<PerUpStar>();

        // The stats passed in are the values before the star-up: attack 100 and both defences 10.
        // The gains therefore read +10 (110 - 100) and +2 (12 - 10), and the last two read +0.
        Util.CallMethod("UpStarPanel", "Show", panel, 102, 100, 10, 10, 100);
        Assert.Equal("关羽", panel.Text_Name.text);
        Assert.Equal("骑", panel.Text_type.text);
        Assert.Equal(new[] { "+10", "+2", "+0", "+0" }, new[] { panel.Text_Add1, panel.Text_Add2, panel.Text_Add3, panel.Text_Add4 }.Select(x => x.text));
        Assert.Equal("威震", panel.Text_Skill.text);
        Assert.Equal("当前可以穿戴蓝色装备", panel.Text_tishi.text);
        Assert.True(panel.tfStart.Find("ImgStar2").gameObject.activeSelf);
        Transform tfSkill1 = panel.tfSkillImage.Find("Img_skill1"), tfSkill2 = panel.tfSkillImage.Find("Img_skill2");
        // The learnt first skill shows its icon in white with no lock overlay; the second stays
        // locked, grey under its overlay.
        Assert.False(tfSkill1.Find("Image").gameObject.activeSelf);
        Assert.Equal(Color.white, tfSkill1.Find("Img_icon1").GetComponent<Image>().color);
        Assert.True(tfSkill2.Find("Image").gameObject.activeSelf);
        Assert.Equal(Color.gray, tfSkill2.Find("Img_icon2").GetComponent<Image>().color);

        // Close destroys the panel. Unity completes the destruction at the end of a frame, after
        // which its == operator reports the component as null.
        EngineLoop.Step();
        panel.Button_Close.onClick.Invoke();
        EngineLoop.Step();
        Assert.True(panel == null);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void GuideStarUpPopupNamesTheNewEquipmentQualityAndSkillAndHidesOnATapOfItsCard()
    {
        Srv.Unit guanyu = new Srv.Unit { Id = 8, ModelId = 102, Locked = true, Star = 2 };
        // One unit (model 102 at star 2), an empty bag and no rows.
        Load(new[] { guanyu }, new Srv.Item[0], w => Rows(w, 101));
        NewerGuideGetPlayer popup = Add<NewerGuideGetPlayer>("NewerGuideGetPlayer", canvas.transform);
        // The popup's gameobject field points at its own object, which OnClick hides.
        popup.gameobject = popup.gameObject;
        popup.textName = Add<Text>("TextName", popup.transform);
        popup.textType = Add<Text>("TextType", popup.transform);
        popup.textInfo = Add<Text>("TextInfo", popup.transform);
        popup.heroCard = Instantiate(CardPrefab());

        // The card must show the exact UnitClass instance held in dicMyBaseUnitList.
        popup.luaShow(102, 200);
        Assert.Equal("关羽", popup.textName.text);
        Assert.Equal("兵种：骑兵", popup.textType.text);
        Assert.Equal("人物可以穿戴蓝色品质的装备。人物解锁第二个技能", popup.textInfo.text);
        Assert.Same(AD.dicMyBaseUnitList[102], popup.heroCard.unitClass);

        popup.OnClick();
        Assert.False(popup.gameObject.activeSelf);
    }
}
