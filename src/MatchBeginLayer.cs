// 类型：MatchBeginLayer
// 描述：战斗开始前布阵选择界面UI

using LitJson;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the pre-battle screen for one map entry. ShowLayer sizes the bottom panel and registers a
/// network message handler. It then picks which of the begin, refresh and expedition-detail
/// controls are visible and calls ShowBeginInfo, which fills the name, difficulty badge, reward
/// slots and NPC cards. Refrash sends a refresh request for the map's ID, and MsgDelegate handles
/// the reply by replacing mapClass, updating the shared map dictionary on AppDelegate and redrawing
/// both this layer and the world-map cell. mapClass is set only in ShowLayer and MsgDelegate, so
/// ShowLayer must run before any other member that reads it.
/// </summary>
public class MatchBeginLayer : Base {
	private WorldMapScene mainScene;
	private MapCell mapCellShow;
	private MapClass mapClass;
	private float fltScrollWidth;
	private bool blnScroll = false;
	private Vector2 vectUI;
	
	/// <summary>
	/// Base keys for single-instance popups; OnCardClicked adds the unit ID to TITLE_UNITINFO so
	/// each unit gets its own key.
	/// </summary>
	private enum MatchBeginLayerTag
	{
		TITLE_UNITINFO = 10000,
		TITLE_AWARD = 10001,
	}
	
	public Text textVSNumber;
	public Text textName;
	public Text textRounds;

	public ScrollRect scrollNPC;
	public Transform tfNPCList;

	private HeroCard heroCardShow;
	private Text txtStrength;
	private UnitType unitType;
	private Text txtSolder;
	private Text textTimer;
	private Text textPay;
	public Transform tfBg;

	public Transform tfAwardList;

	public Image imgDifficulty;
	public Image imgMatchType;
	public GameObject goAwardTitle;

	public GameObject goExpedInfo;
	public GameObject goBelow;

	private GameObject objOnExpedition;

	public Transform tfBtnRefrashFree;
	public Transform tfBtnRefrash;

	public Transform tfBtnBegin;

	/// <summary>
	/// Kept in a field so the same delegate instance can be handed to DelMessageDelegate in
	/// OnDestroy.
	/// </summary>
	private LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;
	private Transform tfCardList;
	List<UnitClass> listUnit;
	int iStrength;
	int iTimer;
	private Collect collect = new Collect();
	private bool isGetCollect = false;

