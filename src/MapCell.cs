/*
 * Drives one clickable city cell on the world map. Show lays out the ground view from a MapClass,
 * with flags, roof texture, a lock or hourglass and a countdown. ShowInAirMap and JudgeZhouMapShow
 * lay out the in-air view from a UnionMapClass, and ChangeCellStatus switches between a greyed
 * look and the cached normal look. The fields WuDingTexture, NameMaterial, DiMianNow, isHaneFlag
 * and isHaveJian are written while showing and read back when restoring, so a status change after
 * a Show returns the cell to what Show chose. Clicks from the pointer or from the follow canvas
 * built by ShowGuideArr go through PointerClick, which branches on iCellStatus, newbie-guide steps
 * and map data to open dialogs or send requests through the WorldMapScene.
 */
using UnityEngine;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using LitJson;

/// <summary>
/// Implements IPointerClickHandler so the EventSystem delivers clicks on this cell to
/// OnPointerClick(PointerEventData).
/// </summary>
public class MapCell : Base, IPointerClickHandler
{

    /// <summary>
    /// When true, a cell that has only a modelClass gets the lock variant in Show and opens the
    /// explore dialog on click.
    /// </summary>
    [HideInInspector]
    public bool blnCanOpen = false;

    /// <summary>
    /// 0 for the ground view, 1 after ShowInAirMap, 2 for the greyed state from ChangeCellStatus;
    /// PointerClick handles only 0 and 1, so a status-2 cell only plays the click sound.
    /// </summary>
    [HideInInspector]
    public byte iCellStatus = 0;

    /// <summary>
    /// ??ModelClass
    /// </summary>
    public MapModelClass modelClass;

    /// <summary>
    /// ??MapClass
    /// </summary>
    public MapClass mapClass;

    /// <summary>
    /// Set by ShowInAirMap; drives JudgeZhouMapShow and the status-1 click path.
    /// </summary>
    public UnionMapClass unionMapClass;

    /// <summary>
    /// Created lazily by ShowGuideArr and reused on later calls.
    /// </summary>
    public MapCellCanvas mapCellCanvas;

    /// <summary>
    /// ??MainScene???
    /// </summary>
    private WorldMapScene _mainScene;

    /// <summary>
    /// One-based index into arrSuoPos: Show reads arrSuoPos[iCellType - 1], so the value must be 1
    /// to 5; ShowOutAirMap skips the roof reset for type 5.
    /// </summary>
    public int iCellType;

    /// <summary>
    /// Ground object found in Awake whose material, and its first child's, ChangeCellStatus swaps;
    /// it stays null for the XuZhou cell, which skips that step.
    /// </summary>
    private GameObject goDiTu;

    private GameObject[] arrPoint;

    public Transform tfChengChi;

    public Transform tfWuDing;

    public Transform tfDiMian;


    /// <summary>
    /// Indexed 0, 1 or 2 by SetWuDingMateral; Awake caches index 2 as the default.
    /// </summary>
    public Texture[] arrTextureWuDing;

    public Material[] arrMaterialWeiQiang;

    /// <summary>
    /// Destroyed by ResetShow, MapInAirAnim and the greying branch of ChangeCellStatus when
    /// present.
    /// </summary>
    private GameObject goYanWuAdd;

    /// <summary>
    /// Its label and cloth material are set just before it is activated by Show or
    /// JudgeZhouMapShow.
    /// </summary>
    public GameObject goFlag;

    public TextMesh textFlagName;

    public SkinnedMeshRenderer meshRFlag;

    /// <summary>
    /// Show and JudgeZhouMapShow pick index 1 for an expedition cell and for a map held by another
    /// union, index 0 otherwise.
    /// </summary>
    public Material[] arrMaterialFlag;

    /// <summary>
    /// Lock, lock variant or hourglass added under this transform by Show; ResetShow destroys it,
    /// while ChangeCellStatus and HidCellOpen only hide or show it.
    /// </summary>
    private GameObject goSuo;

    public MeshRenderer meshMingZi;
    /// <summary>
    /// Name-plate materials indexed in step with arrTextureWuDing.
    /// </summary>
    public Material[] arrMaterialMingZi;

    private static Vector3[] arrYnWuPos = new Vector3[] {
        new Vector3(0.04f,-1.30f,0.17f),
        new Vector3(0f,-1.42f,0f),
        new Vector3(0f,-0.32f,0f),
        new Vector3(0f,-1.01f,0f),
        new Vector3(0f,0f,0f)
    };

    /// <summary>
    /// One entry per iCellType 1 to 5; all five entries are equal.
    /// </summary>
    private static Vector3[] arrSuoPos = new Vector3[]
    {
        new Vector3(-0.03f,1.46f,1.7f),
        new Vector3(-0.03f,1.46f,1.7f),
        new Vector3(-0.03f,1.46f,1.7f),
        new Vector3(-0.03f,1.46f,1.7f),
        new Vector3(-0.03f,1.46f,1.7f)
    };

    /// <summary>
    /// Local position and rotation captured in Awake.
    /// </summary>
    private Vector3 v3MapPos;
    private Vector3 v3MapRot;

