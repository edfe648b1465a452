using System;
using System.Collections.Generic;

/// <summary>
/// Connection events are in ID, and the numeric message codes are in MessageHeader. MessageHeader
/// values are explicit and mostly grouped by thousands per feature (10xxx login, 11xxx match, 12xxx
/// units, 13xxx map, 15xxx city and club). Declared order therefore carries no meaning; only
/// changing a number changes a code.
/// </summary>
public static class MessageIdentifiers
{
    /// <summary>
    /// There are no explicit values, so members count from NULL = 0: CONNECTION_REQUEST_ACCEPTED is
    /// 1 and ID_CHAT is 5. Inserting a member shifts every later value, and default(ID) is NULL.
    /// </summary>
    public enum ID
    {
        NULL,

        CONNECTION_REQUEST_ACCEPTED,  // Connection attempt succeeded                           
        CONNECTION_LOST,   // Connection lost                                
        CONNECTION_ATTEMPT_FAILED, // Cant connect to target host
        NEW_INCOMING_CONNECTION,   // Someone connected to us

        ID_CHAT,
    }

    /// <summary>
    /// 这是所有的消息代码
    /// </summary>
    public enum MessageHeader
    {
        // 登陆接口消息头 BEGIN
        // 登陆账号
        LOGIN_DOLOGIN = 10003,

        // 获取验证
        LOGIN_GETIDENTIFY = 10005,

        LOGIN_CLOSEGATECLIENT = 10011,

        // 完善手机绑定
        COMPLETION_PHONE = 10014,

        COMPLETION_USER = 10015,

        /// <summary>
        /// The heartbeat and system-error codes, 65001 and 65002, sit inside the login block but
        /// far above its 100xx codes.
        /// </summary>
        HEART_PACKAGE = 65001,

        SYSTEM_ERROR = 65002,
        // 登陆接口消息头 END

        // 比赛接口消息头 BEGIN
        MATCH_SENDMOVE = 11000,

        MATCH_SENDATTACT = 11001,

        MATCH_SENDMATCHINFO = 11002,

        MATCH_SENDCHANGETURN = 11003,

        MATCH_SENDBACK = 11004,//返回服务器该玩家的比赛已经结束

        MATCH_SENDMATCHINFO_PVP = 11005,

        MATVH_SENDATTACK_MENGHUO = 11006, // 盟获攻击

        MATCH_GETUNIONMATCHINFO = 11007,//盟战战斗基本数据

        /// <summary>
        /// This shares 11008 with BOSS_START further down. Because both names are one value, a
        /// switch cannot list both as cases, and converting 11008 back to a name yields only one of
        /// them.
        /// </summary>
        MATCH_GETBOSSINFO = 11008,  //boss战斗信息
        // 比赛接口消息头 END

        // 兵种接口消息头 BEGIN
        /// <summary>
        /// 获取兵种列表
        /// </summary>
        UNIT_BASELIST = 12000,

        /// <summary>
        /// 解锁兵种
        /// </summary>
        UNIT_UNLOCKCARD = 12001,

        /// <summary>
        /// 兵种升级
        /// </summary>
        UNIT_UPCARD = 12002,

        /// <summary>
        /// 兵种进阶
        /// </summary>
        UNIT_UPITEM = 12004,

        /// <summary>
        /// 回收兵种
        /// </summary>
        UNIT_RECOVERSOLDIER = 12005,

        /// <summary>
        /// 获取回收列表
        /// </summary>
        UNIT_RECOVERLIST = 12006,

        /// <summary>
        /// 全部升级
        /// </summary>
        UNIT_ALLUPITEM = 12008,

        /// <summary>
        /// 战斗结束之后发送兵种增加的经验
        /// </summary>
        UNIT_REWARD = 12009,

        // 兵种接口消息头 END

        // 地图接口消息头 BEGIN
        // 获取地图关卡方案列表
        MAP_GETAllMAPLIST = 13000,

        // 获取比赛信息
        MAP_GETMATCHINFO = 13001,

        // 领取奖励
        MAP_OPENMAP = 13002,

        // 查看地图
        MAP_LOOKMAP = 13003,

        // 加速领取奖励
        MAP_SPEENOPENMAP = 13004,

        //获取地图碎片列表
        MAP_GETMAPAIRLIST = 13007,

        //刷新地图某块格子list
        MAP_REFRASHMAPONE = 13008,

