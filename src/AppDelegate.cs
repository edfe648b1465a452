/*
 * Holds the signed-in player's session state and routes the client between scenes and Lua panels.
 * The state covers club, union and city data, inventory and map dictionaries, and fixed guide and
 * bonus tables. Dictionaries start as null, are filled elsewhere and are reset to null by
 * ClearData, which runs on destroy and inside DoLogout. Scene and panel loads either go through
 * the SceneLoading component or load directly; for a Lua panel, the calling scene is kept in
 * baseScene so ShowLuaPanelOK can hide it and CloseLuaPanel can show it again. Focus events only
 * take effect after Start has run, and repeated resume events are filtered with a one-second
 * window kept in iResumeSec.
 */
using System;
using System.Collections.Generic;
using LuaInterface;
using UnityEngine;
using UnityEngine.SceneManagement;
using LuaFramework;
using UnityEngine.UI;
using UnityEngine.Events;
/// <summary>
/// 全局委托
/// </summary>
public class AppDelegate : Manager
{
	/// <summary>
	/// Looks up the level model data with iLevel used directly as the index and returns its
	/// ProvisionsAdd; no range or key check is made here.
	/// </summary>
	public float PayByUnityLevel(int iLevel)
	{
        return DataModelContro.GetLevelModelData()[iLevel].ProvisionsAdd;
    }

    /// <summary>
    /// Same lookup as PayByUnityLevel, but returns the RecruitShorten value for that level.
    /// </summary>
    public float RecruitByUnitLevel(int iLevel)
    {
        return DataModelContro.GetLevelModelData()[iLevel].RecruitShorten;
    }

    /// <summary>
    /// Creates the list on first use so ChangeTopInfo always has something to iterate; List.Add
    /// does not check for duplicates, so a bar added twice is refreshed twice.
    /// </summary>
    public void AddTopInfoOther(MainMapTopInfo topInfo)
    {
        if (listTopInfoOther == null)
            listTopInfoOther = new List<MainMapTopInfo>();

        listTopInfoOther.Add(topInfo);
    }

    /// <summary>
    /// Removes only the first matching entry, and does nothing when no bar was ever added.
    /// </summary>
    public void RemoveTopInfoOther(MainMapTopInfo topInfo)
    {
        if (listTopInfoOther != null)
            listTopInfoOther.Remove(topInfo);
    }

    /// <summary>
    /// Read-only outside the class; Start sets the backing field to true, and OnApplicationFocus
    /// only acts while it is true.
    /// </summary>
    public bool BlnPhone
    {
        get
        {
            return blnPhone;
        }
    }

    /// <summary>
    /// The getter reads the value once: it returns the stored tab and resets the field to 1. A tab
    /// set through the setter (LoadDayPanel sets 12 or 13) is used up by the next read in
    /// LoadLuaPanel, and any read after that gets 1.
    /// </summary>
    public int ISwitchTab
    {
        get
        {
            int iTemp = iSwitchTab;
            iSwitchTab = 1;
            return iTemp;
        }
        set { iSwitchTab = value; }
    }

    /// <summary>
    /// LoadBagLuaPanel sets this to "ActiveBagOne" and checks for that value, so it will not open a
    /// second bag panel while one is marked as current.
    /// </summary>
    public string StrNowLuaFile
    {
        get
        {
            return _strNowLuaFile;
        }
        set { _strNowLuaFile = value; }
    }

    public int iSoldierID;
    /// <summary>
    /// Starts at 1, but ClearData sets it to 0, so after a logout it never returns to the starting
    /// value.
    /// </summary>
    public uint iClubID = 1;
    public int iGuideStepSecond;
    /// <summary>
    /// This field and the next two are the storage slots 1, 2 and 3 behind getInt and setIntValue.
    /// </summary>
    private int iChooseModelId;
    private int iChooseEquipIndex;
    private int iScenceFrom;
	public static int iServerTimeSpan;
    /// <summary>
    /// 1 is both the starting value and the value the ISwitchTab getter resets to after each read.
    /// </summary>
    private int iSwitchTab = 1;
	public int iServerID;
    public string strServerName = string.Empty;
	private int iOutSec;
    /// <summary>
    /// Only Start sets this to true; while it is false, focus changes are ignored.
    /// </summary>
    private bool blnPhone;
    /// <summary>
    /// False until Start runs, so a focus event that arrives before Start returns early.
    /// </summary>
    private bool isInStart = false;

    private LuaFramework.NetworkManager networkManager;
    private string _strNowLuaFile = string.Empty;
    public string strToken = string.Empty;
    /// <summary>
    /// Milliseconds since the Unix epoch at the last resume that was handled; both pause and resume
    /// return early when less than 1000 ms have passed since this value.
    /// </summary>
    private double iResumeSec = 0;

