/*
 * Covers the shop screens against the test Server. These are the wooden-ox cart scene and its
 * cards filled from a 16003 reply, the use-tools dialog driven by a Lua script the test writes,
 * and the market. The market shows offers from a 16000 reply, buys through 16002 and restocks
 * through 16001. Each screen is built by hand with the fields its component reads, and replies are
 * queued before the click or call that sends the request. Sent counts only requests made after the
 * login, so the 16000 counts include the one the market sends on opening.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class ShopsTests
{
    // The wooden-ox panel as its prefab holds it: three carts, each an animator under its named cart object, and its cards.
    static WoodenScene Carts(out Animator[] arrAnim)
    {
        // Starts from a fresh login. The three carts are direct children of the scene object, and
        // each Animator sits on a Body child, so its parent is the cart whose position moves.
        Start();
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
        // A card for each item that the server's 16003 reply carries.
        scene.arrCard = Server.Accounts["player"].Player.Items.Select(item => WoodenCard(goScene.transform, "Card" + item.Id)).ToArray();
        return scene;
    }

    [Fact]
    public void CartSpeedPickedOnWalkReachesWoodenScene()
    {
        WoodenScene scene = Carts(out Animator[] arrAnim);
        // One frame starts the carts, giving each Animator its own IsBegin flag, numbered 1 to 3
        // by cart.
        EngineLoop.Step();
        Assert.True(arrAnim[0].GetBool("IsBegin1") && arrAnim[1].GetBool("IsBegin2") && arrAnim[2].GetBool("IsBegin3"));

        // The engine runs the Speed behaviour as each cart's animator enters its walk state.
        Speed speed = new Speed();
        // Each call clears that cart's IsBegin flag and gives its animator a speed between 0.8 and
        // 1.2.
        for (int i = 0; i < 3; i++)
            speed.OnStateEnter(arrAnim[i], new AnimatorStateInfo(), 0);
        float[] arrX = new float[3];
        for (int i = 0; i < 3; i++)
        {
            Assert.False(arrAnim[i].GetBool("IsBegin" + (i + 1)));
            Assert.InRange(arrAnim[i].speed, 0.8f, 1.2f);
            arrX[i] = arrAnim[i].transform.parent.localPosition.x;
        }
        // Half a second later each cart has moved by fMoveSpeed times its animator speed times
        // 0.5; at speed 1.0 that is half of fMoveSpeed.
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
        // Only cart 0 is set walking, placed one unit before fRoadLength, so a 0.1 second step
        // carries it past the end.
        new Speed().OnStateEnter(arrAnim[0], new AnimatorStateInfo(), 0);
        arrAnim[0].transform.parent.localPosition = new Vector3(scene.fRoadLength - 1, 0, 0);

        EngineLoop.Step(0.1f);

        // Past the end, the cart returns to x 0 and its IsBegin1 flag is set again, while cart 1
        // keeps a position above 0.
        Assert.Equal(0f, arrAnim[0].transform.parent.localPosition.x);
        Assert.True(arrAnim[0].GetBool("IsBegin1"));
        Assert.True(arrAnim[1].transform.parent.localPosition.x > 0f);
    }

    // A wooden card as the panel holds it: the frames and icons Init switches per type, its texts and green mark.
    static Wooden_Item WoodenCard(Transform tfParent, string strName)
    {
        GameObject go = Child(tfParent, strName);
        go.AddComponent<Button>();
        Wooden_Item card = go.AddComponent<Wooden_Item>();
        // ImgGreen starts hidden, and the card shows it for an item the bag holds.
        Child(go.transform, "ImgGreen").SetActive(false);
        card.image_Equip = Add<Image>(go.transform, "image_Equip");
        card.Item_Equip = Add<Image>(go.transform, "Item_Equip");
        // The up-item picture sits under an UpItem object, and Item_UpItem is created as its
        // sibling under that same parent.
        card.image_UpItem = Add<Image>(Child(go.transform, "UpItem").transform, "image_UpItem");
        card.Item_UpItem = Add<Image>(card.image_UpItem.transform.parent, "Item_UpItem");
        card.image_Tool = Add<Image>(go.transform, "image_Tool");
        card.Item_Tool = Add<Image>(go.transform, "Item_Tool");
        card.image_Debris = Add<Image>(go.transform, "image_Debris");
        card.Item_Debris = Add<Image>(go.transform, "Item_Debris");
        card.text_Number = Add<Text>(go.transform, "Text_Number");
        card.text_Name1 = Add<Text>(go.transform, "Text_Name1");
        card.text_Name2 = Add<Text>(go.transform, "Text_Name2");
        card.text_Type = Add<Text>(go.transform, "Text_Type");
        card.text_Introduce = Add<Text>(go.transform, "Text_Introduce");
        // Six blank sprites each for equipment and up-item frames, so the one a card picks can be
        // compared by reference.
        card.sprite_Equip = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
        card.sprite_UpItem = Enumerable.Range(0, 6).Select(i => new Sprite()).ToArray();
        return card;
    }

    [Fact]
    public void WoodenPanelFillsItsCardsFromTheServersReply()
    {
        Start();
        GameObject goPanel = new GameObject("WoodenScene");
        WoodenScene panel = goPanel.AddComponent<WoodenScene>();
        // With no carts, only the cards matter here.
        panel.arrCart = new Animator[0];
        panel.arrCard = new[] { WoodenCard(goPanel.transform, "Card1"), WoodenCard(goPanel.transform, "Card2") };
        // The hand-built panel is registered as the Prefabs/WoodenScene resource. LoadDayPanel(6)
        // puts a copy under UICanvas, and the test reads that copy's cards rather than these.
        EngineLoop.RegisterResource("Prefabs/WoodenScene", goPanel);
        // An armour (1002, quality 2) the bag lacks, and three war orders (3001) the bag holds.
        Server.Queue(16003, w => w.Byte(0).UShort(2).Int(7).Int(1002).Short(1).Short(1).Byte(0).Int(0).UInt(1).Int(0)
            .Int(8).Int(3001).Short(3).Short(1).Byte(0).Int(0).UInt(3).Int(0));

        App.LoadDayPanel(6);
        Wooden_Item[] arrCard = UICanvas.Find("WoodenScene").GetComponent<WoodenScene>().arrCard;
        // The cards are filled from the reply, so frames run until the second card's name appears.
        Until(() => arrCard[1].text_Name1.text != "");

        // The armour's name lands in Text_Name2 and the tool's in Text_Name1, so the text used
        // depends on the item type.
        Assert.Equal(new[] { "明光铠", "坚固的铠甲", "装备", "1" },
            new[] { arrCard[0].text_Name2.text, arrCard[0].text_Introduce.text, arrCard[0].text_Type.text, arrCard[0].text_Number.text });
        // The armour's frame is element 1 of sprite_Equip, compared by reference.
        Assert.Same(arrCard[0].sprite_Equip[1], arrCard[0].image_Equip.sprite);
        Assert.False(arrCard[0].transform.Find("ImgGreen").gameObject.activeSelf);
        Assert.Equal(new[] { "军令", "增加军令", "道具", "3" },
            new[] { arrCard[1].text_Name1.text, arrCard[1].text_Introduce.text, arrCard[1].text_Type.text, arrCard[1].text_Number.text });
        Assert.True(arrCard[1].transform.Find("ImgGreen").gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    // The dialog's Lua side is content outside the repo: the test writes the part the dialog calls.
    static UseToolsDialog ToolsDialog()
    {
        // Resets the engine loop without logging in. It writes the dialog's Lua table under
        // AppConst.LuaDir and adds a LuaManager only after the file exists.
        EngineLoop.Reset();
        string path = Path.Combine(AppConst.LuaDir, "Common/UseToolsDialog.lua");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        // The script records the parameter Show received, whether DoUseYuanBao ran, and how many
        // times OnDestroy ran; State returns all three.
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
        // Opens the dialog as type 8 with parameter 3600; the callback records each report as
        // parameter:value.
        dialog.Show(8, "3600", (strPara, iValue) => listGot.Add(strPara + ":" + iValue));

        dialog.DoUseYuanBao();
        dialog.DoUseYuanBaoOK();

        // The yuanbao path reports 2 with a value of 0.
        Assert.Equal(new[] { "2:0" }, listGot);
        // The Lua side saw 3600, the payment flag and one OnDestroy. Lua numbers come back as
        // double, so the count is 1.0.
        Assert.Equal(new object[] { "3600", true, 1.0 }, Util.CallMethod("UseToolsDialog", "State"));
    }

    [Fact]
    public void YuanBaoPathKeepsTheSpeedUpDialogOpen()
    {
        UseToolsDialog dialog = ToolsDialog();
        List<string> listGot = new List<string>();
        // Type 5 takes a two-part parameter, and only DoUseYuanBaoOK is called; it reports 2:0 as
        // type 8 does.
        dialog.Show(5, "120,7", (strPara, iValue) => listGot.Add(strPara + ":" + iValue));

        dialog.DoUseYuanBaoOK();

        Assert.Equal(new[] { "2:0" }, listGot);
        // OnDestroy never ran, so the type 5 dialog stays open after paying.
        Assert.Equal(0.0, Util.CallMethod("UseToolsDialog", "State")[2]);
    }

    // Six offers (MarketScene's 16000 JSON): tool for gold, war letter for yuanbao, an up-item at -75%, unit debris,
    // gold for yuanbao, and a tool already sold; the slots in arrSold are sold too.
    static string Offers(params int[] arrSold)
    {
        // off is the price as a percentage of the list price. The up-item pays 400 at off 25, and
        // its tile lists 1600 and -75%, that is 400 × 100 / 25 and 100 − 25.
        string[] arr = {
            "\"type\":3,\"id\":3001,\"count\":5,\"gold\":100,\"diamond\":0,\"off\":1", "\"type\":8,\"id\":3004,\"count\":1,\"gold\":0,\"diamond\":20,\"off\":1",
            "\"type\":2,\"id\":2001,\"count\":1,\"gold\":400,\"diamond\":0,\"off\":25", "\"type\":4,\"id\":101,\"count\":10,\"gold\":0,\"diamond\":50,\"off\":1",
            "\"type\":5,\"id\":0,\"count\":10000,\"gold\":0,\"diamond\":30,\"off\":1", "\"type\":3,\"id\":3002,\"count\":1,\"gold\":0,\"diamond\":10,\"off\":1" };
        for (int i = 0; i < 6; i++)
            arr[i] = "{" + arr[i] + ",\"cansell\":" + (i == 5 || System.Array.IndexOf(arrSold, i) >= 0 ? 0 : 1) + "}";
        return "[" + string.Join(",", arr) + "]";
    }

    static void QueueOffers(int iUsed, params int[] arrSold)
    {
        // The reply holds status 0, one value, the offer JSON, a refresh time one hour ahead, 20
        // (the yuanbao the paid restock dialog shows and takes), and iUsed. With iUsed 0 the
        // market offers one free refresh; with 1 it offers none.
        Server.Queue(16000, w => w.Byte(0).UInt(1).String(Offers(arrSold)).Int(GameUtils.GetNowServerTime() + 3600).UInt(20).Int(iUsed));
    }

    // The offer tile prefab (Image_Market) with every part its Init fills.
    static GameObject TilePrefab()
    {
        // Registered as Prefabs/Market/Image_Market and also assigned to the market, so each tile
        // is a copy of this object.
        GameObject go = new GameObject("Image_Market");
        Transform t = go.transform;
        Image_Market tile = go.AddComponent<Image_Market>();
        tile.button_buy = Add<Button>(t, "Button_Buy");
        // Text_Sold starts hidden with its Animator disabled. A sold slot shows it, and a slot
        // bought in the session also has the animator enabled.
        Add<Animator>(t, "Text_Sold").gameObject.SetActive(false);
        t.Find("Text_Sold").GetComponent<Animator>().enabled = false;
        Image imgGreen = Add<Image>(t, "ImageGreen");
        Child(imgGreen.transform, "Image").SetActive(false);
        imgGreen.gameObject.SetActive(false);
        // DianJiRawImage starts hidden and marks the slot just bought.
        Child(t, "DianJiRawImage").SetActive(false);
        tile.image_Back = Add<Image>(t, "Image_Back");
        tile.image_Back.gameObject.AddComponent<Animator>().enabled = false;
        Transform tfPrice = Child(t, "Price").transform;
        tile.text_Money = Add<Text>(tfPrice, "Text_Money");
        // Both price icons start hidden: ImgCoin marks a gold price and ImgGoid a yuanbao price.
        Child(tfPrice, "ImgGoid").SetActive(false);
        Child(tfPrice, "ImgCoin").SetActive(false);
        tile.gob_ZKline = Child(tfPrice, "Line");
        tile.reward = Child(t, "Discount");
        tile.text_Discount = Add<Text>(tile.reward.transform, "Text");
        tile.text_Button = Add<Text>(t, "Text_Button");
        tile.text_Name = Add<Text>(t, "Text_Name");
        tile.text_Type = Add<Text>(t, "Text_Type");
        tile.text_Level = Add<Text>(t, "Text_Level");
        tile.text_Count = Add<Text>(t, "Text_Count");
        tile.text_Time = Add<Text>(t, "Text_Time");
        tile.gobPanel = Child(t, "Panel");
        tile.text_equip1 = Add<Text>(tile.gobPanel.transform, "Equip1");
        tile.text_equip2 = Add<Text>(tile.gobPanel.transform, "Equip2");
        tile.text_equip3 = Add<Text>(tile.gobPanel.transform, "Equip3");
        tile.text_equip4 = Add<Text>(tile.gobPanel.transform, "Equip4");
        tile.text_debrisinfo = Add<Text>(t, "Text_DebrisInfo");
        tile.image_Equip = Add<Image>(t, "image_Equip");
        tile.image_UpItem = Add<Image>(t, "image_UpItem");
        tile.image_UpItemgob = Add<Image>(t, "image_UpItemgob");
        tile.image_Tool = Add<Image>(t, "image_Tool");
        tile.go_Debris = Child(t, "Debris");
        Add<Image>(tile.go_Debris.transform, "Img_Top");
        tile.Item_Equip = Add<Image>(t, "Item_Equip");
        tile.Item_UpItem = Add<Image>(t, "Item_UpItem");
        tile.Item_Debris = Add<Image>(t, "Item_Debris");
        tile.Item_Tool = Add<Image>(t, "Item_Tool");
        // Every optional part starts hidden, so the assertions see only what Init switched on for
        // each offer.
        foreach (GameObject goOff in new[] { tile.gob_ZKline, tile.reward, tile.gobPanel, tile.go_Debris, tile.text_debrisinfo.gameObject,
            tile.image_Equip.gameObject, tile.image_UpItemgob.gameObject, tile.image_Tool.gameObject })
            goOff.SetActive(false);
        EngineLoop.RegisterResource("Prefabs/Market/Image_Market", go);
        return go;
    }

    // A player with a bag, in the main city (whose market mark the shop updates), opens the market screen
    // as the scene holds it; the shop asks for the up-card list (12008), then for its offers (16000).
    static MarketScene Market(int iUsed)
    {
        AppDelegate app = Start();
        GameObject goCity = new GameObject("MainCityScene");
        goCity.SetActive(false);
        // The city's market mark is the one the shop updates after a refresh.
        goCity.AddComponent<NewMainCity>().goMarketMark = Child(goCity.transform, "MarketMark");
        goCity.SetActive(true);

        // An empty 12008 reply, a status and then zero entries, answers the up-card list request.
        Server.Queue(12008, w => w.Byte(0).Short(0));
        QueueOffers(iUsed);
        GameObject goMarket = Child(UICanvas, "MarketScene");
        // Kept inactive until all its parts are assigned.
        goMarket.SetActive(false);
        MarketScene market = goMarket.AddComponent<MarketScene>();
        market.Parent = Child(goMarket.transform, "Content");
        market.Image_Market = TilePrefab();
        market.sprite_Monsy = new Sprite();
        Transform tfLower = Child(goMarket.transform, "Lower").transform;
        market.textTimer = Add<Text>(tfLower, "TextTimer");
        Add<Text>(tfLower, "Text");
        Transform tfButton = Child(tfLower, "Button").transform;
        foreach (string strName in new[] { "Free", "Image", "Money" }) Child(tfButton, strName);
        goMarket.SetActive(true);
        // Six tiles, one per offer, mean the 16000 reply has been shown.
        Until(() => market.Parent.transform.childCount == 6);
        return market;
    }

    /// <summary>
    /// Tiles are children of Parent in offer order, so index i is offer i.
    /// </summary>
    static Transform Tile(MarketScene market, int i) { return market.Parent.transform.GetChild(i); }

    static string Price(MarketScene market, int i) { return Tile(market, i).Find("Price/Text_Money").GetComponent<Text>().text; }

    static bool Sold(MarketScene market, int i)
    {
        // A slot counts as sold only when its buy button is hidden and its sold text is shown.
        return !Tile(market, i).Find("Button_Buy").gameObject.activeSelf && Tile(market, i).Find("Text_Sold").gameObject.activeSelf;
    }

    [Fact]
    public void MarketShowsTheOffersWithPricesAndABuyPaysGoldOrYuanBaoAndMarksTheSlotSold()
    {
        MarketScene market = Market(0);
        // The list prices appear in offer order, and the up-item shows 1600 although it costs 400.
        Assert.Equal(new[] { "100", "20", "1600", "50", "30", "10" }, new[] { 0, 1, 2, 3, 4, 5 }.Select(i => Price(market, i)));
        // A gold offer shows the coin icon, and a yuanbao offer shows ImgGoid.
        Assert.True(Tile(market, 0).Find("Price/ImgCoin").gameObject.activeSelf);
        Assert.False(Tile(market, 0).Find("Price/ImgGoid").gameObject.activeSelf);
        Assert.True(Tile(market, 1).Find("Price/ImgGoid").gameObject.activeSelf);
        Assert.Equal("军令", Tile(market, 0).GetComponent<Image_Market>().text_Name.text);
        Assert.Equal("5", Tile(market, 0).GetComponent<Image_Market>().text_Count.text);
        // The up-item at a quarter of its price: the list price struck through, the price paid on the button.
        Image_Market upItem = Tile(market, 2).GetComponent<Image_Market>();
        Assert.Equal("-75%", upItem.text_Discount.text);
        Assert.Equal("400", upItem.text_Button.text);
        Assert.True(upItem.gob_ZKline.activeSelf);
        // The unit debris offer fills text_debrisinfo.
        Assert.Equal("碎片用来给武将解锁和升星", Tile(market, 3).GetComponent<Image_Market>().text_debrisinfo.text);
        Assert.True(Sold(market, 5));
        Assert.False(Sold(market, 0));
        // With no free refresh used, the counter text reports one left for today.
        Assert.Equal("今天免费次数剩余1次", market.textTimer.transform.parent.Find("Text").GetComponent<Text>().text);
        Assert.True(GameObject.Find("MainCityScene").GetComponent<NewMainCity>().goMarketMark.activeSelf);

        // Bought for gold: the price paid, the bag asked again (14000), then the offers; the slot shows sold and chosen.
        Server.Queue(16002, w => w.Byte(0));
        // The follow-up offers mark slot 0 sold.
        QueueOffers(0, 0);
        Tile(market, 0).Find("Button_Buy").GetComponent<Button>().onClick.Invoke();
        // Waits for the second 16000 request and the sold slot. The gold price of 100 comes off
        // the 5000 coins, while yuanbao stays at 1000.
        Until(() => Sent(16000) == 2 && Sold(market, 0));
        Assert.Equal(5000 - 100, App.GetCoinNum());
        Assert.Equal(1000, App.GetYuanBaoNum());
        Assert.True(Tile(market, 0).Find("Text_Sold").GetComponent<Animator>().enabled);
        Assert.True(Tile(market, 0).Find("DianJiRawImage").gameObject.activeSelf);

        Server.Queue(16002, w => w.Byte(0));
        // The second buy is slot 1, at 20 yuanbao, and the follow-up marks slots 0 and 1 sold.
        QueueOffers(0, 0, 1);
        Tile(market, 1).Find("Button_Buy").GetComponent<Button>().onClick.Invoke();
        Until(() => Sent(16000) == 3 && Sold(market, 1));
        Assert.Equal(5000 - 100, App.GetCoinNum());
        Assert.Equal(1000 - 20, App.GetYuanBaoNum());
        // Each successful buy asks for the bag once, hence two 14000 requests.
        Assert.Equal(2, Sent(14000));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void MarketBuyRefusedForWantOfGoldShowsItsMessageAndPaysNothing()
    {
        MarketScene market = Market(0);
        // Status 6 refuses the buy, and the game shows 金币不足。 in a single-button dialog.
        Server.Queue(16002, w => w.Byte(6));
        Tile(market, 0).Find("Button_Buy").GetComponent<Button>().onClick.Invoke();
        Until(() => Dialogs().Contains("金币不足。"));
        // Extra frames let any follow-up request go out before the test checks that nothing
        // changed: no coins taken, the slot still open, and no bag request.
        Settle();
        Assert.Equal(5000, App.GetCoinNum());
        Assert.False(Sold(market, 0));
        Assert.Equal(0, Sent(14000));
    }

    // The use-tools dialog (its prefab and the Lua part it calls) that a restock with no free one left opens.
    static UseToolsDialog PaidRestockDialog(MarketScene market)
    {
        // Writes a Lua table whose Show and OnDestroy do nothing and registers the dialog prefab
        // with its yuanbao text. It then asks the market for a paid restock, which puts the dialog
        // under UICanvas.
        string path = Path.Combine(AppConst.LuaDir, "Common/UseToolsDialog.lua");
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, "UseToolsDialog = {}\nfunction UseToolsDialog.Show(go, iType, strPara) end\nfunction UseToolsDialog.OnDestroy() end");
        GameObject goDialog = new GameObject("UseToolsDialog");
        Add<Text>(Child(Child(goDialog.transform, "DialogFrame").transform, "PanelUseYuanBao").transform, "TextYuanBao");
        goDialog.AddComponent<UseToolsDialog>();
        EngineLoop.RegisterResource("Prefabs/UseToolsDialog", goDialog);
        market.RefreshWithMoney();
        return UICanvas.Find("UseToolsDialog").GetComponent<UseToolsDialog>();
    }

    [Fact]
    public void MarketRestockPaidWithToolsUsesTheToolsAndLeavesYuanBao()
    {
        // One free refresh is already used, so the restock goes through the dialog.
        MarketScene market = Market(1);
        UseToolsDialog dialog = PaidRestockDialog(market);

        Server.Queue(16001, w => w.Byte(0));
        QueueOffers(1);
        // Paying with three of tool 3001 leads to 16001, after which the market asks for offers
        // again.
        dialog.DoUseToolOK(3001, 3);
        Until(() => Sent(16000) == 2);
        Settle();
        // The tool entry under key 3 is left with 2, and the yuanbao is untouched.
        Assert.Equal(2u, App.dicMyToolList[3].Num);
        Assert.Equal(1000, App.GetYuanBaoNum());
    }

    [Fact]
    public void MarketRefreshIsFreeWhileFreeRefreshesRemainThenCostsYuanBao()
    {
        // No free refresh has been used yet.
        MarketScene market = Market(0);
        Text textFree = market.textTimer.transform.parent.Find("Text").GetComponent<Text>();
        Transform tfButton = market.textTimer.transform.parent.Find("Button");

        Server.Queue(16001, w => w.Byte(0));
        QueueOffers(1);
        // With a free refresh left, RefreshWithMoney sends 16001, and the next offers report the
        // refresh as used.
        market.RefreshWithMoney();
        Until(() => Sent(16000) == 2);
        Settle();
        Assert.Equal(1000, App.GetYuanBaoNum());
        // With the free refresh used, the counter text is empty, the Money button replaces Free,
        // and the city's market mark goes off.
        Assert.Equal("", textFree.text);
        Assert.True(tfButton.Find("Money").gameObject.activeSelf);
        Assert.False(tfButton.Find("Free").gameObject.activeSelf);
        Assert.False(GameObject.Find("MainCityScene").GetComponent<NewMainCity>().goMarketMark.activeSelf);

        // No free refresh left: the use-tools dialog offers it for the price, and paying takes the yuanbao.
        UseToolsDialog dialog = PaidRestockDialog(market);
        Assert.Equal("20", dialog.transform.Find("DialogFrame/PanelUseYuanBao/TextYuanBao").GetComponent<Text>().text);
        // Opening the dialog sends nothing; the one 16001 so far is the free refresh.
        Assert.Equal(1, Sent(16001));

        Server.Queue(16001, w => w.Byte(0));
        QueueOffers(1);
        // Confirming takes the 20 yuanbao, and then the offers are asked for a third time.
        dialog.DoUseYuanBaoOK();
        Until(() => App.GetYuanBaoNum() == 1000 - 20);
        Until(() => Sent(16000) == 3);
        Assert.Empty(EngineLoop.Errors);
    }
}
