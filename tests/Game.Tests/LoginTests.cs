/*
 * Runs the client's login flow and its network and account-binding pieces against an in-process
 * game server. StartGame resets the static engine loop, starts a Server and points the AppConst
 * socket ports at its ports, registers the scene factories, creates the GameManager and runs three
 * frames before handing back the AppDelegate. The tests then act through LoginScene,
 * NetworkManager or the SDK manager and pump frames with RunUntil until AppDelegate fields fill
 * in. They assert on the order of codes the server received, on AppDelegate contents and on
 * EngineLoop.Errors. The binding-panel tests use the OnServer helper instead of StartGame, so
 * their `server` field stays null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using game;
using GameServer;
using LuaFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LoginTests : IDisposable
{
    /// <summary>
    /// Set only by StartGame; it stays null in tests built on OnServer, which is why Dispose checks
    /// it.
    /// </summary>
    Server server;

    public void Dispose()
    {
        // The engine reset runs first and unconditionally, so tests that never started a Server
        // still leave no scenes or objects behind for the next test.
        EngineLoop.Reset(true);
        if (server != null) server.Dispose();
    }

    // The engine's part: the login scene holds its LoginScene, the first scene the GameManager object.
    AppDelegate StartGame()
    {
        // Engine state and queued OnServer messages are static, so both are cleared before a new
        // Server is made; otherwise objects or replies from an earlier test would leak in.
        EngineLoop.Reset(true);
        OnServer.ClearMessages();
        server = new Server(0, 0);
        // The client reads its gate and server ports from these static fields, so they must be set
        // before the GameManager starts connecting.
        AppConst.GateSocketPort = server.GatePort;
        AppConst.SocketPort = server.ServerPort;
        // EngineLoop builds a scene from its factory when the game loads it by name; the main city
        // is a bare object so the tests can check the active scene's name.
        EngineLoop.RegisterScene("LoginScene", () => new GameObject("LoginScene").AddComponent<LoginScene>());
        EngineLoop.RegisterScene("MainCityScene", () => new GameObject("MainCity"));
        new GameObject("GameManager").AddComponent<GameManager>();
        // Three frames let the GameManager start and open the login scene, which the tests then
        // look up with GameObject.Find.
        EngineLoop.Run(3);
        return AppFacade.Instance.GetManager<AppDelegate>("AppDelegate");
    }

    // Frames run while the replies come in on the sockets.
    static void RunUntil(Func<bool> done)
    {
        // The deadline is wall-clock time, 20 seconds from the call, so a stuck condition fails
        // the test with "timed out" instead of hanging. The condition is checked before any frame
        // runs, so an already true condition returns at once. The 2 ms sleep gives the socket
        // threads time to deliver between frames.
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (!done())
        {
            Assert.True(DateTime.UtcNow < end, "timed out");
            EngineLoop.Step();
            Thread.Sleep(2);
        }
    }

    static LoginScene LoginPanelStarts(string strName, string strPw, int iServer)
    {
        LoginScene login = GameObject.Find("LoginScene").GetComponent<LoginScene>();
        // The password and the server index are stored under the same name; the first test expects
        // the index passed here (3) to reach AppDelegate.iServerID.
        login.SetLoginNamePw(strName, strPw);
        login.SetLoginNameServer(strName, iServer);
        login.StartGame();
        return login;
    }

    static void Receive(NetworkManager net, int iMsgId, Action<NetBitStream> write)
    {
        // EncodeHeader is called only after the callback has written the body, so the header is
        // built over the whole message. The stream is only queued, so callers must run frames
        // before the listeners see it.
        NetBitStream stream = new NetBitStream();
        stream.BeginWrite(iMsgId);
        write(stream);
        stream.EncodeHeader();
        net.AddMessageBitStream(stream);
    }

    /// <summary>
    /// After the login starts, the test waits until six AppDelegate lists and objects are filled.
    /// IndexOf compares the first occurrence of each code in server.Received, so the asserts check
    /// that the login came before the club creation and the club creation before the club info. The
    /// gate only has to have been closed at some point in the chain.
    /// </summary>
    [Fact]
    public void LoginChainLoadsTheClubAndRequestsTheGameScene()
    {
        AppDelegate app = StartGame();
        LoginPanelStarts("liubei", "taoyuan1", 3);
        RunUntil(() => app.clubClassMy != null && app.dicMyBaseUnitList != null && app.dicMyToolList != null
            && app.cityClassMy != null && app.unionClassMy != null && app.dicMyMainTaskList != null);

        GameServer.Player player = server.Accounts["liubei"].Player;
        Assert.Equal("MainCityScene", SceneManager.GetActiveScene().name);
        Assert.Equal(player.ClubId, app.iClubID);
        Assert.Equal(player.ClubId, app.clubClassMy.ClubID);
        Assert.Equal(3, app.iServerID);
        Assert.Equal(player.Units.Count, app.dicMyBaseUnitList.Count);
        List<int> received = server.Received;
        Assert.True(received.IndexOf(Codes.LOGIN) < received.IndexOf(Codes.CLUB_CREATE));
        Assert.True(received.IndexOf(Codes.CLUB_CREATE) < received.IndexOf(Codes.CLUB_INFO));
        Assert.Contains(Codes.CLOSE_GATE, received);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void OnTheChannelPlatformTheSdkSignInCreatesTheClub()
    {
        AppDelegate app = StartGame();
        // Platform 2 sends StartGame through the channel SDK's sign-in, whose answer is preset on
        // GameUser. The account appears on the server as "sdk" plus the answer's first field, and
        // that same field becomes the crash reporter's user identifier.
        AppConst.iAppPlatform = 2;
        try
        {
            GameUser.getInstance().loginAnswer = "5001,channeltoken,1700000000";
            LoginScene login = GameObject.Find("LoginScene").GetComponent<LoginScene>();
            login.StartGame();
            RunUntil(() => app.clubClassMy != null);

            Assert.Equal(server.Accounts["sdk5001"].Player.ClubId, app.iClubID);
            Assert.Equal(1, app.iCreate);
            Assert.Equal("5001", GameCrash.getInstance().userIdentifier);
            // On this path the plain LOGIN code is never sent to the server.
            Assert.DoesNotContain(Codes.LOGIN, server.Received);

            // The channel's switch answers with its next account: the link closes, the data goes, the login scene opens.
            AppFacade.Instance.GetManager<AnySDKManager>("AnySDKManager").AccountSwitch();
            RunUntil(() => SceneManager.GetActiveScene().name == "LoginScene" && server.Received.Contains(Codes.CLOSE_SERVER));
            Assert.Null(app.clubClassMy);
            GameObject.Find("LoginScene").GetComponent<LoginScene>().StartGame();
            RunUntil(() => app.clubClassMy != null);
            Assert.Equal(server.Accounts["sdk5002"].Player.ClubId, app.iClubID);
            Assert.Empty(EngineLoop.Errors);
        }
        finally
        {
            // AppConst is static, so the platform is set back to 0 in finally, even when an assert
            // fails, to keep later tests on the plain login path.
            AppConst.iAppPlatform = 0;
            AppFacade.Instance.GetManager<AnySDKManager>("AnySDKManager").DoLogout();
        }
    }

    /// <summary>
    /// The code count is snapshotted and the tool list is nulled, so the wait at the end only ends
    /// after the reconnect has reloaded it, and only codes sent after the drop are compared.
    /// </summary>
    [Fact]
    public void ADroppedServerConnectionLogsInAgainAndReloadsTheLists()
    {
        AppDelegate app = StartGame();
        LoginPanelStarts("guanyu", "qinglong", 1);
        RunUntil(() => app.dicMyMainTaskList != null && app.dicMyToolList != null);
        int iBefore = server.Received.Count;
        app.dicMyToolList = null;

        // The gate is up (as the binding panel opens it) when the server link drops. The new gate is kept
        // down a few frames (its port shut) while the loss of the gate closed for the reconnect comes in:
        // that loss was meant.
        NetworkManager net = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        net.SendGateConnect();
        RunUntil(() => net.bGateConnected);
        // Binding a listener to port 0 gets a free loopback port, and stopping it leaves that port
        // closed, so the gate cannot reconnect until the real gate port is put back.
        var shut = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        shut.Start();
        AppConst.GateSocketPort = ((System.Net.IPEndPoint)shut.LocalEndpoint).Port;
        shut.Stop();
        server.Drop();
        RunUntil(() => !net.bGateConnected);
        // The injected message has an empty body and an id derived from iGateClientID. Three
        // frames later no single-button dialog may be showing.
        Receive(net, net.iGateClientID + 2, s => { });
        EngineLoop.Run(3);
        Assert.Null(GameObject.Find(EUIType.SingleButtonDialog.ToString()));
        AppConst.GateSocketPort = server.GatePort;
        RunUntil(() => app.dicMyToolList != null);

        // Filtering keeps only the five chain codes in arrival order, so the Equal checks both
        // their order and that each was sent exactly once after the drop.
        List<int> again = server.Received.Skip(iBefore).ToList();
        int[] chain = { Codes.LOGIN, Codes.CLUB_CREATE, Codes.UNIT_LIST, Codes.RECOVER_LIST, Codes.BAG_LIST };
        Assert.Equal(chain, again.Where(c => chain.Contains(c)).ToArray());
        Assert.Null(GameObject.Find(EUIType.SingleButtonDialog.ToString()));
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// Each queued message reaches a registered listener once per delivery: the first 15002 gives a
    /// list of exactly [15002], and after DelMessageDelegate the second one adds nothing.
    /// </summary>
    [Fact]
    public void AListenerGetsAQueuedMessageOnceAndNoneAfterDelMessageDelegate()
    {
        StartGame();
        NetworkManager net = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        List<int> got = new List<int>();
        NetworkManager.ReceiveMessageDelegate listener = s => got.Add(s.MsgId);
        net.AddMessageDelegate(listener);

        Receive(net, 15002, s => s.WriteByte(0));
        EngineLoop.Run(3);
        Assert.Equal(new[] { 15002 }, got);

        net.DelMessageDelegate(listener);
        Receive(net, 15002, s => s.WriteByte(0));
        EngineLoop.Run(3);
        Assert.Single(got);
    }

    /// <summary>
    /// Saving the same name twice keeps one entry, and that entry moves to the front: the list ends
    /// as the second name saved, then the other name. The later password overwrites the earlier
    /// one. The list is read after SetLoginNameList. An unknown name returns server -1.
    /// </summary>
    [Fact]
    public void TheSavedLoginListKeepsTheLatestNameFirst()
    {
        StartGame();
        LoginScene login = GameObject.Find("LoginScene").GetComponent<LoginScene>();
        login.SetLoginNamePw("zhangfei", "111111");
        login.SetLoginNamePw("zhaoyun", "222222");
        login.SetLoginNamePw("zhangfei", "333333");
        login.SetLoginNameServer("zhaoyun", 2);

        login.SetLoginNameList();
        List<KeyValuePair<string, string>> list = login.GetLoginNamePwList();
        Assert.Equal(new[] { "zhangfei", "zhaoyun" }, list.Select(p => p.Key).ToArray());
        Assert.Equal("333333", login.GetLatestLoginNamePw().Value);
        Assert.Equal(2, login.GetLoginServerByName("zhaoyun"));
        Assert.Equal(-1, login.GetLoginServerByName("machao"));
    }

    [Fact]
    public void APurchaseThroughDoPayEndsInTheUnpaidPath()
    {
        AppDelegate app = StartGame();
        GameObject goCanvas = new GameObject("UICanvas");
        goCanvas.tag = "UICanvas";
        // The club's 50 YuanBao is checked afterwards to show the failed purchase leaves the
        // balance unchanged.
        app.clubClassMy = new ClubClass { YuanBao = 50 };
        AnySDKManager sdk = AppFacade.Instance.GetManager<AnySDKManager>("AnySDKManager");
        bool blnPaid = false;

        sdk.DoPay("com.game.yb60", s => blnPaid = true);
        // One frame is enough for the failure dialog to appear, and the pay callback must not have
        // run.
        EngineLoop.Step();

        Assert.False(blnPaid);
        Assert.Equal(50, app.clubClassMy.YuanBao);
        GameObject goDialog = GameObject.Find(EUIType.SingleButtonDialog.ToString());
        Assert.Equal("支付失败。", goDialog.transform.Find("TextInfo").GetComponent<Text>().text);
        // The charge is recorded as requested before the channel's answer fails it.
        Assert.Equal(new[] { "onChargeRequest", "onChargeFail" }, GameAnalytics.getInstance().events.Select(e => e.Key).Where(k => k.StartsWith("onCharge")).TakeLast(2));
    }

    [Fact]
    public void TheBagReplySortsToolsByCategoryThenHigherQualityFirst()
    {
        AppDelegate app = StartGame();
        NetworkManager net = AppFacade.Instance.GetManager<NetworkManager>("NetworkManager");
        // The request is sent first, and the BAG_ITEMLIST reply below is injected for it.
        net.GetItemList((byte)ItemCategory.Tool);
        // id, tool model (quality 1, 2, 1, 2), category
        int[,] tools = { { 11, 3001, 5 }, { 12, 3003, 3 }, { 13, 3002, 3 }, { 14, 3004, 5 } };
        // The reply has an int, then a count of 4, then per tool its id, model and category
        // followed by fixed filler fields. With categories 5, 3, 3, 5, category 3 comes first:
        // tool 12 (quality 2) before 13 (quality 1). Category 5 follows: tool 14 (quality 2)
        // before 11 (quality 1). That gives 12, 13, 14, 11.
        Receive(net, (int)MessageIdentifiers.MessageHeader.BAG_ITEMLIST, s =>
        {
            s.WriteInt(1);
            s.WriteShort(4);
            for (int i = 0; i < 4; i++)
            {
                s.WriteInt(tools[i, 0]); s.WriteInt(tools[i, 1]); s.WriteShort((short)tools[i, 2]); s.WriteShort(1);
                s.WriteByte(0); s.WriteInt(0); s.WriteUInt(1); s.WriteInt(0);
            }
        });
        EngineLoop.Run(2);

        Assert.Equal(new[] { 12, 13, 14, 11 }, app.dicMyToolList.Keys.ToArray());
    }

    // One labelled field of the binding panel: its label, the wrong/yes marks and the input.
    static InputField Field(Transform tfParent, string strLabel)
    {
        // The row is named by its label and holds the label text, the two marks (each with a child
        // Text) and an InputField named "Input". Tests reach the marks through the input's parent.
        GameObject goRow = OnServer.Child(tfParent, strLabel);
        goRow.AddComponent<Text>().text = strLabel;
        foreach (string strMark in new[] { "Image_Wrong", "Image_Yes" })
            OnServer.Add<Text>(OnServer.Child(goRow.transform, strMark).transform, "Text");
        return OnServer.Add<InputField>(goRow.transform, "Input");
    }

    // The account binding panel (MainInformation) as its prefab holds it, opened by a signed-in player whose
    // account (id 1) the gate knows.
    static MainInformation BindingPanel()
    {
        // The panel object stays inactive while its fields are wired. Only after SetActive(true)
        // and a frame does MainInformation start, with every reference set. The gate knows account
        // 1 as "guest1" before the panel opens.
        OnServer.Start();
        OnServer.Server.Accounts["guest1"] = new Account { Id = 1, Name = "guest1" };
        GameObject go = OnServer.Child(OnServer.UICanvas, "MainInformation");
        go.SetActive(false);
        MainInformation panel = go.AddComponent<MainInformation>();
        panel.button_Phone = OnServer.Add<Button>(go.transform, "BtnPhone");
        panel.button_User = OnServer.Add<Button>(go.transform, "BtnUser");
        OnServer.Child(panel.button_Phone.transform, "Img_bg");
        OnServer.Child(panel.button_User.transform, "Img_bg");
        panel.gob_Phone = OnServer.Child(go.transform, "Phone");
        panel.gob_User = OnServer.Child(go.transform, "User");
        panel.button_Verification = OnServer.Add<Button>(panel.gob_Phone.transform, "BtnVerification");
        panel.button_Yes = OnServer.Add<Button>(go.transform, "BtnYes");
        panel.inputField_User = Field(panel.gob_User.transform, "用户名");
        panel.inputField_PassWord1 = Field(panel.gob_User.transform, "密码");
        panel.inputField_Password2 = Field(panel.gob_User.transform, "重复密码");
        panel.inputField_Phone = Field(panel.gob_Phone.transform, "手机号");
        panel.inputField_PhoneWord = Field(panel.gob_Phone.transform, "密码");
        panel.inputField_Verification = Field(panel.gob_Phone.transform, "验证码");
        panel.text_Verification = OnServer.Add<Text>(go.transform, "TextVerification");
        go.SetActive(true);
        EngineLoop.Step();
        return panel;
    }

    static void Enter(InputField field, string str)
    {
        // Assigning text does not raise onEndEdit, and the panel's field checks (such as the
        // Image_Yes mark) only react to the explicit Invoke.
        field.text = str;
        field.onEndEdit.Invoke(str);
    }

    /// <summary>
    /// Binding a username adds the new name to the server's accounts pointing at the same Account
    /// object as "guest1", stores the password, and closes the gate exactly once.
    /// </summary>
    [Fact]
    public void AUsernameBoundThroughTheGateLogsInTheAccountAndClosesTheGate()
    {
        MainInformation panel = BindingPanel();
        panel.button_User.onClick.Invoke();
        Enter(panel.inputField_User, "zhaoyun1");
        Enter(panel.inputField_PassWord1, "abc123");
        Enter(panel.inputField_Password2, "abc123");
        Assert.True(panel.inputField_Password2.transform.parent.Find("Image_Yes").gameObject.activeSelf);

        panel.button_Yes.onClick.Invoke();
        OnServer.Until(() => OnServer.Dialogs().Count > 0);

        Assert.Equal(new[] { "用户名信息完善成功。" }, OnServer.Dialogs());
        Assert.Same(OnServer.Server.Accounts["guest1"], OnServer.Server.Accounts["zhaoyun1"]);
        Assert.Equal("abc123", OnServer.Server.Accounts["zhaoyun1"].Password);
        OnServer.Until(() => OnServer.Sent(Codes.CLOSE_GATE) == 1);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void APhoneCodeAskedAgainTooSoonSaysTryLater()
    {
        MainInformation panel = BindingPanel();
        panel.button_Phone.onClick.Invoke();
        Enter(panel.inputField_Phone, "13800138000");
        Enter(panel.inputField_PhoneWord, "abc123");
        // The queued PHONE_CODE reply carries status byte 4, which produces the single dialog
        // asserted below.
        OnServer.Server.Queue(Codes.PHONE_CODE, w => w.Byte(4));

        panel.button_Verification.onClick.Invoke();
        OnServer.Until(() => OnServer.Dialogs().Count > 0);

        Assert.Equal(new[] { "暂缓。" }, OnServer.Dialogs());
        Assert.Empty(EngineLoop.Errors);
    }
}