    /// <summary>
    /// Applied through eulerAngles, so it is a world-space rotation for goSuo.
    /// </summary>
    private static Vector3 v3SuoRot = new Vector3(-60f, 0f, 0f);
    /// <summary>
    /// Local position of the hourglass goSuo during a countdown.
    /// </summary>
    private static Vector3 v3ShaLouPos = new Vector3(-0.2f, 3.5f, 0.63f);

    /// <summary>
    /// Offset passed to mapCellCanvas.Show by ShowGuideArr.
    /// </summary>
    public Vector3 vec3Follow = new Vector3(0,0,0);

    private static Vector3[] arrTimerPos = new Vector3[]
    {
        new Vector3(0f,1.58f,1.83f),
        new Vector3(0f,1.53f,1.70f),
        new Vector3(0f,1.47f,1.84f),
        new Vector3(0f,1.68f,2.12f),
        new Vector3(0f,0f,0f)
    };

    private Vector3[] arrUIFollow = new Vector3[]{
        new Vector3(0.0f,0.14f,-0.12f),
        new Vector3(0.0f,0.5f,-0.15f),
        new Vector3(0.0f,0.5f,-0.15f),
        new Vector3(0.0f,0.5f,-0.15f),
        new Vector3(0.0f,0.5f,-0.15f)
    };

    private static WaitForSeconds waitForHidAirAnimSec = new WaitForSeconds(0.5f);
    private static WaitForSeconds waitForShowAirAnimSec = new WaitForSeconds(1f);
    private static WaitForSeconds waitForFogInAirAnimSec = new WaitForSeconds(0.02f);

    private static float fltShowOut = 1f;

    private static float fltShowIn = 1f;

    private static float fltMoveY = 3f;

    /// <summary>
    /// Caches the ground colour, default roof texture and name material so ChangeCellStatus can
    /// restore them even before any Show. It then finds the ground object under ShiJieDiTu, using
    /// the parent's name as the group, with a differently named child for WuZhangYuan and
    /// JianYeBei.
    /// </summary>
    void Awake()
    {
        // Reading .material gives this renderer its own material instance, so later colour changes
        // affect only this cell.
        DiMianNow = this.tfDiMian.gameObject.GetComponent<MeshRenderer>().material.color;

        WuDingTexture = this.arrTextureWuDing[2];
        NameMaterial = this.arrMaterialMingZi[2];

        v3MapPos = this.transform.localPosition;
        v3MapRot = this.transform.localEulerAngles;
        if (this.gameObject.name == "WuZhangYuan")
        {
            goDiTu = GameObject.Find("ShiJieDiTu").transform.FindChild(this.transform.parent.gameObject.name).FindChild("FuFeng").gameObject;
        }
        else if (this.gameObject.name == "JianYeBei")
        {
            goDiTu = GameObject.Find("ShiJieDiTu").transform.FindChild(this.transform.parent.gameObject.name).FindChild("JianYe").gameObject;
        }
        else if (this.gameObject.name == "XuZhou")
        {

        }
        else
        {
            goDiTu = GameObject.Find("ShiJieDiTu").transform.FindChild(this.transform.parent.gameObject.name).FindChild(this.gameObject.name).gameObject;
        }
    }

    /// <summary>
    /// Clears what a previous Show or JudgeZhouMapShow added: stops the countdown coroutine by
    /// name, destroys goYanWuAdd and goSuo, hides the flag and objShuangJian, and clears the flags
    /// that ChangeCellStatus reads when restoring.
    /// </summary>
    void ResetShow()
    {
        blnTiming = false;
        isHaneFlag = false;
        isHaveJian = false;
        StopCoroutine("ShowTimer");
        if (goYanWuAdd != null)
        {
            Destroy(goYanWuAdd);
        }
        if (goFlag != null)
        {
            goFlag.SetActive(false);
        }

        if(objShuangJian != null)
        {
            objShuangJian.SetActive(false);
        }

        if (goSuo != null)
        {
            Destroy(goSuo);
            goSuo = null;
        }
    }

