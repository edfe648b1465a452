/*
 * Shows the pre-fight panel for a boss map: a countdown while the boss attack time is still ahead,
 * then the versus list of enemy unit cards and the award icons once that time has passed.
 * ShowBossLayer is the entry point and stores the MapClass that Update, the list builders, the
 * scroll buttons, AwardClick and InMatchMain all read afterwards. Update polls server time once a
 * second while IsOpen is set and swaps the wait page for the list page when the time is reached.
 * The two scroll methods share one tween lock, so only one slide runs at a time, and they rely on
 * the width cached by ShowAgainstList.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngine.UI;

public class BOSSBeginLayer : Base {

	public Text textVSNumber;
	public ScrollRect scrollNPC;
	public Transform tfNPCList;
	public Transform tfAwardList;

    public Text text_timer;//倒计时
    public Text text_Screenings;//场次
    public Text text_Name;//boss挑战 名称

	private Transform tfBg;

    public GameObject Obj_Wait;//等待页面
    public GameObject Obj_ListBg;//战斗对阵页面
    public GameObject goAwardTitle;

    /// <summary>
    /// Set only when the panel opens before the attack time; Update clears it after switching to
    /// the list, so the switch happens once.
    /// </summary>
    private bool IsOpen;
    private int Int_Timer;
    /// <summary>
    /// Time.time of the last countdown tick, used to limit Update's work to once per second.
    /// </summary>
    private float timer;
    private MapClass mapClass;
    /// <summary>
    /// Width of the list's parent, cached by ShowAgainstList and used by DoScrollRight to work out
    /// how far the card strip can slide left.
    /// </summary>
    private float fltScrollWidth;
    private UnitClass[] iUnitID;
    /// <summary>
    /// True while a scroll tween runs; BeginScrollMove sets it and ScrollMoveEnd clears it when the
    /// tween completes.
    /// </summary>
    private bool blnScroll;

    public void ShowBossLayer(MapClass mClass)
    {
        mapClass = mClass;
        // The parent transform is kept as the host for the unit info titles opened from card
        // clicks.
        tfBg = transform.parent;
        SoundManager.PlayerAudio(PlayAudio.ChaKanZhanDou);
        if (mapClass != null)
        {
            // Bossids is parsed as an int model ID, so a non-numeric value throws here.
            text_Name.text = DataModelController.GetInstance().GetUnitModelClassByModelID(int.Parse(mClass.ModelClass.Bossids)).Name + "的挑战";
            //倒计时为0显示列表
            if (mClass.BossAttTime <= GameUtils.GetNowServerTime())
            {
                // Once the fight has started only the current turn is shown; before that the label
                // reads current/max, for example "2/5".
                text_Screenings.text = "" + mClass.TurnNow;
                Obj_Wait.SetActive(false);
                Obj_ListBg.SetActive(true);
                ShowAwardList();
                ShowAgainstList();
            }
            //倒计时开始倒计时
            else
            {
                text_Screenings.text = "" + mClass.TurnNow + "/" + mClass.TurnMax;
                Obj_Wait.SetActive(true);
                Obj_ListBg.SetActive(false);
                IsOpen = true;
            }
        }
    }
    private void Update()
    {
        // The check stops running once IsOpen is cleared.
        if (IsOpen && Time.time - timer >= 1f)
        {
            timer = Time.time;
            // Uses strict less-than, so the list appears on the first tick after the attack time,
            // while ShowBossLayer already shows it when the two times are equal.
            if (mapClass.BossAttTime < GameUtils.GetNowServerTime())
            {
                Obj_Wait.SetActive(false);
                Obj_ListBg.SetActive(true);
                ShowAwardList();
                ShowAgainstList();
                IsOpen = false;
            }
            else
            {
                text_timer.text = ShowTime(mapClass.BossAttTime - GameUtils.GetNowServerTime());

            }
           
        }
    }

    /// <summary>
    /// Formats a second count as hours, minutes and seconds, dropping trailing zero parts: 7200
    /// gives "2小时", 3900 gives "1小时5分", 3725 gives "1小时2分5秒", 120 gives "2分", 61 gives "1分1秒" and
    /// 59 gives "59秒". Because whole-minute values are tested before the seconds-only case, 60
    /// gives "1分" and 0 gives "0分".
    /// </summary>
    string ShowTime(int time)
    {
       
        if (time >= 3600 && time % 3600 == 0)
        {
            return time / 3600 + "小时";
        }
        else if (time >= 3600 && (time % 3600) % 60 == 0)
        {
           
            return time / 3600 + "小时" + (time % 3600) / 60 + "分";
        }
        else if(time > 3600)
        {
            return  time / 3600 + "小时" + (time % 3600) / 60 + "分" + (time % 3600) % 60 + "秒";
        }
        else if(time < 3600 && time % 60 == 0)
        {
            return time / 60 + "分";
        }
        else if(time < 3600 && time > 60)
        {
            return time / 60 + "分" + time % 60 + "秒";
        }
        else if (time <= 60)
        {
            return time + "秒";
        }
        return string.Empty;
    }
     
	void ShowAgainstList()
	{
		// Reads as own count V enemy count, for example "3V5对阵".
		textVSNumber.text = mapClass.MyNeedNum + "V" + mapClass.NpcNeedNum + "对阵";

		scrollNPC.horizontal = false;
		tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
        // Each card slot is 108 units wide, so 4 NPCs give a 432-wide strip.
        tfNPCList.GetComponent<RectTransform>().sizeDelta = new Vector2(108 * mapClass.NpcNum, tfNPCList.GetComponent<RectTransform>().sizeDelta.y);
        
        fltScrollWidth = tfNPCList.parent.GetComponent<RectTransform>().sizeDelta.x;
		
		// Up to five cards fit without scrolling and are centred: with a 600-wide parent and 3
		// NPCs the strip is 324 wide and sits at x = (600 − 324) / 2 = 138. With more than five,
		// the strip starts left-aligned at x 0 and horizontal scrolling is enabled.
		if(mapClass.NpcNum > 5)
		{
			scrollNPC.horizontal = true;
			tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3(0,0,0);
		}
		else
		{
			tfNPCList.GetComponent<RectTransform>().localPosition = new Vector3((fltScrollWidth - tfNPCList.GetComponent<RectTransform>().sizeDelta.x) / 2, 0, 0);
		}

        // When Boss is above 1, the first NPC whose model matches the boss model is swapped into
        // slot 0 so its card is created first; the search stops at the first match.
        if(mapClass.Boss > 1)
        {
            if (mapClass.NpcNum > 0)
            {
                for (int m = 0; m < mapClass.NpcNum; m++)
                {
                    if (mapClass.ArrNPCList[m] != null && mapClass.ArrNPCList[m].ModelID == int.Parse(mapClass.ModelClass.Bossids))
                    {
                        UnitClass SaveM = new UnitClass();
                        SaveM = mapClass.ArrNPCList[m];
                        mapClass.ArrNPCList[m] = mapClass.ArrNPCList[0];
                        mapClass.ArrNPCList[0] = SaveM;
                        break;
                    }
                }
            }
        }

		if(mapClass.NpcNum > 0)
		{
			for(int m = 0; m < mapClass.NpcNum; m++)
			{
                //如果单位为空不创建
                if (mapClass.ArrNPCList[m] != null)
                {
                    // Cards come from UIManager and are parented into the strip in slot order;
                    // null slots produce no card, while the strip width above still counts them.
                    GameObject objCard = UIManager.GetInstance().GetChild(EUIType.UnitCard);
                    HeroCard cHeroCard = objCard.GetComponent<HeroCard>();
                    cHeroCard.showCard(mapClass.ArrNPCList[m]);
                    // Each card reports clicks to OnCardClicked, which opens the unit info title.
                    cHeroCard.CardClicked += OnCardClicked;

                    objCard.transform.SetParent(tfNPCList);
                    objCard.GetComponent<RectTransform>().localScale = Vector3.one;
                }
			}
		}
	}

	void ShowAwardList()
	{
        if (mapClass != null)
        {
            int iDifficulty = mapClass.IDifficulty;

            // The third award icon is visible only at difficulty 3 and above.
            if (iDifficulty >= 3)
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
    /// Index 0 anchors the award title on ImgAwardAdd and requests type 0; index 1 uses ImgAward1
    /// and type 1; any higher index uses the matching ImgAward object and type 2. The title is
    /// placed 110 units above the icon. A negative index leaves the title where it is and still
    /// requests type 0.
    /// </summary>
    public void AwardClick ( int iIndex )
	{
		SoundManager.PlayerDianJi ();

        int iType = 0;
        if (iIndex > 0)
        {


            if (iIndex == 1)
            {
                iType = 1;
            }
            else
            {
                iType = 2;
            }


            goAwardTitle.transform.position = GameObject.Find("ImgAward" + iIndex).transform.position + new Vector3(0, 110, 0);

        }


        else if (iIndex == 0)
        {

            goAwardTitle.transform.position = GameObject.Find("ImgAwardAdd").transform.position + new Vector3(0, 110, 0);
        }
           goAwardTitle.GetComponent<AwardInfoTitle>().ShowMatchAwardByType(1, iType, mapClass , -1);
	}

	/// <summary>
	/// 单位卡片点击.
	/// </summary>
	/// <param name="sender">Sender.</param>
	/// <param name="e">The alpha component.</param>
	void OnCardClicked(object sender, System.EventArgs e)
	{
		HeroCard hs = sender as HeroCard;
		// Titles are keyed by TITLE_UNITINFO plus the unit ID, so each unit gets its own title,
		// parented under the panel's parent.
		GameObject objTitle = UIManager.GetInstance ().GetSingleTitle (EUIType.UnitInfoTitle, (uint)MatchBeginLayerTag.TITLE_UNITINFO + hs.unitClass.ID, tfBg, true);
		if (objTitle != null)
		{
			// The title sits 70 units below the clicked card.
			objTitle.transform.position = hs.transform.position - new Vector3(0, 70, 0);
			objTitle.GetComponent<UnitInfoTitle> ().Show (hs.unitClass);
		}
	}
    /// <summary>
    /// 横行单位列表左滚动
    /// </summary>
	public void DoScrollLeft()
	{
        // Ignored when all cards fit (five or fewer) or a slide is already running.
        if (mapClass.NpcNum <= 5 || blnScroll)
            return;

		BeginScrollMove(new Vector3(0, 0, 0));
	}
    /// <summary>
    /// 横行单位列表右滚动 
    /// </summary>
	public void DoScrollRight()
	{
        if (mapClass.NpcNum <= 5 || blnScroll)
            return;

		// The target x is the parent width minus the strip width: 8 NPCs make an 864-wide strip,
		// so with a 600-wide parent the strip slides to −264, which brings the last card to the
		// right edge.
		BeginScrollMove(new Vector3(fltScrollWidth - tfNPCList.GetComponent<RectTransform>().sizeDelta.x, 0, 0));
	}

	void BeginScrollMove(Vector3 v3MoveEnd)
	{
		if(blnScroll)
			return;

		blnScroll = true;
		// Tweens the strip's localPosition to the target over 0.5 seconds.
		Tweener tweener = DOTween.To (() => tfNPCList.GetComponent<RectTransform>().localPosition, (x) => tfNPCList.GetComponent<RectTransform>().localPosition = x, v3MoveEnd, 0.5f);
		StartCoroutine (ScrollMoveEnd (tweener));
	}

	/// <summary>
	/// Releases the lock only once the tween finishes, so scroll clicks during a slide are dropped.
	/// </summary>
	IEnumerator ScrollMoveEnd(Tweener tweener)
	{
		yield return tweener.WaitForCompletion();
		blnScroll = false;
	}


	public void Destroy()
	{
		Destroy (gameObject);
	}

	/// <summary>
	/// 点击对战
	/// </summary>
	public void InMatchMain()
	{
		// Match type 0 and the map's cell ID and data are stored as static values on AppDelegate
		// before MatchScene is loaded.
		AppDelegate.iMatchType = 0;

		if (JudgeIsNewer ()) {
			AppDelegate.iFightMapCellID = mapClass.MapCellID; //地图上对应要进入的战役
			AppDelegate.mapClassFight = mapClass;
			AppDelegate.LoadScene ("MatchScene",true,false);
		} else {
			AppDelegate.iFightMapCellID = mapClass.MapCellID; //地图上对应要进入的战役
			AppDelegate.mapClassFight = mapClass;
			AppDelegate.LoadScene ("MatchScene",true,false);
		}
	}


	/// <summary>
	/// TITLE_UNITINFO is the base that OnCardClicked adds the unit ID to.
	/// </summary>
	private enum MatchBeginLayerTag
	{
		//士兵信息标题Tag
		TITLE_UNITINFO = 10000,
		TITLE_AWARD = 10001,
	}
}
