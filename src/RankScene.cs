/*
 * Runs the rank screen. On start it registers a network message handler, wires the tab buttons and
 * asks the server for the strength ranking. Each ranking reply goes through MsgDelegate, which
 * switches the middle panel with SetTrue and moves the tab highlight with ChangeGobj. It then
 * parses the payload into an array with the matching Resolve method and hands that array to the
 * panel's display component, found by object name. The season reply also stores the player's
 * trophy count in a field that the trophy panel reads later, and OnDestroy removes the handler
 * that Start added.
 */
using DG.Tweening;
using LuaFramework;
using UnityEngine;
using UnityEngine.UI;

public class RankScene : Base
{
    public Button button_Return;
    public Button button_Season;
    public Button button_Trophy;
    public Button button_Medal;
    public Button button_Strength;
    public Button button_Skeleton;
    public Text countDown;

    /// <summary>
    /// Parsed ranking arrays. Each is null until its reply arrives, and the matching Resolve method
    /// replaces it whole.
    /// </summary>
    private Season[] Seasons;
    private Trophy[] Trophys;
    private Medal[] Medals;
    private Strength[] Strengths;
    private Skeleton[] Skeletons;

    private int medal1_Me;                                //金骷髅头环服务器数
    private int medal2_Me;                                //银骷髅头环服务器数
    private int medal3_Me;                                //铜骷髅头环服务器数
    private int medal4_Me;                                //解码环服务器数
    private int skeletom1_Me;                             //金骷髅头环我的等级
    private int skeletom2_Me;                             //银骷髅头环我的等级
    private int skeletom3_Me;                             //铜骷髅头环我的等级

    public Image qualifying;
    public Text Trophy;
    public Text Name;
    public Text Me_trophy;
    public Text textTimer;
    /// <summary>
    /// Trophy count from the last successful season reply. It stays -1 until one arrives, and the
    /// trophy panel shows 0 for any value of 0 or less.
    /// </summary>
    private int trophy = -1;

    /// <summary>
    /// Tab buttons whose Image_display child ChangeGobj toggles: gobOld is the tab currently
    /// marked, and gobNew is the tab to mark next.
    /// </summary>
    private GameObject gobOld;
    private GameObject gobNew;
    /// <summary>
    /// Each flag is set once its reply has been handled. OnClick_Strength reads isStrength to
    /// decide whether to ask the server again.
    /// </summary>
    private bool isSeason = false;
    private bool isTrophy = false;
    private bool isMedal = false;
    private bool isStrength = false;
    private bool isSkeleton = false;

    private NetworkManager.ReceiveMessageDelegate msgDelegate;
    private GameObject goGuide1;

    void Start()
    {
        // Keeping the delegate in a field lets OnDestroy pass the same instance to
        // DelMessageDelegate.
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        button_Return.onClick.AddListener(OnClick_Return);
        button_Season.onClick.AddListener(OnClick_Season);
        button_Trophy.onClick.AddListener(OnClick_Trophy);
        button_Medal.onClick.AddListener(OnClick_Medal);
        button_Strength.onClick.AddListener(OnClick_Strength);
        button_Skeleton.onClick.AddListener(OnClick_Skeleton);
        // The strength ranking is the first panel requested; its reply is what first fills the
        // middle area.
        GetStrengthCommodity();


        // Both start at the strength tab, so the first ChangeGobj shows and then hides the same
        // Image_display, leaving the strength tab marked.
        gobOld = button_Strength.gameObject;
        gobNew = button_Strength.gameObject;
    }

    /// <summary>
    /// Called by the season panel when its countdown reaches zero, to swap the season view for its
    /// ended state.
    /// </summary>
    public void ShowEnd()
    {
        // Hides every sibling of the countdown text, the countdown itself included.
        foreach (Transform item in countDown.transform.parent)
        {
            item.gameObject.SetActive(false);
        }
        qualifying.gameObject.SetActive(false);
        Trophy.gameObject.SetActive(false);
        GameObject.Find("Season").transform.Find("Scroll View/Viewport").gameObject.SetActive(false);
        // Shown after the loop, so the timer stays visible even if its parent is one of the
        // siblings just hidden.
        textTimer.transform.parent.gameObject.SetActive(true);
    }

    void Update()
    {

    }

