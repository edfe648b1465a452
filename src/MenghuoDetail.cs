/*
 * Fills one difficulty panel of the weekly Menghuo challenge from a server message, then starts
 * its battle. ShowMHdetail reads this panel's block from a shared NetBitStream in a fixed order
 * and hands each hero record to GetSolder. It spawns one clickable HeroCard per record under
 * tfNPCList. The difficulty and weekday it stores are reused later by InMatchMain, which launches
 * the match, and by AwardClick, which finds this panel by its instance name. The caller passes the
 * same stream to several panels in turn, so every field must be read even when its value is not
 * used.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using LuaFramework;
using DG.Tweening;

public class MenghuoDetail : Base {

	public Text text_enemyStrength;//战力
	public Text text_num;//对战数
	public Sprite[] sp_difficulty;//难度图片
	public Image img_difficulte;//难度

	public Transform tfNPCList;

	public Transform tfAwardList;
	private Transform tfBg;
	
	public Text text_name;

	public GameObject goAwardTitle;

	private enum MatchBeginLayerTag{
		TITLE_UNITINFO=10000, //对战武将信息
		TITLE_AWARD=10001 //战胜奖励信息
	}

	/// <summary>
	/// 1-based difficulty from the caller; it indexes sp_difficulty as idiffcult - 1 and is reused
	/// as the match index and in the panel name lookup.
	/// </summary>
	private int iIdifficult; 
	private int iDay;
	private string[] strDay = new string[7]{ "一", "二", "三", "四", "五", "六", "七" };

	public Sprite[] SpAward;
	public Image imgAward;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// 显示孟获在某难度下的信息
	/// </summary>
	/// <param name="bitStream"></param>
	/// <param name="idiffcult"></param>
	public void ShowMHdetail(NetBitStream bitStream,int idiffcult)
	{
		// DayOfWeek formatted with "d" yields its numeric value, 0 for Sunday through 6 for
		// Saturday. Sunday is remapped to 7 so that, for example, Wednesday gives 3 and picks
		// strDay[2].
		iDay = System.Convert.ToInt32(System.DateTime.Now.DayOfWeek.ToString ("d"));
		if (iDay == 0)
			iDay = 7;
		text_name.text = strDay [iDay - 1] + "擒孟获";
		// On days 1 to 6 the award sprite becomes SpAward[1]; on day 7 imgAward keeps the sprite
		// it already has.
		if (iDay != 7) {
			imgAward.sprite = SpAward[1];
		}

		img_difficulte.sprite = sp_difficulty [idiffcult - 1];
		iIdifficult = idiffcult;
		tfBg = transform;

		//战力
		int iSoliderStrengthMin = bitStream.ReadInt ();
		int iSoliderStrengthMax = bitStream.ReadInt ();
		//小关状态，完成了几对，需要几对，是否刷新，敌军战力
		int iPassState = bitStream.ReadByte ();
		int iNowNum = bitStream.ReadByte ();
		int iNeedNum = bitStream.ReadByte ();
		int iIsUpdate = bitStream.ReadInt ();
		int iEnemyStrength = bitStream.ReadInt ();
		
		text_num.text = iNowNum + "/" + iNeedNum + "对战";
		
		//战斗武将信息
		int iBBGNum = bitStream.ReadShort ();
		if (iBBGNum > 0) {
			for (int i=0; i<iBBGNum; i++)
			{
				GameObject mGo = UIManager.GetInstance().GetChild (EUIType.UnitCard);
                HeroCard hc = mGo.GetComponent<HeroCard>();
				hc.showCard (GetSolder (bitStream));
				// Subscribing here lets OnCardClicked receive the clicked card as its sender.
				hc.CardClicked += OnCardClicked;
				mGo.transform.SetParent(tfNPCList);
				mGo.GetComponent<RectTransform> ().localScale = Vector3.one;
			}
		}
		
		text_enemyStrength.text = iEnemyStrength.ToString();
	}

	/// <summary>
	/// 进入对应副本
	/// </summary>
	public void InMatchMain()
	{
		// Three attempts are the limit, matching the "/3" counter shown on the list screen.
		if (AppDelegate.clubClassMy.FubenNum >= 3) {
			DialogManager.CreateSingleButtonDialog("挑战次数不足。",null,null,"确定");
		} else {
			AppDelegate.iMatchType = 2;
			// Match type and index are written to shared AppDelegate state, so they must be set
			// before the scene load below.
			AppDelegate.iMenghuoIndex = (byte)iIdifficult;
			AppDelegate.LoadScene("MatchScene", true ,false);
		}
	}

	/// <summary>
	/// 展示武将信息
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void OnCardClicked(System.Object sender, System.EventArgs e)
	{
		HeroCard hc = sender as HeroCard;
		// The info popup is keyed by tag 10000 plus the hero model ID, so each hero model gets its
		// own popup identity. The popup is placed 70 units below the clicked card.
		GameObject tcGameObj = UIManager.GetInstance().GetSingleTitle(EUIType.PVPInfo, (uint)((int)MatchBeginLayerTag.TITLE_UNITINFO + hc.solder.iSoldModelID), tfBg ,true);
		if(tcGameObj != null)
		{
			tcGameObj.transform.position = hc.transform.position - new Vector3(0.0f,70.0f,0.0f);
			tcGameObj.GetComponent<PVPInfo>().Show(hc.solder);
		}
	}
	
	public void AwardClick() {
		
		// Finds the first award icon inside the panel named MengHuoBeginLayer plus (difficulty -
		// 1). This matches how MenghuoScene names panel i, which it gives difficulty i + 1. The
		// award title is placed 110 units above that icon.
		goAwardTitle.transform.position = GameObject.Find ("MengHuoBeginLayer"+(iIdifficult-1)).transform.FindChild ("PanelInfo").transform.FindChild ("MatchBeginAward").transform.FindChild ("PanelAwardList").transform.FindChild ("ImgAward1").position
			+ new Vector3(0,110,0);
		
		goAwardTitle.GetComponent<AwardInfoTitle>().showMenghuoAward(iDay,iIdifficult,1);
		
	}

	/// <summary>
	/// 解析武将信息
	/// </summary>
	/// <param name="bitStream"></param>
	/// <returns></returns>
	private Solddetail GetSolder(NetBitStream bitStream)
	{
		// Reads one hero record, whose order and field widths must match the wire layout exactly.
		// The trailing ReadInt discards a spare field so that the next record starts aligned.
		Solddetail solder = new Solddetail();
		//类型ID
		solder.iSoldLinkID = bitStream.ReadInt();
		//武将ID
		solder.iSoldModelID = bitStream.ReadInt();
		//武将等级
		solder.iGrade = bitStream.ReadShort();
		//武将星级
		solder.iStar = bitStream.ReadByte();
		
		//被动技能ID1
		solder.iSkill1 = bitStream.ReadShort();//iPassiveSkillID1
		//被动技能ID2
		solder.iSkill2 = bitStream.ReadShort();//iPassiveSkillID2
		//主动技能ID1
		solder.iSkill3 = bitStream.ReadShort();//iInitiveSkillID1
		//主动技能ID2
		solder.iSkill4 = bitStream.ReadShort();//iInitiveSkillID2
		//奥义技能
		solder.iSkill5 = bitStream.ReadShort();//iMetaSkillID
		//装备0
		solder.iEquipID1 = bitStream.ReadInt();//iEquipLinkID0
		//装备1
		solder.iEquipID2 = bitStream.ReadInt();//iEquipLinkID1
		//装备2
		solder.iEquipID3 = bitStream.ReadInt();//iEquipLinkID2
		
		//武将兵数
		solder.iSoldNumber = bitStream.ReadShort();
		//武将战力
		solder.iSoldDamage = bitStream.ReadInt();
		
		//武将属性
		//武将属性1
		solder.iSoldHP = bitStream.ReadInt();//武将血量
		solder.iSoldAttack = bitStream.ReadInt();//武将攻击
		solder.iSoldDamaAdd = bitStream.ReadShort();//伤害加成
		solder.iSoldDefence = bitStream.ReadInt();//武将物防
		solder.iSoldMagDefen = bitStream.ReadInt();//武将法防
		solder.iSoldCritrate = bitStream.ReadByte();//暴击
		solder.iSoldCridamage = bitStream.ReadInt();//暴击伤害
		
		
		solder.strPosition = bitStream.ReadString();//阵位

		
		//备用字段1
		bitStream.ReadInt();//iPara1
		
		return solder;
	}


}
