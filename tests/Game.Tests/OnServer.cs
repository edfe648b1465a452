using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GameServer;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

// The player's club as the 15000 reply carries it (ClubClass.SetValue order); the VIP level follows the recharge.
public class ClubRecord
{
    public uint Id = 10001;
    public int Coin = 5000, YuanBao = 1000, Recharge, Ability = 1000, RankBegin, RankEnd;
    public string Name = "蜀汉", PvpList = "1";
    public byte WeekBegin, WeekEnd, HourBegin, HourEnd;

    public void Write(Writer w)
    {
        w.UInt(Id).Int(1).Int(Coin).Int(YuanBao).Int(Recharge).Short(0).Short(0).Int(0).Int(Server.Now()).Int(Ability).Int(Ability)
         .Int(0).Byte(0).Int(0).Short(300).Int(0).String(Name).String(PvpList).Byte(0).Int(0).Int(0).Int(0).Int(0).Byte(0).Byte(0);
        for (int i = 0; i < 8; i++) w.Int(0);
        w.Byte(0).Int(0).Int(Server.Now()).Int(0).Int(RankBegin).Int(RankEnd).Int(1).Int(0).Byte(0).Int(0).Int(0).Int(0)
         .Byte(WeekBegin).Byte(WeekEnd).Byte(HourBegin).Byte(HourEnd).Int(0).Byte(0);
    }
}

// The game started as the engine starts it (GameManager in the first scene) and logged in on the server stand-in
// as the start does, the club loaded from a 15000 reply (and the city from a 15001 reply where given) and the
// player's lists from the server, with the UI canvases a scene holds.
public static class OnServer
{
    public static Server Server;
    public static AppDelegate App;
    public static Transform UICanvas;
    // The messages the login sent: Sent counts those the test's game sends after them.
    static int iLoginSent;

