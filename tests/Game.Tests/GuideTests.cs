/*
 * Runs the new-player hero choice end to end: the test builds the choice panel and the narrator
 * prefab by hand, picks the first hero, confirms in the dialog, and taps the narrator through to
 * the world map. Start, Server, UICanvas, Add, Child, Until and Dialogs come from OnServer through
 * using static. Order matters: the prefab and the scene are registered, and the server's answer to
 * message 15004 is queued, before the code that needs them runs.
 */
using System.Linq;
using Reader = GameServer.Reader;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class GuideTests
{
    // The narrator prefab (EUIType.NewerGuide_NewerGuide): portrait, armature, the speaker's box and the player's box.
    static GameObject NarratorPrefab()
    {
        // The Button on the root is the narrator's tap target; the test later advances the lines
        // through it.
        GameObject go = new GameObject("NewerGuide", typeof(Button));
        NewerGuide guide = go.AddComponent<NewerGuide>();
        guide.imgPerson = Add<Image>(go.transform, "ImgPerson");
        guide.unitArmature = Add<DragonBones.UnityArmatureComponent>(go.transform, "Armature");
        Transform tfBox = Child(go.transform, "NameBox").transform, tfMe = Child(go.transform, "MeBox").transform;
        guide.txtName = Add<Text>(tfBox, "TextName");
        guide.txtContent = Add<Text>(tfBox, "TextContent");
        guide.txtMeName = Add<Text>(tfMe, "TextName");
        guide.txtMeContent = Add<Text>(tfMe, "TextContent");
        return go;
    }

    // The choice panel with its four hero cards.
    static NewerGuideChoose Chooser()
    {
        NewerGuideChoose choose = Add<NewerGuideChoose>(UICanvas, "NewerGuideChoose");
        for (int i = 0; i < 4; i++)
        {
            HeroCard card = Add<HeroCard>(choose.transform, "HeroCard" + i);
            card.imgTop = Add<Image>(card.transform, "ImgTop");
            card.imgLogo = Add<Image>(card.transform, "ImgLogo");
            card.textHitPoint = Add<Text>(card.transform, "TextNum");
            card.textName = Add<Text>(card.transform, "TextName");
            card.unitType = Add<UnitType>(card.transform, "UnitType");
            card.unitType.textType = Add<Text>(card.unitType.transform, "Text");
            card.tfStarParent = Child(card.transform, "Stars").transform;
            Child(card.tfStarParent, "ImgStar1");
            // Cards go into the panel's existing arrHeroCard by index, so that array must already
            // have four slots.
            choose.arrHeroCard[i] = card;
        }
        return choose;
    }

    [Fact]
    public void ChosenHeroIsSentWithStep30AndTheNarratorLeadsToTheWorldMap()
    {
        Start();
        EngineLoop.RegisterResource("Prefabs/NewerGuide/NewerGuide", NarratorPrefab());
        EngineLoop.RegisterScene("WorldMapScene", () => new GameObject("WorldMap"));
        NewerGuideChoose choose = Chooser();
        choose.SetCard();
        Assert.Equal(new[] { "曹操", "刘备", "孙坚", "袁绍" }, choose.arrHeroCard.Select(c => c.textName.text));

        choose.ChooseCard(0);
        Assert.Equal(new[] { "是否选择曹操作为初始武将？" }, Dialogs());
        // Queued before the OK tap, which sends message 15004; Until then waits for the guide step
        // to reach 30.
        Server.Queue(15004, w => w.Byte(0).Short(30));
        UICanvas.Find(EUIType.SingleButtonDialog.ToString() + "/BtnOK").GetComponent<Button>().onClick.Invoke();
        Until(() => App.GuideStep == 30);

        Reader sent = new Reader(Server.Body(15004));
        // The game sent step 30 followed by 1, each as a short.
        Assert.Equal(30, sent.Short());
        Assert.Equal(1, sent.Short());
        Assert.Equal(0, App.iGuideStepSecond);
        Assert.Null(GameObject.Find("NewerGuideChoose"));
        NewerGuide guide = UICanvas.Find("NewerGuide").GetComponent<NewerGuide>();
        Assert.Equal("CC1", guide.imgPerson.sprite.name);
        Assert.Equal("曹操", guide.txtName.text);
        Assert.True(guide.txtName.transform.parent.gameObject.activeSelf);

        // Each tap moves to the player's next line; the third closes the narrator and opens the world map.
        Button next = guide.GetComponent<Button>();
        next.onClick.Invoke();
        Assert.Equal("如此甚好！", guide.txtMeContent.text);
        // Once the player speaks, the speaker's box is hidden and the player's box shows the club
        // name.
        Assert.False(guide.txtName.transform.parent.gameObject.activeSelf);
        Assert.Equal(App.clubClassMy.ClubName, guide.txtMeName.text);
        next.onClick.Invoke();
        Assert.Equal("前方董卓麾下大将贾诩叫阵，速与我上前迎敌！", guide.txtMeContent.text);
        next.onClick.Invoke();
        // One EngineLoop.Step after the third tap is enough for WorldMapScene to become active.
        EngineLoop.Step();
        Assert.Equal("WorldMapScene", SceneManager.GetActiveScene().name);
        Assert.True(App.isInside);
        Assert.Null(GameObject.Find("NewerGuide"));
        Assert.Empty(EngineLoop.Errors);
    }
}
