/*
 * Displays one PVP opponent slot. ShowBossLayer decodes the server record for the slot, fills in
 * the stats and builds the NPC card row. BeginPlayer passes the stored slot and map cell to
 * AppDelegate and loads the match scene. Refresh sends PVP_RESET, and MsgDelegate passes a
 * successful reply back into ShowBossLayer with iRe -1, so one decoder serves both first display
 * and refresh. MsgDelegate is registered in Start and removed in OnDestroy.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ArmyDisplay : Base
{
    public ScrollRect scrollNPC;
    public Transform tfNPCList;  //npc 的列表节点
    private Transform tfBg;     //背景节点
    private MapClass mapClass;
	private float fltScrollWidth;    //滑动宽度
    private bool blnScroll;//是否正在滚动
    public Text textVSNumber;
    private int iRanking;     //将领排名
    private int iTrophy;    //负方排名
    public Text text_Strenth;
    /// <summary>
    /// OnCardClicked adds the soldier model ID to TITLE_UNITINFO, so model 5 gives popup tag 10005.
    /// </summary>
    private enum MatchBeginLayerTag
    {
        TITLE_UNITINFO = 10000,    //将领信息
        TITLE_AWARD = 10001,    //奖励界面
    } 
    	private int iPosition;
    	private int iLinkMap;    //下一关卡格子号
    	private int iAttack;    //进攻次数
    	private int iMap;    //关卡格子号
    	private int iWinTurn;    //胜利回合数
    	 private string _strAward;    //奖励表中的记录  
    	private int iReward;    //奖励索引
		private int iStrength;    //体力值
    	private int iMoney;    //刷新花费

    /// <summary>
    /// Refresh count: taken from iRe on first display, incremented on each successful refresh, and
    /// copied to the parent PVPScenes.
    /// </summary>
    private int iRefash=0;
    private string _strAwardAdd;
    LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;
    void Start()
    {
        msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
    }
    /// <summary>
    /// 展示对手信息
    /// </summary>
    /// <param name="bitStream">服务器返回的数据</param>
    /// <param name="position">格子位置</param>
    /// <param name="iRe">刷新次数，小于0表示刷新返回</param>
	public void ShowBossLayer(NetBitStream bitStream,int position,int iRe)
	{
		iPosition = position;
		int iShow = 0;
		int iRandom = 0;

		tfBg = transform.parent;
		// Reads follow the server record's fixed order; with a null stream nothing is read and the
		// counter shows "0/0".
		if(bitStream!=null)
		{
			iTrophy = bitStream.ReadInt ();
			iRanking = bitStream.ReadInt ();
			iLinkMap = bitStream.ReadInt ();
			iAttack = bitStream.ReadShort ();
			// Only a refresh reply carries the cost int between the attack count and the map cell;
			// SetCoinAndYuanBao is then called with 0 and the negated cost.
			if (iRe < 0) {
				iMoney = bitStream.ReadInt();

				iRefash ++;
				gameObject.transform.parent.GetComponent<PVPScenes> ().iRefash = iRefash;

                this.AppDelegate.SetCoinAndYuanBao (0, -iMoney);

			} else {
				iRefash = iRe;
			}
			iMap = bitStream.ReadInt ();
            iWinTurn = bitStream.ReadByte();
            iShow = bitStream.ReadByte();
			iRandom = bitStream.ReadByte ();
            _strAward = bitStream.ReadString();
			iReward = bitStream.ReadInt ();
			iStrength = bitStream.ReadInt ();
			text_Strenth.text = iStrength + "";
            // This call stays last because the NPC list fills the rest of the stream.
            ShowAgainstList(bitStream );
		}

		if(iRe<0)
		{
			PVPScenes pvp=gameObject.transform.parent.GetComponent<PVPScenes>();
			Opponent opponent=pvp.listClass[iPosition];
			// GetDifficulty gives a 1-based type, so type 1 selects spFrame[0].
			int iType = pvp.GetDifficulty(AppDelegate.clubClassMy.AbilityNow,iStrength);
			opponent.goobj.transform.FindChild("Unlock").FindChild("Frame").GetComponent<Image>().sprite=pvp.spFrame[iType-1];
		}
		textVSNumber.text = iShow+"/"+iRandom;


	}
	public void BeginPlayer()
	{
		AppDelegate.iMatchType = 1;
		AppDelegate.iPVPMatchIndex = (byte)iPosition;
		AppDelegate.iFightMapCellID = iMap;
		AppDelegate.LoadScene("MatchScene", true);
	}

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }
	/// <summary>
	/// 显示npc的列表
	/// </summary>
	/// <param name="bitStream">BitStream.</param>
   private void ShowAgainstList(NetBitStream bitStream)
	{
		// Each loop pass below consumes one NPC record through GetSolder.
		int iNPCSum = bitStream.ReadShort();//敌军数量iNPCSum
		//调整内容大小和内容位置
		scrollNPC.horizontal = false;
		// Width is 108 per NPC. Above 5 NPCs, scrolling is enabled and the row starts at x 0;
		// otherwise the row is centered, so a 600-wide viewport with 3 NPCs (width 324) gives x
		// 138.
		tfNPCList.GetComponent<RectTransform>().sizeDelta = new Vector2(108*iNPCSum,tfNPCList.GetComponent<RectTransform>().sizeDelta.y);
		fltScrollWidth =  tfNPCList.parent.GetComponent<RectTransform>().sizeDelta.x;
		if(iNPCSum>5)
		{
			scrollNPC.horizontal = true;
			tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		}else{
            tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3((fltScrollWidth - tfNPCList.GetComponent<RectTransform>().sizeDelta.x)/2,0,0);
		}
       
        // Unity's Destroy takes effect at the end of the frame, so the old cards still exist while
        // the new ones are parented.
        if (tfNPCList.childCount > 0)
        {
            foreach (Transform child in tfNPCList)
                GameObject.Destroy(child.gameObject);
        }

        if (iNPCSum > 0)
        {
            for (int i = 0; i < iNPCSum; i++)//创建敌人列表上的人物
            {
                GameObject goCard = UIManager.GetInstance().GetChild(EUIType.UnitCard);
                HeroCard heroCard = goCard.GetComponent<HeroCard>();
                heroCard.showCard(AttributeDisplay.GetSolder(bitStream));
                heroCard.CardClicked += OnCardClicked;
                goCard.transform.SetParent(tfNPCList);
                goCard.GetComponent<RectTransform>().localScale = Vector3.one;
            }
        }
	}

    /// <summary>
    /// 点击英雄卡
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    void OnCardClicked(object sender, System.EventArgs e)
    {
        HeroCard card = sender as HeroCard;
        // The popup is positioned and filled only when GetSingleTitle returns one, and it is
        // placed 70 units below the clicked card.
        GameObject goTitle = UIManager.GetInstance().GetSingleTitle(EUIType.PVPInfo, (uint)((int)MatchBeginLayerTag.TITLE_UNITINFO + card.solder.iSoldModelID), tfBg, true);
        if (goTitle != null)
        {
            goTitle.transform.position = card.transform.position - new Vector3(0, 70);
            goTitle.GetComponent<PVPInfo>().Show(card.solder);
        }
    }
    /// <summary>
    /// 刷新
    /// </summary>
    public void Refresh()
    {
		// Uses the position stored by the last ShowBossLayer call.
		GetPVPreset((byte)iPosition);
    }

	/// <summary>
	/// 刷新实现
	/// </summary>
	/// <param name="pos">Position.</param>
	private void GetPVPreset(byte pos)
	{
		NetBitStream bitStream = new NetBitStream();
		// The request is the PVP_RESET header plus one position byte; the result arrives in
		// MsgDelegate.
		bitStream.BeginWrite ((int)MessageIdentifiers.MessageHeader.PVP_RESET);
		bitStream.WriteByte (pos);
		NetManager.Send (bitStream);
		GameUtils.doDebug ("GeMarketMain send18002",0);
	}

	/// <summary>
	/// 线程中数据返回
	/// </summary>
	/// <param name="bitStream">Bit stream.</param>
	public void MsgDelegate(NetBitStream bitStream)
	{
		if(bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.PVP_RESET)
		{
			byte iRetVal = bitStream.ReadByte ();
			GameUtils.doDebug("back18002--iRet="+iRetVal,0);
			
			// Result 0 means the rest of the stream is the refreshed slot, decoded with iRe -1 so
			// the cost is read. Results 1 to 13 each open an error dialog, and other values show
			// nothing.
			if(iRetVal == 0)
			{
				ShowBossLayer(bitStream,iPosition,-1);
			}else if(iRetVal==1){
				DialogManager.CreateSingleButtonDialog ("参数传入错误。",null,null,"确定");
			}else if(iRetVal==2){
				DialogManager.CreateSingleButtonDialog ("未登录。",null,null,"确定");
			}else if(iRetVal==3){
				DialogManager.CreateSingleButtonDialog ("玩家信息不存在。",null,null,"确定");
			}else if(iRetVal==4){
				DialogManager.CreateSingleButtonDialog ("模板表不存在。",null,null,"确定");
			}else if(iRetVal==5){
				DialogManager.CreateSingleButtonDialog ("赛季未开启。",null,null,"确定");
			}else if(iRetVal==6){
				DialogManager.CreateSingleButtonDialog ("未开启的格子。",null,null,"确定");
			}else if(iRetVal==7){
				DialogManager.CreateSingleButtonDialog ("信息丢失。",null,null,"确定");
			}else if(iRetVal==8){
				DialogManager.CreateSingleButtonDialog ("信息丢失。",null,null,"确定");
			}else if(iRetVal==9){
				DialogManager.CreateSingleButtonDialog ("对手不存在。",null,null,"确定");
			}else if(iRetVal==10){
				DialogManager.CreateSingleButtonDialog ("对手不存在。",null,null,"确定");
			}else if(iRetVal==11){
				DialogManager.CreateSingleButtonDialog ("对手不存在。",null,null,"确定");
			}else if(iRetVal==12){
				DialogManager.CreateSingleButtonDialog ("刷新次数过多。",null,null,"确定");
			}else if(iRetVal==13){
				DialogManager.CreateSingleButtonDialog ("金币不足。",null,null,"确定");
			}

		}
	}
    public void DoScrollLeft()
    {
        // Ignored while a tween runs or when mapClass reports 5 or fewer NPCs, the same limit at
        // which ShowAgainstList enables scrolling.
        if (mapClass.NpcNum <= 5 || blnScroll)
            return;
        BeginScrollMove(new Vector3(0, 0, 0));
    }

    public void DoScrollRight()
    {
        if (mapClass.NpcNum <= 5 || blnScroll)
            return;
		// Viewport width minus content width lines up the row's end with the viewport: 8 NPCs make
		// 864, so a 540 viewport gives x -324.
		BeginScrollMove(new Vector3((fltScrollWidth - tfNPCList.GetComponent<RectTransform>().sizeDelta.x), 0, 0));
    }



    void BeginScrollMove(Vector3 v3MoveEnd)
    {
        // blnScroll stays set until ScrollMoveEnd sees the 0.5 second tween complete, so button
        // presses in the meantime are dropped.
        if (blnScroll)
            return;
        blnScroll = true;
		Tweener Twi = DOTween.To(() => tfNPCList.GetComponent<RectTransform>().localPosition, x => tfNPCList.GetComponent<RectTransform>().localPosition = x, v3MoveEnd, 0.5f);
		StartCoroutine(ScrollMoveEnd(Twi));
    }
    IEnumerator ScrollMoveEnd(Tweener tweener)
    {
        yield return tweener.WaitForCompletion();

        blnScroll = false;
    }
}