        //获取盟获列表
        MENGHUO_GETLIST = 13009,

        //获取联盟地图列表
        MAP_GETUNIONMAPLIST = 23028,

        //获取联盟地图某块格子
        MAP_GETUNIONMAPONE = 23029,

        // 地图接口消息头 END

        // 背包接口消息头 BEGIN
        /// <summary>
        /// 获取背包道具的列表
        /// </summary>
        BAG_ITEMLIST = 14000,

        /// <summary>
        /// 使用卷轴
        /// </summary>
        BAG_USEDMEDICINE = 14004,

        // 背包接口消息头 END

        //主城接口消息头 BEGIN
        /// <summary>
        /// 使用军旗征讨
        /// </summary>
        MCITY_USELEVY = 14006,

        /// <summary>
        /// 使用军旗挑战
        /// </summary>
        MCITY_USECHALLENGE = 14007,
        //主城接口消息头 END

        //俱乐部接口消息头 BEGIN

        /// <summary>
        /// 游戏首次登陆俱乐部活取
        /// </summary>
        CLUB_GETCLUBINFO = 15000,

        // Main city of a club (uint club id, 0 = own); reply read into MainCityClubClass.
        MAIN_GETCITY = 15001,

        /// <summary>
        /// 排行榜战力
        /// </summary>
        Rank_Strength = 15002,

        /// <summary>
        /// 俱乐部创建
        /// </summary>
        CLUB_CREATE = 15003,

        /// <summary>
        /// 新手引导
        /// </summary>
        CLUB_SETGUIDESTEP = 15004,

        /// <summary>
        /// 通知关闭客户端
        /// </summary>
        CLUB_CLOSESERVERCLIENT = 15005,

        /// <summary>
        /// 修改名字
        /// </summary>
        CLUB_CHANGENAME = 15006,

        /// <summary>
        /// 等级升级
        /// </summary>
        MCITY_MCITYUP = 15007,

        //主城接口消息头 END
        /// <summary>
        /// 获取主城通知消息消息
        /// </summary>
        MCITY_MESSAGE = 15008,

        /// <summary>
        /// 获取副本卡牌奖励
        /// </summary>
        MCITY_CARDREWARD = 15009,

        /// <summary>
        /// 领兵
        /// </summary>
        MCITY_LEVYLINQU = 15010,

        /// <summary>
        /// 卡牌阵型排列
        /// </summary>
        MCITY_CARDSET = 15011,

        /// <summary>
        /// 卡格
        /// </summary>
        MCITY_BUYCARDGRID = 15012,

        /// <summary>
        /// 武将、政治突破
        /// </summary>
        MCITY_BUYPERSONUP = 15013,

        //获取采集列表
        MCITY_COLLECTLIST = 15014,

        //进入探险
        MCITY_GOEXPEDITION = 15015,

        MCITY_RECEIVEREWARD = 15016,

        MCITY_RECEIVEBYYUANBAO = 15017,

        /// <summary>
        /// 使用军旗征讨
        /// </summary>
        MCITY_USELEVYBYMONEY = 15018,

        /// <summary>
        /// vip列表
        /// </summary>
        MCITY_VIPLIST = 15019,

        MCITY_VIPBUY = 15020,

        /// <summary>
        /// 使用军旗挑战
        /// </summary>
        MCITY_USECHALLENGEBYMONEY = 15021,

        /// <summary>
        /// 使用元宝加速
        /// </summary>
        MCITY_MCUPJIASU = 15022,

        /// <summary>
        /// 驻守
        /// </summary>
        MCITY_GARRISON = 15023,

        // 领取资产
        MCITY_GETPAY = 15024,

        //召回
        MCITY_RECALLGASSISON = 15025,

        //招募
        MCITY_RECRUIT = 15026,
        //领取招募兵将
        MCITY_GETRECRUITUNIT = 15027,
        //招募使用元宝
        MCITY_GETRECRUITBYGOLD = 15028,

        MCITY_GETRECRUITRECEIVE = 15029,

        /// <summary>
        /// 15030 has no member. 15031 is CLUB_ANYSDKCREATE, declared further down, and MCITY_MEDAL
        /// there uses 18007 from the PVP and ranking range.
        /// </summary>
        MCITY_GETOFFERWARD = 15032,

        MCITY_GETOFFERLIBAO = 15033,

        /// <summary>
        /// 获取段位
        /// </summary>
        MCITY_MEDAL = 18007,

