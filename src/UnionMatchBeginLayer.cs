/*
 * Fills the pre-battle screen for one union map cell and decides whether the challenge button
 * appears. ShowLayer copies the name, difficulty art and defender text from a UnionMapClass, and
 * ShowAwardList and ShowAgainstList build the reward row and the defender-card row. The
 * SetPosition coroutine places the strength icon once the defender text has been laid out. The
 * challenge button is shown only to a union member, inside the battle days and hours, whose club
 * and union do not hold the cell. InMatchMain then stores the cell in AppDelegate and loads the
 * cell's match scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

/// <summary>
/// 盟战调兵界面
/// </summary>
public class UnionMatchBeginLayer : Base {

	public Text textVSNumber;//对战数
	public Text textMapName;//地图名字
	public Text textMapType;//地图类型
	public Text textInfo;//守军信息

	public RectTransform tfImgAbility;
	public RectTransform tfTextAbility;

	public ScrollRect scrollNPC;
	public Transform tfNPCList;
	public Transform tfBg;
	public Transform tfAwardList;
	public Image imgDifficulty;
	public Text textJunLing;

	public GameObject goAwardTitle;
	public GameObject goChallenge;
	public Text textNoChallenge;

	public Text textAwardJifen;
	public Text textAwardZiJin;

	/// <summary>
	/// Set by ShowLayer and then read by the coroutine, the card list, the awards and InMatchMain,
	/// so ShowLayer must run first.
	/// </summary>
	private UnionMapClass mapClass;

	private enum MatchBeginLayerTag{
		TITLE_UNITINFO=10000, //对战武将信息
		TITLE_AWARD=10001 //战胜奖励信息
	}

	public void ShowLayer(UnionMapClass mClass){
		SoundManager.PlayerAudio(PlayAudio.ChaKanZhanDou);
		mapClass = mClass;
		if (mapClass != null) {
			textMapName.text = mapClass.ModelClass.Name;
			// IDifficulty is 1-based: it names the sprite directly and indexes the name and color
			// tables as IDifficulty - 1.
			UIManager.SetImageByPathName(imgDifficulty, "Cards", "cardtop_lvl"+mapClass.IDifficulty);
			imgDifficulty.transform.parent.FindChild("Text").GetComponent<Text>().text = Contans.arrDifficultyName[mapClass.IDifficulty-1];
			Color color = new Color();
			ColorUtility.TryParseHtmlString(Contans.arrDifficultyColor[mapClass.IDifficulty-1],out color);
			imgDifficulty.transform.parent.FindChild("Text").GetComponent<Text>().color = color;		
			// Type 99 skips arrMapTypeName and gets its own fixed label; every other type indexes
			// the table as Type - 1.
			if(mapClass.ModelClass.Type != 99)
			{
				textMapType.text = Contans.arrMapTypeName[mapClass.ModelClass.Type - 1];
			}
			else
				textMapType.text = "名城";
			
			// A positive OwnerCID means a player club holds the cell, so its union and owner names
			// are shown; otherwise the NPC army category name is shown.
			if (mClass.OwnerCID > 0) {
				textInfo.text = "守军 <" + mClass.OwnerUnionName + "> " + mClass.OwnerName + " ";
			}
			else{
				textInfo.text = "守军 " + Contans.arrArmyName[mClass.ArmCategory - 1] + " ";
				
			}
			
			// Started before the lists are filled; it waits 0.1 s so that textInfo's size reflects
			// the new text.
			StartCoroutine (SetPosition());
			ShowAwardList();
			ShowAgainstList();
		}
		
		//设置军令
		if (AppDelegate.unionClassMy.UnionId > 0) {

			textJunLing.text = AppDelegate.unionClassMy.JunLingNum.ToString() + "/" + Contans.iJunLingMax;
			
			//挑战按钮出现时间
			System.DateTime timeNow = System.DateTime.Now;
			// The week value must fall in BeginTime..EndTime inclusive, and the hour must be at
			// least BattleBeginTime and below BattleEndTime. For example, with battle hours 20 to
			// 22, 21:59 allows a challenge and 22:00 shows the truce message.
			int iWeek = GameUtils.GetWeekBySec (timeNow);
			if (iWeek >= this.AppDelegate.clubClassMy.BeginTime && iWeek <= this.AppDelegate.clubClassMy.EndTime) {
				int iHour = timeNow.Hour;
				if (iHour >= this.AppDelegate.clubClassMy.BattleBeginTime && iHour < this.AppDelegate.clubClassMy.BattleEndTime) {
					// If the player's own club or own union holds the cell, the challenge is
					// blocked; only otherwise is goChallenge activated.
					if (iMyClubID == mapClass.OwnerCID)
						textNoChallenge.text = "您已驻守该城池";
					else if (AppDelegate.unionClassMy.UnionId == mapClass.OwnerUnionID)
						textNoChallenge.text = "您的联盟已驻守该城池";
					else
						goChallenge.SetActive (true);
				} else
					textNoChallenge.text = "休战期不能进行盟战";
			}
			else
				textNoChallenge.text = "经营期不能进行盟战";
		}
		else
			textNoChallenge.text = "加入联盟才能参与盟战";
	}

	IEnumerator SetPosition(){
		yield return new WaitForSeconds (0.1f);

		GameUtils.doDebug("SetPosition--" + textInfo.gameObject.GetComponent<RectTransform>().sizeDelta.x,0);
		// The icon x is -280 plus the info text width, and the value text sits 35 further right.
		// For example, a width of 200 puts the icon at -80 and the text at -45.
		tfImgAbility.localPosition = new Vector3 (-280 + textInfo.gameObject.GetComponent<RectTransform>().sizeDelta.x, tfImgAbility.localPosition.y, tfImgAbility.localPosition.z);
		tfImgAbility.gameObject.SetActive (true);
		
		tfTextAbility.localPosition = new Vector3 (tfImgAbility.localPosition.x + 35, tfTextAbility.localPosition.y, tfTextAbility.localPosition.z);
		tfTextAbility.GetComponent<Text> ().text = mapClass.IStrength.ToString();
	}
	
	void ShowAgainstList()
	{
		textVSNumber.text = mapClass.MyNeedNum + "对" + mapClass.NpcNeedNum + "战斗";
		
		scrollNPC.horizontal = false;
		
		int i = 0;
		//删除原有资源
		if(tfNPCList.childCount > 0)
		{
			// Unity defers Destroy to the end of the frame, so childCount stays the same
			// throughout this loop while the old cards are queued for removal.
			for(i=0;i<tfNPCList.childCount;i++)
			{
				Destroy(tfNPCList.GetChild(i).gameObject);
			}
		}
		
		float HeroCardLength = 160; //单张卡片宽度
		// The width reserves 135 per NPC, including null slots, which the loop below skips.
		float NPCListLength = 135 * mapClass.NpcNum;  //卡片总长度
		
		tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		tfNPCList.GetComponent<RectTransform>().sizeDelta  = new Vector2 (NPCListLength, HeroCardLength);
		 		
		if (mapClass.NpcNum > 0) 
		{
			for (i=0; i<mapClass.NpcNum; i++)
			{
				if (mapClass.ArrNPCList[i] != null)
				{
					//加载单个小卡列表
					GameObject mgo = UIManager.GetInstance().GetChild (EUIType.Match_AwardCard);
					HeroCard hc = mgo.GetComponentInChildren<HeroCard>();
					hc.showCard(mapClass.ArrNPCList[i]);
					hc.CardClicked += OnCardClicked;
					mgo.transform.SetParent(tfNPCList);
					mgo.GetComponent<RectTransform>().localScale = Vector3.one;
				}
			}
		}
		
		// Past five cards the row scrolls and is shifted right by half the overflow. For example,
		// 7 NPCs give a width of 945 and x = 135.
		if (mapClass.NpcNum > 5) {
			scrollNPC.horizontal = true;
			tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3((mapClass.NpcNum - 5)/2f*135,0,0);
		}
		else{
			scrollNPC.horizontal = false;
		}
	}
	
	void ShowAwardList() {
		if (mapClass != null) {
			textAwardJifen.text = "+" + mapClass.ModelClass.AwardUnionJifen;
			// Only type 1 maps also award union funds, and ImgAward2 is shown or hidden to match.
			if(mapClass.ModelClass.Type == 1)
			{
				textAwardZiJin.text = "联盟资金+" + mapClass.ModelClass.AwardUnionMoney;
				tfAwardList.Find("ImgAward2").gameObject.SetActive(true);
			}
			else
				tfAwardList.Find("ImgAward2").gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// 开始挑战
	/// </summary>
	public void InMatchMain()
	{
		// At least one military order is required. The scene name is MatchScene_ plus the map cell
		// ID, so each cell loads its own scene.
		if (AppDelegate.unionClassMy.JunLingNum < 1) {
			DialogManager.CreateSingleButtonDialog("您的军令不足，不能进行挑战。", null, null, "确定");
			return;
		}
		
		AppDelegate.iMatchType = 3;//盟战
		AppDelegate.iFightMapCellID = mapClass.MapCellID;
		AppDelegate.unionMapClassFight = mapClass;
		//链接到战斗场景
		AppDelegate.LoadScene("MatchScene_" + AppDelegate.iFightMapCellID , true ,false);
	}

	/// <summary>
	/// 展示武将信息
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">E.</param>
	private void OnCardClicked(System.Object sender, System.EventArgs e)
	{
		HeroCard hc = sender as HeroCard;
		// The popup is keyed by tag 10000 plus the unit ID and placed 70 units below the clicked
		// card.
		GameObject tcGameObj = UIManager.GetInstance().GetSingleTitle(EUIType.UnitInfoTitle, (uint)((int)MatchBeginLayerTag.TITLE_UNITINFO + hc.unitClass.ID), tfBg ,true);
		if(tcGameObj != null)
		{
			tcGameObj.transform.position = hc.transform.position - new Vector3(0.0f,70.0f,0.0f);
			tcGameObj.GetComponent<UnitInfoTitle>().Show(hc.unitClass);
		}
	}
	
	/// <summary>
	/// 返回关卡选择界面
	/// </summary>
	public void CloseLayer()
	{
		Destroy (gameObject);
		return;
	}

}