    /// <summary>
    /// Shows only the child of Image_Middle whose name matches the given panel and hides all its
    /// other children. A value with no branch here changes nothing.
    /// </summary>
    private void SetTrue(Middle obj)
    {
        Transform gob = GameObject.Find("Image_Middle").transform;
        if (obj == Middle.Season)
        {
            foreach (Transform item in gob)
            {
                if (item.gameObject.name == "Season")
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
        }

        if (obj == Middle.Trophy)
        {
            foreach (Transform item in gob)
            {
                if (item.gameObject.name == "Trophy")
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
        }
        if (obj == Middle.Medal)
        {
            foreach (Transform item in gob)
            {
                if (item.gameObject.name == "Medal")
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
        }

        if (obj == Middle.Strength)
        {
            foreach (Transform item in gob)
            {
                if (item.gameObject.name == "Strength")
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
        }

        if (obj == Middle.Skeleton)
        {
            foreach (Transform item in gob)
            {
                if (item.gameObject.name == "Skeleton")
                {
                    item.gameObject.SetActive(true);
                }
                else
                {
                    item.gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// gobNew must be set before the call. The old tab's Image_display is shown again and the new
    /// tab's is hidden, so exactly one tab looks selected. A null gobOld is skipped, but gobNew
    /// must not be null.
    /// </summary>
    private void ChangeGobj()
    {
        if (gobOld != null)
        {
            gobOld.transform.FindChild("Image_display").gameObject.SetActive(true);
        }
        gobOld = gobNew;
        gobOld.transform.FindChild("Image_display").gameObject.SetActive(false);
    }
    #region 按钮回调

    public void OnClick_Season()
    {
        DialogManager.CreateSingleButtonDialog("功能未完善。", null, null, "确定");
    }

    public void OnClick_Trophy()
    {
        DialogManager.CreateSingleButtonDialog("功能未完善。", null, null, "确定");
    }

    public void OnClick_Medal()
    {
        DialogManager.CreateSingleButtonDialog("功能未完善。", null, null, "确定");
    }

    /// <summary>
    /// If no strength data has arrived yet, a request is sent and the reply handler switches the
    /// panel. Otherwise the panel switches at once from the stored data.
    /// </summary>
    public void OnClick_Strength()
    {
        gobNew = button_Strength.gameObject;
        if (Strengths == null && !isStrength)
        {
            GetStrengthCommodity();
        }
        else
        {
            SetTrue(Middle.Strength);
            ChangeGobj();
        }


    }

    public void OnClick_Skeleton()
    {
        DialogManager.CreateSingleButtonDialog("功能未完善。", null, null, "确定");
    }

    #endregion 按钮回调

    #region 网络

    /// <summary>
    /// Each request method sends a message that carries only its header id, with no body.
    /// </summary>
    private void GetSeasonCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.RANK_SEASON);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GeRankMain send18003");
    }

    private void GetTrophyCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.RANK_TROPHY);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GeRankMain send18004");
    }

    private void GetMedalCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.RANK_MEDAL);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GeRankMain send18005");
    }

    private void GetStrengthCommodity()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.Rank_Strength);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GeRankMain send15002");
    }