        /// <summary>
        /// anysdk创角色
        /// </summary>
        CLUB_ANYSDKCREATE = 15031,

        //俱乐部接口消息头 END
        /// <summary>
        /// 获取商店信息
        /// </summary>
        Market_Commodity = 16000,

        /// <summary>
        /// 刷新商店
        /// </summary>
        Market_Refresh = 16001,

        /// <summary>
        /// 购买商品
        /// </summary>
        Market_Buy = 16002,

        /// <summary>
        /// 木牌分享
        /// </summary>
        Wooden_card = 16003,

        /// <summary>
        /// 充值接口
        /// </summary>
        RECHARGE_APP = 17000,

        /// <summary>
        /// 任务接口
        /// </summary>
        TASK_GETTASKLIST = 19000,

        //PVP信息
        PVP_LIST = 18000,

        //PVP对手搜索
        PVP_OPPONENT = 18001,

        //PVP重置对手
        PVP_RESET = 18002,

        //赛季排行榜
        RANK_SEASON = 18003,

        //奖杯排行榜
        RANK_TROPHY = 18004,

        //打开PVP界面
        PVP_OPEN = 18005,

        //勋章榜
        RANK_MEDAL = 18006,

        //双倍奖励
        DOUBLE_GETREWARD = 20000,

        //领取双倍奖励
        DOUBLE_RECEIVEREWARD = 20001,

        //双倍活动状态
        MAIN_ACTIVITYSTATE = 20002,

        // 30-day sign-in (short 1).
        MAIN_SIGNIN = 20003,

        //活动背包
        ACTIVEBAG_GET = 20013,

        /// <summary>
        /// These union codes are out of numeric order (23021, 23003, 23024), with 21000 and 20009
        /// among them. Lookups go by value, so placement is free, but a repeated number makes the
        /// two names aliases.
        /// </summary>
        UNION_GETHELPLIST = 23021,

        UNION_GETAPPLYLIST = 23003,

        UNION_GETMYINFO = 23024,

        UNION_GETUNIONAIROFFICIAL = 23031,

        UNION_GETUNIONAIRGETSTORE = 23032,

        UNION_GETUNIONMATCHBASEMODEL = 21000,

        UNITY_ACTIVECODING = 20009,

        /// <summary>
        /// Same value as MATCH_GETBOSSINFO, so a message with code 11008 matches both names.
        /// </summary>
        BOSS_START = 11008,

        //计分情况
        SCROE_RANKING = 20010,

        /// <summary>
        /// The three scoring codes take 20010 to 20012, directly below ACTIVEBAG_GET at 20013.
        /// </summary>
        SCROE_RANKINGEND = 20011,

        SCROE_SURPLUS = 20012



    }

}

/// <summary>
/// Medal
/// </summary>
public struct Strength
{
    /// <summary>
    /// Strength, Trophy and Season share this exact field layout but are distinct types, so one
    /// cannot be assigned to another. A default instance holds zeros and a null Name.
    /// </summary>
    public int qualify;
    public int ID;
    public String Name;
    public int Number;
}


public struct Trophy
{
    public int qualify;
    public int ID;
    public String Name;
    public int Number;
}


/// <summary>
/// Medal carries six numeric columns, Number1 to Number6, where Skeleton carries three and the
/// others one.
/// </summary>
public struct Medal
{
    public int qualify;
    public int ID;
    public String Name;
    public int Number1;
    public int Number2;
    public int Number3;
    public int Number4;
    public int Number5;
    public int Number6;
}


public struct Season
{
    public int qualify;
    public int ID;
    public String Name;
    public int Number;
}


public struct Skeleton
{
    public int qualify;
    public int ID;
    public String Name;
    public int Number1;
    public int Number2;
    public int Number3;
}

/// <summary>
/// Explicit values run 0 to 4, and each name matches one of the five record structs above.
/// default(Middle) is Season.
/// </summary>
public enum Middle
{
    Season = 0,
    Trophy = 1,
    Medal = 2,
    Strength = 3,
    Skeleton = 4,
}

/// <summary>
/// Medal End
/// </summary>

/// <summary>
/// Solddetail
/// </summary>
public struct Solddetail
{
    /// <summary>
    /// Copying this struct copies every int. strPosition is a string reference shared by both
    /// copies, and strings are immutable.
    /// </summary>
    public int iSoldLinkID;
    public int iSoldModelID;
    public int iGrade;
    public int iStar;
    public int iSkill1;
    public int iSkill2;
    public int iSkill3;
    public int iSkill4;
    public int iSkill5;
    
