/*
 * Drives the main city panel: Start registers a network receive delegate and the button listeners,
 * builds the prestige list and the pay bar, asks the server for the strength ranking, and then
 * runs the officer guide. Server replies come back through MsgDelegate, which picks a branch by
 * MsgId and updates texts, the upgrade countdown fields or an error dialog, and OnDestroy removes
 * that delegate again. Pay and soldier counts are animated by coroutines that tick once per second
 * against a per-second rate. The tab buttons, the return button and the guide dialog share the
 * guide-step fields, so tab clicks are ignored while the guide sequence is running.
 * ShowPayAndPrestige must fill iAirPrestige before ShowPrestige reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class MainCityScene : Base
{
    public Button button_return;
    public Button button_cname;
    public GameObject Gobbutton_shengji;//升级按钮
    public Text textuptime;
    public Text text_soldier;
    public Image imageBarSoldier;
    private int iVip;

    public Text text_StrengthRank;
    public Text text_Strength;//实力总分
    public Text text_CupRank;
    public Text text_CupNum;
    public Text text_MedalKing;
    public Text text_MedalDiamond;
    public Text text_MedalPlatinum;
    public Text text_MedalGold;
    public Text text_MedalSilver;
    public Text text_MedalBrass;

    public Text text_PayNumber;//内政官员的俸禄
    public Text text_Pname;

    int itype;
    private Dictionary<int, int> dStrengh;
    private Dictionary<int, string[]> dicGeZizhuangtai;
    LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;
    private int[] iMCzhangong = new int[] { 21, 51, 95, 155, 223, 323, 440, 615, 833, 1150, 1569, 2148, 2968, 4089, 5655, 7846, 10907, 15197, 21192, 29577, 41312, 47762, 80772, 112962, 158012, 221062, 309312, 432837, 605752 };
    #region
    //点击建造格子出现
    GameObject MC_card;
    Transform tfCardPartent;
    Dictionary<int, float> dicPerMax;
    #endregion
    #region 所有计时
    private float timer;
    //Int_CountDown倒计时总时间
    private int Int_CountDown;
    //iTimerUp倒计时结束时间
    private int iTimerUp;
    private float timer1;
    private float timer2;
    //征收每秒征收得到的多少钱
    private float levymiao;
    //主城等级
    private int iMClevel;
    public Image image_Medil;//勋章
    #endregion
    private int iScreenWidth;//手机屏幕宽度

    public GameObject gobtop;

    /// <summary>
    /// Current soldier count. iSolderNum reads and writes it, and iPersonUP raises it until it
    /// reaches Personmax.
    /// </summary>
    private int iPersonnum;
    private int Personmax;
    private int ipersonMax;
    private int ipersonMaxvip;
    private int iVipbuy;
    public GameObject gobTexiao;//进度条下贴的士兵特效

    private int endTime;
    /// <summary>
    /// Seconds collected by iPersonUP at fractional rates. It starts at 1 and is reset to 0 each
    /// time a soldier is added.
    /// </summary>
    private int itime = 1;
    private float timer3;
    private bool bYuanZheng;
    private Vector3 Vect_Start;
    private Vector3 Vect_End;
    private float fEndPos;
    public int iSolderNum
    {
        get { return iPersonnum; }
        set { iPersonnum = value; }
    }
    private string text_Name;
    /// <summary>
    /// Set true by a successful upgrade reply and false by a successful speed-up reply. AgainTimer
    /// only recomputes the countdown while it is true.
    /// </summary>
    private bool isTimer;

    public Button btnOfficer;
    public Button btnPrestige;
    public Button btnAchieve;
    /// <summary>
    /// The tab button that is currently selected. Its child "Image" stays hidden while it is
    /// selected and is shown again when another tab takes over.
    /// </summary>
    private GameObject btnNowGobj;
    public GameObject objOfficer;
    public GameObject objPrestige;
    public GameObject objAchieve;
    public GameObject PrestigeItem;
    /// <summary>
    /// Full pixel width of the pay bar when pay equals its maximum. The clamp to 366 in the pay
    /// code matches this value.
    /// </summary>
    private float xBar = 366f;
    private float yBar = 13f;
    public Text txtPay;
    public Image imgPayBar;
    /// <summary>
    /// For each AirID, the sum of IPrestige over all map models in that area. It is the denominator
    /// for each row in ShowPrestige.
    /// </summary>
    private Dictionary<int, int> iAirPrestige;
    private int iPreNow;//声望总和
    private int iStateNow;//兵的状态
    private int iGZlevel;
    /// <summary>
    /// Full pixel width of one prestige row bar, reached when an area's prestige equals its total.
    /// </summary>
    private float xPrestigeBar = 496f;
    private Dictionary<int, OfficerClass> dicOfficer;

    //图鉴
    public Button PokedexBtn;

    /// <summary>
    /// The delegate is registered before Init sends the strength request, so the reply reaches
    /// MsgDelegate. The officer tab is taken as the selected tab before any click. JudgeStep runs
    /// last so the guide attaches to a panel that is already built.
    /// </summary>
    private void Start()
    {

        msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        button_cname.onClick.AddListener(ShowChanggeName);
        btnOfficer.onClick.AddListener(OnClick_Officer);
        btnPrestige.onClick.AddListener(OnClick_Prestige);
        btnAchieve.onClick.AddListener(OnClick_Achieve);
        btnNowGobj = btnOfficer.gameObject;
        // Replaces any Inspector value of PokedexBtn with the button found at this child path.
        PokedexBtn = this.transform.FindChild("Imgmap/ButtonGreenL_Pokedex").GetComponent<Button>();
        PokedexBtn.onClick.AddListener(OnClickPokedexBtn);

        Init();
        ShowPayAndPrestige();

        JudgeStep();
    }
    /// <summary>
    /// Builds the per-area prestige totals first, because ShowPrestige indexes them by the AirID of
    /// each area the player holds. Then it draws the pay bar and starts the pay coroutine.
    /// </summary>
    private void ShowPayAndPrestige()
    {
        //声望
        iAirPrestige = new Dictionary<int, int>();
        int needpre = 0;
        // Sums model prestige by area. For example, two models in AirID 3 worth 10 and 15 give
        // iAirPrestige[3] = 25.
        foreach (KeyValuePair<int, MapModelClass> Child in DataModelContro.GetMapModelData())
        {
            needpre += Child.Value.IPrestige;
            if (iAirPrestige.ContainsKey(Child.Value.AirID))
            {
                iAirPrestige[Child.Value.AirID] += Child.Value.IPrestige;
            }
            else
            {
                iAirPrestige[Child.Value.AirID] = Child.Value.IPrestige;
            }
        }
        int playerPre = 0;
        foreach (MapAirClass Child in AppDelegate.dicMapAirList.Values)
        {
            playerPre += Child.Prestige;
        }
        // Each AirID in dicMapAirList needs a matching entry built above, because ShowPrestige
        // reads iAirPrestige[airId] directly.
        ShowPrestige();
        PayIncreaseShow();
    }

    /// <summary>
    /// 点击篡改昵称按钮
    /// </summary>
    private void ShowChanggeName()
    {
        if (JudgeIsNewer())
        {
            return;
        }
        GameObject go = UIManager.AddChild(GameObject.Find("UICanvas").transform, EUIType.Setting);
        go.transform.FindChild("Image_Back").gameObject.SetActive(false);
        go.transform.FindChild("ImgBack").gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击查看图鉴按钮
    /// </summary>
    void OnClickPokedexBtn()
    {
        if (JudgeIsNewer())
        {
            return;
        }
        AppDelegate.LoadLuaPanel(this, "Pokedex", false, false);
    }
    #region 点击主城公用按钮
    /// <summary>
    /// 点击官阶
    /// </summary>
    private void OnClick_Officer()
    {
        if (JudgeIsNewer())
        {
            return;
        }
        //点击军候的引导
        if (iGuideStep == 210)
        {
            if (iGuideStepSec != 0)
            {
                return;
            }
        }
        // Acts only when another tab is selected: it shows the old tab's "Image" again, hides the
        // new one, and leaves only the officer content active.
        if (btnOfficer.gameObject != btnNowGobj)
        {
            btnNowGobj.transform.FindChild("Image").gameObject.SetActive(true);
            btnNowGobj = btnOfficer.gameObject;
            btnNowGobj.transform.FindChild("Image").gameObject.SetActive(false);
            objOfficer.SetActive(true);
            objPrestige.SetActive(false);
            objAchieve.SetActive(false);
        }
    }
    /// <summary>
    /// 点击声望
    /// </summary>
    private void OnClick_Prestige()
    {
        if (JudgeIsNewer())
        {
            return;
        }
        //点击军候的引导
        if (iGuideStep == 210)
        {
            if (iGuideStepSec != 0)
            {
                return;
            }
        }
        if (btnPrestige.gameObject != btnNowGobj)
        {
            btnNowGobj.transform.FindChild("Image").gameObject.SetActive(true);
            btnNowGobj = btnPrestige.gameObject;
            btnNowGobj.transform.FindChild("Image").gameObject.SetActive(false);
            objOfficer.SetActive(false);
            objPrestige.SetActive(true);
            objAchieve.SetActive(false);
        }
    }
    /// <summary>
    /// 点击成就
    /// </summary>
    private void OnClick_Achieve()
    {
        if (JudgeIsNewer())
        {
            return;
        }

        //点击军候的引导
        if (iGuideStep == 210)
        {
            if (iGuideStepSec != 0)
            {
                return;
            }
        }
        DialogManager.CreateSingleButtonDialog("功能未完善！");
    }
    #endregion
    /// <summary>
    /// Lists every area the player holds as one PrestigeItem row, from highest to lowest prestige.
    /// Each row shows "held/total" and a bar scaled to xPrestigeBar.
    /// </summary>
    private void ShowPrestige()
    {
        Transform trPrestigeContent = objPrestige.transform.Find("Viewport/PrestigeContent");
        //按声望排序
        int[] sortPrestige = new int[AppDelegate.dicMapAirList.Count];
        int i = -1;
        foreach (int airId in AppDelegate.dicMapAirList.Keys)
        {
            i++;
            sortPrestige[i] = airId;
        }
        // Bubble sort in descending order. A swap happens only when the left value is strictly
        // smaller, so equal values keep their dictionary order. For example, prestiges [5,9,7]
        // become [9,5,7] and then [9,7,5] in the first pass.
        for (int j = 0; j < sortPrestige.Length - 1; ++j)
        {
            for (int k = 0; k < sortPrestige.Length - 1 - j; ++k)
            {
                if (AppDelegate.dicMapAirList[sortPrestige[k]].Prestige < AppDelegate.dicMapAirList[sortPrestige[k + 1]].Prestige)
                {
                    int swApr = sortPrestige[k];
                    sortPrestige[k] = sortPrestige[k + 1];
                    sortPrestige[k + 1] = swApr;
                }
            }
        }
        for (i = 0; i < sortPrestige.Length; ++i)
        {
            // Rows are added under PrestigeContent; existing children are not removed first.
            GameObject go = Instantiate(PrestigeItem, trPrestigeContent) as GameObject;
            go.transform.localScale = Vector3.one;
            MapAirModelClass mapModel = DataModelContro.GetMapAirModelClassByModelID(AppDelegate.dicMapAirList[sortPrestige[i]].ModelID);

            go.transform.FindChild("TxtName").GetComponent<Text>().text = mapModel.Name;
            go.transform.FindChild("TxtNum").GetComponent<Text>().text = AppDelegate.dicMapAirList[sortPrestige[i]].Prestige + "/" + iAirPrestige[sortPrestige[i]];
            // Bar width is held prestige over the area total times 496. For example, 30 of 120
            // gives 124 px. Unlike the pay bar, the width is not clamped.
            float x = (float)AppDelegate.dicMapAirList[sortPrestige[i]].Prestige / (float)iAirPrestige[sortPrestige[i]] * xPrestigeBar;
            go.transform.FindChild("ImgBar").GetComponent<RectTransform>().sizeDelta = new Vector2(x, 11f);
        }
    }
    /// <summary>
    /// 重登主页后剩余时间
    /// </summary>
    public void AgainTimer()
    {
        if (isTimer)
        {
            Int_CountDown = iTimerUp - GameUtils.GetNowServerTime();
            if (Int_CountDown <= 0)
            {
                Int_CountDown = 1;
            }
        }
    }
    private void Update()
    {
    }

    /// <summary>
    /// 显示俸禄增长：现有/最大值
    /// </summary>
    public void PayIncreaseShow()
    {
        int payMax = DataModelContro.GetOfficerModelDataByLevel(AppDelegate.cityClassMy.IOffcierID).PayMax;
        float payMiao = DataModelContro.GetOfficerModelDataByLevel(AppDelegate.cityClassMy.IOffcierID).PayBySecond;
        int payNow = AppDelegate.cityClassMy.iPay;
        int payItime = 1;

        //俸禄飘字
        txtPay.text = payNow + "/" + payMax;
        //薪水条长度
        float xWidth = (float)payNow / (float)payMax * xBar;
        if (xWidth > 366)
        {
            xWidth = 366f;
        }
        imgPayBar.GetComponent<RectTransform>().sizeDelta = new Vector2(xWidth, yBar);
        StartCoroutine(iPayUp(payNow, payMax, payMiao, payItime));
    }
    //俸禄实时变化函数
    public IEnumerator iPayUp(int IPayNow, int IPayMax, float IPayMiao, int Itime)
    {
        yield return new WaitForSeconds(1);
        while (IPayNow < IPayMax)
        {
            yield return new WaitForSeconds(1);
            Itime++;
            while (Itime * IPayMiao >= 1)
            {
                Itime = 0;
                IPayNow++;
                if (IPayNow >= IPayMax)
                {
                    IPayNow = IPayMax;
                }
                //俸禄飘字
                txtPay.text = IPayNow + "/" + IPayMax;
                //薪水条长度
                float xWidth = (float)IPayNow / (float)IPayMax * xBar;
                if (xWidth > 366)
                {
                    xWidth = 366f;
                }
                imgPayBar.GetComponent<RectTransform>().sizeDelta = new Vector2(xWidth, yBar);
            }
        }
    }
    //征收兵力实时变化函数
    public IEnumerator iPersonUP()
    {
        while (iPersonnum < Personmax)
        {
            yield return new WaitForSeconds(1);
            itime++;
            if (levymiao >= 1)
            {
                iPersonnum = iPersonnum + (int)levymiao;
                if (iPersonnum >= Personmax)
                {
                    iPersonnum = Personmax;
                    gobTexiao.SetActive(false);
                }
                text_soldier.text = iPersonnum + "/" + Personmax;
                float Percent = (float)iPersonnum / (float)Personmax * 517;
                imageBarSoldier.rectTransform.sizeDelta = new Vector2(Percent, 19);
            }
            else if (levymiao < 1)
            {
                while (itime * levymiao > 1)
                {
                    itime = 0;
                    iPersonnum++;
                    if (iPersonnum >= Personmax)
                    {
                        iPersonnum = Personmax;
                        gobTexiao.SetActive(false);
                    }
                    text_soldier.text = iPersonnum + "/" + Personmax;
                    float Percent = (float)iPersonnum / (float)Personmax * 517;
                    imageBarSoldier.rectTransform.sizeDelta = new Vector2(Percent, 19);
                }
            }
        }
    }
    /// <summary>
    /// 士兵特效的出现
    /// </summary>
    /// <returns></returns>
    public IEnumerator Show_TeXiao()
    {
        while (iPersonnum < Personmax)
        {
            gobTexiao.transform.DOLocalMoveX(-316 + ((float)iPersonnum / (float)Personmax) * 517, 3);
            gobTexiao.transform.localPosition = new Vector3(-316, -25, 0);
            yield return new WaitForSeconds(3);
        }
    }

    /// <summary>
    /// 主城初始化
    /// </summary>
    public void Init()
    {
        if (string.IsNullOrEmpty(AppDelegate.clubClassMy.ClubName))
        {
            text_Name = AppDelegate.clubClassMy.ClubID.ToString();
        }
        else
        {
            text_Name = AppDelegate.clubClassMy.ClubName;
        }
        //显示时间，更新数据
        MainCityShow();

    }
    /// <summary>
    /// 时间格式转换
    /// </summary>
    /// <param name="time"></param>
    /// <returns></returns>
    private string ShowTime(int time)
    {
        int h = time / 3600;
        int m = (time % 3600) / 60;
        int s = time % 60;
        string str = string.Empty;
        if (h > 0)
        {
            str = str + h + "时";
        }
        if (m > 0)
        {
            str = str + m + "分";
        }
        if (s > 0)
        {
            str = str + s + "秒";
        }
        return str;
    }
    /// <summary>
    /// 刷新主城数据
    /// </summary>
    public void MainCityShow()
    {

        if (AppDelegate.clubClassMy.ClubName != null)
        {
            text_Pname.text = AppDelegate.clubClassMy.ClubName;
        }
        else
        {
            text_Pname.text = AppDelegate.clubClassMy.ClubID.ToString();
        }
        text_Strength.text = AppDelegate.clubClassMy.AbilityNow.ToString();
        //给实力排行榜请求消息请求实力排行榜 
        GetStrengthCommodity();
    }

    /// <summary>
    /// 主城界面的自适应
    /// </summary>
    public void Screenshow()
    {
        float UnityUI = GameObject.Find("UICanvas").GetComponent<RectTransform>().sizeDelta.x;//获取屏幕的宽度
        Debug.Log("屏幕宽度：" + iScreenWidth);
        float zuo = UnityUI - 506;
        float zhuanhuanbi = zuo / 632;
        gobtop.transform.localScale = new Vector3(zhuanhuanbi, zhuanhuanbi, zhuanhuanbi);
        Vect_Start = new Vector3(-198, -200, 0);
    }
    /// <summary>
    /// Counts the areas whose IsAcross is 1. A null area list gives 0.
    /// </summary>
    public void ZouOpenNum()
    {
        int openNum = 0;
        if (AppDelegate.dicMapAirList != null)
        {
            foreach (var item in AppDelegate.dicMapAirList)
            {
                if (item.Value.IsAcross == 1)
                {
                    openNum++;
                }
            }
        }
    }
    #region 主城公共用按钮的OnClick()方法
    //VIP
    public void Onclick_Vip()
    {
        if (iGuideStep == 70)
        {
            return;
        }
        Destroy(this.gameObject);
        GameObject go = UIManager.SetGameObjectByPathName(GameObject.FindGameObjectWithTag("UICanvas").transform, "MainCity", "VipPanel");
        go.name = "VipPanel";
    }
    //返回
    public void Onclick_Return()
    {
        //点击军候的引导
        if (iGuideStep == 210)
        {
            if (iGuideStepSec != 0)
            {
                return;
            }
        }
        Destroy(this.gameObject);
        NetManager.GetClubInfo();
    }
    //军政测试，按钮
    public void Onclick_ceshi()
    {
        UIManager.SetGameObjectByPathName(GameObject.Find("UICanvas").transform, "MengHuo", "MengHuoPanel");
    }
    #endregion

    #region 接收消息事件
    /// <summary>
    /// 实力排行榜
    /// </summary>
    public void ReceiveStrengh(NetBitStream bitStream, int iRet)
    {
        dStrengh = new Dictionary<int, int>();
        for (int i = 0; i < iRet; ++i)
        {
            int IClubID = bitStream.ReadInt();//军团id
            int IAbility = bitStream.ReadInt();//实力
            int IOfficerID = bitStream.ReadInt();//司令官
            string ClubName = bitStream.ReadString();//军团名
            if (!dStrengh.ContainsKey(IClubID))
            {
                dStrengh.Add(IClubID, i + 1);
            }
        }
        if (dStrengh != null)
        {
            if (dStrengh.ContainsKey((int)AppDelegate.clubClassMy.ClubID))
            {
                text_StrengthRank.text = "排名 " + dStrengh[(int)AppDelegate.clubClassMy.ClubID];
            }
            else
            {
                text_StrengthRank.text = "排名 " + "未入榜";
            }
        }
    }
    /// <summary>
    /// 战功排行榜
    /// </summary>
    void ReceiveTrophy(NetBitStream bitStream, int iRet)
    {
        for (int i = 0; i < iRet; ++i)
        {
            int IClubID = bitStream.ReadInt();//军团id
            int ITrophy = bitStream.ReadInt();
            int k = i + 1;
        }
    }

    
    #endregion

    #region 发送消息事件
    /// <summary>
    /// 请求主城信息，第一个参数表示随机名，第二个表示是否随机名
    /// </summary>
    public void GetMainCityMessage()
    {
        NetManager.GetMainCity(0, false);
        GameUtils.doDebug("MCITY_MESSAGE send15008", 0);
    }
    /// <summary>
    /// 请求主城升级
    /// </summary>
    void GetMainCityUp()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_MCITYUP);
        NetManager.Send(bitStream);
        GameUtils.doDebug("MCITY_MCITYUP send15007", 0);
    }
    /// <summary>
    /// 领取征收
    /// </summary>
    void GetLevyLinqu()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_LEVYLINQU);
        NetManager.Send(bitStream);
        GameUtils.doDebug("MCITY_LEVYLINQU send15010", 0);
    }
    /// <summary>
    /// 发送获得实力排行列表请求消息
    /// </summary>
    private void GetStrengthCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.Rank_Strength);
        NetManager.Send(bitStream);
        GameUtils.doDebug("Rank_Strength send15002", 0);

    }
    /// <summary>
    /// 发送获得战功排行列表请求消息
    /// </summary>
    private void GetTrophyCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.RANK_TROPHY);
        NetManager.Send(bitStream);
        GameUtils.doDebug("RANK_TROPHY send18004", 0);
    }

    /// <summary>
    /// 发送获得赛季排名
    /// </summary>
    private void GetSeasonCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.RANK_SEASON);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GeRankMain send18003", 0);
    }
    /// <summary>
    /// 发送获得勋章列表请求消息
    /// </summary>
    private void GetMedalCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_MEDAL);
        NetManager.Send(bitStream);
        GameUtils.doDebug("MCITY_MEDAL send18007", 0);
    }
    /// <summary>
    /// 购买界面内格子
    /// </summary>
    /// <param name="igezi"></param>
    public void GetCardBuy(byte igezi)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_BUYCARDGRID);
        bitStream.WriteByte(igezi);
        NetManager.Send(bitStream);
        GameUtils.doDebug("MCITY_BUYCARDGRID send15012", 0);

    }
    /// <summary>
    /// 主城加速
    /// </summary>
    /// <param name="bType">道具的类型</param>
    /// <param name="iMoldeID">道具的id</param>
    /// <param name="iNum">数量</param>
    public void GetMcityJiasu(byte bType, int iMoldeID, short iNum)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_MCUPJIASU);
        bitStream.WriteByte(bType);
        bitStream.WriteInt(iMoldeID);
        bitStream.WriteShort(iNum);
        NetManager.Send(bitStream);
        GameUtils.doDebug("MCITY_MCUPJIASU send15022", 0);
    }

    /// <summary>
    /// Handles every incoming message by checking MsgId against each header with separate if
    /// blocks; messages with other IDs are ignored. Each branch reads the leading byte first and
    /// reads the rest of the payload only for the codes that carry one.
    /// </summary>
    public void MsgDelegate(NetBitStream bitStream)
    {
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.Rank_Strength)//实力排行榜
        {
            // In this reply the first byte is a count, not a status, so at most 255 entries
            // arrive. A count of 0 shows the empty-ranking dialog and text.
            byte iRet = bitStream.ReadByte();//返回数量
            GameUtils.doDebug("back15002--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                DialogManager.CreateSingleButtonDialog("没有实力排行。");
                text_StrengthRank.text = "排名 赛季未开启";
            }
            else
            {//显示具体的指挥官列表
                Debug.Log("返回实力排名人数:" + iRet);
                ReceiveStrengh(bitStream, iRet);
            }
        }
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.RANK_TROPHY)//主城奖杯排行
        {
            byte iRet = bitStream.ReadByte();//返回码
            GameUtils.doDebug("back18004--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                // The trophy count is read only after a success code. A count of 0 stops before
                // any records are read.
                short Trophynum = bitStream.ReadShort();
                Debug.Log("奖杯排行榜人数:" + Trophynum);
                if (Trophynum == 0)
                {//无人上榜，清空
                    return;
                }
                
                ReceiveTrophy(bitStream, Trophynum);
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("未登录。");
            }
        }
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.RANK_SEASON)
        {
            byte iRet = bitStream.ReadByte();//返回码

            GameUtils.doDebug("back18003--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                int IRet = bitStream.ReadInt();
                int IGeRank = bitStream.ReadInt();
                short GeCha = bitStream.ReadShort();
                // Moves the medal image left by 14 px for each digit beyond two: 100–999 moves it
                // by −14, 1000–9999 by −28, and 10000 or more by −42. The move is added to the
                // current position, so every reply shifts it again.
                if (IRet > 9999)
                {
                    image_Medil.transform.localPosition = (Vector2)(image_Medil.transform.localPosition) + new Vector2(-42, 0);
                }
                else if (IRet > 999)
                {
                    image_Medil.transform.localPosition = (Vector2)(image_Medil.transform.localPosition) + new Vector2(-28, 0);
                }
                else if (IRet > 99)
                {
                    image_Medil.transform.localPosition = (Vector2)(image_Medil.transform.localPosition) + new Vector2(-14, 0);
                }
                if (GeCha == 0)
                {//无人上榜
                    return;
                }
            }
        }
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_MEDAL)
        {
            byte iRet = bitStream.ReadByte();//返回码
            GameUtils.doDebug("back18007--iRet=" + iRet, 0);
            // Sent before the code is checked, so the city info is requested again whatever the
            // reply code is.
            GetMainCityMessage();//更新勋章的数量
            if (iRet == 0)
            {
                // Eight ints arrive in a fixed order: six medal tiers, then the cup count, then
                // the cup rank.
                int I_IRet0 = bitStream.ReadInt();//王
                int I_IRet1 = bitStream.ReadInt();//金钢
                int I_IRet2 = bitStream.ReadInt();//铂金
                int I_IRet3 = bitStream.ReadInt();//黄金
                int I_IRet4 = bitStream.ReadInt();//银
                int I_IRet5 = bitStream.ReadInt();//铜
                int I_IRet6 = bitStream.ReadInt();//奖杯
                int I_IRet7 = bitStream.ReadInt();//奖杯排行
                text_MedalKing.text = I_IRet0.ToString();
                text_MedalDiamond.text = I_IRet1.ToString();
                text_MedalPlatinum.text = I_IRet2.ToString();
                text_MedalGold.text = I_IRet3.ToString();
                text_MedalSilver.text = I_IRet4.ToString();
                text_MedalBrass.text = I_IRet5.ToString();
                text_CupNum.text = I_IRet6.ToString();
                text_CupRank.text = "排名 " + I_IRet7.ToString();
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("未登录。");
            }
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_MCITYUP)//主城升级请求
        {
            byte iRet = bitStream.ReadByte();//返回码
            GameUtils.doDebug("back15007--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                // Stores the server end time and turns the countdown on. For example, an end time
                // of 1000 at server time 940 gives 60 seconds.
                int i_UpTime = bitStream.ReadInt();
                iTimerUp = i_UpTime;
                isTimer = true;
                Int_CountDown = i_UpTime - GameUtils.GetNowServerTime();
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("用户未登录。");
            }
            else if (iRet == 2)
            {
                DialogManager.CreateSingleButtonDialog("玩家信息丢失。");
            }
            else if (iRet == 3)
            {
                DialogManager.CreateSingleButtonDialog("主城等级错误。");
            }
            else if (iRet == 4)
            {
                DialogManager.CreateSingleButtonDialog("战功不足。");
            }
            else if (iRet == 5)
            {
                DialogManager.CreateSingleButtonDialog("主城正在升级。");
            }
        }
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_BUYCARDGRID)//在购买面板
        {
            byte iRet = bitStream.ReadByte();//返回码
            GameUtils.doDebug("back15012--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                // Passes the negated cost as the second argument to SetCoinAndYuanBao and requests
                // the city info again to show the new grid.
                int igold = bitStream.ReadInt();
                GetMainCityMessage();//更新主城
                AppDelegate.SetCoinAndYuanBao(0, -igold);
                DialogManager.CreateSingleButtonDialog("购买成功。");
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("参数传递错误。");
            }
            else if (iRet == 2)
            {
                DialogManager.CreateSingleButtonDialog("未登录。");
            }
            else if (iRet == 3)
            {
                DialogManager.CreateSingleButtonDialog("用户信息不存在。");
            }
            else if (iRet == 4)
            {
                DialogManager.CreateSingleButtonDialog("VIP等级不足。");
            }
            else if (iRet == 5)
            {
                DialogManager.CreateSingleButtonDialog("已经购买过。");
            }
            else if (iRet == 6)
            {
                DialogManager.CreateSingleButtonDialog("格子数错误。");
            }
            else if (iRet == 7)
            {
                DialogManager.CreateSingleButtonDialog("元宝不足。");
            }
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_LEVYLINQU)
        {
            // Sent before the reply is read, so the strength ranking is requested again for any
            // return code.
            GetStrengthCommodity();//重新
            byte iRet = bitStream.ReadByte();//返回码
            GameUtils.doDebug("back15010--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                int IRet = bitStream.ReadInt();
            }
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_MCUPJIASU)
        {
            byte iRet = bitStream.ReadByte();//返回码
            GameUtils.doDebug("back15022--iRet=" + iRet, 0);
            if (iRet == 0)
            {
                // Passes the negated cost to SetCoinAndYuanBao, shows the success dialog only if
                // the returned level byte is not zero, refreshes club and city info, and clears
                // the countdown.
                int igold = bitStream.ReadInt();
                AppDelegate.SetCoinAndYuanBao(0, -igold);
                byte iLevel = bitStream.ReadByte();//返回等级
                if (iLevel != 0)
                {
                    DialogManager.CreateSingleButtonDialog("加速成功。");
                }
                NetManager.GetClubInfo();
                GetMainCityMessage();
                isTimer = false;
                Int_CountDown = 0;
            }
            else if (iRet == 7)
            {
                DialogManager.CreateDialogGoToRecharge("您的元宝不足。");
            }
            else
            {
                // Uses the return code as an index into this array, which covers codes 0 to 13.
                // Code 0 is handled above, and code 7 goes to the recharge dialog instead.
                string[] strErrors = new string[] { "成功", "参数错误", "未登录", "玩家信息不存在", "主城信息不存在", "没有升级中的主城", "主城升级已完成", "钻石不足", "道具参数错误", "道具模型不存在", "道具类型错误", "不存在的道具", "道具数量不足", "参数错误" };
                DialogManager.CreateSingleButtonDialog(strErrors[iRet]);
            }
        }


    }
    //移除消息
    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }
    #endregion


    //成为军候的新手引导
    public void JudgeStep()
    {
        if (iGuideStep == 210)
        {
            if (iGuideStepSec == 1)//判断到底是不是这一步
            {
                //1.判断别的新手引导图标是否删除，都添加到主城场景里
                if (GameObject.Find("NewerGuide_NewerGuideImageArr") != null)
                { Destroy(GameObject.Find("NewerGuide_NewerGuideImageArr")); }
                //添加图标
                GameObject NewerGuideImageArr = UIManager.AddChild(btnOfficer.transform.parent, EUIType.NewerGuide_NewerGuideImageArr);
                NewerGuideImageArr.transform.localPosition = new Vector3(-153, -133, 0);
                NewerGuideImageArr.transform.eulerAngles = new Vector3(0, 0, 90);
                NewerGuideImageArr.transform.FindChild("Image").gameObject.SetActive(false);
                NewerGuideImageArr.transform.FindChild("ImgCanvas").gameObject.SetActive(true);
                NewerGuideImageArr.name = "NewerGuideImageArr";
                NewerGuideImageArr.SetActive(false);
                //添加新手引导
                GameObject NewerGuide = UIManager.AddChild(GameObject.Find("UICanvas").transform, EUIType.NewerGuide_NewerGuide);
                NewerGuide.name = "NewerGuide";
                NewerGuide.GetComponent<NewerGuide>().SetPersonAndText(3, "恭喜主公已经达到了军候，在这里主公您可以查看您对应的官阶以及提升到其他官阶的条件哦！");
                // Each click on the guide moves the sub-step forward: 1 shows the arrow and hides
                // the dialog, 2 hides the arrow and shows the pay text, and 3 moves the arrow to
                // (314, −336), turns it 180° and hides the dialog. At 4 the sub-step goes back to
                // 0, the server is told the step is now 220, and both objects are destroyed.
                NewerGuide.GetComponent<Button>().onClick.AddListener(
                    delegate ()
                    {
                        if (iGuideStepSec == 1)
                        {
                            NewerGuideImageArr.SetActive(true);
                            NewerGuide.transform.FindChild("ImgDialog").gameObject.SetActive(false);
                            iGuideStepSec = 2;
                        }
                        else if (iGuideStepSec == 2)
                        {
                            NewerGuideImageArr.SetActive(false);
                            NewerGuide.transform.FindChild("ImgDialog").gameObject.SetActive(true);
                            NewerGuide.GetComponent<NewerGuide>().SetPersonAndText(3, "主公每日都可以在这里领取俸禄，随着官职的不断提升，俸禄也会不断的增涨。");
                            iGuideStepSec = 3;
                        }
                        else if (iGuideStepSec == 3)
                        {
                            NewerGuideImageArr.SetActive(true);
                            NewerGuideImageArr.transform.localPosition = new Vector3(314, -336, 0);
                            NewerGuideImageArr.transform.eulerAngles = new Vector3(0, 0, 180);
                            NewerGuide.transform.FindChild("ImgDialog").gameObject.SetActive(false);
                            iGuideStepSec = 4;
                        }
                        else if (iGuideStepSec == 4)
                        {
                            iGuideStepSec = 0;
                            NetManager.ChangeGuideStep(220);
                            Destroy(NewerGuideImageArr);
                            Destroy(NewerGuide);
                        }
                    }
                         );
            }
        }
    }
}