    /// <summary>
    /// 我的当前所有兵主型号ID[1--5]，等级均值[0-99]
    /// </summary>
    public int[] arrMyAvarageLvl = new int[2] { 0, 0 };
    /// <summary>
    /// 领取兵种方案[0-未领,n--兵种大类2,3,4,5]
    /// </summary>
    public int[,] arrGetUnits =
        new int[4, 4] { { 207, 211, 214, 222 }, { 105, 133, 113, 126 }, { 325, 311, 300, 313 }, { 447, 411, 422, 431 } };
    /// <summary>
    /// 领取兵种对应方案[0-未领,n--兵种大类，2,3,4,5]
    /// </summary>
    public int[] arrGetUnit = new int[4] { 105, 106, 107, 303 };
    /// <summary>
    /// 新手引导判断展示功能步骤基础数
    /// </summary>
    public short[] arrGuideStepMapOPen = new short[7] { 0, 30, 50, 60, 101, 151, 170 };
    /// <summary>
    /// 新手引导判断展示功能步骤目标数步骤基础数
    /// </summary>
    public short[] arrGuideStepMapOPenTo = new short[7] { 0, 30, 50, 60, 101, 151, 170 };
    /// <summary>
    /// 新手引导判断展示功能步骤对应地图ID
    /// </summary>
    public int[] arrGuideMapID = new int[7] { 0, 5, 4, 6, 3, 7, 2 };
    /// <summary>
    /// 新手引导判断展示功能步骤对应地块ID
    /// </summary>
    public int[] arrGuideMapCellID = new int[7] { 0, 1, 6, 4, 10, 9, 8 };
    /// <summary>
    /// 新手引导判断转等级功能步骤基础数
    /// </summary>
    public short[] arrGuideStepMatchChange = new short[6] { 30, 50, 60, 101, 151, 170 };
    /// <summary>
    /// 新手引导判断转等级功能步骤目标数
    /// </summary>
    public short[] arrGuideStepMatchChangeTo = new short[6] { 40, 60, 70, 110, 160, 180 };
    /// <summary>
    /// 出场兵种对应地图ID1--在方案4的保加利亚时；2布加勒斯特
    /// </summary>
    public int[] arrGuideRecruitMapID = new int[2] { 60, 53 };
    /// <summary>
    /// 出场兵种ModelID--207徒步；203侦察，230飞机
    /// </summary>
    public int[] arrGuideRecruitUnitID = new int[3] { 207, 203, 230 };
    /// <summary>
    /// 补给对应系数：[0,适合兵种0-5，LVLBonus[0-5]]
    /// </summary>
    public int[,] arrPayByUnit =
    new int[4, 7] { { 0, 4, 4, 4, 8, 12, 0 }, { 0, 16, 16, 16, 20, 24, 0 }, { 0, 4, 4, 4, 6, 24, 0 }, { 0, 8, 8, 8, 16, 20, 20 } };
    /// <summary>
    /// 补给对应系数,Star[0-5]
    /// </summary>
    public float[] arrPayByStar = new float[6] { 1, 1.2f, 1.4f, 1.6f, 1.8f, 2f };
    /// <summary>
    /// 出征缩减系数：[0,适合兵种0-5，LVLBonus[0-5]]
    /// </summary>
    public float[,] RecruitByUnit =
    new float[4, 7] { { 0, 1.2f, 1.2f, 1.3f, 1.1f, 1.1f, 0 }, { 0, 1.8f, 1.8f, 2f, 1.7f, 1.6f, 0 }, { 0, 1f, 1.1f, 1f, 1f, 1f, 0 }, { 0, 1.4f, 1.4f, 1.5f, 1.3f, 1.2f, 1.2f } };
    /// <summary>
    /// 补给对应系数,[0-5]
    /// </summary>
    public float[] arrRecruitByStar = new float[6] { 0, 0.02f, 0.04f, 0.06f, 0.08f, 0.1f };

	public byte iMatchType;
	public int ZhanDouMC;

	public byte iPVPMatchIndex;
	public byte iMenghuoIndex;
	public MapClass mapClassFight;
    public UnionMapClass unionMapClassFight;
    public int iFightMapCellID;
    public MapClass mapAutoShowTask;//进入基地自动展示任务的地图
    public byte bossModelID;
    public int changeScore;

    /// <summary>
    /// Reference canvas size of 960 by 640, with width up to 1240; all of these are static, so
    /// every instance shares them.
    /// </summary>
    public static float fCanvasWidth = 960;
    public static float fCanvasHeight = 640;
    public static float fCanvasWidthMax = 1240;
    public static float fPanelWidthReal = 1240;
    public static int fHomeHeight = 30;
    public static int iSizeMaskWidth = 60;

    /// <summary>
    /// Set from outside; neither ClearData nor DoLogout resets the account ID or login time.
    /// </summary>
    public int iAccountID = 0;		//存储账户ID
    public int iLoginTime = 0;		//存储登录UTC时间
	/// <summary>
	/// A null clubClassMy makes GetCoinNum and GetYuanBaoNum return 0, makes GuideStep read 999,
	/// and makes SetCoinAndYuanBao do nothing.
	/// </summary>
	public ClubClass			clubClassMy;
	public UnionClass			unionClassMy;
    public MainCityClubClass    cityClassMy;
    /// <summary>
    /// These dictionaries are null until filled and go back to null through ClearData and the
    /// Clear* helpers, so callers must handle null between sessions.
    /// </summary>
    public Dictionary<int, MapClass> dicMainMapList = null;//自己拥有的大地图
	public Dictionary<int,MapAirClass> dicMapAirList = null;//我的空中地图ID列表
    public Dictionary<int, int> dicUpModelid = null;//升级星级部件
    public List<int> liMapLinkId;//大地图对找列表
	public Dictionary<int,UnitClass> dicMyBaseUnitList=null;//我的单位总列表
	public Dictionary<int,BagItemClass> dicMyEquipList=null;//我的装备列表
    public Dictionary<int, BagItemClass> dicMyDebrisList = null;//我的碎片列表
    public Dictionary<int, BagItemClass> dicMyUpItemList = null;//我的升级材料列表
    public Dictionary<int, BagItemClass> dicMyToolList = null;//我的消耗品列表
    public Dictionary<int, List<SoldierRecoverClass>> dicUnitRecoverList = null;//我的恢复中单位列表
    public Dictionary<int, List<Dictionary<string, string>>> dicAllUnitUpList = null;//我的单位升级列表
    public Dictionary<int, TaskClass> dicMyMainTaskList;//我的主线任务列表
    public Dictionary<int, TaskClass> dicMySecTaskList;//我的支线任务列表
    public Dictionary<int, Collect> dicMyCollect;//我的挖矿信息
    public Dictionary<int, Recruit> dicMyRecruit;//我的出征信息
    public Dictionary<int, UnitClass> dicRecruinUnit;//出征中的兵
    public MainMapTopInfo topInfoMainMap;//大地图顶部条
    /// <summary>
    /// 其他界面的顶部信息条
    /// </summary>
    public List<MainMapTopInfo> listTopInfoOther;
    /// <summary>
    /// 用来存放父场景
    /// </summary>
    public Base baseScene;
	public byte iTaskHasAwardNum;//上一次保存的主线任务中有奖领取的数量
    public int iShowAirMapNow;//全部翻盘后 ，现在请求切换的空中地图ID
    public Dictionary<uint, UnitClass> dicMyBaseUnitLinkList=null;
    public Dictionary<uint, MapClass> dicMainMapLinkList;//联盟信息链表
    public Dictionary<int, UnionMapClass> dicUnionMapShowList;//所有大地图块列表
    public Dictionary<int, Dictionary<int, UnionMapClass>> dicUnionMapList;//所有大地图的目标字典
    public Dictionary<int, Dictionary<int, UnionAirOfficialClass>> dicUnionAirOfficialList;//所有大地图的官方方案字典
    public Dictionary<int, int> dicUnionAirShopBuyList;//军需官购买列表
    public Dictionary<int, ActiveBag> dicActiveBag;//我的礼包信息
    public Dictionary<int, int> _dicStartSoldiersNum;
    public MapClass mapNow;
    /// <summary>
    /// Written by the two-argument LoadScene overload before the scene loads.
    /// </summary>
    public bool isInside;
    public int bossMapCellID = 200;
    public bool isQianDao;
    public int iCanRecoverModelID = 0;
    public int iPackageID;
    public bool bGZup;
    public int iOldGZlevel;
    public int iCreate = 0;
    public int iOnRewardTimer = -1;//!0-代表已有回复大厅领取资源=“iOnRewardTimer”
    public int iUnionPanel;
    public int iMapCount;
    public int iSign30;
    /// <summary>
    /// ClearData puts the -1 default back on iReward7, iOnReward, iExpedition, iGarrison, iRecruit,
    /// iHaveHelp and iHaveApply.
    /// </summary>
    public int iReward7 = -1;
    public int iReward30 = -1;
    public int iFirstReward = -1;
    public int iOnReward = -1;
    public int iShowChatPanel = 1;
    public int iExpedition = -1;
    public int iGarrison = -1;
    public int iRecruit = -1;
    public int iHaveHelp = -1;
    public int iHaveApply = -1;
    /// <summary>
    /// Static switch read by SetAroundMaskShow; while it is false that method does nothing.
    /// </summary>
    public static bool blnIphoteX;