    public int iEquipID1;
    public int iEquipID2;
    public int iEquipID3;

    public int iSoldNumber;
    public int iSoldDamage;

    public int iSoldHP;
    public int iSoldAttack;

    public int iSoldDamaAdd;
    public int iSoldDefence;
    public int iSoldMagDefen;
    public int iSoldCritrate;
    public int iSoldCridamage;

    public String strPosition;
}
/// <summary>
/// Solddetail End
/// </summary>



/// <summary>
/// ActiveBag
/// </summary>
public struct ActiveBag
{
    public int iLinkID;
    public int iModelID;
    public int iClubID;
    /// <summary>
    /// BuyNum is a Byte, so it holds 0 to 255. Incrementing past 255 wraps to 0 in unchecked code
    /// and throws OverflowException in checked code.
    /// </summary>
    public Byte BuyNum;
    public int ActiveTime;
    public int BuyEndTime;
}
/// <summary>
/// ActiveBag End
/// </summary>

/// <summary>
/// 比赛设置调用
/// </summary>
public enum UnitCellStatus
{
    ///普通
    Nomal = 0,
    ///可选可移动
    ChooseMy = 1,
    ///可选不可移动(已经移动过或者已经和敌人接战)
    ChooseMyNoEff = 2,
    ///已经移动过或者已经和敌人接战
    MoveEnd = 3,
    ///可以移动到的地方和临近敌人
    ReachableEnemy = 4,
    ///相邻敌人
    SameEnemy = 5,
    ///死亡
    Dead = 6,
}

/// <summary>
/// 比赛设置调用 End
/// </summary>

/// <summary>
/// 格子设置调用
/// </summary>
public enum CellsAddType
{
    /// <summary>
    /// No is -1, below every real terrain, while default(CellsAddType) is Nomal (0). A zeroed
    /// CellAddTypeInfo therefore reads as plain terrain, not as No.
    /// </summary>
    No = -1,
    Nomal = 0,
    Swamp = 1,
    Tower = 2,
    Forest = 3,
    Village = 4,
    Bridge = 5
}


/// <summary>
/// Nomal (0) is what a new field or array element holds.
/// </summary>
public enum CellStatus
{
    ///普通
    Nomal = 0,
    ///选择开始
    ChooseBegin = 1,
    ///可以移动到的地方
    CanMove = 2,
    ///可以移动到的地方选中
    MoveTo = 3,
    ///技能攻击范围
    SkillRange = 4,
}

/// <summary>
/// 格子显示信息Border
/// </summary>
public enum CellAddBorderType
{
    Nomal = 0,
    AttBorder = 1,
    AttBorderMy = 2,
    SkillBorderMy = 3,
}
/// <summary>
/// 格子显示信息Border End
/// </summary>

/// <summary>
/// CellInfo
/// </summary>
public struct CellAddTypeInfo
{
    /// <summary>
    /// In a default instance cellType is Nomal, strName and strInfo are null, and iDamageAdd is 0.
    /// </summary>
    public CellsAddType cellType;
    public String strName;
    public String strInfo;
    public int iDamageAdd;
}
/// <summary>
/// CellInfo End
/// </summary>
/// <summary>
/// 格子设置调用 End
/// </summary>

/// <summary>
/// 主城
/// </summary>
///(以下为招
///募详细信息队形)
public struct Recruit
{
    public int iLinkId;
    public int iClubId;
    /// <summary>
    /// iMapLinkId and iUnitLinkId are uint while iLinkId and iClubId are int. The uint fields
    /// cannot hold negatives, and mixing the two kinds needs a cast.
    /// </summary>
    public uint iMapLinkId;
    public uint iUnitLinkId;
    public int iTimer;
    public MapClass mapClass;
    public UnitClass unitClass;
}
/// <summary>
/// Nomal (0) is the value when no dialog action is set.
/// </summary>
public enum EDialogBtnType
{
    Nomal = 0,
    MainMapOpen = 1,        // 打开媒介场景
    MainMapSpeed = 2,       // 加速开图
}

