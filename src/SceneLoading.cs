/*
 * Drives a loading overlay that persists across scene changes. Each begin method picks a random
 * hint sprite and starts a one-second run of a character across the canvas while a top bar scales
 * up, then starts the load. The object destroys itself only after the load is reported through
 * LoadSceneEnd and the run has ended, checked in FixedUpdate.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LuaFramework;

public class SceneLoading : Base {
    public float fltSpeed = 2000f;
    public Transform tfPerson;
    public Sprite[] sprit_tishi;
    public Image image_tishi;
    public RectTransform tfBarTop;

    private bool blnAutoEnd;
    private bool blnLoaded = false;
    private bool blnRunEnd = false;
    private string strLoadScene = string.Empty;
    private string strLoadPanelName = string.Empty;
    private float fltScale = 1f;

    private static WaitForSeconds wait1Sec = new WaitForSeconds(1f);

    void Start() {
        // Keeps the overlay alive through the scene switches it covers.
        DontDestroyOnLoad(transform);
    }

    public void LoadSceneBegin(string strScene, bool bAutoEnd) {
        strLoadScene = strScene;
        blnAutoEnd = bAutoEnd;

        System.Random rd = new System.Random();
        // The upper bound of Next is exclusive, so num is 1 to Length; with 3 sprites num is 1, 2
        // or 3. An empty array makes Next(1, 1) return 1, and the index 0 is out of range.
        int num = rd.Next(1, sprit_tishi.Length + 1);
        image_tishi.sprite = sprit_tishi[num - 1];

        // LoadingScene performs the actual switch; this object only waits for LoadSceneEnd to set
        // blnLoaded.
        LoadingScene.LoadScene(strLoadScene, blnAutoEnd);

        StartCoroutine(ShowRuningPerson());
    }

    public void LoadLuaPanelBegin(string strPanelName, bool bAutoEnd) {
        strLoadPanelName = strPanelName;
        blnAutoEnd = bAutoEnd;

        System.Random rd = new System.Random();
        int num = rd.Next(1, sprit_tishi.Length + 1);
        image_tishi.sprite = sprit_tishi[num - 1];

        StartCoroutine(ShowRuningPerson());

        Util.CallMethod("MainSceneCtrl", "ShowPanelByName", strLoadPanelName, AppDelegate.ISwitchTab);
        AppDelegate.ShowLuaPanelOK();
        // With bAutoEnd, the load counts as finished right after the Lua call, so the overlay
        // closes as soon as the run ends.
        if(blnAutoEnd)
            LoadSceneEnd();
    }

    /// <summary>
    /// No load happens here; the overlay plays its run once and then closes.
    /// </summary>
    public void ShowLoadingOnly() {
        StartCoroutine(ShowRuningPerson());
        LoadSceneEnd();
    }

    IEnumerator WaitTweenerEnd2() {
        yield return wait1Sec;
        LoadSceneEnd();
    }

    public void LoadSceneEnd() {
        GameUtils.doDebug("SceneLoading_LoadSceneEnd", 0);
        blnLoaded = true;
    }

    /// <summary>
    /// Destruction needs both flags, so whichever of LoadSceneEnd or the run's end comes last
    /// triggers it on the next physics step.
    /// </summary>
    void FixedUpdate() {
        if (blnLoaded && blnRunEnd) {
            GameUtils.doDebug("ShowRuningPerson_Destroy", 0);
            Destroy(this.gameObject);
        }
    }

    public IEnumerator ShowRuningPerson() {
        // Example: with fCanvasWidth 1080, the person starts at x = -540 and tweens to 490, while
        // the bar's x scale tweens to 1080 over the same second.
        float fltX = -AppDelegate.fCanvasWidth / 2f;
        GameUtils.doDebug("ShowRuningPerson_1_fltX=" + fltX, 0);
        float fltPersonY = tfPerson.localPosition.y;
        tfPerson.localPosition = new Vector3(fltX, fltPersonY, 0f);
        tfPerson.gameObject.SetActive(true);

        float fltXEnd = AppDelegate.fCanvasWidth / 2f - 50f;

        tfPerson.DOLocalMoveX(fltXEnd, 1f);

        tfBarTop.DOScaleX(AppDelegate.fCanvasWidth, 1f);

        yield return new WaitForSeconds(1f);

        GameUtils.doDebug("ShowRuningPerson_2_fltX=" + tfPerson.localPosition.x, 0);
        // This is set after a fixed one-second wait that matches the tween durations, not on tween
        // completion.
        blnRunEnd = true;
    }
}