    /// <summary>
    /// 刚进游戏时调用，初始化数据
    /// </summary>
    private void Start()
    {
        // Turns on focus handling. Until this runs, OnApplicationFocus returns early.
        blnPhone = true;
        isInStart = true;
    }

    private void OnDestroy()
    {
        // Player data is cleared whenever this component is destroyed, not only on logout.
        ClearData();
	}

    /// <summary>
    /// 清空玩家数据
    /// </summary>
    public void ClearData()
    {
        // Resets counters and flags first, then the helpers clear the unit, air map, main map and
        // item dictionaries, and the remaining references are set to null one by one.
        iClubID = 0;
        iGuideStep = 0;
        iGuideStepSecond = 0;
        iPackageID = 0;
        iOnReward = -1;
        iMapCount = 0;
        iExpedition = -1;
        iGarrison = -1;
        iRecruit = -1;
        iReward7 = -1;
        iCreate = 0;
        iHaveHelp = -1;
        iHaveApply = -1;


        // Besides the base unit dictionary, this also clears the debris list, the unit link list
        // and the recover list.
        ClearMyBaseUnitList();
        ClearMyMapAirList();
        ClearMyMainMapList();
        // Category 0 clears the equipment, upgrade item and tool dictionaries together.
        ClearMyItemList(0);


        // Setting the cache to null makes the next GetUpCardList call rebuild it from the current
        // data.
        listMyUpCard = null;
        clubClassMy = null;
        dicAllUnitUpList = null;
        dicMyMainTaskList = null;
        dicMySecTaskList = null;
        mapNow = null;
        liMapLinkId = null;
        dicMyCollect = null;
        dicMyBaseUnitLinkList = null;
        dicMainMapLinkList = null;
        unionClassMy = null;
        cityClassMy = null;
        dicRecruinUnit = null;
        dicMyRecruit = null;
        dicUnionMapShowList = null;
        dicUnionAirOfficialList = null;
        dicUnionAirShopBuyList = null;
        dicActiveBag = null;
    }

    public List<int> listMyUpCard = null;//可升级或可新装备的部件

    public void DoLogout()
    {
        // Needs an object tagged as the base canvas; every child except the one tagged as the
        // around mask is collected first and destroyed afterwards.
        Transform canvas = GameObject.FindGameObjectWithTag(Contans.TAG_BaseCanvas).transform;
        int icount = canvas.childCount;

        List<GameObject> goList = new List<GameObject>();
        // Children are walked from last to first and collected into a list, so nothing is
        // destroyed while the child indices are still being read.
        for (int i = icount - 1; i >= 0; i--)
        {
            GameObject go = canvas.GetChild(i).gameObject;
            if (go.tag != Contans.TAG_AroundMask)
            {
                goList.Add(go);
            }
        }

        foreach (GameObject go in goList)
        {
            if (go != null)
            {
                GameObject.Destroy(go);
            }
        }

        // Both connections are closed before the data is cleared and the login scene is loaded.
        NetManager.SendCloseServerConnect();
        NetManager.SendCloseGateConnect(-1);

        // Clears the session through ClearData and resets the new-player guide data before
        // returning to LoginScene.
        AppDelegate.ClearData();
        DataModelContro.ClearNewerGuide();
        AppDelegate.LoadScene("LoginScene");
    }