    /// <summary>
    /// Rebuilds the ground view. An open map takes the first matching case among expedition,
    /// garrison, recruit, NPCs and any non-99 type. A closed map gets a countdown hourglass or a
    /// lock, and a model-only cell gets a lock variant only if it can be opened.
    /// </summary>
    public void Show(WorldMapScene mainScene, MapClass map, bool blnInit = true)
    {
        _mainScene = mainScene;
        this.mapClass = map;

        // Runs first so repeated Show calls do not stack goSuo objects or leave a stale flag or
        // timer.
        ResetShow();

        if (modelClass != null)
        {
            // Type 99 cells get roof index 0 before the map data is examined.
            if (modelClass.Type == 99)
            {
                SetWuDingMateral(0);
            }
        }

        if (this.mapClass != null)
        {
            #region ??MapClass??
            if (this.mapClass.IsOpen)
            {
                // The first three cases each show a flag with its own label and set isHaneFlag, so
                // ChangeCellStatus can later hide and restore it.
                if (this.mapClass.Expedition > 0)
                {
                    if (goFlag != null)
                    {
                        textFlagName.text = "扫";
                        this.meshRFlag.material = this.arrMaterialFlag[1];
                        SetWuDingMateral(0);
                        goFlag.SetActive(true);
                        isHaneFlag = true;
                    }
                }
                else if (this.mapClass.StrGarrisonID != string.Empty)
                {
                    if (goFlag != null)
                    {
                        textFlagName.text = "驻";
                        this.meshRFlag.material = this.arrMaterialFlag[0];
                        SetWuDingMateral(0);
                        goFlag.SetActive(true);
                        isHaneFlag = true;
                    }
                }
                else if (this.AppDelegate.dicMyRecruit.ContainsKey(this.mapClass.ModelID))
                {
                    if (goFlag != null)
                    {
                        textFlagName.text = "招";
                        this.meshRFlag.material = this.arrMaterialFlag[0];
                        SetWuDingMateral(0);
                        goFlag.SetActive(true);
                        isHaneFlag = true;
                    }
                }
                else if (this.mapClass.NpcNum > 0)
                {
                    if (goFlag != null)
                    {
                        ShowYanWu(this.mapClass.IDifficulty);
                        // Roof index 0 when IsAcross is positive; otherwise index 1 plus
                        // objShuangJian, remembered in isHaveJian for ChangeCellStatus.
                        if (this.mapClass.IsAcross > 0)
                        {
                            SetWuDingMateral(0);
                        }
                        else
                        {
                            SetWuDingMateral(1);

                            if(objShuangJian != null)
                            {
                                isHaveJian = true;
                                objShuangJian.SetActive(true);
                            }
                        }

                        AddTurnPoint();
                    }

                }
                else if(this.mapClass.ModelClass.Type != 99)
                {
                    SetWuDingMateral(0);
                }

                //匹配成功再看一眼地图所在区域
                if (this.AppDelegate.mapNow != null )
                {
                    // When the pending mapNow is this map but its IsAcross value differs, the
                    // fireworks play; clearing mapNow keeps later Show calls from replaying them.
                    if(this.AppDelegate.mapNow.ModelID == this.mapClass.ModelID)
                    {
                        if(this.AppDelegate.mapNow.IsAcross != this.mapClass.IsAcross)
                        {
                            StartCoroutine(this.ShowMatchThanks());
                            this.AppDelegate.mapNow = null;
                        }
                    }
                }
            }
            else
            {
                // Seconds left until opening, taken from server time; for example, TimeEnd 1000 at
                // server time 940 gives 60.
                iOpenSec = this.mapClass.TimeEnd - GameUtils.GetNowServerTime();
                if (iOpenSec > 0)
                {
                    blnTiming = true;
                    // Hourglass plus a per-second countdown; when it expires, ShowTimerOne calls
                    // Show again, which takes the lock branch unless the map has become open.
                    goSuo = this.UIManager.AddChild(this.transform, EUIType.MainMap_MainMapShaLou);

                    goSuo.transform.localPosition = v3ShaLouPos;
                    goSuo.transform.eulerAngles = v3SuoRot;

                    // Started by name so ResetShow's StopCoroutine("ShowTimer") can stop it.
                    StartCoroutine("ShowTimer");

                    isHaveTime = true;
                }
                else
                {
                    // Time has run out but the map is still closed, so a plain lock is shown.
                    goSuo = this.UIManager.AddChild(this.transform, EUIType.MainMap_MainMapSuo);
                    goSuo.transform.localPosition = arrSuoPos[iCellType - 1];
                    goSuo.transform.eulerAngles = v3SuoRot;
                }
            }
            #endregion
        }
        else if (this.modelClass != null)
        {
            #region ??ModelClass??
            // The lock variant is suppressed once HidCellOpen has set blnHidOpen.
            if (blnCanOpen && !blnHidOpen)
            {
                goSuo = this.UIManager.AddChild(this.transform, EUIType.MainMap_MainMapSuoGuan);
                goSuo.transform.localPosition = arrSuoPos[iCellType - 1];
                goSuo.transform.eulerAngles = v3SuoRot;
            }
            #endregion
        }
    }

    /// <summary>
    /// Ticks once per second, looping on a local copy of iOpenSec. With 3 seconds left, the third
    /// tick brings iOpenSec to 0 and ShowTimerOne calls Show, whose ResetShow stops this coroutine.
    /// </summary>
    IEnumerator ShowTimer()
    {
        int sec = iOpenSec;
        while (sec >= 0)
        {
            yield return new WaitForSeconds(1f);
            ShowTimerOne();
            sec--;
        }
    }

    /// <summary>
    /// iOpenSec is decremented here rather than in ShowTimer's local counter, so a shortened value
    /// from UseToolAddSpeedOK makes the next tick reach zero and call Show early.
    /// </summary>
    void ShowTimerOne()
    {
        this.iOpenSec--;
        if (this.iOpenSec <= 0)
        {
            isHaveTime = false;
            Show(_mainScene, this.mapClass);
        }
    }