    public void ShowLayer(MapClass mClass, MapCell mapCell, WorldMapScene mScene) {

		Vector2 appCanvasSize = GameObject.Find("BaseCanvas").GetComponent<RectTransform>().sizeDelta;
		Vector2 tmpBelowSize = goBelow.GetComponent<RectTransform>().sizeDelta;
		// Only the width changes, to AppDelegate.fPanelWidthReal; the panel keeps its current
		// height.
		goBelow.GetComponent<RectTransform>().sizeDelta = new Vector2(AppDelegate.fPanelWidthReal, tmpBelowSize.y);

		tfCardList = goBelow.transform.Find("UnitCardScrollView/PlayerButton/PlayerContent");
		vectUI = GameObject.Find("UICanvas").GetComponent<RectTransform>().sizeDelta;
		mapCellShow = mapCell;
		mainScene = mScene;
		msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
		// Stays registered until OnDestroy removes it, so replies can arrive while the layer is
		// open.
		NetManager.AddMessageDelegate(msgDelegate);
		SoundManager.PlayerAudio(PlayAudio.ChaKanZhanDou);

		mapClass = mClass;

		if (mapClass != null)
		{
			textName.transform.parent.Find("ImgBgTop/Text").GetComponent<Text>().text = LanguageManager.GetTextByKey("MB_1") + mapClass.IStrength;
		}

		// For IsAcross == 1, the begin button is hidden and Expedetail is shown in its place.
		// Either the free or the paid refresh button is shown, depending on IsRefrashFree.
		if (mapClass.IsAcross == 1) {
			tfBtnBegin.localPosition = new Vector3(-216, tfBtnBegin.localPosition.y, 0);

			if (mapClass.IsRefrashFree == 1) {
				tfBtnRefrashFree.gameObject.SetActive(true);
				tfBtnRefrash.gameObject.SetActive(false);
			} else {
				tfBtnRefrashFree.gameObject.SetActive(false);
				tfBtnRefrash.gameObject.SetActive(true);
			}

			tfBtnBegin.gameObject.SetActive(false);
			tfBtnBegin.parent.FindChild("Expedetail").gameObject.SetActive(true);

			// Only indices 4 to 6 (the last entries of arrGuideStepMapOPenTo) are checked.
			for (int i = 4; i < 7; i++) {
				// A matching guide step overrides the layout set above: the begin button returns
				// at x = -380, Expedetail is hidden and both refresh buttons are hidden.
				if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[i]) {
					tfBtnBegin.gameObject.SetActive(true);
					tfBtnBegin.parent.FindChild("Expedetail").gameObject.SetActive(false);
					tfBtnBegin.localPosition = new Vector3(-380, tfBtnBegin.localPosition.y, 0);

					tfBtnRefrash.gameObject.SetActive(false);
					tfBtnRefrashFree.gameObject.SetActive(false);
					break;
				}
			}
		} else {
			// Maps that are not across get only the begin button, at the same x = -380 used by the
			// guide case.
			tfBtnBegin.localPosition = new Vector3(-380, tfBtnBegin.localPosition.y, 0);
			tfBtnRefrash.gameObject.SetActive(false);
			tfBtnRefrashFree.gameObject.SetActive(false);
		}
		ShowBeginInfo();
	}

	/// <summary>
	/// 显示战斗布阵数据
	/// </summary>
	private void ShowBeginInfo()
	{
		if (mapClass != null)
		{
			textName.text = mapClass.ModelClass.Name;
			
			// The sprite name carries the difficulty number, e.g. difficulty 2 loads
			// "cardtop_lvl2".
			UIManager.SetImageByPathName(imgDifficulty, "Cards", "cardtop_lvl" + mapClass.IDifficulty);

			// IDifficulty is 1-based, so it must lie between 1 and the array length; difficulty 1
			// reads entry 0 of both the name and colour tables.
			imgDifficulty.transform.parent.FindChild("Text").GetComponent<Text>().text = Contans.arrDifficultyName[mapClass.IDifficulty - 1];
			Color c;
			ColorUtility.TryParseHtmlString(Contans.arrDifficultyColor[mapClass.IDifficulty - 1], out c);
			imgDifficulty.transform.parent.FindChild("Text").GetComponent<Text>().color = c;

			ShowAwardList();
			if (mapClass != null)
			{
				// Set again here and not only in ShowLayer, because MsgDelegate calls
				// ShowBeginInfo after a refresh and the strength may have changed.
				textName.transform.parent.Find("ImgBgTop/Text").GetComponent<Text>().text = LanguageManager.GetTextByKey("MB_1") + mapClass.IStrength;
			}
			ShowAgainstList();

		}
	}

	/// <summary>
	/// 显示战斗数据
	/// </summary>
	private void ShowAgainstList()
	{
		transform.FindChild("Canvas").gameObject.SetActive(true);
		textVSNumber.text = mapClass.MyNeedNum + LanguageManager.GetTextByKey("MB_2") + mapClass.NpcNeedNum + LanguageManager.GetTextByKey("MB_3");
		scrollNPC.horizontal = false;

		int i = 0;
		// Cards from an earlier call are removed before rebuilding. Destroy takes effect at the
		// end of the frame, so childCount does not shrink during this loop.
		if (tfNPCList.childCount > 0)
		{
			for (i = 0; i < tfNPCList.childCount; i++)
			{
				Destroy(tfNPCList.GetChild(i).gameObject);
			}
		}
		
		float widthCell = 160;
		// Content is 135 wide per NPC and 160 high, e.g. 7 NPCs give a 945 x 160 panel.
		float widthPanel = 135 * mapClass.NpcNum;
		tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3(0, 0, 0);
		tfNPCList.GetComponent<RectTransform>().sizeDelta = new Vector2(widthPanel, widthCell);
		if (mapClass.NpcNum > 0)
		{
			for (i = 0; i < mapClass.NpcNum; i++)
			{
				// Null slots get no card but still count toward the panel width computed above.
				if (mapClass.ArrNPCList[i] != null)
				{
					GameObject tmpHeroTip = UIManager.GetInstance().GetChild(EUIType.Match_AwardCard);
					HeroCard tmpHero = tmpHeroTip.GetComponentInChildren<HeroCard>();
					tmpHero.showCard(mapClass.ArrNPCList[i]);
					// 打开单位详细信息面板
					tmpHero.CardClicked += new EventHandler(OnCardClicked);

					tmpHeroTip.transform.SetParent(tfNPCList);
					tmpHeroTip.GetComponent<RectTransform>().localScale = Vector3.one;
				}
			}
		}
		// Scrolling is enabled only past five cards. The content is then shifted by (NpcNum - 5) /
		// 2 * 135, e.g. 7 NPCs shift it by 135.
		if (mapClass.NpcNum > 5)
		{
			scrollNPC.horizontal = true;
			tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3((mapClass.NpcNum - 5) / 2f * 135, 0, 0);
		}else
		{
			scrollNPC.horizontal = false;
		}
	}

    private void ShowAwardList() {
		if (mapClass != null) {
            int iDifficulty = mapClass.IDifficulty;
            // The third reward slot is shown only at difficulty 3 or higher.
            if (iDifficulty >= 3) {
                tfAwardList.Find("Reward3").gameObject.SetActive(true);
            } else {
                tfAwardList.Find("Reward3").gameObject.SetActive(false);
            }
		}
	}

	/// <summary>
	/// 队地按钮事件，刷新布阵界面
	/// </summary>
	public void InMatchMain()
	{
		this.AppDelegate.iMatchType = 0;
        // In guide mode, the map's own cell ID is the default. It is replaced by
        // arrGuideMapCellID[j] when the guide step matches arrGuideStepMapOPenTo[j]; the two
        // arrays are read at the same index. For example, a match at j = 2 loads
        // "MatchScene_Newer_" plus arrGuideMapCellID[2].
        if (JudgeIsNewer()) {
            AppDelegate.iFightMapCellID = mapClass.MapCellID;
            for (int j = 0; j < AppDelegate.arrGuideStepMapOPenTo.Length; j++) {
                if (iGuideStep == AppDelegate.arrGuideStepMapOPenTo[j]) {
                    AppDelegate.iFightMapCellID = AppDelegate.arrGuideMapCellID[j];
                    break;
                }
            }
            AppDelegate.mapClassFight = mapClass;
            AppDelegate.LoadScene("MatchScene_Newer_" + AppDelegate.iFightMapCellID, true, false);
        } else {
            AppDelegate.iFightMapCellID = mapClass.MapCellID;
            AppDelegate.mapClassFight = mapClass;
            AppDelegate.LoadScene("MatchScene_" + AppDelegate.iFightMapCellID, true, false);
        }
	}

	/// <summary>
	/// 点击神将卡牌，弹出信息
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	private void OnCardClicked(object sender, EventArgs e)
	{
		HeroCard tmpHero = sender as HeroCard;
		// The key is 10000 plus the unit ID, e.g. unit 25 gives 10025, and the panel is created
		// under tfBg. A null result leaves nothing to position.
		GameObject tmpInfo = UIManager.GetInstance().GetSingleTitle(EUIType.UnitInfoTitle, (uint) MatchBeginLayerTag.TITLE_UNITINFO + tmpHero.unitClass.ID, tfBg);
		if (tmpInfo != null)
		{
			// The panel is placed 70 world units below the clicked card.
			tmpInfo.transform.position = tmpHero.transform.position - new Vector3(0, 70, 0);	
			tmpInfo.GetComponent<UnitInfoTitle>().Show(tmpHero.unitClass);
		}
	}

	public void AwardClick(int iIndex) {
		SoundManager.PlayerDianJi();
		int iType = 0;
		// Index 1 maps to type 1, any higher index to type 2, and 0 or below to type 0. Index 0
		// anchors on "ImgAwardAdd". A negative index leaves the title where it was but still shows
		// it.
		if (iIndex > 0) {
			if (iIndex == 1) {
				iType = 1;
			} else {
				iType = 2;
			}
			goAwardTitle.transform.position = GameObject.Find("ImgAward" + iIndex).transform.position + new Vector3(0, 110, 0);
		} else if (iIndex == 0) {
			goAwardTitle.transform.position = GameObject.Find("ImgAwardAdd").transform.position + new Vector3(0, 110, 0);
		}

		goAwardTitle.GetComponent<AwardInfoTitle>().ShowMatchAwardByType(1, iType, mapClass);
    }
    private void DebrisClick() {
        // Only the first entry is used. It needs a non-empty array and a positive ID, and its
        // count is read from Crosssnums at the same index.
        if (mapClass.ModelClass.Crosssids != null && mapClass.ModelClass.Crosssids.Length > 0 && mapClass.ModelClass.Crosssids[0] > 0) {
            SoundManager.PlayerDianJi();
            goAwardTitle.GetComponent<AwardInfoTitle>().
                ShowDebrisInfo(2, mapClass.ModelClass.Crosssids[0], mapClass.ModelClass.Crosssnums[0], GameObject.Find("DebrisAward").transform);
        }
    }

    public void Refrash(){
		// Only the paid refresh is checked locally, against a cost of 50. A free refresh goes
		// straight to the request.
		if (mapClass.IsRefrashFree == 0 && AppDelegate.GetYuanBaoNum() < 50) {
			DialogManager.CreateDialogGoToRecharge("您的元宝不足。");
			return;
		}

		NetBitStream bit = new NetBitStream();
		bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MAP_REFRASHMAPONE);
		// The request body is just the map's ID.
		bit.WriteUInt(mapClass.ID);
		NetManager.Send(bit);
	}

	public void MsgDelegate(NetBitStream bitStream)
	{
		// The handler receives every registered message; only the two IDs below are handled and
		// all others are ignored.
		if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MAP_REFRASHMAPONE)
		{
			// The reply is read in order: the result byte, then on success the cost as a short,
			// then the map payload consumed by SetValue. Reading out of this order would misparse
			// the rest.
			byte iResult = bitStream.ReadByte();
			if (iResult == 0) {
				// Once a refresh succeeds, the free option is gone, so only the paid button is
				// shown.
				tfBtnRefrashFree.gameObject.SetActive(false);
				tfBtnRefrash.gameObject.SetActive(true);

				short iRefrashYuanBao = bitStream.ReadShort();
				// The cost is applied as a negative delta to the yuanbao count, leaving coins
				// unchanged (0).
				AppDelegate.SetCoinAndYuanBao(0, -iRefrashYuanBao);

				// The refreshed map replaces the local one. Difficulty is recomputed against the
				// current ability, and garrison and pay timer are copied from the cached entry
				// with the same ModelID when the map list is loaded.
				mapClass = new MapClass();
				mapClass.SetValue(bitStream, MessageIdentifiers.MessageHeader.MAP_REFRASHMAPONE);
				mapClass.IDifficulty = MapFunctionClass.GetMapDifficultyByClass(mapClass, AppDelegate.clubClassMy.AbilityNow);
				// Without a loaded map list, the full list is requested with the club ID. The
				// cache update and redraw then happen in the MAP_GETAllMAPLIST branch below.
				if (AppDelegate.dicMainMapList == null)
				{
					NetBitStream bit = new NetBitStream();
					bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST);
					bit.WriteUInt(iMyClubID);
					NetManager.Send(bit);
				}else
				{
                    mapClass.StrGarrisonID = AppDelegate.dicMainMapList[mapClass.ModelID].StrGarrisonID;
                    mapClass.IGetPayTimer = AppDelegate.dicMainMapList[mapClass.ModelID].IGetPayTimer;
					AppDelegate.dicMainMapList[mapClass.ModelID] = mapClass;

					ShowBeginInfo();
					if (mapCellShow != null)
					{
						mapCellShow.Show(mainScene, mapClass);
					}
				}
			}else if (iResult < 9)
			{
				string[] arrTipMsg ={ "成功", "参数错误", "信息丢失，请重新登录。", "信息丢失，请重新登录。", "未找到城池信息。", "只能刷新自己的城池。", "只能刷新有敌人的城池。", "只能刷新已通关的城池。", "钻石不足。"
                    };
				DialogManager.CreateSingleButtonDialog(arrTipMsg[iResult]);
			}else{
				DialogManager.CreateSingleButtonDialog("刷新错误[" + iResult + "]");
			}
		}
		else if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST)
		{
			// Stores the mapClass set by the earlier refresh reply under its ModelID, then redraws
			// this layer and the map cell.
			AppDelegate.dicMainMapList[mapClass.ModelID] = mapClass;
			
			ShowBeginInfo();
			if (mapCellShow != null)
			{
				mapCellShow.Show(mainScene, mapClass);
			}
		}
	}

    public void CloseLayer()
    {
        // Destroying the object triggers OnDestroy, which removes the message handler.
        Destroy(gameObject);
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
	}

	public void JudgeStep()
	{
	}
}