    public List<int> GetUpCardList()//获取当前可升级或新增的卡类id列表
    {
        // Returns the cached list when one exists; ClearData or any caller setting listMyUpCard to
        // null forces the rebuild below.
        if (listMyUpCard != null)
        {
            return listMyUpCard;
        }
        listMyUpCard = null;
        Dictionary<int, Dictionary<int, ArmsCardModelClass>> armscardingmodel = new Dictionary<int, Dictionary<int, ArmsCardModelClass>>();
        // Needs dicMyBaseUnitList to be filled. For each unit whose Locked is true, keeps the arms
        // card rows whose Needlv is at most the unit's level, keyed by the unit's ModelID.
        foreach (UnitClass unit in AppDelegate.dicMyBaseUnitList.Values)
        {
            if (unit.Locked)
            {
                Dictionary<int, ArmsCardModelClass> armscardinglist = DataModelController.GetInstance().GetArmsCardModelDataByModelID(unit.ModelClass.Armscardgid);
                Dictionary<int, ArmsCardModelClass> armscardinglistable = new Dictionary<int, ArmsCardModelClass>();
                foreach (KeyValuePair<int, ArmsCardModelClass> x in armscardinglist)
                {
                    if (unit.UnitLvl >= x.Value.Needlv)
                    {
                        armscardinglistable[x.Key] = x.Value;
                    }
                }
                armscardingmodel[unit.ModelID] = armscardinglistable;
            }
        }
        Dictionary<int, Dictionary<int, string>> allUnitUpLists = new Dictionary<int, Dictionary<int, string>>();
        // An empty dictionary is created when none has been received, so the merge below sees "no
        // records" instead of null.
        if (AppDelegate.dicAllUnitUpList == null)
        {
            AppDelegate.dicAllUnitUpList = new Dictionary<int, List<Dictionary<string, string>>>();
        }
        // Turns each model's record list into a RowId-to-"str" map. Dictionary.Add throws if one
        // model has two records with the same RowId.
        foreach (KeyValuePair<int, List<Dictionary<string, string>>> x in AppDelegate.dicAllUnitUpList)
        {
            Dictionary<int, string> cardingmodel = new Dictionary<int, string>();
            foreach (Dictionary<string, string> y in x.Value)
            {
                cardingmodel.Add(int.Parse(y["RowId"]), y["str"]);

            }
            allUnitUpLists[x.Key] = cardingmodel;
        }
        // For each eligible row, a row with a record adds only the card IDs whose comma-separated
        // flag is "0"; a row without a record, or a model without records, adds all four card IDs.
        listMyUpCard = new List<int>();
        foreach (KeyValuePair<int, Dictionary<int, ArmsCardModelClass>> x in armscardingmodel)
        {
            foreach (KeyValuePair<int, ArmsCardModelClass> y in x.Value)
            {
                if (allUnitUpLists.ContainsKey(x.Key))
                {
                    if (allUnitUpLists[x.Key].ContainsKey(y.Key))
                    {
                        // The string needs at least four comma-separated fields; for example
                        // "1,0,0,1" adds Cardid2 and Cardid3. The Contains checks keep each card
                        // ID in the list once.
                        string[] upStr = allUnitUpLists[x.Key][y.Key].Split(',');
                        if (upStr[0] == "0" && !listMyUpCard.Contains(y.Value.Cardid1))
                        {
                            listMyUpCard.Add(y.Value.Cardid1);
                        }
                        if (upStr[1] == "0" && !listMyUpCard.Contains(y.Value.Cardid2))
                        {
                            listMyUpCard.Add(y.Value.Cardid2);
                        }
                        if (upStr[2] == "0" && !listMyUpCard.Contains(y.Value.Cardid3))
                        {
                            listMyUpCard.Add(y.Value.Cardid3);
                        }
                        if (upStr[3] == "0" && !listMyUpCard.Contains(y.Value.Cardid4))
                        {
                            listMyUpCard.Add(y.Value.Cardid4);
                        }
                    }
                    else
                    {
                        if (!listMyUpCard.Contains(y.Value.Cardid1))
                        {
                            listMyUpCard.Add(y.Value.Cardid1);
                        }
                        if (!listMyUpCard.Contains(y.Value.Cardid2))
                        {
                            listMyUpCard.Add(y.Value.Cardid2);
                        }
                        if (!listMyUpCard.Contains(y.Value.Cardid3))
                        {
                            listMyUpCard.Add(y.Value.Cardid3);
                        }
                        if (!listMyUpCard.Contains(y.Value.Cardid4))
                        {
                            listMyUpCard.Add(y.Value.Cardid4);
                        }
                    }
                }
                else
                {
                    if (!listMyUpCard.Contains(y.Value.Cardid1))
                    {
                        listMyUpCard.Add(y.Value.Cardid1);
                    }
                    if (!listMyUpCard.Contains(y.Value.Cardid2))
                    {
                        listMyUpCard.Add(y.Value.Cardid2);
                    }
                    if (!listMyUpCard.Contains(y.Value.Cardid3))
                    {
                        listMyUpCard.Add(y.Value.Cardid3);
                    }
                    if (!listMyUpCard.Contains(y.Value.Cardid4))
                    {
                        listMyUpCard.Add(y.Value.Cardid4);
                    }
                }
            }
        }
        return listMyUpCard;
    }

    /// <summary>
    /// 加载lua的Panel
    /// </summary>
    /// <param name="strPanelName">面板luaview的名字</param>
    /// <param name="blnWithLoading">是否需要cancas过度滑屏</param>
    public void LoadLuaPanel(Base fromScene,string strPanelName,bool blnWithLoading,bool blnAutoEnd)
    {
        // Stored before branching so the scene can be hidden now (direct path) or later (loading
        // path).
        baseScene = fromScene;

		// With loading, the SceneLoading component opens the panel and blnAutoEnd is passed on to
		// it.
		if(blnWithLoading){//ScensLoading
            GameObject sceneLoading = UIManager.GetChild(EUIType.SceneLoading);
            sceneLoading.name="SceneLoading";
            sceneLoading.GetComponent<SceneLoading>().LoadLuaPanelBegin(strPanelName,blnAutoEnd);
		}else{
            // Without loading, shows the loading dialog and asks Lua MainSceneCtrl.ShowPanelByName
            // to open the panel on the tab from ISwitchTab, which resets that tab to 1. The
            // calling scene is then hidden at once.
            DialogManager.ShowHidLoadingDialog();
            LuaFramework.Util.CallMethod("MainSceneCtrl", "ShowPanelByName", strPanelName, AppDelegate.ISwitchTab);
            ShowLuaPanelOK();
        }
    }

    public void LoadBagLuaPanel(int iModelID)
    {
        // The bag panel is skipped when payments are off, while the new-player guide is running,
        // or when a bag panel is already marked as current.
        if (LuaFramework.AppConst.bPayMoney == false)
        {
            return;
        }
        if (JudgeIsNewer() == true)
        {
            return;
        }
        if (StrNowLuaFile == "ActiveBagOne")
        {
            return;
        }
        // Needs dicActiveBag to be filled. A known bag is skipped when its gift type is a key in
        // the unit model data, or when its ActiveTime is later than the current server time.
        if (dicActiveBag.ContainsKey(iModelID) == true)
        {
            if (DataModelContro.GetUnitModelData().ContainsKey(DataModelContro.GetActiveGiftModelByModelID(iModelID).Type) == true)
            {
                return;
            }
            if (dicActiveBag[iModelID].ActiveTime > getServerTime())
            {
                return;
            }
        }
        SoundManager.PlayerCaiDan();
        // The panel object is named so that CloseBag can find it later with GameObject.Find.
        GameObject panel = this.UIManager.AddChild(EUIType.ActiveBag, "ActiveBagOnePanel", GameObject.FindWithTag("UICanvas").transform);
        panel.name = "ActiveBagOnePanel";
        StrNowLuaFile = "ActiveBagOne";
        // The Lua script is loaded before ShowActiveBag is called on it, and the new panel object
        // is passed in as an argument.
        LuaManager.DoFile("Activitys/ActiveBagOnePanel");
        Util.CallMethod("ActiveBagOnePanel", "ShowActiveBag", iModelID, panel);
    }

    public void BagBuyRMB(string strID)
    {
        // Hands the product ID to the payment SDK; SDKBuyBack is the callback it is given.
        AnySdk.DoPay(strID, SDKBuyBack);
    }
    public void SDKBuyBack(string strPara)
    {
        GameUtils.doDebug(strPara);
        // Both the button callback and the close callback are CloseBag, so closing the dialog
        // either way refreshes the bag panels.
        DialogManager.CreateSingleButtonDialog("购买成功！", "系统提示", CloseBag, "确定", CloseBag);
    }