    /// <summary>
    /// Called for every incoming message. Each branch checks its own header id, so messages for
    /// other screens pass through with no effect.
    /// </summary>
    public void MsgDelegate(NetBitStream bitStream)
    {

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.Rank_Strength)
        {
            // This first byte is handed to ResolveStrength as the row count; unlike the other
            // branches, it is not compared against a success code.
            int iRet = bitStream.ReadByte();
            isStrength = true;
            GameUtils.doDebug("back15002--iRet=" + iRet);
            SetTrue(Middle.Strength);
            ChangeGobj();
            ResolveStrength(bitStream, iRet);
            // The display needs Strengths already filled, so ResolveStrength must run before this
            // line.
            GameObject.Find("StrengthContent").GetComponent<StrengthDisplay>().Ergodic(Strengths);
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.RANK_SEASON)
        {
            int iRet = bitStream.ReadByte();
            GameUtils.doDebug("back18003--iRet=" + iRet);
            // Codes 1 to 4 each show a message dialog; any other non-zero code is ignored.
            if (iRet == 0)
            {
                isSeason = true;
                // Kept in the field so the trophy panel, loaded later, can show this count as the
                // player's own.
                trophy = bitStream.ReadInt();
                int iRank = bitStream.ReadInt();
                // Record layout after the header: trophy count, the player's rank, then this count
                // of ranking records.
                short dicNum = bitStream.ReadShort();
                SetTrue(Middle.Season);
                ChangeGobj();
                ResolveSeason(bitStream, dicNum);
                GameObject.Find("SeasonContent").GetComponent<SeasonDisplay>().Ergodic(Seasons, trophy, iRank);
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定");
            }
            else if (iRet == 2)
            {
                DialogManager.CreateSingleButtonDialog("用户不存在。", null, null, "确定");
            }
            else if (iRet == 3)
            {
                DialogManager.CreateSingleButtonDialog("赛季不存在。", null, null, "确定");
            }
            else if (iRet == 4)
            {
                DialogManager.CreateSingleButtonDialog("赛季未开启。", null, null, "确定");
            }
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.RANK_TROPHY)
        {
            int iRet = bitStream.ReadByte();
            GameUtils.doDebug("back18004--iRet=" + iRet);
            if (iRet == 0)
            {
                isTrophy = true;
                short dicNum = bitStream.ReadShort();
                SetTrue(Middle.Trophy);
                ChangeGobj();
                ResolveTrophy(bitStream, dicNum);
                // Passes the trophy field, which is still -1 if no season reply has succeeded.
                GameObject.Find("TrophyContent").GetComponent<TrophyDisplay>().Ergodic(Trophys, trophy);
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定");
            }
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.RANK_MEDAL)
        {
            int iRet = bitStream.ReadByte();
            GameUtils.doDebug("back18006--iRet=" + iRet);
            if (iRet == 0)
            {
                isMedal = true;
                short dicNum = bitStream.ReadShort();
                SetTrue(Middle.Medal);
                ChangeGobj();
                ResolveMedal(bitStream, dicNum);
                GameObject.Find("MedalContent").GetComponent<MedalDisplay>().Ergodic(Medals);
            }
            else if (iRet == 1)
            {
                DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定");
            }
        }
    }
    #endregion 网络
    #region 解析网络数据
    /// <summary>
    /// Each record is three ints and a string. Rows are placed by the rank they carry rather than
    /// by read order, so every rank must be between 1 and iRet; a repeated rank overwrites the
    /// earlier row and leaves another slot null. Example: ranks read as 2 then 1 with iRet 2 give
    /// Strengths[0] with rank 1 and Strengths[1] with rank 2.
    /// </summary>
    private void ResolveStrength(NetBitStream bitStream, int iRet)
    {
        Strengths = new Strength[iRet];
        for (int i = 0; i < iRet; i++)
        {
            Strength strength;
            strength = new Strength();
            //排名         
            strength.qualify = bitStream.ReadInt();
            //服务器ID
            strength.ID = bitStream.ReadInt();
            //当前赛季战力 
            strength.Number = bitStream.ReadInt();
            //服务器名字
            strength.Name = bitStream.ReadString();
            Strengths[strength.qualify - 1] = strength;
        }
    }

    /// <summary>
    /// Ranks come from read order: the i-th record read gets rank i+1.
    /// </summary>
    private void ResolveSeason(NetBitStream bitStream, int iRet)
    {

        Seasons = new Season[iRet];
        for (int i = 0; i < iRet; i++)
        {
            Season season;
            season = new Season();
            season.Number = bitStream.ReadInt();
            //服务器ID
            season.ID = bitStream.ReadInt();
            //排名
            season.qualify = i + 1;
            // The record's third int is read only to move the stream past it to the name string.
            bitStream.ReadInt();
            //服务器名字
            season.Name = bitStream.ReadString();
            Seasons[i] = season;
        }

    }

    /// <summary>
    /// Each record is count, ID and name; as with seasons, the rank is the read position plus one.
    /// </summary>
    private void ResolveTrophy(NetBitStream bitStream, int iRet)
    {
        Trophys = new Trophy[iRet];
        for (int i = 0; i < iRet; i++)
        {
            Trophy trophy;
            trophy = new Trophy();
            trophy.Number = bitStream.ReadInt();
            //服务器ID
            trophy.ID = bitStream.ReadInt();
            //排名
            trophy.qualify = i + 1;
            //服务器名字
            trophy.Name = bitStream.ReadString();
            Trophys[i] = trophy;
        }
    }

    /// <summary>
    /// Fills the array from the end, so the first record read becomes the last entry and gets the
    /// highest rank number. Example: with iRet 3, the first, second and third records land in
    /// Medals[2], [1] and [0] with ranks 3, 2 and 1.
    /// </summary>
    private void ResolveMedal(NetBitStream bitStream, int iRet)
    {
        Medals = new Medal[iRet];
        for (int i = iRet - 1; i >= 0; i--)
        {
            Medal medal;
            medal = new Medal();
            //金骷髅头环
            medal.Number1 = bitStream.ReadInt();
            //银骷髅头环
            medal.Number2 = bitStream.ReadInt();
            //混沌骷髅头环
            medal.Number3 = bitStream.ReadInt();
            //青铜骷髅头环
            medal.Number4 = bitStream.ReadInt();
            //解码环
            medal.Number5 = bitStream.ReadInt();
            //总数
            medal.Number6 = bitStream.ReadInt();
            //服务器ID
            medal.ID = bitStream.ReadInt();
            //排名
            medal.qualify = i + 1;
            //服务器名字
            medal.Name = bitStream.ReadString();
            Medals[i] = medal;
        }
    }
    #endregion 解析网络数据

    /// <summary>
    /// Pairs with the AddMessageDelegate call in Start, so this scene stops receiving messages once
    /// it is destroyed.
    /// </summary>
    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }

    /// <summary>
    /// Destroying the scene object also runs OnDestroy, which unregisters the message handler.
    /// </summary>
    private void OnClick_Return()
    {
        Destroy(gameObject);
    }
}