    /// <summary>
    /// Splits seconds into hours, minutes and seconds and drops leading zero units: 3725 gives 1 h
    /// 2 min 5 s, 125 gives 2 min 5 s, and 0 gives 0 s. Once hours appear, minutes and seconds are
    /// always included, even when zero.
    /// </summary>
    string getTimeStrBySec(int iSec)
    {
        int iHour = Convert.ToInt32(iSec / 3600);
        int iMin = Convert.ToInt32((iSec % 3600) / 60);
        iSec = iSec % 60;
        StringBuilder sbResult = new StringBuilder();
        string strResult = string.Empty;
        if (iHour > 0)
        {
            sbResult.Append(iHour);
            sbResult.Append("小时");
            sbResult.Append(iMin);
            sbResult.Append("分");
            sbResult.Append(iSec);
            sbResult.Append("秒");

            strResult = sbResult.ToString();
        }
        else if (iMin > 0)
        {
            sbResult.Append(iMin);
            sbResult.Append("分");
            sbResult.Append(iSec);
            sbResult.Append("秒");

            strResult = sbResult.ToString();
        }
        else
        {
            sbResult.Append(iSec);
            sbResult.Append("秒");

            strResult = sbResult.ToString();
        }

        return strResult;
    }


    /// <summary>
    /// Applies roof texture and name-plate material for index 0, 1 or 2 and caches them in
    /// WuDingTexture and NameMaterial, which ChangeCellStatus restores after greying; the index
    /// must be valid in both arrays.
    /// </summary>
    void SetWuDingMateral(int iMateral)
    {
        if (this.tfWuDing != null)
        {
            MeshRenderer[] arrM = this.tfWuDing.GetComponentsInChildren<MeshRenderer>();
            foreach (MeshRenderer m in arrM)
            {
                // m.material instantiates a per-renderer material, so the texture change stays on
                // this cell.
                m.material.mainTexture = this.arrTextureWuDing[iMateral];
            }

            WuDingTexture = this.arrTextureWuDing[iMateral];
        }

        if (meshMingZi != null)
        {
            meshMingZi.material = arrMaterialMingZi[iMateral];

            NameMaterial = this.arrMaterialMingZi[iMateral];
        }
    }
    private void ShowYanWu(int iDifficulty)
    {
    }

    private void AddTurnPoint(bool blnDel = false)
    {
    }

    /// <summary>
    /// 显示空中图
    /// </summary>
    /// <param name="mainScene"></param>
    /// <param name="uMapClass"></param>
    /// <param name="blnAnim"></param>
    public void ShowInAirMap(WorldMapScene mainScene, UnionMapClass uMapClass, bool blnAnim)
    {
        // Any running in-air animation is stopped first so two rebuilds do not overlap; status 1
        // then routes clicks to the in-air branch of PointerClick.
        StopCoroutine("MapInAirAnim");

        _mainScene = mainScene;
        unionMapClass = uMapClass;
        iCellStatus = 1;
        byte iFogValue = 3;

        if (unionMapClass != null)
        {
            iFogValue = unionMapClass.ModelClass.FogValue;
        }

        // With animation, the rebuild runs inside MapInAirAnim, which also destroys goYanWuAdd;
        // without it, JudgeZhouMapShow runs at once.
        if (blnAnim)
        {
            StartCoroutine("MapInAirAnim");
        }
        else
        {
            JudgeZhouMapShow();
        }

    }



    /// <summary>
    /// For a non-99 union map, ownership by the player's union gives flag material 0 and roof 0,
    /// ownership by another union gives flag material 1 and roof 1, and no owner gives roof 1 with
    /// no flag. isHaneFlag stays false after ResetShow, so ChangeCellStatus does not toggle this
    /// flag.
    /// </summary>
    void JudgeZhouMapShow()
    {
        ResetShow();

        if (unionMapClass != null)
        {
            if (unionMapClass.ModelClass.Type != 99)
            {
                if (unionMapClass.OwnerUnionID > 0)
                {
                    if (unionMapClass.OwnerUnionID == this.AppDelegate.unionClassMy.UnionId)
                    {
                        textFlagName.text = "驻";
                        this.meshRFlag.material = this.arrMaterialFlag[0];
                        SetWuDingMateral(0);
                        goFlag.SetActive(true);
                    }
                    else
                    {
                        ShowYanWu(unionMapClass.IDifficulty);
                        textFlagName.text = "驻";
                        this.meshRFlag.material = this.arrMaterialFlag[1];
                        SetWuDingMateral(1);
                        goFlag.SetActive(true);
                    }
                }
                else
                {
                    ShowYanWu(unionMapClass.IDifficulty);
                    SetWuDingMateral(1);
                }
            }
        }

        AddTurnPoint(true);
    }

    IEnumerator FogInAirAnim(byte iFogValue)
    {
        yield return null;
    }

    /// <summary>
    /// Coroutine form of the in-air rebuild, stopped by name in ShowInAirMap and ShowOutAirMap.
    /// </summary>
    IEnumerator MapInAirAnim()
    {
        if (goYanWuAdd != null)
        {
            Destroy(goYanWuAdd);
        }

        JudgeZhouMapShow();
        yield return new WaitForSeconds(0.0f);
    }