    private void CloseBag()
    {
        // If the single bag panel is open, asks the server for the bag data again and calls the
        // Lua DoBack. The list panel is checked on its own, so both branches can run.
        if (GameObject.Find("ActiveBagOnePanel") != null)
        {
            NetManager.GetActiveBag();
            Util.CallMethod("ActiveBagOnePanel", "DoBack");
        }
        if (GameObject.Find("ActiveBagPanel") != null)
        {
            Util.CallMethod("ActiveBagPanel", "AppStar");
        }
    }
    /// <summary>
    /// 加载持续性的界面
    /// </summary>
    /// <param name="iDayModel"></param>
    public void LoadDayPanel(int iDayModel)
    {
        // Picks a panel or scene by iDayModel. Values 10, 11 and any value not listed do nothing,
        // and 3 and 7 do the same thing (expedition view at StartShow(0)).
        if (iDayModel == 1)
        {
            AppDelegate.LoadLuaPanel(this,"Sign", false, false);
        }
        else if (iDayModel == 2)
        {
            GameObject MainExpedition = UIManager.SetGameObjectByPathName(GameObject.FindGameObjectWithTag("UICanvas").transform, "MainCity", "MainExpedition");
            MainExpedition.name = "MainExpedition";
            MainExpedition.GetComponent<MainExpedition>().StartShow(3);
        }
        else if (iDayModel == 3)
        {
            GameObject MainExpedition = UIManager.SetGameObjectByPathName(GameObject.FindGameObjectWithTag("UICanvas").transform, "MainCity", "MainExpedition");
            MainExpedition.name = "MainExpedition";
            MainExpedition.GetComponent<MainExpedition>().StartShow(0);
        }
        else if (iDayModel == 4)
        {
            // Options 4 and 5 need unionClassMy to be set. A UnionId of 0 only shows a dialog;
            // otherwise iUnionPanel is set to 11 or 12 before the union panel is built.
            if (this.AppDelegate.unionClassMy.UnionId == 0)
            {
                DialogManager.CreateSingleButtonDialog("您尚未加入联盟。", null, null, "确定", null);
            }
            else
            {
                AppDelegate.iUnionPanel = 11;
                GameObject.Find("MainSceneUICanvas").GetComponent<MainCityRotation>().ChooseRotation(2, 0);
                GameObject UnionMainPanel = UIManager.AddChild(EUIType.Union_Family, "UnionMainPanel", GameObject.FindGameObjectWithTag("UICanvas").transform);
                UnionMainPanel.name = "UnionMainPanel";
            }
        }
        else if (iDayModel == 5)
        {
            if (this.AppDelegate.unionClassMy.UnionId == 0)
            {
                DialogManager.CreateSingleButtonDialog("您尚未加入联盟。", null, null, "确定", null);
            }
            else
            {
                AppDelegate.iUnionPanel = 12;
                GameObject.Find("MainSceneUICanvas").GetComponent<MainCityRotation>().ChooseRotation(2, 0);
                GameObject UnionMainPanel = UIManager.AddChild(EUIType.Union_Family, "UnionMainPanel", GameObject.FindGameObjectWithTag("UICanvas").transform);
                UnionMainPanel.name = "UnionMainPanel";
            }
        }
        else if (iDayModel == 6)
        {
            GameObject partyPanel = UIManager.AddChild(GameObject.FindGameObjectWithTag("UICanvas").transform, EUIType.WoodenScene);
            partyPanel.name = "WoodenScene";
            partyPanel.GetComponent<RectTransform>().sizeDelta = GameObject.FindGameObjectWithTag("UICanvas").transform.GetComponent<RectTransform>().sizeDelta;
        }
        else if (iDayModel == 7)
        {
            GameObject MainExpedition = UIManager.SetGameObjectByPathName(GameObject.FindGameObjectWithTag("UICanvas").transform, "MainCity", "MainExpedition");
            MainExpedition.name = "MainExpedition";
            MainExpedition.GetComponent<MainExpedition>().StartShow(0);
        }
        else if (iDayModel == 8)
        {
            // Stores 200 through setIntValue with the EEnumValue.EGuideStep key before the
            // equipment panel is created.
            AppDelegate.setIntValue(EEnumValue.EGuideStep, 200);
            GameObject equip = UIManager.AddChild(EUIType.ArmyCamp, "EquipUpPanel", GameObject.FindGameObjectWithTag("UICanvas").transform);
            equip.name = "EquipUpPanel";

        }
        else if (iDayModel == 9)
        {
            AppDelegate.LoadScene("WorldMapScene", true, false);
        }
        else if (iDayModel == 10)
        {

        }
        else if (iDayModel == 11)
        {

        }
        else if (iDayModel == 12)
        {
            this.UIManager.AddChild(GameObject.Find("UICanvas").transform, EUIType.Boss_Panel);
        }
        else if (iDayModel == 13)
        {
            // The union choice panel is placed on the base canvas before the world map scene is
            // loaded through the loading screen.
            GameObject Panel = UIManager.AddChild(GameObject.Find("BaseCanvas").transform, EUIType.MainMap_UnionChoose);
            Panel.name = "UnionChoosePanel";
            AppDelegate.LoadScene("WorldMapScene", true, false);
        }
        else if (iDayModel == 14)
        {
            // The tab must be set right before LoadLuaPanel, because the direct path there reads
            // ISwitchTab once and resets it to 1.
            this.AppDelegate.ISwitchTab = 12;
            this.AppDelegate.LoadLuaPanel(this, "ActiveBag", false, false);
        }
        else if (iDayModel == 15)
        {
            this.AppDelegate.ISwitchTab = 13;
            this.AppDelegate.LoadLuaPanel(this, "ActiveBag", false, false);
        }
    }

    public void LoadScene(string strSceneName,bool blnWithLoading,bool blnAutoEnd){
        // With loading, SceneLoading runs the switch; otherwise the scene is loaded directly with
        // Unity's SceneManager.
        if(blnWithLoading){//ScensLoading
            GameObject sceneLoading = UIManager.GetChild(EUIType.SceneLoading);
            sceneLoading.name="SceneLoading";
            sceneLoading.GetComponent<SceneLoading>().LoadSceneBegin(strSceneName, blnAutoEnd);
        }else{
            SceneManager.LoadScene(strSceneName);
        }
    }

    public void LoadScene(string strSceneName,bool isInside)
    {
        // Records isInside before the load so the next scene can read it.
        this.isInside = isInside;
        SceneManager.LoadScene(strSceneName);
    }

    public void LoadScene(string strSceneName)
    {
        SceneManager.LoadScene(strSceneName);
    }

