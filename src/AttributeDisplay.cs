/*
 * Shows one PvP opponent in a panel: its stats and troop cards are read from a server packet, and
 * the player can start a match, pay to re-roll the opponent, scroll the troops or open award
 * details. ShowBossLayer reads the packet in a fixed field order and hands the rest to
 * ShowAgainstList, which reads one GetSolder record per troop. Refresh sends a PVP_RESET request,
 * and MsgDelegate feeds a successful reply back into ShowBossLayer with iRe = -1. That reply
 * carries one extra int, the refresh cost. The slot index iPosition is shared by the match launch,
 * the reset request and the award lookup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine.Events;
using System;
using LuaFramework;
using UnityEngine.UI;
using DG.Tweening;

public class AttributeDisplay : Base
{
	public ScrollRect scrollNPC;
	public Transform tfNPCList;
	public Transform tfAwardList;
	private Transform tfBg;
	private MapClass mapClass;
	private float fltScrollWidth;
	private bool blnScroll = false;
	public Text textVSNumber;
	public Text text_Name;
	/// <summary>
	/// Read from the packet and stored, but not used anywhere else in this class.
	/// </summary>
	int iRanking;
	int iTrophy;
	public Text text_Strenth;
	public Text text_Money;
	public GameObject goAwardTitle;
	enum MatchBeginLayerTag
	{
		TITLE_UNITINFO = 10000,
		TITLE_AWARD = 10001
	}
	/// <summary>
	/// Index of this opponent in PVPScenes.listClass and the slot byte sent with PVP_RESET.
	/// </summary>
	int iPosition = 0;
	
	int iLinkMap = 0;
	/// <summary>
	/// Remaining attack count read from the packet; BeginPlayer refuses to start a match while it
	/// is zero or less.
	/// </summary>
	int iAttack = 0;
	int iMap = 0;
	int iWinTurn = 0;
	string _strAward = string.Empty;
	int iReward = 0; 
	int iStrength = 0;
	int iMoney = 0;
	/// <summary>
	/// Number of paid refreshes so far; it drives the displayed refresh cost and is copied into
	/// PVPScenes after each paid reset.
	/// </summary>
	int iRefash = 0;
	/// <summary>
	/// Troop count from the last packet; the scroll buttons do nothing unless it exceeds five.
	/// </summary>
	int iSoldiers = 0;
	string _strAwardAdd = string.Empty;

	private LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;
	/// <summary>
	/// The delegate is kept in a field so OnDestroy can remove the same instance it registered
	/// here.
	/// </summary>
	void Start()
	{
		msgDelegate = new NetworkManager.ReceiveMessageDelegate (this.MsgDelegate);
		NetManager.AddMessageDelegate (msgDelegate);
	}
	/// <summary>
	/// Fields are read in the server's fixed order, so inserting or reordering a read shifts every
	/// later field. When iRe is negative, the packet is a reset reply: one int (the coins paid) is
	/// read after the attack count, the refresh count rises and that amount is deducted from coins.
	/// Otherwise iRe is the refresh count supplied by the caller. With a null stream nothing is
	/// read and the VS label shows "0V0".
	/// </summary>
	public void ShowBossLayer(NetBitStream bitStream,int position,int iRe)
	{
		iPosition = position;
		int iV = 0;
		int iVS = 0;
		tfBg = this.transform.parent;
		if (bitStream != null)
		{
			iTrophy = bitStream.ReadInt();
			iRanking = bitStream.ReadInt();
			iLinkMap = bitStream.ReadInt ();
			text_Name.text = bitStream.ReadInt().ToString();
			iAttack = bitStream.ReadShort();
			if(iRe<0)
			{
				iMoney = bitStream.ReadInt();
				iRefash++;
				this.transform.parent.GetComponent<PVPScenes>().iRefash =iRefash;
				AppDelegate.SetCoinAndYuanBao(0,-iMoney);
			}
			else
			{
				iRefash=iRe;
			}
		
		
			iMap = bitStream.ReadInt();
			iWinTurn = bitStream.ReadByte();
			iV = bitStream.ReadByte();
			iVS = bitStream.ReadByte();
			_strAward = bitStream.ReadString();
			
			iReward = bitStream.ReadInt();
			iStrength = bitStream.ReadInt();
			text_Strenth.text =iStrength.ToString();
			// Must come last: the troop records follow the strength field in the stream.
			ShowAgainstList(bitStream);
		}

		if(iRe<0)
		{
			PVPScenes pvp=this.transform.parent.GetComponent<PVPScenes>();
			Opponent opp=  pvp.listClass[iPosition];
			// The frame sprite is chosen by comparing the player's current ability with the
			// opponent's strength; the difficulty is used 1-based against spFrame.
			int iD =pvp.GetDifficulty(AppDelegate.clubClassMy.AbilityNow,  iStrength);
			
			opp.goobj.transform.FindChild("Unlock").FindChild("Frame").GetComponent<Image>().sprite = pvp.spFrame[iD-1];
		}
		// Next refresh cost is 100 plus 20 per refresh already made, e.g. 2 refreshes show 140.
		text_Money.text = (100+iRefash*20).ToString();
		textVSNumber.text = iV+"V"+iVS;


		
	}
	
	
	
	
	/// <summary>
	/// Hands the opponent slot and map cell to AppDelegate as match type 1 before loading the match
	/// scene.
	/// </summary>
	public void BeginPlayer()
	{
		if (iAttack <= 0 ) {
			DialogManager.CreateSingleButtonDialog ("攻击次数不足。", null, null, "确定");
			return;
		}

		this.AppDelegate.iMatchType = 1;
		this.AppDelegate.iPVPMatchIndex = (byte)iPosition;
		this.AppDelegate.iFightMapCellID = iMap;
		this.AppDelegate.LoadScene ("MatchScene", true);
	}
	
	
	
	void OnDestroy()
	{
		NetManager.DelMessageDelegate (msgDelegate);
	}
	
	/// <summary>
	/// Each card is 108 wide. More than five troops enable dragging and align the list left; five or
	/// fewer are centred. For example, 3 troops give 324 wide, and in a 600 viewport the list sits at
	/// (600−324)/2 = 138.
	/// </summary>
	private void ShowAgainstList(NetBitStream bitStream)
	{
		int iSoldiers = bitStream.ReadShort();
		this.iSoldiers = iSoldiers;
		
		scrollNPC.horizontal = false;
		// Width is 108 per card, set before the position below is computed from it.
		tfNPCList.GetComponent<RectTransform>().sizeDelta = new Vector2 (108 * iSoldiers, tfNPCList.GetComponent<RectTransform>().sizeDelta.y);
		fltScrollWidth = tfNPCList.parent.GetComponent<RectTransform> ().sizeDelta.x;
		if(iSoldiers > 5)
		{
			scrollNPC.horizontal = true;
			tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
		}else {
			tfNPCList.GetComponent<RectTransform> ().localPosition = new Vector3 ((fltScrollWidth - tfNPCList.GetComponent<RectTransform> ().sizeDelta.x) / 2, 0, 0);
			}		
		
		// Old cards are destroyed before new ones are added; Unity destroys them at frame end, so
		// they are not left among the new cards.
		if(tfNPCList.childCount >0)
		{
			foreach(Transform tsChild in tfNPCList)
			{
				Destroy(tsChild.gameObject);	
			}
		}
		if (iSoldiers > 0) 
		{
		// Each iteration reads one full troop record, so exactly iSoldiers records are consumed
		// from the stream.
		for (int i = 0; i < iSoldiers; i++) 
		{
			  
				GameObject go = UIManager.GetInstance().GetChild(EUIType.UnitCard);
				go.GetComponent<HeroCard> ().showCard (GetSolder(bitStream));
				go.GetComponent<HeroCard> ().CardClicked += new EventHandler (OnCardClicked);
				go.transform.SetParent (tfNPCList);
				go.GetComponent<RectTransform>().localScale = Vector3.one;
			
		}
		}

		
		
				
	}
	
	/// <summary>
	/// Shows the third award image only when the map difficulty is 3 or more; with no mapClass
	/// nothing changes.
	/// </summary>
	private void ShowAwardList()
	{
		if (mapClass != null)
		{
			int iBossFlag = mapClass.IDifficulty;
			if (iBossFlag >= 3)
			{
				tfAwardList.Find("ImgAward3").gameObject.SetActive(true);
			}
			else 
			{
				tfAwardList.Find("ImgAward3").gameObject.SetActive(false);
			}
		}
		
	}
	
	
	/// <summary>
	/// The title tag is TITLE_UNITINFO plus the troop's model ID, so each model has its own tag;
	/// the popup is placed 70 units below the card.
	/// </summary>
	private void OnCardClicked(object sender ,EventArgs e)
	{
		HeroCard card = sender as HeroCard;
		GameObject goTitle = null;
			goTitle = UIManager.GetInstance().GetSingleTitle (EUIType.PVPInfo,(uint)MatchBeginLayerTag.TITLE_UNITINFO + (uint)card.solder.iSoldModelID, tfBg, true);
		
		if (goTitle != null) 
		{
			goTitle.transform.position = (card.transform.position - new Vector3(0,70,0));
			goTitle.GetComponent<PVPInfo>().Show(card.solder);

		}
	}
	
	public void Refresh()
	{
		GetPVPreset ((byte)iPosition);
	}
	
	/// <summary>
	/// 发包
	/// </summary>
	/// <param name="pos">Position.</param>
	private void GetPVPreset (byte pos)
	{

		NetBitStream bitStream = new NetBitStream ();
		bitStream.BeginWrite ((int)MessageIdentifiers.MessageHeader.PVP_RESET);
		bitStream.WriteByte(pos);
		NetManager.Send (bitStream);

		GameUtils.doDebug ("GeMarketMain send18002", 0);
	}
	/// <summary>
	/// Only PVP_RESET messages are handled. The first byte is a result code: 0 means success, and
	/// the rest of the stream is passed to ShowBossLayer as a paid refresh. Codes 1 to 13 each show
	/// an error dialog, and any other code is ignored.
	/// </summary>
	public void MsgDelegate(NetBitStream bitStream )
	{

		if(bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.PVP_RESET)
		{
			byte iRet = bitStream.ReadByte ();
			GameUtils.doDebug("back18002--iRet="+iRet, 0);
			if(iRet == 0)
			{

			ShowBossLayer(bitStream,iPosition,-1);
			}else if(iRet == 1)
			{
				DialogManager.CreateSingleButtonDialog ("参数传入错误。", null, null, "确定");
			}else if(iRet == 2)
			{
				DialogManager.CreateSingleButtonDialog ("未登录。", null, null, "确定");
			}
			else if(iRet == 3)
			{
				DialogManager.CreateSingleButtonDialog ("玩家信息不存在。", null, null, "确定");
			}else if(iRet == 4)
			{
				DialogManager.CreateSingleButtonDialog ("模板表不存在。", null, null, "确定");
			}
			else if(iRet == 5)
			{
				DialogManager.CreateSingleButtonDialog ("赛季未开启。", null, null, "确定");
			}else if(iRet == 6)
			{
				DialogManager.CreateSingleButtonDialog ("未开启的格子。", null, null, "确定");
			}else if(iRet == 7)
			{
				DialogManager.CreateSingleButtonDialog ("信息丢失。", null, null, "确定");
			}else if(iRet == 8)
			{
				DialogManager.CreateSingleButtonDialog ("信息丢失。", null, null, "确定");
			}
			else if(iRet == 9)
			{
				DialogManager.CreateSingleButtonDialog ("对手不存在。", null, null, "确定");
			}
			else if(iRet == 10)
			{
				DialogManager.CreateSingleButtonDialog ("对手不存在。", null, null, "确定");
			}
			else if(iRet == 11)
			{
				DialogManager.CreateSingleButtonDialog ("对手不存在。", null, null, "确定");
			}
			else if(iRet == 12)
			{
				DialogManager.CreateSingleButtonDialog ("刷新次数过多。", null, null, "确定");
			}
			else if(iRet == 13)
			{
				DialogManager.CreateSingleButtonDialog ("金币不足。", null, null, "确定", null);
			}

		}

	}

	/// <summary>
	/// Ignored when five or fewer troops fit or a scroll tween is still running; the left end is
	/// position 0.
	/// </summary>
	public void DoScrollLeft()
	{
		if(iSoldiers<=5||blnScroll)
			return;
		BeginScrollMove (new Vector3(0, 0, 0));
	}
	/// <summary>
	/// The right end is viewport width minus list width, e.g. 8 troops give 864 wide and a 600
	/// viewport moves to -264.
	/// </summary>
	public void DoScrollRight()
	{
		if(iSoldiers<=5||blnScroll)
			return;
		BeginScrollMove (new Vector3(fltScrollWidth - tfNPCList.GetComponent<RectTransform>().sizeDelta.x, 0, 0));
	}
	/// <summary>
	/// blnScroll blocks overlapping tweens; it is cleared only by ScrollMoveEnd once the 0.5 second
	/// tween finishes.
	/// </summary>
	private void BeginScrollMove(Vector3 v3MoveEnd)
	{
		if (blnScroll)
			return;
		blnScroll = true;
		Tweener DeplMove = DOTween.To (() => {
			return tfNPCList.GetComponent<RectTransform>().localPosition;
		},
		                               (x) => {
			tfNPCList.GetComponent<RectTransform>().localPosition = x;
		},
		                               v3MoveEnd, 0.5f);
		StartCoroutine (ScrollMoveEnd (DeplMove));
	}
	

	/// <summary>
	/// Positive indices map to award types 1→1, 2→4, others→2, and use image "ImgAward"+index. Zero
	/// maps to type 3 and negative values keep 0; both use "ImgAwardAdd"+(index+1), e.g. 0 →
	/// ImgAwardAdd1. The popup sits 110 units above the image and gets the difficulty of the
	/// opponent in this slot.
	/// </summary>
	public void AwardClick(int iIndex)
	{
		SoundManager.PlayerDianJi ();
		int iSecType=0;
		if (iIndex > 0) {
			if(iIndex==1)
			{
				iSecType=1;
			}else if(iIndex==2)
			{
				iSecType=4;
			}else{
				iSecType=2;
			}
			goAwardTitle.transform.position= GameObject.Find("ImgAward"+iIndex).transform.position + new Vector3(0,110f,0);
		}else if(iIndex<=0){
			if(iIndex == 0)
			{
				iSecType=3;
			}
			goAwardTitle.transform.position= GameObject.Find("ImgAwardAdd"+(iIndex+1)).transform.position + new Vector3(0,110f,0);
			goAwardTitle.transform.position= GameObject.Find("ImgAwardAdd"+(iIndex+1)).transform.position + new Vector3(0,110f,0);
		}
		goAwardTitle.GetComponent<AwardInfoTitle>().ShowMatchAwardByType (1,iSecType,mapClass,this.transform.parent.GetComponent<PVPScenes>().listClass[iPosition].iDifficulty );
		
		
	}
	
	
	
	
	/// <summary>
	/// Reads one troop record in a fixed field order; the trailing int is read and discarded so the
	/// stream lands on the next record.
	/// </summary>
	internal static Solddetail GetSolder(NetBitStream bitStream)
	{
		Solddetail solder;
		solder = new Solddetail();
		solder.iSoldLinkID = bitStream.ReadInt();
		solder.iSoldModelID = bitStream.ReadInt();
		solder.iGrade = bitStream.ReadShort();
		solder.iStar = bitStream.ReadByte();
		solder.iSkill1 = bitStream.ReadShort();
		solder.iSkill2 = bitStream.ReadShort();
		solder.iSkill3 = bitStream.ReadShort();
		solder.iSkill4 = bitStream.ReadShort();
		solder.iSkill5 = bitStream.ReadShort();
		solder.iEquipID1 = bitStream.ReadInt();
		solder.iEquipID2 = bitStream.ReadInt();
		solder.iEquipID3 = bitStream.ReadInt();
		solder.iSoldNumber = bitStream.ReadShort();
		solder.iSoldDamage = bitStream.ReadInt();
		solder.iSoldHP = bitStream.ReadInt();
		solder.iSoldAttack = bitStream.ReadInt();
		solder.iSoldDamaAdd = bitStream.ReadShort();
		solder.iSoldDefence = bitStream.ReadInt();
		solder.iSoldMagDefen = bitStream.ReadInt();
		solder.iSoldCritrate = bitStream.ReadByte();
		solder.iSoldCridamage = bitStream.ReadInt();
		solder.strPosition = bitStream.ReadString();
		bitStream.ReadInt();
		return solder;
	}
	
	IEnumerator ScrollMoveEnd(Tweener tweener)
	{
		yield return tweener.WaitForCompletion ();
		blnScroll = false;
	}
}