///(以下为采
///集详细信息队形)
public struct Collect
{
    public int Id;
    public MapClass mapClass;
    /// <summary>
    /// listUnitClass is a reference, so copies of a Collect share one list. In a default Collect it
    /// is null and must be created before adding to it.
    /// </summary>
    public List<UnitClass> listUnitClass;
    public int iTimer;
    public int iSolderNum;
}
/// <summary>
/// 主城 End
/// </summary>

internal enum EImage
{
    /// <summary>
    /// Values start at 1, so default(EImage) is 0, which matches no named member. This enum is
    /// internal and not visible outside its assembly.
    /// </summary>
    image_Equip = 1,
    image_UpItem = 2,
    image_Tool = 3,
    image_Debris = 4,
    image_God = 5,
}

public struct Opponent
{
    /// <summary>
    /// goobj is an object reference, so copies of an Opponent point at the same GameObject.
    /// </summary>
    public UnityEngine.GameObject goobj;
    public int iLevel;
    public int iPlace;
    public int iStrength;
    public int iDifficulty;
}

/// <summary>
/// 技能UI使用
/// </summary>
public enum EUIType
{
    // 没有设置
    NoSet = 0,

    // 场景资源加载界面
    SceneLoading = 1,

    // 单个提示按钮对话框
    LoadingDialog = 2,

    // 单个提示按钮对话框
    SingleButtonDialog = 3,

    // 使用道具对话框
    UseToolsDialog = 4,

    /// <summary>
    /// 带有序列号的对话框
    /// </summary>
    DoubleButtonInputDialog = 5,

    //  奖励按钮
    UnitCard = 6,

    //  奖励按钮
    UnitChooseCard = 7,

    //  奖励按钮
    UnitBigCard = 8,

    //  奖励按钮
    AwardInfoTitle = 9,

    //  兵种信息
    UnitInfoTitle = 10,

    //  技能信息
    SkillInfoTitle = 11,

    //  技能信息
    NewSkillInfoTitle = 12,

    //  比赛BeginUI
    MatchBeginLayer = 13,

    //比赛BeginUI 联盟战
    UnionMatchBeginLayer = 14,

    //斗兽场自己城市中
    MatchMyCityLayer = 15,

    //boss战比赛入口
    BOSSBeginLayer = 16,

    //  图片
    Match_ImgTurnPoint = 17,

    //  图片
    Match_ImgTurnLineMid = 18,

    //  图片
    Match_ImgTurnLineEnd = 19,

    //  技能出牌标识
    Match_ImgCardPlusIcon = 20,
    //  技能出牌标识
    Match_CardPlusIconList = 21,
    // 比赛中
    //  攻击伤害显示框
    Match_HurtPanel = 22,

    //  战力加成显示框
    Match_HurtAddPanel = 23,

    //  战力加成显示框
    Match_CritAddPanel = 24,

    //  技能没有合理目标显示
    Match_SkillNotTarget = 25,

    //  加成提示框
    Match_AddPanel = 26,

    //比赛结束 - 战斗力对比界面
    Match_UnitMatchCanvas = 27,

    /// <summary>
    /// EUIType values are explicit and contiguous from 0 to 114. A new screen takes 115 rather than
    /// shifting an existing number.
    /// </summary>
    Match_ImgMatchMark = 28,

    /// 比赛结束界面
    Match_EndLayer = 29,

    /// 获得奖励展示
    Match_AwardCard = 30,

    /// 比赛结束界面
    Match_EndAwardOne = 31,

    /// 比赛结束界面
    Match_ItemDebris = 32,

    /// 比赛结束界面
    Match_EndAwardLine = 33,

    /// 比赛结束界面
    Match_Persons = 34,

    /// 比赛结束界面
    Match_EndThanks = 35,

    /// 比赛结束界面
    Match_Unit = 36,

    /// 格子
    Cells_Cells = 37,

    /// 格子
    Cells_Cell = 38,

    /// 格子
    Cells_CellNull = 39,

    /// 块
    Cells_Rock = 40,

    /// 块
    Cells_BaGuaZhen = 41,

    /// 块
    Cells_Bridge = 42,

    /// 块
    Cells_JunYing = 43,

    /// 块
    Cells_ShuLin = 44,

    /// 块
    Cells_Tower = 45,

    /// 块
    Cells_Water = 46,

    /// 块
    Cells_Tower02 = 47,

    /// 块
    Cells_Zhalan = 48,

    Cells_ImgCellRedBorder = 49,

    Cells_ImgCellOrangeBorder = 50,