    public void LoadSceneEnd(){
        GameUtils.doDebug("Appdelegate_LoadSceneEnd1");
        // Does nothing when no object has the loading-scene tag.
        GameObject sceneLoading = GameObject.FindGameObjectWithTag(Contans.TAG_LoadingScene);
        if(sceneLoading!=null){
            GameUtils.doDebug("Appdelegate_LoadSceneEnd2");
            sceneLoading.GetComponent<SceneLoading>().LoadSceneEnd();
        }
    }
    public void ShowLuaPanelOK()
    {
        // Hides the scene that opened the Lua panel; LoadLuaPanel calls this on its direct path.
        if (baseScene != null)
        {
            baseScene.HidSelf();
        }
    }


	public void CloseLuaPanel(bool blnWithLoading)
    {
        // With loading, only the loading overlay is shown. The stored scene is then shown again
        // and the reference is cleared, so a second call does not touch that scene.
        if (blnWithLoading)
        {//ScensLoading
            GameObject sceneLoading = UIManager.GetChild(EUIType.SceneLoading);
            sceneLoading.name = "SceneLoading";
            sceneLoading.GetComponent<SceneLoading>().ShowLoadingOnly();
        }
        if (baseScene != null)
        {
            baseScene.ShowSelf();
            baseScene = null;
        }
    }

    /// <summary>
    /// 清空地图列表
    /// </summary>
    public void ClearMyMapAirList()
	{
		// Only the air map dictionary is reset here.
		dicMapAirList=null;
	}

	public void ClearRecoverList(){
		// Also called from ClearMyBaseUnitList, so clearing the units also clears the units in
		// recovery.
		dicUnitRecoverList=null;
	}

    /// <summary>
    /// 清空大地图列表
    /// </summary>
    public void ClearMyMainMapList()
    {
        // The main map dictionary and its link dictionary are cleared together.
        dicMainMapList = null;
        dicMainMapLinkList = null;
    }

    /// <summary>
    /// 清空基地兵列表
    /// </summary>
    public void ClearMyBaseUnitList()
    {
        dicMyBaseUnitList = null;
        dicMyDebrisList = null;
        dicMyBaseUnitLinkList = null;
        ClearRecoverList();
    }

	/// <summary>
	/// 清空道具列表
	/// </summary>
	/// <param name="iCategory">0--All,1--Equip,2--UpItem,3--Tool</param>
	public void ClearMyItemList(int iCategory)
	{
		// 0 clears all three item dictionaries and 1, 2 and 3 clear one each; any other value
		// changes nothing.
		if(iCategory==1 || iCategory==0){
			dicMyEquipList=null;
		}
		if(iCategory==2 || iCategory==0){
			dicMyUpItemList=null;
		}
		if(iCategory==3 || iCategory==0){
			dicMyToolList=null;
		}
	}

	public int getInt(int i)
	{
		// Slots 1 to 3 map to the three private fields; any other slot returns 0.
		if(i==1){
			return iChooseModelId;
		}
		else if(i==2){
			return iChooseEquipIndex;
		}else if(i==3){
			return iScenceFrom;
		}
		return 0;
	}

	public void setIntValue(int i,int id)
	{
		// Same slot numbers as getInt; a write to any other slot is ignored.
		if(i==1){
			iChooseModelId = id;
		}else if(i==2){
			iChooseEquipIndex = id;
		}else if(i==3){
			iScenceFrom = id;
		}
	}

	/// <summary>
	/// 得到服务器时间
	/// </summary>
	/// <returns>Unix时间</returns>
	public int getServerTime()
	{
		// Passes the server time (a Unix time, per the summary) straight through from
		// GameUtils.GetNowServerTime.
		return GameUtils.GetNowServerTime();
	}



	/////方便写法
	public int GuideStep
	{
		get{
			// Reads 999 when no club is loaded; a write without a club is dropped.
			if(clubClassMy!=null){
				return clubClassMy.Step;
			}else{
				return 999;
			}
		}
		set{
			if(clubClassMy!=null){
				clubClassMy.Step=value;
			}
		}
	}
    /// <summary>
    /// 得到补给上限
    /// </summary>
    public int GetJunXiangLimit()
    {
        // Needs cityClassMy to be set; returns PayMax for the city's IOffcierID level.
        return DataModelController.GetInstance().GetOfficerModelDataByLevel(cityClassMy.IOffcierID).PayMax;
    }
    /// <summary>
    /// 设置恒星点和元宝
    /// </summary>
    public void SetCoinAndYuanBao(int iAddCoin, int iAddYuanBao)
    {
        // Same as the three-argument overload with iAddPay set to 0.
        SetCoinAndYuanBao(iAddCoin, iAddYuanBao, 0);
    }
    public void SetCoinAndYuanBao(int iAddCoin, int iAddYuanBao, int iAddPay)
    {
        // Does nothing without a club. The deltas are added as given, so negative values subtract.
        // cityClassMy must be set whenever clubClassMy is.
        if (clubClassMy != null)
        {
            clubClassMy.Coin += iAddCoin;
            clubClassMy.YuanBao += iAddYuanBao;
            // Supply is capped at PayMax: with iPay at 90, an add of 20 and PayMax 100, the sum
            // 110 is at least 100, so iPay becomes 100.
            if (cityClassMy.iPay + iAddPay >= DataModelContro.GetOfficerModelDataByLevel(cityClassMy.IOffcierID).PayMax)
            {
                cityClassMy.iPay = DataModelContro.GetOfficerModelDataByLevel(cityClassMy.IOffcierID).PayMax;
            }
            else
            {
                cityClassMy.iPay += iAddPay;
            }
            // Refreshes every registered top bar after the totals change.
            ChangeTopInfo();
        }
    }

	public void ChangeTopInfo(bool blnFirst=false)
	{
		// The main map bar is refreshed first, then each bar in listTopInfoOther, and all of them
		// get the same blnFirst.
		if(topInfoMainMap!=null){
			topInfoMainMap.ShowTopInfo(blnFirst);
		}

		if(listTopInfoOther!=null){
			foreach (MainMapTopInfo topInfo in listTopInfoOther) {
				topInfo.ShowTopInfo (blnFirst);
			}
		}
	}
    /// <summary>
    /// 显示充值界面
    /// </summary>
    public void ShowRechargeLayer()
    {
        // Does nothing when payments are off or a RechargeLayer object already exists; the new
        // panel is named so that later calls find it.
        if (LuaFramework.AppConst.bPayMoney == false)
        {
            return;
        }
        if (GameObject.Find("RechargeLayer") == null)
        {
            GameObject rlLayerPanel = this.UIManager.AddChild(GameObject.FindGameObjectWithTag("BaseCanvas").transform, EUIType.RechargeLayer);
            rlLayerPanel.name = "RechargeLayer";
            // The side masks are shown and moved to the top so they stay above the new panel.
            AppDelegate.SetAroundMaskShow(true, true);
        }
    }

