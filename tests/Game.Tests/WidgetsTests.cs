using Lean.Touch;
using UnityEngine;
using Xunit;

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
        LeanCameraMoveSmooth field = MapCamera(0), city = MapCamera(2), battle = MapCamera(1);
        battle.transform.localPosition = new Vector3(0, 0, -10);

        EngineLoop.Step();

        Assert.Equal(new Vector3(1, 2, -10), field.transform.localPosition);
        Assert.Equal(new Vector3(-2, 1, -10), city.transform.localPosition);
        Assert.Equal(new Vector3(0, 0, -10), battle.transform.localPosition);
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
        Assert.Equal("3,1,-10", PlayerPrefs.GetString(Contans.Key_CameraAirPositions));
        Assert.Equal("1,2,-10", PlayerPrefs.GetString(Contans.Key_CameraPositions));
        Assert.Empty(EngineLoop.Errors);
    }
}