    #region 主城

    // 主城 - 地图
    MainMap_GuanKa = 51,

    // 主城 - 关卡
    MainMap_Checkpoint = 52,

    // 主城 - 地图奖励
    MainMap_MapCellUI = 53,

    // 主城 - 地图背景图片
    MainMap_CanvasMapCell = 54,

    // 主城 - 采集倒计时
    MainMap_Army_Countdown = 55,

    // 主城 - 大关卡信息
    MainMap_Information = 56,

    // 主城 - 地图
    MainMap_Equip_Countdown = 57,

    // 主城 - 地图
    MainMap_Buff_Countdown = 58,

    // 主城 - 集市
    MainMap_Market = 59,

    // 主城 - 火堆
    MainMap_Flame = 60,

    // 主城 - 锁页
    MainMap_MainMapSuo = 61,

    // 主城 - 沙漏
    MainMap_MainMapShaLou = 62,

    // 主城 - 锁关
    MainMap_MainMapSuoGuan = 63,

    // 主城 - 联盟图标
    MainMap_UnionChoose = 64,

    // 主城 - boss合并战入口
    MainMap_BOSSBeginLayer = 65,

    /// <summary>
    /// 将领展示界面
    /// </summary>
    ArmyCamp = 66,

    /// <summary>
    /// 将领展示界面进入的模块
    /// </summary>
    ArmyCampFirst = 67,

    /// <summary>
    /// 将领展示界面详细信息界面
    /// </summary>
    ArmyCampDetail = 68,

    /// <summary>
    /// 道具详细信息界面
    /// </summary>
    ToolDes = 69,


    #endregion

    // 新手引导
    NewerGuide_NewerGuide1 = 70,

    // 新手引导
    NewerGuide_NewerGuide = 71,

    // 新手引导
    NewerGuide_NewerGuideDialog = 72,

    // 新手引导
    NewerGuide_NewerGuideMatchArr = 73,

    // 新手引导
    NewerGuide_NewerGuideImageArr = 74,

    // 新手引导
    NewerGuide_NewerGuideGetPlayer = 75,

    // 新手引导
    NewerGuide_NewerGuideText = 76,

    // 新手引导
    NewerGuide_NewerGuideChoose = 77,

    // 新手引导
    NewerGuide_TextAttack = 78,

    // 新手引导
    NewerGuide_LiHua = 79,

    /// <summary>
    /// 获得兵将界面升级
    /// </summary>
    Person_Unlock = 80,

    // 升星界面
    Person_UpStar = 81,

    // 领取兵种UI
    UI_Persons = 82,

    //选取武器
    EquipupEffect_Moxing = 83,
    //特效显示
    EquipupEffect_Texiao = 84,

    ///使用军旗出门和领经验
    UseExpTool = 85,

    /// <summary>
    /// 商城界面
    /// </summary>
    RechargeLayer = 86,

    /// <summary>
    /// 商城界面
    /// </summary>
    RechargeOne = 87,

    /// <summary>
    /// 将领模块点击查看锁页
    /// </summary>
    ArmyCampLock = 88,

    //经验信息提示
    ExpAddPanel = 89,
    /// <summary>
    /// 军阵插入卡牌
    /// </summary>
    ArmyInsertCard = 90,

    // PVP
    PVP = 91,

    // PVP信息界面
    PVPInfo = 92,

    // 任务界面
    Task_Task_ImgBg = 93,

    //登录面板
    Login_LoginPanelContent = 94,

    //联盟
    Union_Family = 95,

    //联盟名城
    Union_MingChengContent = 96,

    //联盟名城按钮
    Union_MingChengZhouBtn = 97,

    //领取奖励，名城排行
    Union_MingChengRankOne = 98,

    //领取奖励，名城榜单
    Union_MingChengListOne = 99,

    //名城比赛奖励
    Union_MingChengAwardInfoOne = 100,

    //主城页面
    MainCity = 101,

    //设置页面
    Setting = 102,

    //集市
    Market_Image_Market = 103,

    //设置页面--常见问题的弹窗
    Setting_Question = 104,

    //背包页面
    Bags = 105,

    //背包 ItemToolPanel
    Bags_ItemToolPanel = 106,

    //活动背包
    ActiveBag = 107,

    //图鉴面板
    Pokedex = 108,

    //图鉴 兵种界面
    Image_SolderItem = 109,
    // 激活码界面
    ActiveCoding_Panel = 110,

