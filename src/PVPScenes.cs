/*
 * Drives the PVP opponent grid. Start splits the club's PVPList into row flags and either builds a
 * local grid or asks the server for the list. MsgDelegate turns the list reply into five cards per
 * row, each with a level code, and selects one. Card clicks reach ChooseClass, which requests
 * opponent details, moves the highlight or opens the row purchase panel. A successful purchase
 * refreshes club info, and that reply rebuilds the grid. The message delegate is added in Start
 * and removed in OnDestroy.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using System;

public class PVPScenes : Base {

    public GameObject Obj_Class;
    public GameObject obj_Content;
    public GameObject gobjOpen;

    public Button button_Open;
    public Text text_Title;

    /// <summary>
    /// One Opponent per card in place order, so an index equals the card's iPlace.
    /// </summary>
    [HideInInspector]
    public List<Opponent> listClass;
    /// <summary>
    /// The Opponent whose card carries the Choose highlight; only level-2 cards are stored here.
    /// </summary>
    private Opponent objNow;

    private int iSeason;
    private int iOpenNum;
    /// <summary>
    /// Read from the PVP_LIST reply and passed on to AttributeDisplay with each opponent reply.
    /// </summary>
    [HideInInspector]
    public int iRefash;

    /// <summary>
    /// One flag per row of five cards: "1" for an opened row, "0" for a locked one.
    /// </summary>
    string[] strList;

    /// <summary>
    /// Indexed by difficulty minus one, so it needs at least five sprites for GetDifficulty's range
    /// of 1 to 5.
    /// </summary>
    public Sprite[] spFrame;
    /// <summary>
    /// Place of the last clicked or auto-selected card; -1 until the first selection.
    /// </summary>
    private int iposition = -1;
    private NetworkManager.ReceiveMessageDelegate msgDelegate;

    /// <summary>
    /// Counts locked cards given level 1 across PVP_LIST replies; only the club info reply resets
    /// it.
    /// </summary>
    private int bIsLock = 0;

    Text textTimer;

    void Start() {

        // TxtTimer's parent is the countdown panel shown while the season has not started.
        textTimer = transform.FindChild("Text").FindChild("TxtTimer").GetComponent<Text>();


        // Split yields at least one entry, so the grid always has at least five cards.
        strList = this.AppDelegate.clubClassMy.PVPList.Split(new char[] { ',' } );
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(this.MsgDelegate);        
        // Removed again in OnDestroy, so each scene instance listens only while it exists.
        NetManager.AddMessageDelegate(msgDelegate);
        button_Open.onClick.AddListener(OnClick_Open);

        // After the season ends the grid is built locally and the server is not asked.
        if (this.AppDelegate.clubClassMy.RankTimeEnd <= GameUtils.GetNowServerTime())
        {
            DialogManager.CreateSingleButtonDialog("赛季已结束。", null, null, "确定", null);
            BuildClass();
            return;
        }
        if(this.AppDelegate.clubClassMy.RankTimeBegin> GameUtils.GetNowServerTime())
        {
            // Before the season the countdown panel is shown and Update watches for the start.
            DialogManager.CreateSingleButtonDialog("赛季未开启。", null, null, "确定", null);
            textTimer.transform.parent.gameObject.SetActive(true);
            BuildClass();
            return;
        }
        // Only inside the season window is the list requested; the cards are built when the reply
        // arrives.
        GetPVPlist();
    }

    private void Update()
    {
        // While the season has not started, the time left is shown each frame.
        if (this.AppDelegate.clubClassMy.RankTimeBegin>=GameUtils.GetNowServerTime())
        {
            textTimer.text= GameUtils.GetTimeStr(this.AppDelegate.clubClassMy.RankTimeBegin - GameUtils.GetNowServerTime());
            // With the outer test this holds only in a frame where server time equals
            // RankTimeBegin; the locally built cards are then destroyed and the real list is
            // requested.
            if(textTimer.transform.parent.gameObject.activeSelf && this.AppDelegate.clubClassMy.RankTimeBegin- GameUtils.GetNowServerTime() <= 0)
            {
                textTimer.transform.parent.gameObject.SetActive(false);
                for (int i = 0; i < listClass.Count; i++)
                {
                    Destroy(listClass[i].goobj);
                }
                GetPVPlist();
            }
        }
    }
    void OnClick_Open()
    {
        // Sends the row index; for example iposition 12 gives row 2.
        GetPVPopen((byte)((iposition ) / 5));
        gobjOpen.SetActive(false);
    }


    #region 报文

    //获取pvp列表
    void GetPVPlist()
    {
        // This request carries only the header and no payload.
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.PVP_LIST);

        NetManager.Send(bit);
        GameUtils.doDebug("GeMarketMain send18000", 0);
    }

    //获取pvp对手
    void GetPVPopponent(byte place)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.PVP_OPPONENT);
        // The place is the card index counted from 0, sent as one byte.
        bit.WriteByte(place);
        NetManager.Send(bit);
        GameUtils.doDebug("GeMarketMain send18001", 0);
    }

    //开启pvp位置
    void GetPVPopen(byte place)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.PVP_OPEN);
        bit.WriteByte(place);
        NetManager.Send(bit);
        GameUtils.doDebug("GeMarketMain send18005", 0);
    }

    #endregion

    #region 回调
    /// <summary>
    /// Handles replies by message ID; each starts with a status byte where 0 means success and
    /// other values only show an error dialog.
    /// </summary>
    public void MsgDelegate(NetBitStream bitStream)
    {
        // PVP列表
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.PVP_LIST)
        {
            byte i = bitStream.ReadByte();
            GameUtils.doDebug("back18000--iRet=" + i, 0);
            if (i == 0)
            {
                // The reads must follow the reply layout: season, refresh value, then a short.
                iSeason = bitStream.ReadInt();

                iRefash = bitStream.ReadInt();
                iOpenNum = bitStream.ReadShort();

                listClass = new List<Opponent>();
                bool bIsOpen=false;
                // Builds five cards per row flag, reading stream data only for opened rows.
                for (int m = 0; m < strList.Length; m++)
                {
                    for (int n = 0; n < 5; n++)
                    {
                        GameObject obj = Instantiate(Obj_Class, obj_Content.transform) as GameObject;
                        obj.name = "Class_" + (m * 5 + n);
                        // Names count from 0 and labels from 1: row 1, column 2 is named Class_7
                        // and labelled 8.
                        obj.transform.FindChild("Text").GetComponent<Text>().text = (m * 5 + n+1).ToString();
                        obj.transform.localScale = new Vector3(1, 1, 1);

                        Opponent classTemp = new Opponent();
                        classTemp.iDifficulty = 0;
                        // An opened row carries three ints per card, so these reads must stay in
                        // step with the cards built.
                        if (strList[m] == "1"  )
                        {
                            int iPeopleId = bitStream.ReadInt();
                            int iRobotId = bitStream.ReadInt(); //机器人ID
                            int iPower = bitStream.ReadInt();//力量
                            // Both IDs zero marks an empty opened cell (level 3); otherwise the
                            // cell holds an opponent (level 2) whose frame sprite comes from its
                            // difficulty.
                            if (iPeopleId==0&& iRobotId==0)
                            {
                                obj.transform.FindChild("Text").gameObject.SetActive(true);
                                obj.transform.FindChild("UnUse").gameObject.SetActive(false);

                                classTemp.iLevel = 3;
                                classTemp.iStrength = iPower;
                            }
                            else
                            {
                                bIsOpen = true;
                                int iDifficulty = 0;
                                // Compares the player's current ability with the opponent's power.
                                iDifficulty = GetDifficulty(this.AppDelegate.clubClassMy.AbilityNow, iPower);//人物战斗力

                                obj.transform.FindChild("Unlock").gameObject.SetActive(true);
                                obj.transform.FindChild("Unlock").FindChild("Frame").GetComponent<Image>().sprite = spFrame[iDifficulty-1];
                                obj.transform.FindChild("UnUse").gameObject.SetActive(false);

                                classTemp.iDifficulty = iDifficulty;
                                
                                classTemp.iLevel = 2;
                                classTemp.iStrength = iPower;
                            }
                           
                        }
                        else if (strList[m] == "0" )
                        {
                            classTemp.iStrength = 0;
                            // Only the first five locked cards, one row, become purchasable (level
                            // 1); later locked cards get level 0 and join the content's
                            // ToggleGroup.
                            if (bIsLock<5)
                            {
                                obj.transform.FindChild("Lock").gameObject.SetActive(true);
                                obj.transform.FindChild("Text").gameObject.SetActive(true);
                                obj.transform.FindChild("UnUse").gameObject.SetActive(false);
                                classTemp.iLevel = 1;

                                bIsLock++;
                            }
                            else
                            {
                                Toggle texxttoggle = obj.transform.FindChild("Canvas_Lock").FindChild("Image_explain").GetComponent<Toggle>();
                                texxttoggle.group = obj_Content.GetComponent<ToggleGroup>();
                                classTemp.iLevel = 0;
                            }
                            
                        }

                        classTemp.iPlace = m * 5 + n;
                        classTemp.goobj = obj;
                        obj.GetComponent<PVP_Card>().Init(classTemp);
                        // Every card reports its clicks to ChooseClass.
                        obj.GetComponent<PVP_Card>().PVPCardClicked += ChooseClass;
                        listClass.Add(classTemp);
                    }
                }
                // TxtWait is shown when no opened cell holds an opponent.
                if(bIsOpen)
                {
                    transform.FindChild("TxtWait").gameObject.SetActive(false);
                }
                else
                {
                    transform.FindChild("TxtWait").gameObject.SetActive(true);
                }
                
                
                
                // A refresh keeps the earlier selection; otherwise the first opponent card is
                // selected, and with none nothing is selected.
                if (iposition >=0)
                {
                    ChooseClass(listClass[iposition].goobj.GetComponent<PVP_Card>(), null);
                    return;
                }
                for (int i1 = 0; i1 < listClass.Count; i1++)
                {
                    if(listClass[i1].iLevel==2)
                    {
                        
                        ChooseClass(listClass[i1].goobj.GetComponent<PVP_Card>(), null);
                        return;
                    }
                  
                }
                
            }
            else if (i == 1 )
            {
                // Error replies leave the current grid unchanged.
                DialogManager.CreateSingleButtonDialog("用户未登录。", null, null, "确定", null);
            }
            else if (i == 2  )
            {
                DialogManager.CreateSingleButtonDialog("玩家信息不存在。", null, null, "确定", null);
            }
            else if (i == 3 )
            {
                DialogManager.CreateSingleButtonDialog("模板数据不存在。", null, null, "确定", null);
            }
            else if (i == 4  )
            {
                DialogManager.CreateSingleButtonDialog("赛季未开启。", null, null, "确定", null);
            }
        }
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.PVP_OPPONENT)
        {

            byte i = bitStream.ReadByte();
            GameUtils.doDebug("back18001--iRet=" + i, 0);
            if (i == 0)
            {
                transform.FindChild("AttributeDisplay").gameObject.SetActive(true);
                // Hands the rest of the stream to AttributeDisplay with the selected place and
                // refresh value.
                transform.FindChild("AttributeDisplay").GetComponent<AttributeDisplay>().ShowBossLayer(bitStream, iposition, iRefash);

            }
            else if (i == 1)
            {
                DialogManager.CreateSingleButtonDialog("参数传入错误。", null, null, "确定", null);
            }
            else if (i == 2)
            {
                DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定", null);
            }
            else if (i == 3)
            {
                DialogManager.CreateSingleButtonDialog("玩家信息不存在。", null, null, "确定", null);
            }
            else if (i == 4)
            {
                DialogManager.CreateSingleButtonDialog("模板表不存在。", null, null, "确定", null);
            }
            else if (i == 5)
            {
                DialogManager.CreateSingleButtonDialog("不在赛季中。", null, null, "确定", null);
            }
            else if (i == 6)
            {
                DialogManager.CreateSingleButtonDialog("未开启的格子不能攻击。", null, null, "确定", null);
            }
            else if (i == 7)
            {
                DialogManager.CreateSingleButtonDialog("pvp信息丢失。", null, null, "确定", null);
            }
            else if (i == 8)
            {
                DialogManager.CreateSingleButtonDialog("pvp信息丢失。", null, null, "确定", null);
            }
            else if (i == 9)
            {
                DialogManager.CreateSingleButtonDialog("对手不存在。", null, null, "确定", null);
            }
            else if (i == 10)
            {
                DialogManager.CreateSingleButtonDialog("对手不存在。", null, null, "确定", null);
            }
        }

        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.PVP_OPEN)
        {
            byte i = bitStream.ReadByte();
            GameUtils.doDebug("back18005--iRet=" + i, 0);
            if (i == 0)
            {
                // The cost is read, club info is requested again, and the cost is passed negated
                // to SetCoinAndYuanBao.
                int cost = bitStream.ReadInt();
                NetManager.GetClubInfo();
                AppDelegate.SetCoinAndYuanBao(-cost, 0);
            }
            else if (i == 1)
            {
                DialogManager.CreateSingleButtonDialog("参数错误。", null, null, "确定", null);
            }
            else if (i == 2)
            {
                DialogManager.CreateSingleButtonDialog("未登录。", null, null, "确定", null);
            }
            else if (i == 3)
            {
                DialogManager.CreateSingleButtonDialog("用户不存在。", null, null, "确定", null);
            }
            else if (i == 4)
            {
                DialogManager.CreateSingleButtonDialog("金币不足。", null, null, "确定", null);
            }
            else if (i == 5)
            {
                DialogManager.CreateSingleButtonDialog("已解锁。", null, null, "确定", null);
            }
        }else if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.CLUB_GETCLUBINFO) {
            strList = this.AppDelegate.clubClassMy.PVPList.Split(new char[] { ',' });
            for (int i = 0; i < listClass.Count; i++)
            {
                Destroy(listClass[i].goobj);
            }
            // Outside the season window the grid is rebuilt locally with the countdown shown;
            // inside it the list is requested again.
            if (this.AppDelegate.clubClassMy.RankTimeEnd <= GameUtils.GetNowServerTime() || this.AppDelegate.clubClassMy.RankTimeBegin > GameUtils.GetNowServerTime())
            {
                BuildClass();
                textTimer.transform.parent.gameObject.SetActive(true);
                transform.FindChild("TxtWait").gameObject.SetActive(false);
            }
            else
            {
                
                textTimer.transform.parent.gameObject.SetActive(false);
                GetPVPlist();
            }
            // Resets the locked-card count so the reply to the request above marks one locked row
            // as purchasable again.
            bIsLock = 0;
            
        }
    }

    #endregion

    /// <summary>
    /// Rates opponent power inpc against player power iplayer in five steps. With iplayer 1000: 600
    /// gives 1, 800 gives 2, 1000 gives 3, 1100 gives 4 and 1101 gives 5. With iplayer 0, any
    /// positive power gives 5.
    /// </summary>
    public int GetDifficulty(int iplayer, int inpc)
    {
        if (inpc <= iplayer * 0.6)
        {
            return 1;
        }
        if (inpc <= iplayer * 0.8)
        {
            return 2;
        }
        if (inpc <= iplayer)
        {
            return 3;
        }
        if (inpc <= iplayer * 1.1)
        {
            return 4;
        }
        return 5;
    }

    /// <summary>
    /// Builds the grid without server data: opened rows get level 3, the first five locked cards
    /// level 1 and the rest level 0, all with zero strength, counted by a local x that leaves
    /// bIsLock alone. It then selects the first card, which always exists.
    /// </summary>
    private void BuildClass() {
        int x = 0;
        listClass = new List<Opponent>();
        for (int m = 0; m < strList.Length; m++)
        {
            for (int n = 0; n < 5; n++)
            {
                GameObject obj = Instantiate(Obj_Class, obj_Content.transform) as GameObject;
                obj.name = "Class_" + (m * 5 + n);
                obj.transform.FindChild("Text").GetComponent<Text>().text = (m * 5 + n + 1).ToString();
                obj.transform.localScale = new Vector3(1, 1, 1);

                Opponent classTemp = new Opponent();
                classTemp.iDifficulty = 0;
                if (strList[m] == "1")
                {
                    
                    obj.transform.FindChild("Text").gameObject.SetActive(true);
                    obj.transform.FindChild("UnUse").gameObject.SetActive(false);
                    
                    classTemp.iLevel = 3;
                }
                else if (strList[m] == "0"  )
                {
                    if (x<5)
                    {
                        obj.transform.FindChild("Lock").gameObject.SetActive(true);
                        obj.transform.FindChild("Text").gameObject.SetActive(true);
                        obj.transform.FindChild("UnUse").gameObject.SetActive(false);
                        classTemp.iLevel = 1;

                        x++;
                    }
                    else
                    {
                        classTemp.iLevel = 0;
                    }
                }

                classTemp.goobj = obj;
                classTemp.iPlace = m * 5 + n;
                classTemp.iStrength = 0;
                obj.GetComponent<PVP_Card>().Init(classTemp);
                obj.GetComponent<PVP_Card>().PVPCardClicked += ChooseClass;
                listClass.Add(classTemp);
            }
        }
        ChooseClass(listClass[0].goobj.GetComponent<PVP_Card>(), null);
    }

	/// <summary>
	/// Handles a click or an automatic selection; sender must be a PVP_Card, and its Opponent's
	/// level code decides the action.
	/// </summary>
	private void ChooseClass(object sender, EventArgs e)
	{
        PVP_Card pvpCard = sender as PVP_Card;
        Opponent Face = pvpCard.oppent;
        iposition = Face.iPlace;
        // For opened cells, a dialog is shown after the season ends, opponent details are
        // requested once it has begun, and nothing is sent before it begins.
        if (Face.iLevel==2|| Face.iLevel == 3) {
            if (this.AppDelegate.clubClassMy.RankTimeEnd <= GameUtils.GetNowServerTime())
            {
                DialogManager.CreateSingleButtonDialog("赛季已结束。", null, null, "确定", null);
            }
            else if (this.AppDelegate.clubClassMy.RankTimeBegin <= GameUtils.GetNowServerTime())
            {
                GetPVPopponent((byte)Face.iPlace);
            }
            if (Face.iLevel == 2)
            {
               
               
                // Clears the highlight and animation from the previous opponent card before
                // marking this one.
                if (objNow.goobj != null)
                {
                    objNow.goobj.transform.FindChild("Choose").gameObject.SetActive(false);
                    objNow.goobj.GetComponent<Animator>().enabled = false;
                }

                pvpCard.transform.FindChild("Choose").gameObject.SetActive(true);
                pvpCard.gameObject.GetComponent<Animator>().enabled = true;
                objNow = Face;

            }
            
        }
        else if (Face.iLevel == 1)
		{
            gobjOpen.SetActive(true);
            // Example: iposition 12 is in row 2, so the title offers cells 11-15 at a price of
            // 2000; the first row costs 0.
            int open=((iposition /5) * 5+1);
            text_Title.text = "是否开启" + open + "-" + (open + 4)+"格？";
            button_Open.transform.FindChild("Text_Money").GetComponent<Text>().text = ((iposition / 5) * 1000).ToString();
        }
        else if(Face.iLevel==0)
        {
            // Locked cells beyond the purchasable row show their lock note for one second.
            Face.goobj.transform.FindChild("Canvas_Lock").gameObject.SetActive(true);
            StartCoroutine(Shadow(Face.goobj.transform.FindChild("Canvas_Lock").gameObject));
        }
    }
    IEnumerator Shadow(GameObject obj)
    {
        // Hides the given object after one second.
        yield return new WaitForSeconds(1);
        obj.SetActive(false);
    }

    public void ShowMain()
    {
        // Destroying the scene object also runs OnDestroy, which removes the message delegate.
        Destroy(this.gameObject);
    }

    public void ShowRank()
    {
        // Stays on this scene when JudgeIsNewer returns true.
        if (JudgeIsNewer())
        {
            return;
        }

        this.AppDelegate.LoadScene("RankScene", true, true);
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }



}