    public void ShowQianDao()
    {
        // Needs clubClassMy. Stores the server time under the club ID key, and "1" under the club
        // ID followed by "Activity".
        PlayerPrefs.SetInt(clubClassMy.ClubID.ToString(), GameUtils.GetNowServerTime());
        PlayerPrefs.SetString(clubClassMy.ClubID.ToString() + "Activity", "1");
    }

    /// <summary>
    /// 得到恒星数
    /// </summary>
    public int GetCoinNum()
	{
		// Returns 0 instead of failing when no club is loaded.
		if(clubClassMy!=null){
			return clubClassMy.Coin;
		}
		return 0;
	}

    /// <summary>
    /// 得到元宝数
    /// </summary>
    public int GetYuanBaoNum()
    {
        // Returns 0 when no club is loaded, like GetCoinNum.
        if (clubClassMy != null)
        {
            return clubClassMy.YuanBao;
        }
        return 0;
    }

    public void ShowArmyDetail(int iUnitModelID)
    {
        // While the new-player guide runs, the detail view opens only at guide step 160; at any
        // other step the method returns.
        if (JudgeIsNewer() == true)
        {
            if (iGuideStep == 160)
            {

            }
            else
            {
                return;
            }
        }


        // Needs clubClassMy. When the ID equals UpEquipID, slot 2 gets that ID if it is positive,
        // or 0 otherwise (for example, ID 0 with UpEquipID 0 stores 0), then the equipment panel
        // opens.
        if (iUnitModelID == clubClassMy.UpEquipID)
        {//查看特装详细信息
            if (clubClassMy.UpEquipID > 0)
            {
                AppDelegate.setIntValue(2, iUnitModelID);//prepareEquipUnitId
            }
            else
            {//新的特装
                AppDelegate.setIntValue(2, 0);//prepareEquipUnitId
            }
            AppDelegate.setIntValue(EEnumValue.EGuideStep, 200);//prepareSceneFrom

            GameObject equip = UIManager.AddChild(EUIType.ArmyCamp, "EquipUpPanel", GameObject.Find("UICanvas").transform);
            equip.name = "EquipUpPanel";
        }
        else
        {
            // Any other model ID is stored under EEnumValue.EClick with 100 under
            // EEnumValue.EGuideStep, and the army detail panel opens.
            AppDelegate.setIntValue(EEnumValue.EClick, iUnitModelID);//prepareUnitClass
            AppDelegate.setIntValue(EEnumValue.EGuideStep, 100);//prepareSceneFrom
            GameObject army = UIManager.AddChild(EUIType.ArmyCamp, "ArmyDetailPanel", GameObject.FindGameObjectWithTag("UICanvas").transform);
            army.name = "ArmyDetailPanel";
        }
    }

