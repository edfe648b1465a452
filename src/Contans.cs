/*
 * Holds game-wide constants as public static fields: PlayerPrefs key strings, scene tag names, app
 * state codes, per-difficulty labels, colors and values, unit and map type labels, and dialog
 * sizes. Other classes read them directly; SoundManager, for example, saves its music and effect
 * switches under Key_PlayMusic and Key_PlaySoundEff.
 */
using UnityEngine;

public class Contans  {

  
    public static string Key_Version = "Key_Version";
    /// <summary>
    /// The stored key text differs from the field name, and values already saved under this text
    /// are found only while the string stays the same.
    /// </summary>
    public static string Key_LoginName = "Key_LoginName_Pwd";
    /// <summary>
    /// 最后一次登录的服务器
    /// </summary>
    public static string Key_LoginServer = "Key_LoginName_Server";

    public static string Key_PlayMusic = "Key_PlayMusic";
    public static string Key_PlaySoundEff = "Key_PlaySoundEff";
    public static string Key_MapAirOpen = "Key_MapAirOpen";

    public static string Key_CameraPositions = "Key_CameraPositions";
    public static string Key_CameraAirPositions = "Key_CameraAirPositions";
    public static string TAG_FogOfWar = "FogOfWar";
    public static string TAG_LoadingScene = "LoadingScene";
    public static string TAG_BaseCanvas = "BaseCanvas";
    public static string TAG_AroundMask = "AroundMask";

    /// <summary>
    /// App state codes, 0 for normal and 1 for the audit state, matching the names.
    /// </summary>
    public static int APP_STATES_NORMAL = 0;
    public static int APP_STATES_APPAUDIT = 1;

    /// <summary>
    /// //每场战斗武将开战的最大数量
    /// </summary>
    public static int iJunLingMax = 15;
    /// <summary>
    /// //购买军令时，1元宝 = 20军令
    /// </summary>
    public static int iJunXiangPerYuanBao = 20;

    public static float fCellHeight = 1.319f;
    /// <summary>
    /// The five entries here, the five colors below and the five rows of arrDifficulty line up by
    /// difficulty index 0 to 4, so index 1 pairs the second name with "#CFFF66FF" and row {2,2,3}.
    /// </summary>
    public static string[] arrDifficultyName = new string[] { "轻松", "普通", "困难", "试炼", "炼狱" };

    public static string[] arrDifficultyColor = new string[] { "#F2FBFCFF", "#CFFF66FF", "#A4FEFEFF", "#F663FFFF", "#FEAA01FF" };

    public static int[,] arrDifficulty = new int[,] { { 1, 1, 2 }, { 2, 2, 3 }, { 2, 3, 4 }, { 3, 4, 5 }, { 4, 5, 5 } };



    /// <summary>
    /// Slot 0 is empty, so unit types are indexed from 1 to 6; arrUnitShortTypeName follows the
    /// same order.
    /// </summary>
    public static string[] arrUnitTypeName = new string[] { string.Empty, "步兵","长矛兵", "骑兵", "弓箭手", "谋士", "神医" };
    public static string[] arrUnitSubTypeName = new string[] { "普通武将", "神将", "杂兵", "名将" };
    public static string[] arrUnitShortTypeName = new string[] { string.Empty, "步", "矛", "骑", "弓", "谋", "医" };
    public static string[] arrMapTypeName = new string[] { "村寨", "县城", "小郡城", "大郡城" };
    public static string[] arrUnionMatchOrderName = new string[] { "州牧", "太守", "太守", "县令", "县令", "县令" };
   
    public static string[] arrArmyName = new string[]{"董卓军","黄巾余孽"};
    //三种难度通关后给的金币数量
    public static int[,] arrCoinNum = new int[,] { { 0, 1000,10000 }, { 0, 100, 200 }, { 0, 200, 600 } };

    public static int[] arrEquipUpLimit = new int[]{3,5,7,9,11,13};

    /// <summary>
    /// Each channel is divided by 255 because Unity's Color takes components from 0 to 1; with
    /// three arguments, alpha is 1.
    /// </summary>
    public static Color colorFontNomal = new Color(198f/255f,194f/255f,130f/255f);



    /// <summary>
    /// The only const in the class; every other field is static and can be reassigned at runtime.
    /// </summary>
    public const float MATCHSCALE_DURATION = 1.0f;
    public static float fltSmallDialogWidth = 561;
    public static float fltSmallDialogHeight = 294;

    public static float fltBigDialogWidth = 781;
    public static float fltBigDialogHeight = 586;

}
