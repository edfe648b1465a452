/*
 * Exercises AppDelegate's start-up and scene-level behaviour through a simulated engine loop. Each
 * test boots the game with StartGame, which resets the loop and the server messages and points the
 * Lua directory at a fresh temporary folder. StartGame then lets the GameManager component run
 * three frames before fetching the AppDelegate from the facade. Helpers build the UI pieces a
 * prefab would otherwise supply, such as top bar texts and the loading overlay with its scenes,
 * and register them with EngineLoop so the code under test finds them by resource path or scene
 * name. Tests step frames wherever the behaviour under test plays out over later frames.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    // The engine's part: the first scene's object "GameManager" with GameManager, then frames.
    static AppDelegate StartGame(string strLua = null)
    {
        // Resetting first keeps state left by an earlier test out of this one; ClearMessages does
        // the same for the simulated server's messages.
        EngineLoop.Reset();
        OnServer.ClearMessages();
        // Each call gets its own folder, named with a GUID in "N" format (hex digits without
        // hyphens), so tests never share Lua files; when strLua is null the folder stays empty and
        // no MainSceneCtrl.lua exists.
        AppConst.LuaDir = Path.Combine(Path.GetTempPath(), "fw_lua_" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(AppConst.LuaDir);
        if (strLua != null)
            File.WriteAllText(Path.Combine(AppConst.LuaDir, "MainSceneCtrl.lua"), strLua);
        // The test only adds the component; the three frames that follow are what let start-up
        // create the managers and open the first scene before the AppDelegate is looked up by its
        // registered name.
        new GameObject("GameManager").AddComponent<GameManager>();
        EngineLoop.Run(3);
        return AppFacade.Instance.GetManager<AppDelegate>("AppDelegate");
    }

    static Text NewText(Transform tfParent)
    {
        GameObject go = new GameObject("Text");
        // Passing false to SetParent keeps the local position, rotation and scale unchanged under
        // the new parent.
        go.transform.SetParent(tfParent, false);
        return go.AddComponent<Text>();
    }

    // A screen's top bar as its prefab holds it.
    static MainMapTopInfo TopInfo()
    {
        // The three texts are wired by hand, and callers step a frame after building the bar
        // before they drive the app, so the values the bar shows are read back from these Text
        // components.
        MainMapTopInfo topInfo = new GameObject("TopInfo").AddComponent<MainMapTopInfo>();
        topInfo.textCoin = NewText(topInfo.transform);
        topInfo.textYuanBao = NewText(topInfo.transform);
        topInfo.textPay = NewText(topInfo.transform);
        return topInfo;
    }

    [Fact]
    public void StartCreatesTheManagersLoadsDataBindsLuaAndOpensLogin()
    {
        // The script defines a MainSceneCtrl table with a single function, so the test can later
        // check that Lua receives the AppDelegate and reads one of its fields.
        AppDelegate app = StartGame("MainSceneCtrl = {}\nfunction MainSceneCtrl.ServerName(app) return app.strServerName end\n");
        AppFacade facade = AppFacade.Instance;
        Assert.NotNull(app);
        Assert.NotNull(facade.GetManager<ResourceManager>("ResourceManager"));
        Assert.NotNull(facade.GetManager<LuaManager>("LuaManager"));
        Assert.NotNull(facade.GetManager<ThreadManager>("ThreadManager"));
        Assert.NotNull(facade.GetManager<LanguageManager>("LanguageManager"));
        Assert.NotNull(facade.GetManager<AnySDKManager>("AnySDKManager"));
        // Non-empty unit data and a language lookup that resolves a key both show that the data
        // files were loaded during the three start frames.
        Assert.True(DataModelController.GetInstance().GetUnitModelData().Count > 0);
        Assert.Equal("敌军战力：", LanguageManager.GetTextByKey("MB_1"));
        // Start-up ends in the login scene, and the AppDelegate the facade holds is the very
        // component attached to the GameManager object.
        Assert.Equal("LoginScene", SceneManager.GetActiveScene().name);
        Assert.Same(app, GameObject.Find("GameManager").GetComponent<AppDelegate>());

        // The field is set before the script runs, so the value S1 returned by the Lua function
        // traces it through the LuaManager binding into the script and back.
        app.strServerName = "S1";
        facade.GetManager<LuaManager>("LuaManager").DoFile("MainSceneCtrl");
        Assert.Equal("S1", Util.CallMethod("MainSceneCtrl", "ServerName", app)[0]);
        // Errors gathered by EngineLoop over the whole run must stay empty.
        Assert.Empty(EngineLoop.Errors);
    }

    static void RegisterLoadingContent()
    {
        // The overlay gets the loading tag and the person, hint image and bar fields SceneLoading
        // is given here, then it is registered under Prefabs/SceneLoading; LoadingScene and
        // MainCityScene are registered as factories so a scene load can switch to them by name.
        GameObject goOverlay = new GameObject("SceneLoading");
        goOverlay.tag = Contans.TAG_LoadingScene;
        SceneLoading sceneLoading = goOverlay.AddComponent<SceneLoading>();
        sceneLoading.tfPerson = new GameObject("Person").transform;
        sceneLoading.tfPerson.SetParent(goOverlay.transform, false);
        sceneLoading.image_tishi = NewText(goOverlay.transform).gameObject.AddComponent<Image>();
        sceneLoading.sprit_tishi = new Sprite[] { new Sprite(), new Sprite() };
        sceneLoading.tfBarTop = new GameObject("BarTop").AddComponent<RectTransform>();
        sceneLoading.tfBarTop.SetParent(goOverlay.transform, false);
        EngineLoop.RegisterResource("Prefabs/SceneLoading", goOverlay);
        EngineLoop.RegisterScene("LoadingScene", () => new GameObject("LoadingScene").AddComponent<LoadingScene>());
        EngineLoop.RegisterScene("MainCityScene", () => new GameObject("MainCity"));
    }

    [Fact]
    public void LoadSceneReachesTheTargetThroughTheOverlayAndEndsIt()
    {
        AppDelegate app = StartGame();
        RegisterLoadingContent();
        // Both flags are true here: the loading overlay is used and it ends by itself; the next
        // test passes false for the second flag and ends the overlay by hand.
        app.LoadScene("MainCityScene", true, true);
        // One frame reaches the intermediate LoadingScene, three more reach the target while the
        // overlay is still present, and forty more let the overlay remove itself together with the
        // LoadingScene object.
        EngineLoop.Step();
        Assert.Equal("LoadingScene", SceneManager.GetActiveScene().name);
        EngineLoop.Run(3);
        Assert.Equal("MainCityScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("MainCity"));
        Assert.NotNull(GameObject.Find("SceneLoading"));
        EngineLoop.Run(40);
        Assert.Null(GameObject.Find("SceneLoading"));
        Assert.Null(GameObject.Find("LoadingScene"));
        // The AppDelegate survives both scene changes and is still registered with the facade.
        Assert.NotNull(AppFacade.Instance.GetManager<AppDelegate>("AppDelegate"));
    }

    [Fact]
    public void WithoutAutoEndTheOverlayStaysUntilLoadSceneEnd()
    {
        AppDelegate app = StartGame();
        RegisterLoadingContent();
        // Forty-five frames are more than the forty the previous test needed, so an overlay still
        // present afterwards comes from the false flag and not from too few frames.
        app.LoadScene("MainCityScene", true, false);
        EngineLoop.Run(45);
        Assert.Equal("MainCityScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameObject.Find("SceneLoading"));
        // LoadSceneEnd is the manual end; two frames are enough for the overlay to go.
        app.LoadSceneEnd();
        EngineLoop.Run(2);
        Assert.Null(GameObject.Find("SceneLoading"));
    }

    [Fact]
    public void SetCoinAndYuanBaoAddsAndCapsPayAtTheOfficersPayMax()
    {
        AppDelegate app = StartGame();
        // Worked numbers: coin 100 plus 30 gives 130, yuan bao 50 plus 5 gives 55, and pay 1100
        // plus 50 gives 1150. Officer 1 caps pay at 1200, so adding 200 to 1150 stops at 1200
        // rather than 1350.
        app.clubClassMy = new ClubClass { Coin = 100, YuanBao = 50 };
        app.cityClassMy = new MainCityClubClass { IOffcierID = 1, iPay = 1100 };
        MainMapTopInfo topInfo = TopInfo();
        // One frame lets the top bar start before the values change; afterwards its texts read
        // 130, 55, and pay over cap as 1200/1200.
        EngineLoop.Step();

        app.SetCoinAndYuanBao(30, 5, 50);
        Assert.Equal(130, app.GetCoinNum());
        Assert.Equal(55, app.GetYuanBaoNum());
        Assert.Equal(1150, app.cityClassMy.iPay);
        app.SetCoinAndYuanBao(0, 0, 200);
        Assert.Equal(1200, app.cityClassMy.iPay);
        Assert.Equal("130", topInfo.textCoin.text);
        Assert.Equal("55", topInfo.textYuanBao.text);
        Assert.Equal("1200/1200", topInfo.textPay.text);

        // With no club record, the coin count reads 0 and the call leaves pay at 1200 instead of
        // adding 10.
        app.clubClassMy = null;
        app.SetCoinAndYuanBao(10, 10, 10);
        Assert.Equal(0, app.GetCoinNum());
        Assert.Equal(1200, app.cityClassMy.iPay);
    }

    [Fact]
    public void ISwitchTabIsUsedOnceThenFallsBackToOne()
    {
        // The Lua stub appends "name:tab;" to a string on each ShowPanelByName call, so Opened
        // returns the order and tab of every panel opened.
        AppDelegate app = StartGame("MainSceneCtrl = { opened = '' }\n" +
            "function MainSceneCtrl.ShowPanelByName(name, tab) MainSceneCtrl.opened = MainSceneCtrl.opened .. name .. ':' .. tab .. ';' end\n" +
            "function MainSceneCtrl.Opened() return MainSceneCtrl.opened end\n");
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").DoFile("MainSceneCtrl");
        GameObject goScene = new GameObject("MainCityScene");
        Base scene = goScene.AddComponent<Base>();

        // Worked: the first panel gets tab 12; after that ISwitchTab has been used up and Sign
        // gets the fallback 1, giving ActiveBag:12;Sign:1;.
        app.ISwitchTab = 12;
        app.LoadLuaPanel(scene, "ActiveBag", false, false);
        app.LoadLuaPanel(scene, "Sign", false, false);
        Assert.Equal("ActiveBag:12;Sign:1;", Util.CallMethod("MainSceneCtrl", "Opened")[0]);
        // Opening a Lua panel hides the scene object passed in, and CloseLuaPanel makes it active
        // again.
        Assert.False(goScene.activeSelf);
        app.CloseLuaPanel(false);
        Assert.True(goScene.activeSelf);
    }

    [Fact]
    public void DayPanelLeavesTheManagersRunningSoAClubReplyReachesTheTopBarWhileItIsOpen()
    {
        // OnServer.Start boots against the simulated server. The MainSceneCtrl script given to
        // LuaTests.Lua records the panel name from ShowPanelByName, and its OnClub calls
        // ChangeTopInfo on the app.
        AppDelegate app = OnServer.Start();
        LuaTests.Lua("MainSceneCtrl", "MainSceneCtrl = {}\n" +
            "function MainSceneCtrl.ShowPanelByName(name, tab) MainSceneCtrl.name = name end\n" +
            "function MainSceneCtrl.OnClub(app) app:ChangeTopInfo() return MainSceneCtrl.name end\n");
        MainMapTopInfo topInfo = TopInfo();
        EngineLoop.Step();

        // Day panel 1 opens the Sign panel; the managers keep running while it is open, so the
        // queued reply to message 15000 is still applied.
        app.LoadDayPanel(1);
        // The reply is status byte 0 followed by a club record with 7000 coin; Until waits until
        // the app holds that amount.
        OnServer.Server.Queue(15000, w => new ClubRecord { Coin = 7000 }.Write(w.Byte(0)));
        AppFacade.Instance.GetManager<NetworkManager>("NetworkManager").GetClubInfo();
        OnServer.Until(() => app.GetCoinNum() == 7000);
        // The Sign panel's script refreshes the top bar on the reply.
        Assert.Equal("Sign", Util.CallMethod("MainSceneCtrl", "OnClub", app)[0]);
        Assert.Equal("7000", topInfo.textCoin.text);
        app.CloseLuaPanel(false);
        // Closing the panel leaves the AppDelegate's own object active.
        Assert.True(app.gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void LuaPanelWithTheLoadingOverlayHandsOffHidesTheSceneAndClosingShowsItAgain()
    {
        // This stub keeps only the last "name:tab" pair, so Market:3 shows that the value of
        // ISwitchTab reached the panel.
        AppDelegate app = StartGame("MainSceneCtrl = { opened = '' }\n" +
            "function MainSceneCtrl.ShowPanelByName(name, tab) MainSceneCtrl.opened = name .. ':' .. tab end\n" +
            "function MainSceneCtrl.Opened() return MainSceneCtrl.opened end\n");
        AppFacade.Instance.GetManager<LuaManager>("LuaManager").DoFile("MainSceneCtrl");
        RegisterLoadingContent();
        GameObject goScene = new GameObject("MainCityScene");
        Base scene = goScene.AddComponent<Base>();

        app.ISwitchTab = 3;
        // With both flags true, the loading overlay also appears and ends on its own within forty
        // frames; closing with true brings the overlay back for the return to the scene.
        app.LoadLuaPanel(scene, "Market", true, true);
        Assert.Equal("Market:3", Util.CallMethod("MainSceneCtrl", "Opened")[0]);
        Assert.False(goScene.activeSelf);
        Assert.NotNull(GameObject.Find("SceneLoading"));
        EngineLoop.Run(40);
        Assert.Null(GameObject.Find("SceneLoading"));

        app.CloseLuaPanel(true);
        Assert.True(goScene.activeSelf);
        Assert.NotNull(GameObject.Find("SceneLoading"));
        EngineLoop.Run(40);
        Assert.Null(GameObject.Find("SceneLoading"));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void DoLogoutClearsThePlayerKeepsTheSideMasksAndOpensLogin()
    {
        AppDelegate app = StartGame();
        EngineLoop.RegisterScene("MainCityScene", () => new GameObject("MainCity"));
        // LoadScene is called with only a scene name; one frame moves into MainCityScene before
        // the player data is set.
        app.LoadScene("MainCityScene");
        EngineLoop.Step();
        app.clubClassMy = new ClubClass { Coin = 100 };
        app.iClubID = 7;
        // DontDestroyOnLoad keeps the canvas across scene loads, so what disappears is decided by
        // DoLogout itself: the untagged VipPanel child is destroyed, while the child tagged as an
        // around mask stays.
        GameObject goCanvas = new GameObject("BaseCanvas");
        goCanvas.tag = Contans.TAG_BaseCanvas;
        UnityEngine.Object.DontDestroyOnLoad(goCanvas);
        GameObject goPanel = new GameObject("VipPanel");
        goPanel.transform.SetParent(goCanvas.transform, false);
        GameObject goMask = new GameObject("AroundLeft");
        goMask.tag = Contans.TAG_AroundMask;
        goMask.transform.SetParent(goCanvas.transform, false);

        app.DoLogout();
        EngineLoop.Step();
        Assert.Null(app.clubClassMy);
        Assert.Equal(0u, app.iClubID);
        Assert.Equal(0, app.GetCoinNum());
        // Unity's overloaded == treats a destroyed object as null, which is why these checks
        // compare with == instead of using Assert.Null.
        Assert.True(goPanel == null);
        Assert.False(goMask == null);
        Assert.Equal("LoginScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void TheUnionDayPanelWithoutAUnionShowsADialogThatClosesOnOK()
    {
        AppDelegate app = StartGame();
        // The canvas carries the UICanvas tag so the dialog is placed under it; an empty
        // UnionClass stands for a player without a union, and day panel 4 then shows a
        // single-button dialog.
        GameObject goCanvas = new GameObject("UICanvas");
        goCanvas.tag = "UICanvas";
        app.unionClassMy = new UnionClass();
        app.LoadDayPanel(4);
        GameObject goDialog = GameObject.Find("SingleButtonDialog");
        Assert.Equal("您尚未加入联盟。", goDialog.transform.Find("TextInfo").GetComponent<Text>().text);
        Assert.Same(goCanvas.transform, goDialog.transform.parent);
        // Invoking the OK button's handler and stepping one frame destroys the dialog.
        goDialog.transform.Find("BtnOK").GetComponent<Button>().onClick.Invoke();
        EngineLoop.Step();
        Assert.True(goDialog == null);
    }

    [Fact]
    public void TheMusicSwitchReadFromPlayerPrefsStopsTheMusic()
    {
        // The switch is stored as 0 while music is already playing, so start-up reading the stored
        // value stops the music, and a later request for match music stays silent.
        PlayerPrefs.SetInt(Contans.Key_PlayMusic, 0);
        AudioController.PlayMusic("MainMusic");
        StartGame();
        Assert.Null(AudioController.strMusicNow);
        SoundManager.GetInstance().PlayBackMusic(EUIBackMusicType.MatchMusic);
        Assert.Null(AudioController.strMusicNow);

        // Turning music back on resumes the track that was playing before start and writes 1 back
        // to PlayerPrefs.
        SoundManager.GetInstance().TurnBackMusic(true);
        Assert.Equal("MainMusic", AudioController.strMusicNow);
        Assert.Equal(1, PlayerPrefs.GetInt(Contans.Key_PlayMusic));
    }
}
