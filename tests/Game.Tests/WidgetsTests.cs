/*
 * Tests scene widgets by building them in code and driving them through EngineLoop. EngineLoop
 * stands in for the frame loop, and Input.SetTouches feeds each frame's touches. Each test starts
 * from EngineLoop.Reset, builds its objects, and takes one Step so their start-up runs before
 * touches or checks. Helpers build shared setups: a map camera for a scene type, a scaled canvas,
 * child objects. PlayerPrefs, Screen, CultureInfo.CurrentCulture and AppDelegate are static, so
 * tests that change them set or restore them first.
 */
using System.Globalization;
using System.Linq;
using Lean.Touch;
using LuaFramework;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static OnServer;

public class WidgetsTests
{
    // A map camera as a scene holds it: orthographic, with the smooth move and its scene's limits.
    static LeanCameraMoveSmooth MapCamera(int iSceneType)
    {
        GameObject go = new GameObject("Main Camera");
        go.AddComponent<Camera>().orthographic = true;
        MainTouchCameraMove limits = iSceneType == 1 ? go.AddComponent<MatchTouchCameraMove>() : go.AddComponent<MainTouchCameraMove>();
        limits.v2Min = new Vector2(-3, -3);
        limits.v2Max = new Vector2(3, 3);
        LeanCameraMoveSmooth move = go.AddComponent<LeanCameraMoveSmooth>();
        move.iSceneType = iSceneType;
        move.tfUnitCanvas = new GameObject("UnitCanvas").transform;
        return move;
    }

    /// <summary>
    /// Seeds a different saved position under each of the two camera keys, so a test can tell which
    /// key a scene read from or wrote to. It also turns off camera auto-move.
    /// </summary>
    static void Reset()
    {
        EngineLoop.Reset();
        LeanTouch.blnCameralAutoMove = false;
        PlayerPrefs.SetString(Contans.Key_CameraPositions, "1,2,-10");
        PlayerPrefs.SetString(Contans.Key_CameraAirPositions, "-2,1,-10");
    }

    [Fact]
    public void EachSceneTypeOpensAtItsOwnSavedCameraPosition()
    {
        Reset();
        // Types 0 and 2 should open at the positions saved under the two keys. Type 1 is expected
        // to keep the position it was given.
        LeanCameraMoveSmooth field = MapCamera(0), city = MapCamera(2), battle = MapCamera(1);
        battle.transform.localPosition = new Vector3(0, 0, -10);

        EngineLoop.Step();

        Assert.Equal(new Vector3(1, 2, -10), field.transform.localPosition);
        Assert.Equal(new Vector3(-2, 1, -10), city.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, -10), battle.transform.localPosition);