    // NetworkManager keeps its message queue in a static, as the one manager of the process does:
    // a reply that came in as the last test ended would reach the next test's manager.
    public static void ClearMessages()
    {
        ((System.Collections.Hashtable)typeof(NetworkManager).GetField("packetsQueue",
            System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Clear();
    }

    public static AppDelegate Start(ClubRecord club = null, City city = null)
    {
        EngineLoop.Reset();
        ClearMessages();
        if (Server != null) Server.Dispose();
        AppDelegate.iServerTimeSpan = 0;
        AppConst.LuaDir = Path.Combine(Path.GetTempPath(), "vr_lua_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(AppConst.LuaDir);
        Server = new Server(0, 0);
        AppConst.GateSocketPort = Server.GatePort;
        AppConst.SocketPort = Server.ServerPort;
        EngineLoop.RegisterScene("LoginScene", () => new GameObject("LoginScene").AddComponent<LoginScene>());
        new GameObject("GameManager").AddComponent<GameManager>();
        EngineLoop.Run(3);
        App = AppFacade.Instance.GetManager<AppDelegate>("AppDelegate");

        // The player's part of the login panel; leaving the login scene asks for the player's lists.
        Server.Queue(15000, w => (club ?? new ClubRecord()).Write(w.Byte(0)));
        if (city != null) Server.Queue(15001, w => city.Write(w.Byte(0)));
        LoginScene login = GameObject.Find("LoginScene").GetComponent<LoginScene>();
        login.SetLoginNamePw("player", "secret");
        login.StartGame();
        Until(() => App.clubClassMy != null && App.dicMyBaseUnitList != null && App.dicMyToolList != null && App.cityClassMy != null
            && App.unionClassMy != null && App.dicMyMainTaskList != null && App.dicMapAirList != null);
        iLoginSent = Server.Received.Count;
        GameObject goCanvas = new GameObject("UICanvas");
        goCanvas.tag = "UICanvas";
        UICanvas = goCanvas.transform;
        new GameObject("BaseCanvas").tag = "BaseCanvas";
        return App;
    }

    // Frames run until the condition holds, as the replies come in over the socket.
    public static void Until(Func<bool> cond)
    {
        DateTime end = DateTime.UtcNow.AddSeconds(20);
        while (!cond())
        {
            if (DateTime.UtcNow > end) throw new TimeoutException();
            Thread.Sleep(2);
            EngineLoop.Step();
        }
    }

    public static void Settle(int frames = 20)
    {
        for (int i = 0; i < frames; i++) { Thread.Sleep(10); EngineLoop.Step(); }
    }

    public static int Sent(int code) { return Server.Received.GetRange(iLoginSent, Server.Received.Count - iLoginSent).FindAll(c => c == code).Count; }

    // A request as the Lua side sends it.
    public static void Send(int code, Action<NetBitStream> write = null)
    {
        NetBitStream bs = new NetBitStream();
        bs.BeginWrite((ushort)code);
        if (write != null) write(bs);
        AppFacade.Instance.GetManager<NetworkManager>("NetworkManager").Send(bs);
    }

    public static List<string> Dialogs()
    {
        List<string> list = new List<string>();
        foreach (Transform tf in UICanvas)
            if (tf.name == EUIType.SingleButtonDialog.ToString()) list.Add(tf.Find("TextInfo").GetComponent<Text>().text);
        return list;
    }

    public static T Add<T>(Transform tfParent, string strName) where T : Component
    {
        GameObject go = new GameObject(strName);
        go.transform.SetParent(tfParent, false);
        return go.GetComponent<T>() ?? go.AddComponent<T>();
    }

    public static GameObject Child(Transform tfParent, string strName) { return Add<Transform>(tfParent, strName).gameObject; }

    // The loading overlay prefab that AppDelegate.LoadScene puts up before a match.
    public static void LoadingPrefab()
    {
        GameObject goLoading = new GameObject("SceneLoading");
        SceneLoading loading = goLoading.AddComponent<SceneLoading>();
        loading.tfPerson = Child(goLoading.transform, "Person").transform;
        loading.image_tishi = Add<Image>(goLoading.transform, "Tip");
        loading.sprit_tishi = new[] { new Sprite() };
        loading.tfBarTop = Child(goLoading.transform, "BarTop").GetComponent<RectTransform>();
        EngineLoop.RegisterResource("Prefabs/SceneLoading", goLoading);
    }

    // One award entry (Prefabs/Match/EndAwardOne) as the reward lists fill them.
    public static void AwardEntryPrefab()
    {
        GameObject goEntry = new GameObject("EndAwardOne");
        goEntry.AddComponent<Button>();
        foreach (string strName in new[] { "ImgAward", "ImgAwardYuanBao", "ImgAwardPay", "ImgAwardAchievement", "ImgAdd" })
            Add<Image>(goEntry.transform, strName).gameObject.SetActive(false);
        foreach (string strName in new[] { "ItemEquipPanel", "ItemUpPanel", "ItemToolPanel", "ItemDebrisPanel" })
        {
            Image img = Add<Image>(goEntry.transform, strName);
            Add<Image>(img.transform, "ImgBg");
            Add<Image>(img.transform, "ImgIcon");
            img.gameObject.SetActive(false);
        }
        Add<Text>(goEntry.transform, "TextAwardNum");
        EngineLoop.RegisterResource("Prefabs/Match/EndAwardOne", goEntry);
    }

    // The reward popup (AwardInfoTitle) as its prefab holds it.
    public static AwardInfoTitle AwardTitle(Transform tfParent)
    {
        GameObject go = Child(tfParent, "AwardTitle");
        AwardInfoTitle title = go.AddComponent<AwardInfoTitle>();
        title.goBgBottom = Child(go.transform, "BgBottom");
        title.goBgTop = Child(go.transform, "BgTop");
        title.goAwardPanel = Child(go.transform, "AwardPanel");
        title.goItemAwardPanel = Child(go.transform, "ItemAwardPanel");
        title.textName = Add<Text>(title.goAwardPanel.transform, "TextName");
        title.textInfo = Add<Text>(title.goAwardPanel.transform, "TextInfo");
        title.textItemTitle = Add<Text>(title.goItemAwardPanel.transform, "TextTitle");
        title.textItemName = Add<Text>(title.goItemAwardPanel.transform, "TextName");
        title.textItemIntro = Add<Text>(title.goItemAwardPanel.transform, "TextIntro");
        go.SetActive(false);
        return title;
    }
}
