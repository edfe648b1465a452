/*
 * Tests the VIP panel, recharge offers, gift-code redemption, the lucky wheel and gift bags
 * against the simulated server from OnServer. Builders create the prefabs each screen
 * instantiates, such as reward cards, the VIP level page, recharge rows and the gift-code panel,
 * and register them with EngineLoop under the resource paths that are loaded. Each test queues
 * server replies before the action that requests them and waits with Until for the reply to take
 * effect. It then checks texts, coin and yuan bao, and how often each message was sent. Purchases
 * through the SDK end unpaid in these tests, so only the failure dialog appears.
 */
using System.IO;
using System.Linq;
using game;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class VipTests
{
    // The VIP panel as its scene holds it, with the level page and reward-card prefabs it instantiates.
    static VipScene VipPanel()
    {
        // Three card prefabs share one layout: a button with icon, number and background children,
        // each registered under Prefabs/MainCity/VipItem/ by its own name; an instantiated copy
        // shows up as Equipcard(Clone).
        foreach (string strName in new[] { "Equipcard", "UpItemcard", "PerDebriscard" })
        {
            GameObject goCard = new GameObject(strName);
            goCard.AddComponent<Button>();
            Add<Image>(goCard.transform, "ImgIcon");
            Add<Text>(goCard.transform, "TextNum");
            Add<Image>(goCard.transform, "ImgBg");
            EngineLoop.RegisterResource("Prefabs/MainCity/VipItem/" + strName, goCard);
        }
        GameObject goPage = new GameObject("Vip_Details");
        Transform t = goPage.transform;
        // The page gets eight intro texts and ten VIP sprites, and every other field is wired by
        // hand before the page object is registered as Prefabs/MainCity/Vip_Details.
        Text[] arrIntro = new Text[8];
        for (int i = 0; i < 8; i++) arrIntro[i] = Add<Text>(t, "Intro" + i);
        AwardInfoTitle title = AwardTitle(t);
        Vip_Detail page = goPage.AddComponent<Vip_Detail>();
        page.Image_Vip = Enumerable.Range(0, 10).Select(i => new Sprite()).ToArray();
        page.gobvip_text = Child(t, "VipText");
        page.text1 = Add<Text>(t, "Text1");
        page.text_numCongzhi = Add<Text>(t, "TextNeed");
        page.text_vip = Add<Text>(t, "TextVip");
        page.text_end = Add<Text>(t, "TextEnd");
        page.text_vipNum = Add<Text>(t, "TextVipNum");
        page.img_vip1 = Add<Image>(t, "ImgVip1");
        page.img_vip2 = Add<Image>(t, "ImgVip2");
        page.img_vipbar = Add<Image>(t, "ImgBar");
        page.imgleft_vip1 = Add<Image>(t, "ImgLeft1");
        page.imgleft_vip2 = Add<Image>(t, "ImgLeft2");
        page.text_introduce = arrIntro;
        page.button_chongzhi = Add<Button>(t, "BtnRecharge");
        page.gobvip1 = Child(t, "Pack1");
        page.gobvip2 = Child(t, "Pack2");
        page.tfpartentvip = Child(t, "Items").transform;
        page.goAwardTitle = title.transform;
        page.text_SolderMax = Add<Text>(t, "TextSoldierMax");
        page.text_vip1Money = Add<Text>(t, "TextPrice1");
        page.text_vip2Money = Add<Text>(t, "TextPrice2");
        page.text_vip2OldMoney = Add<Text>(t, "TextOldPrice2");
        page.spriteGold = new Sprite();
        page.text_libao2 = Add<Text>(t, "TextPack2");
        page.buBuy1 = Add<Button>(t, "BtnBuy1");
        page.buBuy2 = Add<Button>(t, "BtnBuy2");
        page.textbuy1 = Add<Text>(t, "TextBuy1");
        page.textbuy2 = Add<Text>(t, "TextBuy2");
        page.gobBtn2 = Child(t, "Btn2");
        EngineLoop.RegisterResource("Prefabs/MainCity/Vip_Details", goPage);

        // The scene sits on the canvas, and the level pages it instantiates go under its Details
        // child.
        VipScene scene = Add<VipScene>(UICanvas, "VipPanel");
        scene.button_left = Add<Button>(scene.transform, "BtnLeft");
        scene.button_right = Add<Button>(scene.transform, "BtnRight");
        scene.tfVipParent = Child(scene.transform, "Details").transform;
        return scene;
    }

    static Vip_Detail Page(VipScene scene)
    {
        // The newest page is the last child of Details, which is why this takes the last index.
        return scene.tfVipParent.GetChild(scene.tfVipParent.childCount - 1).GetComponent<Vip_Detail>();
    }

    // A VIP 3 player (300 recharged) who has claimed the VIP 2 pack opens the panel.
    static VipScene OpenVip()
    {
        Start(new ClubRecord { Recharge = 300 });
        // Both replies are queued before the panel is built, since it requests them as it opens.
        // The panel is ready once its first page exists, and one more frame lets that page fill
        // in.
        Server.Queue(15008, w => w.Byte(0).Int(0).Byte(0).String("").String("").String("").String("").Byte(0).Int(0).Int(0).Int(0).Int(110).Byte(3));
        Server.Queue(15019, w => w.Byte(0).Short(1).Int(2));
        VipScene scene = VipPanel();
        Until(() => scene.tfVipParent.childCount == 1);
        EngineLoop.Step();
        return scene;
    }

    [Fact]
    public void VipPanelShowsTheLevelAndItsPacksAndBuyingPack2TakesThePriceAndGivesTheGold()
    {
        VipScene scene = OpenVip();
        Vip_Detail page = Page(scene);
        // The page opens on the level above the player's: VIP4, with 300 of the 500 needed
        // recharged, and pack 2 priced at 150.
        Assert.Equal("VIP4", page.text_vip.text);
        Assert.Equal("300/500", page.text_vipNum.text);
        Assert.Equal("150", page.text_vip2Money.text);
        // The item list holds the instantiated equip card followed by children named Card_0,
        // Debris_0 and Equip_0, in that order; the card's number reads 3000.
        Assert.Equal(new[] { "Equipcard(Clone)", "Card_0", "Debris_0", "Equip_0" }, page.tfpartentvip.Cast<Transform>().Select(c => c.name));
        Assert.Equal("3000", page.tfpartentvip.GetChild(0).Find("TextNum").GetComponent<Text>().text);
        Assert.True(page.buBuy2.gameObject.activeSelf);

        // Buying pack 2 adds 3000 coin to the starting 5000 and takes the 150 price from the
        // starting 1000 yuan bao. The panel then sends 12000 once and 15008 for a second time.
        Server.Queue(15020, w => w.Byte(0).Short(1).String("3,2001,3"));
        page.buBuy2.onClick.Invoke();
        Until(() => Dialogs().Contains("购买成功"));
        Assert.Equal(5000 + 3000, App.GetCoinNum());
        Assert.Equal(1000 - 150, App.GetYuanBaoNum());
        Until(() => Sent(12000) == 1 && Sent(15008) == 2);

        // The level below is the one whose pack 2 the 15019 list names as claimed.
        scene.button_left.onClick.Invoke();
        // One frame after the left button, the newest page is the level below, whose pack 2 shows
        // as bought with its buy button hidden; twenty frames later only one page remains under
        // Details.
        EngineLoop.Step();
        Vip_Detail pageLeft = Page(scene);
        Assert.Equal("已购买", pageLeft.textbuy2.text);
        Assert.False(pageLeft.buBuy2.gameObject.activeSelf);
        EngineLoop.Run(20);
        Assert.Equal(1, scene.tfVipParent.childCount);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void Pack2RefusedForWantOfYuanBaoShowsItsMessageAndChangesNothing()
    {
        VipScene scene = OpenVip();
        // A bare status byte 8 is the refusal; after Settle, coin and yuan bao are unchanged and
        // 12000 was never sent.
        Server.Queue(15020, w => w.Byte(8));
        Page(scene).buBuy2.onClick.Invoke();
        Until(() => Dialogs().Contains("元宝不足"));
        Settle();
        Assert.Equal(5000, App.GetCoinNum());
        Assert.Equal(1000, App.GetYuanBaoNum());
        Assert.Equal(0, Sent(12000));
    }

    [Fact]
    public void RechargeOfferBoughtThroughTheSdkEndsUnpaidWithNoYuanBaoAdded()
    {
        AppDelegate app = Start();
        // The row and layer objects are built by hand and registered as Prefabs/RechargeOne and
        // Prefabs/RechargeLayer, with the layer's tfScroller and gobBelow pointing at its own
        // children.
        GameObject goOne = new GameObject("RechargeOne");
        Text textScale = Add<Text>(goOne.transform, "TextScale"), textName = Add<Text>(goOne.transform, "TextName");
        Text textNum = Add<Text>(goOne.transform, "TextNum"), textBtn = Add<Text>(goOne.transform, "TextBtn");
        Image imgIcon = Add<Image>(goOne.transform, "ImgIcon");
        GameObject goFlag = Child(goOne.transform, "ImgFlag");
        EngineLoop.RegisterResource("Prefabs/RechargeOne", goOne);
        RechargeOne one = goOne.AddComponent<RechargeOne>();
        one.textGiveScale = textScale; one.textName = textName; one.textYuanNum = textNum; one.textBtn = textBtn;
        one.imgIcon = imgIcon; one.gobImgFlag = goFlag;

        GameObject goLayer = new GameObject("RechargeLayer");
        GameObject goBelow = Child(goLayer.transform, "Below");
        ScrollRect scroller = Add<ScrollRect>(goBelow.transform, "Scroller");
        Child(scroller.transform, "ContentRecharge");
        EngineLoop.RegisterResource("Prefabs/RechargeLayer", goLayer);
        AnyRechargeLayer layer = goLayer.AddComponent<AnyRechargeLayer>();
        layer.tfScroller = scroller.transform;
        layer.gobBelow = goBelow;

        app.ShowRechargeLayer();
        EngineLoop.Step();
        Transform tfContent = GameObject.Find("ContentRecharge").transform;
        // Four offers are listed under ContentRecharge; the second has ¥30 on its button and an
        // amount of 300 plus a bonus of 30.
        Assert.Equal(4, tfContent.childCount);
        RechargeOne offer = tfContent.GetChild(1).GetComponent<RechargeOne>();
        Assert.Equal("¥30", offer.textBtn.text);
        Assert.Equal("300再送30", offer.textYuanNum.text);

        // DoBuy passes the offer's product id to the SDK as a payment; it ends unpaid, so only the
        // failure dialog appears and yuan bao stays at 1000.
        offer.DoBuy();
        EngineLoop.Step();
        Assert.Equal("com.game.yb300", GameIAP.getInstance().payments.Last()["Product_Id"]);
        Assert.Contains("支付失败。", Dialogs());
        Assert.DoesNotContain("充值成功！", Dialogs());
        Assert.Equal(1000, app.GetYuanBaoNum());
    }

    // The gift-code result panel as its prefab holds it, and the award entry prefab it fills.
    static ActiveCodingPanel CodePanel()
    {
        // The panel gets its OK button, its title, the Scroll View/Viewport/Content chain with a
        // size fitter, and an AwardInfoTitle, then one frame is stepped so it starts before any
        // reply arrives.
        AwardEntryPrefab();

        GameObject goPanel = Child(UICanvas, "ActiveCodingPanel");
        Add<Button>(goPanel.transform, "Button_PresentOk");
        Child(goPanel.transform, "Image_title");
        Child(Child(Child(goPanel.transform, "Scroll View").transform, "Viewport").transform, "Content").AddComponent<ContentSizeFitter>();
        AwardInfoTitle title = AwardTitle(goPanel.transform);
        ActiveCodingPanel panel = goPanel.AddComponent<ActiveCodingPanel>();
        panel.goAwardTitle = title.transform;
        EngineLoop.Step();
        return panel;
    }

    static Transform RedeemCode(string strAward, int iEntries)
    {
        Start();
        ActiveCodingPanel panel = CodePanel();
        // The reply carries a JSON award string; Send issues 20009 with a code, and because
        // entries appear under Content, the caller waits until the expected number is there.
        Server.Queue(20009, w => w.Byte(0).String(strAward));
        Send(20009, bs => bs.WriteString("GIFT2024"));
        Transform tfContent = panel.transform.Find("Scroll View/Viewport/Content");
        Until(() => tfContent.childCount == iEntries);
        return tfContent;
    }

    [Fact]
    public void GiftCodeReplyCreditsItsCoinAndListsItsItems()
    {
        // Worked: 500 gold on the starting 5000 gives 5500. The gold entry shows its award image
        // with 500, the item entry shows the tool panel with count 2, and message 14000 is then
        // sent once.
        Transform tfContent = RedeemCode("{\"gold\":500,\"item\":\"3,3003,2\"}", 2);
        Assert.Equal(5500, App.GetCoinNum());
        Transform tfGold = tfContent.GetChild(0), tfTool = tfContent.GetChild(1);
        Assert.True(tfGold.Find("ImgAward").gameObject.activeSelf);
        Assert.Equal("500", tfGold.Find("TextAwardNum").GetComponent<Text>().text);
        Assert.True(tfTool.Find("ItemToolPanel").gameObject.activeSelf);
        Assert.Equal("2", tfTool.Find("TextAwardNum").GetComponent<Text>().text);
        Until(() => Sent(14000) == 1);
    }

    [Fact]
    public void ToolRewardPopupIsTitledByItsCategoryAndNamesTheItem()
    {
        Transform tfContent = RedeemCode("{\"item\":\"3,3003,2\"}", 1);
        // Clicking the entry opens the AwardInfoTitle found from the panel root, three parents
        // above Content, including inactive objects, and fills its category title and the item
        // name with the count.
        tfContent.GetChild(0).GetComponent<Button>().onClick.Invoke();
        AwardInfoTitle title = tfContent.parent.parent.parent.GetComponentInChildren<AwardInfoTitle>(true);
        Assert.True(title.gameObject.activeSelf);
        Assert.Equal("木流牛马券", title.textItemTitle.text);
        Assert.Equal("加速令×2", title.textItemName.text);
    }

    [Fact]
    public void LuckyWheelLandsOnTheSlotItWasGivenThenHandsTheClaimToLua()
    {
        Start();
        File.WriteAllText(Path.Combine(AppConst.LuaDir, "LuckyPanel.lua"),
            "LuckyPanel = {}\nfunction LuckyPanel.ShowLingqu(go) LuckyPanel.go = go end\nfunction LuckyPanel.Got() return LuckyPanel.go end\n");
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").DoFile("LuckyPanel");
        LuckXuanZhuan wheel = Add<LuckXuanZhuan>(UICanvas, "Turntable");
        wheel.tfFinger1 = Child(wheel.transform, "Finger1").transform;
        wheel.tfFinger2 = Child(wheel.transform, "Finger2").transform;
        wheel.Btn_Start = Add<Button>(wheel.transform, "Btn_Start");
        wheel.Btn_LinQu = Add<Button>(wheel.transform, "Btn_LinQu");
        EngineLoop.Step();

        // After 60 frames the wheel is still turning and the claim button stays hidden; by 80
        // frames it shows. With 45 degrees per slot, slot 3 puts finger 1 within half a slot (22.5
        // degrees) of -135, finger 2 stays at 0, and the claim reaches LuckyPanel.ShowLingqu with
        // the wheel's object.
        wheel.Onclick_Start(3, 1);
        EngineLoop.Run(60);
        Assert.False(wheel.Btn_LinQu.gameObject.activeSelf);
        EngineLoop.Run(20);
        Assert.True(wheel.Btn_LinQu.gameObject.activeSelf);
        Assert.InRange(Mathf.DeltaAngle(-3 * 45f, wheel.tfFinger1.eulerAngles.z), -22.5f, 22.5f);
        Assert.Equal(0f, wheel.tfFinger2.eulerAngles.z);
        Assert.Same(wheel.gameObject, Util.CallMethod("LuckyPanel", "Got")[0]);
    }

    [Fact]
    public void GiftBagOpensItsLuaPanelOnceAndItsPurchaseThroughTheSdkEndsUnpaid()
    {
        AppDelegate app = Start();
        // A reply listing zero bags is enough to fill dicActiveBag, which the bag panel needs
        // before it can open.
        Server.Queue(20013, w => w.Byte(0).Short(0));
        AppFacade.Instance.GetManager<NetworkManager>("NetworkManager").GetActiveBag();
        Until(() => app.dicActiveBag != null);
        GameObject goPanel = new GameObject("ActiveBagOnePanel");
        EngineLoop.RegisterResource("Prefabs/ActiveBag/ActiveBagOnePanel", goPanel);
        Directory.CreateDirectory(Path.Combine(AppConst.LuaDir, "Activitys"));
        // The "or" keeps the existing table and its counters if the file is run again in the same
        // Lua state.
        File.WriteAllText(Path.Combine(AppConst.LuaDir, "Activitys/ActiveBagOnePanel.lua"),
            "ActiveBagOnePanel = ActiveBagOnePanel or { shown = 0, back = 0 }\nfunction ActiveBagOnePanel.Use(app) ActiveBagOnePanel.app = app end\n" +
            "function ActiveBagOnePanel.ShowActiveBag(id, go) ActiveBagOnePanel.shown = ActiveBagOnePanel.shown + 1\n" +
            "  ActiveBagOnePanel.id, ActiveBagOnePanel.go = id, go\n  ActiveBagOnePanel.app:BagBuyRMB('com.game.bag1') end\n" +
            "function ActiveBagOnePanel.DoBack() ActiveBagOnePanel.back = ActiveBagOnePanel.back + 1 end\n" +
            "function ActiveBagOnePanel.Got() return ActiveBagOnePanel.shown, ActiveBagOnePanel.id, ActiveBagOnePanel.go, ActiveBagOnePanel.back end\n");
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").DoFile("Activitys/ActiveBagOnePanel");
        // Use hands the app to the script, so that ShowActiveBag can call BagBuyRMB back on it.
        Util.CallMethod("ActiveBagOnePanel", "Use", app);

        app.LoadBagLuaPanel(1);
        Until(() => Dialogs().Contains("支付失败。"));
        GameObject goShown = UICanvas.Find("ActiveBagOnePanel").gameObject;
        // Got returns a shown count of 1, bag id 1, the panel object under the canvas, and a back
        // count of 0; Lua numbers come back as doubles.
        Assert.Equal(new object[] { 1.0, 1.0, goShown, 0.0 }, Util.CallMethod("ActiveBagOnePanel", "Got"));
        Assert.Equal("com.game.bag1", GameIAP.getInstance().payments.Last()["Product_Id"]);

        // While the one-bag panel stands (StrNowLuaFile "ActiveBagOne"), a bag opens nothing.
        app.LoadBagLuaPanel(1);
        // After the second call there is still one panel, the shown count is still 1, and only one
        // 20013 request has been sent since start.
        Settle();
        Assert.DoesNotContain("购买成功！", Dialogs());
        Assert.Equal(1, UICanvas.Cast<Transform>().Count(tf => tf.name == "ActiveBagOnePanel"));
        Assert.Equal(1.0, Util.CallMethod("ActiveBagOnePanel", "Got")[0]);
        Assert.Equal(1, Sent(20013));
        Assert.Empty(EngineLoop.Errors);
    }
}