    /// <summary>
    /// 显示地图
    /// </summary>
    public void ShowOutAirMap(bool blnAnim)
    {
        // Returns to the ground view. It sets status 0 and roof index 2 except for type-5 cells,
        // then Show rebuilds from the stored mapClass and the _mainScene last set.
        StopCoroutine("MapInAirAnim");

        iCellStatus = 0;
        if (this.iCellType != 5)
        {
            SetWuDingMateral(2);
        }

        Show(_mainScene, this.mapClass, true);
    }

    /// <summary>
    /// Status 2 greys the cell; any other status restores the look cached by the last Show or
    /// SetWuDingMateral.
    /// </summary>
    public void ChangeCellStatus(byte iStatus, bool blnAnim = false)
    {

        iCellStatus = iStatus;

        if (iCellStatus == 2)
        {
            if (goDiTu != null)
            {
                if (this._mainScene == null)
                {
                    this._mainScene = GameObject.Find("WorldMapScene").GetComponent<WorldMapScene>();
                }
                Material mt = goDiTu.GetComponent<MeshRenderer>().material;
                // The ground material index is the third underscore-separated part of its name.
                // The greyed branch forces it odd by moving an even index up one, so 4 becomes 5
                // in materialDiMian.
                int iMatNum = int.Parse(mt.name.Split('_')[2]);

                if (iMatNum % 2 == 0)
                {
                    iMatNum += 1;
                }
                goDiTu.GetComponent<MeshRenderer>().material = _mainScene.materialDiMian[iMatNum];

                // The first child of the ground object, when present, is switched the same way.
                if (goDiTu.transform.childCount > 0)
                {
                    Material mt2 = goDiTu.transform.GetChild(0).GetComponent<MeshRenderer>().material;
                    int iMatNum2 = int.Parse(mt2.name.Split('_')[2]);
                    if (iMatNum2 % 2 == 0)
                    {
                        iMatNum2 += 1;
                    }
                    goDiTu.transform.GetChild(0).GetComponent<MeshRenderer>().material = _mainScene.materialDiMian[iMatNum2];
                }


            }
            if (this.tfWuDing != null)
            {
                MeshRenderer[] arrM = this.tfWuDing.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer m in arrM)
                {
                    // Index 2 is written directly without touching WuDingTexture, so the cached
                    // texture survives for the restore branch.
                    m.material.mainTexture = this.arrTextureWuDing[2];
                }
            }

            if (meshMingZi != null)
            {
                meshMingZi.material = arrMaterialMingZi[2];
            }

            if (goSuo != null)
            {
                goSuo.SetActive(false);
            }

            if(isHaneFlag)
            {
                if (goFlag != null)
                {
                    goFlag.SetActive(false);
                }
            }

            if(objShuangJian != null)
            {
                objShuangJian.SetActive(false);
            }

            // Ground tint becomes the grey DiMianHui; the restore branch puts back DiMianNow from
            // Awake.
            this.tfDiMian.gameObject.GetComponent<MeshRenderer>().material.color = DiMianHui;

  
            if (goYanWuAdd != null)
                Destroy(goYanWuAdd);
        }
        else
        {
            if (goDiTu != null)
            {
                if (this._mainScene == null)
                {
                    this._mainScene = GameObject.Find("WorldMapScene").GetComponent<WorldMapScene>();
                }
                Material mt = goDiTu.GetComponent<MeshRenderer>().material;
                int iMatNum = int.Parse(mt.name.Split('_')[2]);

                // Reverse of the greying step: an odd index moves down to its even partner, so 5
                // becomes 4.
                if (iMatNum % 2 == 1)
                {
                    iMatNum -= 1;
                }
                goDiTu.GetComponent<MeshRenderer>().material = _mainScene.materialDiMian[iMatNum];

                if (goDiTu.transform.childCount > 0)
                {
                    Material mt2 = goDiTu.transform.GetChild(0).GetComponent<MeshRenderer>().material;
                    int iMatNum2 = int.Parse(mt2.name.Split('_')[2]);
                    if (iMatNum2 % 2 == 1)
                    {
                        iMatNum2 -= 1;
                    }
                    goDiTu.transform.GetChild(0).GetComponent<MeshRenderer>().material = _mainScene.materialDiMian[iMatNum2];
                }


            }


            if (this.tfWuDing != null)
            {
                MeshRenderer[] arrM = this.tfWuDing.GetComponentsInChildren<MeshRenderer>();
                foreach (MeshRenderer m in arrM)
                {
                    m.material.mainTexture = this.WuDingTexture;
                }
            }

            if (meshMingZi != null)
            {
                meshMingZi.material = NameMaterial;
            }

            // Type 99 cells always come back with index 0, overriding the cached texture and
            // material.
            if (modelClass != null)
            {
                if (modelClass.Type == 99)
                {
                    MeshRenderer[] arrM2 = this.tfWuDing.GetComponentsInChildren<MeshRenderer>();
                    foreach (MeshRenderer m in arrM2)
                    {
                        m.material.mainTexture = this.arrTextureWuDing[0];
                    }

                    meshMingZi.material = this.arrMaterialMingZi[0];
                }
            }

            if (goSuo != null)
            {
                goSuo.SetActive(true);
            }

            if(isHaneFlag)
            {
                if (goFlag != null)
                {
                    goFlag.SetActive(true);
                }
            }

            // objShuangJian stays hidden in status 1; otherwise it reappears only if the last Show
            // set isHaveJian.
            if(iCellStatus == 1)
            {
                if (objShuangJian != null)
                {
                    objShuangJian.SetActive(false);
                }
            }
            else if(objShuangJian != null)
            {
                if(isHaveJian)
                {
                    objShuangJian.SetActive(true);
                }
            }

            this.tfDiMian.gameObject.GetComponent<MeshRenderer>().material.color = DiMianNow;

        }
    }


    /// <summary>
    /// Plays a sound and a particle effect on the city object found under ChengChi by
    /// MapGroupName/MapName, then destroys the effect after 3.9 seconds.
    /// </summary>
    IEnumerator ShowMatchThanks()
    {
        GameObject obj = null;
        if (mapClass != null)
        {
            obj = GameObject.Find("ChengChi").transform.Find(mapClass.ModelClass.MapGroupName + "/" + mapClass.ModelClass.MapName).gameObject;
        }
        SoundManager.PlayerAudio(PlayAudio.YanHua_Chang);

        GameObject objLiHua = this.UIManager.AddParticle(ParticlePathName.Particles_Effect_LiHua, obj.transform);

        yield return new WaitForSeconds(3.9f);

        Destroy(objLiHua);
    }

    /// <summary>
    /// Hides the current lock and sets blnHidOpen so later Show calls on a model-only cell do not
    /// add it again.
    /// </summary>
    public void HidCellOpen()
    {
        blnHidOpen = true;
        if (goSuo != null)
        {
            goSuo.SetActive(false);
        }

    }


    /// <summary>
    /// Acts only when the UI manager returns the layer; otherwise the click has no visible effect.
    /// </summary>
    public void ShowMatchBeginLayer()
    {
        GameObject goMatchBeginLayer = UIManager.GetInstance().GetChild(EUIType.MatchBeginLayer);
        if (goMatchBeginLayer != null)
        {
            goMatchBeginLayer.GetComponent<MatchBeginLayer>().ShowLayer(this.mapClass, this, this._mainScene);
        }
    }

    /// <summary>
    /// 显示匹配开始框
    /// </summary>
    public void ShowUnionMatchBeginLayer()
    {
        // Requires unionMapClass, which ShowInAirMap sets before status 1 routes clicks here.
        _mainScene.GetUnionMapByMapID(this.unionMapClass.ModelID);
    }


    /// <summary>
    /// Overload for callers outside the event system; both overloads share PointerClick.
    /// </summary>
    public void OnPointerClick()
    {
        PointerClick();
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        PointerClick();
    }

    /// <summary>
    /// Branches on iCellStatus: 0 handles the ground view from guide, map and model data, 1 handles
    /// the in-air view, and any other status stops after the click sound.
    /// </summary>
    void PointerClick()
    {
        SoundManager.PlayerDianJi();

        if (this.iCellStatus == 0)
        {
            #region //???
            // During the guide, a Type 99 cell matching the guide map for the current step becomes
            // Type 1 permanently, so it is handled as a normal cell below. All three guide arrays
            // use the same i, so the other two must be at least as long as arrGuideStepMapOPen.
            if (JudgeIsNewer())
            {
                for (int i = 0; i < this.AppDelegate.arrGuideStepMapOPen.Length; i++)
                {
                    if (this.iGuideStep == this.AppDelegate.arrGuideStepMapOPen[i] ||
                        this.iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo[i])
                    {
                        if (this.modelClass.ModelID == this.AppDelegate.arrGuideMapID[i])
                        {
                            if (this.modelClass.Type == 99)
                            {
                                this.modelClass.Type = 1;
                            }
                            break;
                        }
                    }
                }
            }

            // Union-air cells outside the guide record their AirID and request the union map list,
            // but only while iShowAirMapNow is 0.
            if(this.modelClass.Type == 99 && !JudgeIsNewer())
            {
                this.AppDelegate.ISwitchTab = this.modelClass.AirID;
                if (this.AppDelegate.iShowAirMapNow == 0)
                {
                    if (this._mainScene == null)
                    {
                        this._mainScene = GameObject.Find("WorldMapScene").GetComponent<WorldMapScene>();
                    }
                    this._mainScene.iAirModelID = this.modelClass.AirID;
                    NetManager.GetUnionMapListByAirID(this.modelClass.AirID);
                }
                
            }
            else if (this.mapClass != null)
            {
                // At a guided step, clicks on any map other than that step's target return without
                // action.
                if (JudgeIsNewer())
                {
                    for (int i = 0; i < this.AppDelegate.arrGuideStepMapOPen.Length; i++)
                    {
                        if (this.iGuideStep == this.AppDelegate.arrGuideStepMapOPen[i] ||
                            this.iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo[i])
                        {
                            if (this.mapClass.ModelID != this.AppDelegate.arrGuideMapID[i])
                            {
                                return;
                            }
                        }
                    }
                }
                // Open and not across opens the match dialog. Open, across and with NPCs shows the
                // own-city layer, with mode 3 for guide step 191, 2 for steps 70 and 80, else 1. A
                // closed map sends a look request once TimeEnd has passed, otherwise it opens the
                // speed-up dialog.
                if (this.mapClass.IsOpen && this.mapClass.IsAcross <= 0)
                {
                    ShowMatchBeginLayer();
                }
                else if (this.mapClass.IsOpen && this.mapClass.IsAcross != 0 && this.mapClass.NpcNum > 0)
                {
                    if ((this.iGuideStep == 191 && this.mapClass.ModelID == 2) ||
                        ((this.iGuideStep == 80 || this.iGuideStep == 70) && this.mapClass.ModelID == 6) ||
                        (!JudgeIsNewer()))
                    {
                        GameObject goMatchMyLayer = UIManager.GetInstance().GetChild(EUIType.MatchMyCityLayer);
                        if (goMatchMyLayer != null)
                        {
                            if (this.iGuideStep == 191)
                            {
                                goMatchMyLayer.GetComponent<MatchMyCityLayer>().ShowLayer(this.mapClass, 3, null, this._mainScene, this);
                            }
                            else if (this.iGuideStep == 70 || this.iGuideStep == 80)
                            {
                                goMatchMyLayer.GetComponent<MatchMyCityLayer>().ShowLayer(this.mapClass, 2, null, this._mainScene, this);
                            }
                            else
                            {
                                goMatchMyLayer.GetComponent<MatchMyCityLayer>().ShowLayer(this.mapClass, 1, null, this._mainScene, this);
                            }
                            goMatchMyLayer.name = "MatchMyCityLayer";
                        }
                    }
                }
                else if (!this.mapClass.IsOpen)
                {
                    if (this.mapClass.TimeEnd <= GameUtils.GetNowServerTime())
                    {
                        SendLook();
                    }
                    else
                    {
                        SendSpeedAlert();
                    }
                }
            
            #endregion
            }
            else if (this.modelClass != null)
            {
                if (JudgeIsNewer())
                {
                    for (int i = 0; i < this.AppDelegate.arrGuideStepMapOPen.Length; i++)
                    {
                        if (this.iGuideStep == this.AppDelegate.arrGuideStepMapOPen[i] ||
                            this.iGuideStep == this.AppDelegate.arrGuideStepMapOPenTo[i])
                        {
                            if (this.modelClass.ModelID != this.AppDelegate.arrGuideMapID[i])
                            {
                                return;
                            }
                        }
                    }
                }
                #region ????????
                // At a guide step listed in arrGuideStepMapOPen, a variant with a fixed duration
                // of 20 and cost argument 1 is shown and the normal dialog is skipped.
                if (blnCanOpen)
                {
                    if (JudgeIsNewer())
                    {
                        for (int i = 0; i < this.AppDelegate.arrGuideStepMapOPen.Length; i++)
                        {
                            if (this.iGuideStep == this.AppDelegate.arrGuideStepMapOPen[i])
                            {
                                DialogManager.CreateSingleButtonDialogWithCost("探索这个区域需要" + GameUtils.GetTimeStr(20) + "确认探索吗？（本次免费）", 1, 0, this.modelClass.Name, new UnityEngine.Events.UnityAction(SendOpen), "探索");
                                return;
                            }
                        }
                    }
                    DialogManager.CreateSingleButtonDialogWithCost("探索这个区域需要" + GameUtils.GetTimeStr(this.modelClass.OpenTime) + "确认探索吗？", this.modelClass.OpenPay, 0, this.modelClass.Name, new UnityEngine.Events.UnityAction(SendOpen), "探索");
                }
                #endregion

            }
        }
        else if (this.iCellStatus == 1)
        {
            // In the in-air view, Type 99 cells open a Lua panel for their AirID, and other cells
            // show the union match layer.
            if (this.modelClass.Type == 99)
            {
                this.AppDelegate.ISwitchTab = this.modelClass.AirID;
                this.AppDelegate.LoadLuaPanel(this, "MingCheng", false, false);
            }
            else
            {
                this.ShowUnionMatchBeginLayer();
            }
        }
    }

    /// <summary>
    /// Dialog callbacks: each plays a sound and forwards to the scene, and does nothing when its
    /// map data is null.
    /// </summary>
    private void SendOpen()
    {
        if (this.modelClass != null)
        {
            SoundManager.PlayerDianJi();
            _mainScene.SendOpen(this.modelClass);
        }
    }


    private void SendLook()
    {
        if (this.mapClass != null)
        {
            SoundManager.PlayerDianJi();
            _mainScene.SendLook(this.mapClass, this);
        }
    }

    private void SendSpeed()
    {
        if (this.mapClass != null)
        {
            SoundManager.PlayerJinBi();
            _mainScene.SendSpeed(this.mapClass, this);
        }
    }

    private void SendSpeedAlert()
    {
        // Remaining seconds and map ID are passed to the tool dialog as one comma-separated
        // string, for example 300,17.
        this.UseToolsDialog = DialogManager.CreateUseToolsDialog(5, (this.mapClass.TimeEnd - GameUtils.GetNowServerTime()) + ","+this.mapClass.ID, UseToolAddSpeedOK, null);
        UseToolsDialog.name = "UseToolsDialog";
    }

    /// <summary>
    /// strPara starts with 1 after a tool is used and 2 when paying instead. With 1, a second part
    /// of 1 reloads the whole map; any other value cuts iOpenSec by iTimer, so the running
    /// ShowTimer fires sooner.
    /// </summary>
    private void UseToolAddSpeedOK(string strPara, int iTimer)
    {
        string[] arrAdd = strPara.Split(',');

        if (arrAdd[0] == "1")
        {
            int iGuide = int.Parse(arrAdd[1]);
            if (iGuide == 1)
            {
                GameObject.Find("WorldMapScene").GetComponent<WorldMapScene>().GetMapMain();
            }
            else
            {
                this.iOpenSec = this.mapClass.TimeEnd - iTimer - GameUtils.GetNowServerTime();
            }

            UseToolsDialog.GetComponent<UseToolsDialog>().Hide();
        }
        else if (arrAdd[0] == "2")
        {
            if (this.mapClass != null)
            {
                // Cost is 5 percent of the remaining seconds rounded up: 130 seconds gives 6.5, so
                // 7.
                int iCost = Convert.ToInt32(Math.Ceiling((this.mapClass.TimeEnd - GameUtils.GetNowServerTime()) * 0.05f));
                // Guide players get the speed-up dialog without a balance check; others go to
                // recharge when the cost exceeds their balance.
                if (JudgeIsNewer())
                {
                    DialogManager.CreateSingleButtonDialogWithCost("是否使用" + iCost + "元宝完成探索？（本次免费）", 0, iCost, this.mapClass.ModelClass.Name, new UnityEngine.Events.UnityAction(SendSpeed), "加速");
                }
                else if (iCost > this.AppDelegate.GetYuanBaoNum())
                {
                    DialogManager.CreateDialogGoToRecharge("您的元宝不足，此次加速需要" + iCost + "元宝。");
                }
                else
                {
                    DialogManager.CreateSingleButtonDialogWithCost("加速探索需要花费" + iCost + "元宝，确认加速吗？", 0, iCost, this.mapClass.ModelClass.Name, new UnityEngine.Events.UnityAction(SendSpeed), "加速");
                }
            }
        }
    }


    /// <summary>
    /// Builds the follow canvas on first use, subscribing the click handler only at creation so it
    /// is never added twice, and re-shows the canvas if inactive. It then finds the guide arrow by
    /// name or creates it, so repeated calls return the same object.
    /// </summary>
    public GameObject ShowGuideArr()
    {
        GameObject goImageArr = null;
        if ((mapCellCanvas == null) || !mapCellCanvas.gameObject.activeInHierarchy)
        {
            if (mapCellCanvas == null)
            {
                GameObject goMapCellCanvas = UIManager.GetInstance().AddChild(GameObject.Find("MapCellCanvas").transform, EUIType.MainMap_MapCellUI);
                mapCellCanvas = goMapCellCanvas.GetComponent<MapCellCanvas>();
                mapCellCanvas.CanvasClicked += new EventHandler(CellCanvasClicked);

            }
            mapCellCanvas.Show(transform, null, null, vec3Follow, false);
        }

        Transform ts = mapCellCanvas.transform.Find("NewerGuide_NewerGuideMatchArr");
        if (ts == null)
        {
            goImageArr = UIManager.GetInstance().AddChild(mapCellCanvas.transform, EUIType.NewerGuide_NewerGuideImageArr);
            goImageArr.name = "NewerGuide_NewerGuideMatchArr";
            goImageArr.transform.localPosition = new Vector3(0f, 94f, 0);
            goImageArr.transform.localEulerAngles = new Vector3(0, 0, 0);
            goImageArr.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
        else
        {
            goImageArr = ts.gameObject;
        }

        return goImageArr;
    }

    /// <summary>
    /// Canvas clicks count as clicks on the cell; PointerClick never reads the null event data.
    /// </summary>
    private void CellCanvasClicked(object sender, EventArgs e)
    {
        OnPointerClick(null);
    }
    /// <summary>
    /// Set when Show displays a flag; tells ChangeCellStatus whether to hide and restore the flag.
    /// </summary>
    private bool isHaneFlag = false;

    private  bool isHaveTime = false;
    private Material WuDingMaterial;

    /// <summary>
    /// Last roof texture chosen by SetWuDingMateral, put back by ChangeCellStatus.
    /// </summary>
    private Texture WuDingTexture ;

    private Material NameMaterial;

    [HideInInspector]
    public GameObject UseToolsDialog;

    /// <summary>
    /// Equal-channel grey tint for the ground while greyed.
    /// </summary>
    private Color DiMianHui = new Color(0.21960784f, 0.21960784f, 0.21960784f, 1);
    private Color DiMianNow = Color.black;


    public GameObject objShuangJian;

    /// <summary>
    /// Whether the last Show displayed objShuangJian.
    /// </summary>
    private bool isHaveJian = false;

    /// <summary>
    /// Set only by HidCellOpen and never cleared in this class.
    /// </summary>
    private bool blnHidOpen;

    /// <summary>
    /// Seconds until the map opens; set by Show and UseToolAddSpeedOK and counted down by
    /// ShowTimerOne.
    /// </summary>
    private int iOpenSec;

    private bool blnTiming;
}