    /// <summary>
    /// 根据大类返回所有的道具，如果传了subcategory就返回对应子类ֵ
    /// </summary>
    /// <param name="iCategory">道具大类型1，2，3，5，6</param>
    /// <param name="iSubCategory">道具小类型ֵ</param>
    /// <returns>返回符合类型的ToolModelClass类</returns>
    public List<BagItemClass> GetToolListByCategory(short iCategory, short iSubCategory = 0)
	{
        // Returns a new list every time, empty when there are no tools. Only items with Num above
        // 0 and the requested category are included.
        List<BagItemClass> itemList = new List<BagItemClass>();
        if (dicMyToolList != null && dicMyToolList.Count > 0)
        {
            foreach (KeyValuePair<int, BagItemClass> ite in dicMyToolList)
            {
                if (ite.Value.Num > 0 && ite.Value.ToolModelClass.Category == iCategory)
                {
                    // Subcategory 0 keeps every item in the category. Otherwise items must match
                    // the subcategory, except that category 6 also keeps subcategory 1; for
                    // example (6, 3) returns subcategory 3 and subcategory 1 items.
                    if (iSubCategory == 0)
                    {//没有分子类的
                        itemList.Add(ite.Value);
                    }
                    else if (iSubCategory == ite.Value.ToolModelClass.SubCategory)
                    {
                        itemList.Add(ite.Value);
                    }
                    else if (iCategory == 6 && ite.Value.ToolModelClass.SubCategory == 1)
                    {
                        itemList.Add(ite.Value);
                    }
                }
            }
        }
        return itemList;
	}
    /// <summary>
    /// 判断是否有可升级或可装备的组件
    /// </summary>
    /// <param name="unitclass"></param>
    /// <returns></returns>
    public bool IfImageGreeAdd2(UnitClass unitclass)
    {
        // Needs dicAllUnitUpList and dicMyUpItemList to be filled. Returns true as soon as an
        // upgrade or equip option is found.
        List<Dictionary<string, string>> allUnitUpList = new List<Dictionary<string, string>>();
        if (dicAllUnitUpList.ContainsKey(unitclass.ModelID))
        {
            allUnitUpList = dicAllUnitUpList[unitclass.ModelID];
        }
        else
        {
            allUnitUpList = null;
        }
        // Both dictionaries are copies of the model data, so removing rows from the second one
        // does not change the shared card data.
        Dictionary<int, ArmsCardModelClass> armscardlist = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(unitclass.ModelClass.Armscardgid));
        Dictionary<int, ArmsCardModelClass> armscardlist2 = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(unitclass.ModelClass.Armscardgid));

        if (allUnitUpList != null)
        {
            for (int i = 0; i < allUnitUpList.Count; i++)
            {
                string[] upStr = allUnitUpList[i]["str"].Split(',');
                // For a record with IfEquip "0": all four flags "1" returns true at once;
                // otherwise any slot flagged "0" returns true when an owned upgrade item's ModelID
                // equals that slot's card ID.
                if (allUnitUpList[i]["IfEquip"] == "0")
                {

                    if (upStr[0] == "1" && upStr[1] == "1" && upStr[2] == "1" && upStr[3] == "1")
                    {
                        return true;
                    }
                    if (upStr[0] == "0")
                    {
                        foreach (int x in dicMyUpItemList.Keys)
                        {
                            // The record's RowId must exist in the card data, or this lookup
                            // throws.
                            if (dicMyUpItemList[x].ModelID == armscardlist[int.Parse(allUnitUpList[i]["RowId"])].Cardid1)
                            {

                                return true;
                            }
                        }
                    }
                    if (upStr[1] == "0")
                    {
                        foreach (int x in dicMyUpItemList.Keys)
                        {
                            if (dicMyUpItemList[x].ModelID == armscardlist[int.Parse(allUnitUpList[i]["RowId"])].Cardid2)
                            {
                                return true;
                            }
                        }
                    }
                    if (upStr[2] == "0")
                    {
                        foreach (int x in dicMyUpItemList.Keys)
                        {
                            if (dicMyUpItemList[x].ModelID == armscardlist[int.Parse(allUnitUpList[i]["RowId"])].Cardid3)
                            {
                                return true;
                            }
                        }
                    }
                    if (upStr[3] == "0")
                    {
                        foreach (int x in dicMyUpItemList.Keys)
                        {
                            if (dicMyUpItemList[x].ModelID == armscardlist[int.Parse(allUnitUpList[i]["RowId"])].Cardid4)
                            {
                                return true;
                            }
                        }
                    }
                }
                // Every record's row is removed, whatever its IfEquip value, so the loop below
                // only sees rows that have no record.
                if (armscardlist2.ContainsKey(int.Parse(allUnitUpList[i]["RowId"])))
                {
                    armscardlist2.Remove(int.Parse(allUnitUpList[i]["RowId"]));
                }
            }
        }

        // A row with no record counts when the unit's level is at least its Needlv and an owned
        // upgrade item matches any of its four card IDs.
        foreach (int i in armscardlist2.Keys)
        {
            if (unitclass.UnitLvl >= armscardlist2[i].Needlv)
            {
                foreach (int x in dicMyUpItemList.Keys)
                {
                    if (dicMyUpItemList[x].ModelID == armscardlist2[i].Cardid1 || dicMyUpItemList[x].ModelID == armscardlist2[i].Cardid2
                        || dicMyUpItemList[x].ModelID == armscardlist2[i].Cardid3 || dicMyUpItemList[x].ModelID == armscardlist2[i].Cardid4)
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }
    ////放大缩小世界地图空中网络
    public void ChangeWorldMapAirShow(byte iShowAirID)
    {
        // Does nothing unless a world map scene object is present; passes the air ID to
        // MoveCameraToAir with 1 as the second argument.
        GameObject goWorldMap = GameObject.FindGameObjectWithTag("WorldMapScene");
        if (goWorldMap != null)
        {
            WorldMapScene sceneWorldMap = goWorldMap.GetComponent<WorldMapScene>();
            sceneWorldMap.MoveCameraToAir(iShowAirID, 1);
        }
    }

    void AppDelegatePauseGame()
    {
        GameUtils.doDebug("App_ApplicationOut-1");
        // Returns early within 1000 ms of the last handled resume; unlike resume, it never updates
        // iResumeSec.
        if ((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc)).TotalMilliseconds - iResumeSec < 1000)
        {
            return;
        }
        GameUtils.doDebug("App_ApplicationOut-2");

        // Only Android stops the SDK analytics session.
        if (LuaFramework.AppConst.iAppPlatform == (int)PlatFormType.Android)
        {
            AnySdk.AnalyticsStopSession();
        }
    }

    void AppDelegateResumeGame()
    {
        GameUtils.doDebug("App_ApplicationIn-1");
        TimeSpan ts = (DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));
        // Handles a resume at most once per second: with iResumeSec at 5000 and the current time
        // at 5600 ms, the difference of 600 is under 1000, so the call returns.
        if (ts.TotalMilliseconds - iResumeSec < 1000)
        {
            return;
        }
        iResumeSec = ts.TotalMilliseconds;

        // Sets the frame rate to 30 again and tells the stored scene about the resume before the
        // Android analytics session restarts.
        UnityEngine.Application.targetFrameRate = 30;
        GameUtils.doDebug("App_ApplicationIn-2");

        if (baseScene != null)
        {
            baseScene.ApplicationIn(false);
        }
        if (LuaFramework.AppConst.iAppPlatform == (int)PlatFormType.Android)
        {
            AnySdk.AnalyticsStartSession();
        }
    }

    private void OnApplicationFocus(bool blnFocus)
    {
        GameUtils.doDebug(DateTime.Now.Hour + ":" + DateTime.Now.Minute + ":" + DateTime.Now.Second + "OnApplicationFocus-=blnFocus=" + blnFocus);
        // Focus events before Start, or while blnPhone is false, are only logged. Gaining focus
        // runs resume and losing it runs pause.
        if (isInStart == false)
        {
            return;
        }
        if (blnPhone)
        {
            if (blnFocus)
            {//开启程序
                AppDelegateResumeGame();
            }
            else
            {//关闭程序
                AppDelegatePauseGame();
            }
        }
    }

    public void SaveDateToSdk(int iDataType)
    {
        // Only Android reports the role data, but iCreate is set to -1 on every platform.
        if (LuaFramework.AppConst.iAppPlatform == (int)PlatFormType.Android)
        {
            AnySdk.SubmitLoginGameRole(iDataType);
        }
        iCreate = -1;
    }

    public void DoExit()
    {
        // Only Android calls the SDK exit; on other platforms nothing happens.
        if (LuaFramework.AppConst.iAppPlatform == (int)PlatFormType.Android)
        {
            AnySdk.DoExit();
        }
    }

    public int GetChannelID()
    {
        // Returns 0 on any platform except Android.
        int iResult = 0;
        if (LuaFramework.AppConst.iAppPlatform == (int)PlatFormType.Android)
        {
            iResult = AnySdk.GetChannelID();
        }
        return iResult;
    }
    /// <summary>
    /// 设置无效区域画面
    /// </summary>
    /// <param name="blnShow"></param>
    /// <param name="blnSetTop"></param>
    public void SetAroundMaskShow(bool blnShow = true, bool blnSetTop = false)
    {
        // Only works when blnIphoteX is set. AroundRight and AroundLeft under the base canvas are
        // each shown or hidden, and moved to the top when blnSetTop is true; a missing one is
        // skipped.
        if (AppDelegate.blnIphoteX)
        {//IPHOTEX特殊处理
            Transform baseCanvas = GameObject.FindGameObjectWithTag(Contans.TAG_BaseCanvas).transform;
            Transform goAR = baseCanvas.FindChild("AroundRight");
            if (goAR != null)
            {
                goAR.gameObject.SetActive(blnShow);
                if (blnSetTop)
                {
                    global::UIManager.GetInstance().SetSiblingToTop(goAR.gameObject);
                }
            }
            Transform goAL = baseCanvas.FindChild("AroundLeft");
            if (goAL != null)
            {
                goAL.gameObject.SetActive(blnShow);
                if (blnSetTop)
                {
                    global::UIManager.GetInstance().SetSiblingToTop(goAL.gameObject);
                }
            }
        }
    }
}