        // On a device whose culture writes a decimal comma the position is saved and read back the same.
        CultureInfo culture = CultureInfo.CurrentCulture;
        // The invariant culture is cloned because it is read-only. Only the decimal separator is
        // changed, so 1.5 would be written as "1,5" by culture-sensitive formatting.
        CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
        comma.NumberFormat.NumberDecimalSeparator = ",";
        CultureInfo.CurrentCulture = comma;
        try
        {
            field.transform.localPosition = new Vector3(1.5f, 2, -10);
            // One Step lets the field camera save its moved position before a new camera of the
            // same type reads it back.
            EngineLoop.Step();
            LeanCameraMoveSmooth again = MapCamera(0);
            EngineLoop.Step();
            Assert.Equal(new Vector3(1.5f, 2, -10), again.transform.localPosition);
        }
        finally
        {
            // The culture is restored in finally so that a failed assert cannot leave the comma
            // culture for later tests.
            CultureInfo.CurrentCulture = culture;
        }
    }

    [Fact]
    public void DraggedCityCameraStopsAtItsLimitAndIsSavedUnderItsKey()
    {
        Reset();
        LeanCameraMoveSmooth city = MapCamera(2);
        EngineLoop.Step();

        // A finger sweeps left across the whole screen; the camera follows, eased over the next frames.
        Input.SetTouches(new Touch { position = new Vector2(100, 360), deltaPosition = new Vector2(-1280, 0), phase = TouchPhase.Moved });
        EngineLoop.Run(60);

        Assert.Equal(new Vector3(3, 1, -10), city.transform.localPosition);
        // Type 2 saves under the air key, and the other key still holds the value from Reset.
        Assert.Equal("3,1,-10", PlayerPrefs.GetString(Contans.Key_CameraAirPositions));
        Assert.Equal("1,2,-10", PlayerPrefs.GetString(Contans.Key_CameraPositions));
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void ATapOutsideATitleHidesItAndATapOnItsLayerDoesNot()
    {
        EngineLoop.Reset();
        new GameObject("EventSystem").AddComponent<EventSystem>();
        GameObject canvas = new GameObject("Canvas", typeof(Canvas));
        ParentUIEvent tap = canvas.AddComponent<ParentUIEvent>();
        // The tap component's iLayer matches the layer the title is put on.
        tap.iLayer = 11;
        BaseTitle title = Add<BaseTitle>(canvas.transform, "Title");
        title.gameObject.AddComponent<Image>();
        title.gameObject.layer = 11;
        title.transform.localPosition = new Vector3(400, 300, 0);
        tap.arrHidTitle = new[] { title };
        tap.objChoose = Child(canvas.transform, "ImgChoose");
        BaseLayer layer = Add<BaseLayer>(canvas.transform, "Layer");
        tap.arrHidLayer = new[] { layer };
        EngineLoop.Step();

        // The first tap lands about 20 px from the title. The title is expected to survive, the
        // choose marker to show and the listed layer to hide.
        Input.SetTouches(new Touch { position = new Vector2(420, 310), phase = TouchPhase.Began });
        EngineLoop.Run(2);
        Assert.True(title != null);
        Assert.True(tap.objChoose.activeSelf);
        Assert.False(layer.gameObject.activeSelf);

        // An empty frame ends the first touch, so the next touch is a fresh Began rather than a
        // continued one.
        Input.SetTouches();
        EngineLoop.Step();
        Input.SetTouches(new Touch { position = new Vector2(900, 600), phase = TouchPhase.Began });
        EngineLoop.Step();
        // Unity's overloaded == reports a destroyed object as null, so this checks that the title
        // was destroyed.
        Assert.True(title == null);
        Assert.False(tap.objChoose.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    [Fact]
    public void AHeldButtonRepeatsEveryFifthOfASecondUntilReleased()
    {
        EngineLoop.Reset();
        UseToolsDialog dialog = new GameObject("UseToolsDialog").AddComponent<UseToolsDialog>();
        dialog._labelToolNum = Add<Text>(dialog.transform, "TextNum");
        // The dialog's count is capped at 25 for this test.
        dialog.SetMaxNumValue(25);
        TouchButton plus = Add<TouchButton>(dialog.transform, "BtnAdd");
        plus.iType = 1;
        plus.baseLayer = dialog;
        // Frames of 1/64 s keep the clock exact: a 0.2 s wait ends on the 13th frame (0.203 s).
        const float dt = 1 / 64f;
        EngineLoop.Step(dt);

        // The press itself adds one step at once, before any wait.
        plus.OnPointerDown(new PointerEventData(null));
        Assert.Equal("1", dialog._labelToolNum.text);
        // 32 frames are half a second, enough for the 13th and 26th frame repeats, so the count
        // goes from 1 to 3.
        EngineLoop.Run(32, dt);
        Assert.Equal("3", dialog._labelToolNum.text);
        // After more than five repeats the count steps by ten from the next multiple of ten.
        EngineLoop.Run(102, dt);
        Assert.Equal("20", dialog._labelToolNum.text);

        // After release, a full second of frames adds nothing. The next press adds one right away.
        plus.OnPointerUp(new PointerEventData(null));
        EngineLoop.Run(64, dt);
        Assert.Equal("20", dialog._labelToolNum.text);
        plus.OnPointerDown(new PointerEventData(null));
        Assert.Equal("21", dialog._labelToolNum.text);
    }

    /// <summary>
    /// Screen is set before CanvasScaleMatch is added, so the component sees the new size.
    /// </summary>
    static CanvasScaler ScaledCanvas(int iWidth, int iHeight)
    {
        Screen.width = iWidth;
        Screen.height = iHeight;
        GameObject go = new GameObject("UICanvas", typeof(CanvasScaler));
        go.AddComponent<CanvasScaleMatch>();
        return go.GetComponent<CanvasScaler>();
    }

    [Fact]
    public void CanvasMatchesWidthOnANarrowScreenAndHeightOnAWideOne()
    {
        EngineLoop.Reset();
        GameObject goBar = new GameObject("TopInfo");
        goBar.tag = "TopInfo";
        MainMapTopInfo bar = goBar.AddComponent<MainMapTopInfo>();
        try
        {
            // 1024x768 is narrower than the reference shape, so width is matched. The canvas is
            // 960 wide, and 960 * 768 / 1024 gives a height of 720.
            Assert.Equal(0, ScaledCanvas(1024, 768).matchWidthOrHeight);
            Assert.Equal(960, AppDelegate.fCanvasWidth);
            Assert.Equal(720, AppDelegate.fCanvasHeight);
            Assert.Equal(960, AppDelegate.fPanelWidthReal);
            Assert.Equal(960, bar.GetComponent<RectTransform>().sizeDelta.x);

            // 2436x1125 is wider, so height is matched at 640. The width follows as 640 * 2436 /
            // 1125 = 1385.8, and the top bar takes that width.
            Assert.Equal(1, ScaledCanvas(2436, 1125).matchWidthOrHeight);
            Assert.Equal(640, AppDelegate.fCanvasHeight);
            Assert.Equal(1385.8f, AppDelegate.fCanvasWidth, 1);
            Assert.Equal(AppDelegate.fCanvasWidth, AppDelegate.fPanelWidthReal);
            Assert.False(AppDelegate.blnIphoteX);
            Assert.Equal(AppDelegate.fCanvasWidth, bar.GetComponent<RectTransform>().sizeDelta.x);
        }
        finally
        {
            // The screen size is put back because Screen is static and shared with later tests.
            Screen.width = 1280;
            Screen.height = 720;
        }
    }

    [Fact]
    public void MapFromJsonNamesEachCellByColumnAndRowAndPlacesItsTokens()
    {
        EngineLoop.Reset();
        // The manager is added only if absent, since AppFacade.Instance outlives a single test.
        if (AppFacade.Instance.GetManager<ResourceManager>("ResourceManager") == null)
            AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        GameObject goCell = new GameObject("Cell", typeof(MyHexagon));
        Child(Child(goCell.transform, "CellCanvas").transform, "ImgChange").SetActive(false);
        // The cell prefab is registered under the path the map loader asks for. Its change image
        // starts hidden, so a visible one proves the map turned it on.
        EngineLoop.RegisterResource("Prefabs/Cells/Cell", goCell);
        CreateCellByJsons map = new GameObject("Map").AddComponent<CreateCellByJsons>();
        map.strName = "UI_DiTu_1";
        map.tfCellGrid = Child(map.transform, "CellGrid").transform;
        map.tfWaters = Child(map.transform, "Waters").transform;
        map.tfObjects = Child(map.transform, "Objects").transform;

        EngineLoop.Step();

        MyHexagon[] cells = map.tfCellGrid.GetComponentsInChildren<MyHexagon>(true);
        // Map UI_DiTu_1 is expected to yield 30 cells, each named "[column,row]" after its offset
        // coordinate.
        Assert.Equal(30, cells.Length);
        foreach (MyHexagon cell in cells)
            Assert.Equal("[" + cell.OffsetCoord.x + "," + cell.OffsetCoord.y + "]", cell.name);
        // Single throws if no cell, or more than one, carries the name.
        MyHexagon At(int c, int r) => cells.Single(x => x.name == "[" + c + "," + r + "]");

        // The checks are what this map's data is expected to produce: a taken cell hides its
        // canvas, one water and three objects are placed, depth differs by cell, one cell has cost
        // 3, and one cell shows its change image.
        Assert.True(At(2, 2).IsTaken);
        Assert.False(At(2, 2).transform.Find("CellCanvas").gameObject.activeSelf);
        Assert.Equal(1, map.tfWaters.childCount);
        Assert.Equal(3, map.tfObjects.childCount);
        Assert.Equal(-1, At(3, 1).transform.localPosition.z);
        Assert.Equal(1, At(4, 2).transform.localPosition.z);
        Assert.Equal(3, At(3, 3).MovementCost);
        Assert.False(At(3, 3).IsTaken);
        Assert.True(At(0, 4).transform.Find("CellCanvas/ImgChange").gameObject.activeSelf);
        Assert.False(At(1, 4).transform.Find("CellCanvas/ImgChange").gameObject.activeSelf);
        Assert.Empty(EngineLoop.Errors);
    }

    /// <summary>
    /// Checks x and y to two decimal places, since tweened floats rarely land exactly.
    /// </summary>
    static void At(GameObject go, float x, float y)
    {
        Assert.Equal(x, go.transform.localPosition.x, 2);
        Assert.Equal(y, go.transform.localPosition.y, 2);
    }

    [Fact]
    public void GuideArrowBobsItsSpanAndBackAndStartsAgainFromTheOriginWhenShownAgain()
    {
        EngineLoop.Reset();
        GameObject go = new GameObject("ImgArrow");
        go.SetActive(false);
        ArrMoveEff arrow = go.AddComponent<ArrMoveEff>();
        arrow.fltMoveSpan = 20;
        // The start position of 5,5 is not kept. The arrow is expected to move from the origin.
        go.transform.localPosition = new Vector3(5, 5, 0);

        go.SetActive(true);
        // 15 frames take the arrow up the full span of 20, and 15 more bring it back.
        EngineLoop.Run(15);
        At(go, 0, 20);
        EngineLoop.Run(15);
        At(go, 0, 0);
        EngineLoop.Run(7);
        // The arrow is hidden mid-tween, and while hidden it is expected to return to zero and
        // stay there.
        go.SetActive(false);
        EngineLoop.Run(5);
        Assert.Equal(Vector3.zero, go.transform.localPosition);

        // Shown again as a sideways arrow: the old tween is gone, the new one runs along x.
        arrow.iDirection = 1;
        go.SetActive(true);
        EngineLoop.Run(15);
        At(go, 20, 0);
    }

    [Fact]
    public void GuideDialogClosesOnATouchThatBeginsNotOnAMovingOne()
    {
        EngineLoop.Reset();
        GameObject go = new GameObject("NewerGuideDialog1");
        go.AddComponent<NewerGuideDialog>();
        EngineLoop.Step();

        // A Moved touch must not close the dialog. Only a Began touch does.
        Input.SetTouches(new Touch { position = new Vector2(300, 200), phase = TouchPhase.Moved });
        EngineLoop.Step();
        Assert.True(go.activeSelf);
        Input.SetTouches(new Touch { position = new Vector2(300, 200), phase = TouchPhase.Began });
        EngineLoop.Step();
        Input.SetTouches();
        Assert.False(go.activeSelf);
    }
}