    // ranking界面
    Ranking_Item = 111,

    // boss界面
    Boss_Panel = 112,

    // RankPanel
    RankPanel = 113,

    // 木牌界面
    WoodenScene = 114,
}
/// <summary>
///  技能UI使用 End
/// </summary>

/// <summary>
/// 下拉效果需要用到
/// </summary>
public delegate void UseToolsAction(String strPara1, int iTimer);
/// <summary>
/// 下拉效果需要用到 End
/// </summary>


/// <summary>
///音乐路径
/// </summary>
public enum EUIBackMusicType
{
    /// <summary>
    /// Values are explicit from 0 to 5, so MainMusic is the default.
    /// </summary>
    MainMusic = 0,
    MatchMusic = 1,
    FuBenMusic = 2,
    Opening = 3,
    ShiJieDiTuMusic = 4,
    MengZhanMusic = 5,
}


public enum PlayAudio
{
    /// <summary>
    /// DianJi (0) is what an unset PlayAudio field holds.
    /// </summary>
    DianJi = 0,
    CaiDan = 1,
    GuanBiCaiDan = 2,
    RenwuKapian = 3,
    YanHua_Chang = 4,
    YanHua_Duan = 5,
    ChaKanZhanDou = 6,
    KaiShiZhanDou = 7
}

/// <summary>
/// 音乐路径 End
/// </summary>


/// <summary>
///静态变量存储路径
/// </summary>
public enum ParticlePathName
{
    /// <summary>
    /// Values run 0 to 14 without gaps, so a new effect takes 15.
    /// </summary>
    Particles_MingZhong_GongJian = 0,                 //  攻击 
    Particles_MingZhong_ChangMao = 1,                 //  穿帽 
    Particles_MingZhong_Nomal = 2,                 //  为武器攻击 

    Particles_GongJi_Jian = 3,                        //  主动锻炼
    Particles_GongJi_Shan = 4,                        //  被动闪避
    Particles_GongJi_GongJian = 5,                    //  被中盾牌

    Particles_Match_Boss = 6,
    Particles_Match_SiWang = 7,                    //比赛阵亡

    Particles_Effect_LiHua = 8,                      // 获得理化特效
    Particles_Effect_DaLiHua = 9,                      // 获得大理化特效

    Particles_GuangYunRmg = 10,                       //光环特效
    Particles_Match_HuZhao = 11,                       //加防御特效
    Particles_Match_SuoLian = 12,                       //加锁链特效
    Particles_Match_DaJiDian = 13,                      //加打击点特效
    Particles_Skill_LiJian = 14,    //利剑特效
}
/// <summary>
/// 静态变量存储路径 End
/// </summary>

public enum ImgPathName
{
    // 格子的练习图片
    Cells = 0,                // Cells

    // 路径下的图片
    Cards = 1,

    // 路径下的图片
    Common = 2,
    
    // 路径下的图片
    Market = 3,
    
    // 比赛战斗中战斗图片
    Match= 4,
    
    //战斗开始UI使用的图片
    MatchBegin = 5,
    
    // 技能使用的图片
    Skills = 6,
    
    // 兵种头像图片
    UnitFace = 7,
    
    // 将领图片
    ArmyCamp = 8,
    
    // Recharge
    Recharge = 9,
    
    // 道具图片
    Tools = 10,
    
    // 任务图片
    Task = 11,
    
    // 联盟旗帜
    UnionFlag = 12,

    //  军团技能
    UnionSkill = 14,
    
    // 仓库
    ChangKu = 13,

    /// <summary>
    /// UnionSkill (14) is declared above ChangKu (13). Enum.GetValues lists by value, so it gives
    /// 13 before 14, unlike the declared order.
    /// </summary>
    Activebag = 15,                 

    NewerGuide = 16,

    BossPerson = 17,
}

/// <summary>
/// 静态变量存储路径 End
/// </summary>

namespace LuaFramework
{
    public enum UpdateStatus
    {
        /// <summary>
        /// NO_SET (0) is the default, so an UpdateStatus that was never assigned reads as not set
        /// rather than as a check result.
        /// </summary>
        NO_SET = 0,
        CHECK_UPDATE_NO = 1,
        CHECK_UPDATE_YES = 2,
        CHECK_UPDATE_TEST = 3,
        CHECK_UPDATE_NEEDDOWNLOAD = 4,
    }
}
