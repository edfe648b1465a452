/*
 * Builds and animates the screen shown after a battle ends. ShowLayer reads the end code, picks
 * the win, union-win, recruit or loss panel, updates several AppDelegate counters and stores the
 * award strings. It then starts ShowAgainstList, which drops in one card per unit and, on ordinary
 * wins, runs ShowCardOne to fill each experience bar before chaining into ShowAwardList.
 * ShowAwardList parses the stored award data and calls ShowAwardInEff once per tile; that method
 * counts tiles for the final layout and wires each tile to ClickAward. DoClose destroys the layer,
 * clears shared AppDelegate state according to match type, and either runs the caller's callback
 * or loads the next scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;
using LitJson;

/// <summary>
/// No code in this class assigns the public Transform and GameObject fields, so they must be wired
/// in the scene or prefab before ShowLayer runs.
/// </summary>
public class MatchEndLayer : Base
{
    /// <summary>
    /// Root panel for an ordinary win and for a successful recruit; ShowLayer enables it together
    /// with one of its banner children.
    /// </summary>
    public Transform tfWin;
    /// <summary>
    /// Win panel used only when AppDelegate.iMatchType is 3; it has its own ImgWin1 and ImgWin2
    /// banners and its own TextAward label.
    /// </summary>
    public Transform tfWin2;
    /// <summary>
    /// Loss panel, also used for a failed recruit; for codes other than 10, imgLost or imgBack
    /// chooses which banner appears on it.
    /// </summary>
    public Transform tfLost;
    public GameObject imgLost;
    public GameObject imgBack;
    /// <summary>
    /// ShowAgainstList parents each unit card under one of these: tfWinNPCList for an ordinary win
    /// (with the experience animation), tfWinNPCList2 for a match type 3 win (no animation), or
    /// tfLostNPCList.
    /// </summary>
    public Transform tfWinNPCList;
    public Transform tfWinNPCList2;
    public Transform tfLostNPCList;

    /// <summary>
    /// Content object of a ScrollRect two levels up; every award tile is added here, and
    /// ShowAwardList sets its width.
    /// </summary>
    public Transform tfAwardList;
    /// <summary>
    /// Captions centred over the main-award group and the bonus-award group; ShowAwardList moves
    /// them along x once the tile counts are known.
    /// </summary>
    public RectTransform tfAwardName;
    public RectTransform tfAwardAddName;
    /// <summary>
    /// Holds the AwardInfoTitle component that ClickAward calls to show details for a tapped tile.
    /// </summary>
    public Transform goAwardTitle;

    /// <summary>
    /// Extra card gold, shown as a bonus coin tile after the bonus list; only the non-union win
    /// path sets it, so it stays 0 otherwise.
    /// </summary>
    private int       intCardAddGold;

    /// <summary>
    /// JSON object with keys "1" to "9", read by ShowAwardList; when empty, no main awards appear,
    /// not even the achievement tile.
    /// </summary>
    string strAwardList = string.Empty;
    /// <summary>
    /// Bonus awards in the form "type,count|type,count"; a non-empty value also switches the win
    /// banner to DaHuoQuanSheng.
    /// </summary>
    string strAwardAddList = string.Empty;

    /// <summary>
    /// Row width above which the award list is widened and made scrollable; iAwardSpan is the width
    /// given to each tile.
    /// </summary>
    float fAwardWidthMin = 750f;
    int   iAwardSpan = 110;
    /// <summary>
    /// One cached 0.2 s wait, reused for every pacing yield, so cards and tiles appear a fifth of a
    /// second apart.
    /// </summary>
    WaitForSeconds waitSec = new WaitForSeconds(0.2f);
    /// <summary>
    /// Tile counts for the main and bonus groups; ShowAwardList zeroes them, ShowAwardInEff adds
    /// one per tile, and the totals then drive the layout maths.
    /// </summary>
    private int iAwardNum, iAwardAddNum;

    /// <summary>
    ///  0	取消
    ///  1	胜利
    ///  2	失败
    ///  3	超时(攻方)
    ///  4	超时(守方)
    ///  10 招募成功
    /// </summary>
    private int iEnd;

    /// <summary>
    /// Set by ShowLayer; when non-null, DoClose calls it instead of choosing and loading the next
    /// scene.
    /// </summary>
    private UnityAction confirmCallback;

    /// <summary>
    /// Entry point for a battle result, with iEnd taking the codes listed on the iEnd field. Every
    /// branch ends by starting ShowAgainstList, which in turn triggers ShowAwardList. dicExpAdd
    /// holds the experience gained per unit key and dicLevelEnd the level each unit reaches.
    /// </summary>
    public void ShowLayer(byte iEnd, Dictionary<uint, UnitClass> dicMyUnitMatchList, string strAward, string strAwardAdd, byte isAross, int iCardAddGold, Dictionary<uint, uint> dicExpAdd, Dictionary<uint, ushort> dicLevelEnd, UnityAction confirmCallback = null)
    {
        this.iEnd = iEnd;
        AppDelegate.ClearRecoverList();
        this.confirmCallback = confirmCallback;

        // Win: plays the win sound, then splits on match type; type 3 updates union data and shows
        // tfWin2, while any other type updates prestige and map data and shows tfWin.
        if (iEnd == 1)
        {
            SoundManager.PlayMatchEnd(1);
            if (AppDelegate.iMatchType == 3)
            {
                // Spends one JunLingNum for the fight; this runs on every type 3 win passed to
                // ShowLayer.
                AppDelegate.unionClassMy.JunLingNum--;
                UnionMapClass unionMap = AppDelegate.unionMapClassFight;

                tfWin2.gameObject.SetActive(true);
                GameObject objText = tfWin2.Find("TextAward").gameObject;
                // Flags the fought map's air entry as IsUnion, so dicMapAirList must contain
                // unionMap.AirID.
                if (unionMap != null)
                {
                    AppDelegate.dicMapAirList[unionMap.AirID].IsUnion = true;
                }
                // ModelClass.Type 1 shows ImgWin1 and reports both points and union funds; any
                // other type shows ImgWin2 with points only. With no fight map, neither banner is
                // enabled and the label keeps its existing text.
                if (unionMap != null && unionMap.ModelClass.Type == 1)
                {
                    tfWin2.Find("ImgWin1").gameObject.SetActive(true);
                    objText.GetComponent<Text>().text = "恭喜获得" + unionMap.ModelClass.AwardUnionJifen + "积分，" + unionMap.ModelClass.AwardUnionMoney + "联盟资金";
                }
                else if (unionMap != null)
                {
                    tfWin2.Find("ImgWin2").gameObject.SetActive(true);
                    objText.GetComponent<Text>().text = "恭喜获得" + unionMap.ModelClass.AwardUnionJifen + "积分";
                }
                objText.SetActive(true);

                // This path does not store strAward or strAwardAdd, so ShowAwardList works from
                // whatever the award fields already hold, which is empty on a freshly created
                // layer.
                StartCoroutine(ShowAgainstList(dicMyUnitMatchList, true, dicExpAdd, dicLevelEnd));
            }
            else
            {
                // Each non-union win adds one exploit, one city prestige and one prestige on the
                // fought map's air entry; DoClose later compares the city prestige against officer
                // thresholds.
                AppDelegate.clubClassMy.MainCityExploits += 1;
                AppDelegate.cityClassMy.IPrestige++; //一次战斗增加1点声望
                MapClass map = AppDelegate.mapClassFight;
                if (map != null)
                {
                    AppDelegate.dicMapAirList[map.ModelClass.AirID].Prestige += 1;
                }
                if (AppDelegate.iMatchType == 0)
                {
                    // On a type 0 match with isAross 1, the fought map becomes the next auto task,
                    // but only if it is not itself across and has follow-on air IDs.
                    if (isAross == 1)
                    {
                        AppDelegate.ClearMyMapAirList();
                        if (map != null && map.IsAcross == 0 && map.ModelClass.NextAirIDs != null)
                        {
                            AppDelegate.mapAutoShowTask = map; //自动任务
                        }
                    }
                }

                // Both cached map lists are cleared on every ordinary win, whatever the match
                // type.
                AppDelegate.ClearMyMapAirList();
                AppDelegate.ClearMyMainMapList();

                tfWin.gameObject.SetActive(true);

                // The award data is copied into fields because ShowAwardList runs later as a
                // coroutine and reads the fields, not these parameters.
                strAwardList = strAward;
                strAwardAddList = strAwardAdd;
                intCardAddGold = iCardAddGold;

                // The test is against string.Empty and null is not treated as empty, so callers
                // should pass an empty string when there are no bonus awards.
                if (strAwardAddList != string.Empty)//第五赛区
                {
                    tfWin.Find("ImgWinBg/DaHuoQuanSheng").gameObject.SetActive(true);
                }
                else
                {
                    tfWin.Find("ImgWinBg/ImgWin").gameObject.SetActive(true);
                }
                StartCoroutine(ShowAgainstList(dicMyUnitMatchList, true, dicExpAdd, dicLevelEnd));
            }
        }
        else if (iEnd == 10)
        {
            // Recruit result: key "4" of the award JSON holds "id,count|..." entries, and the
            // recruit counts as successful unless the first id is "0". For example, "0,0" takes
            // the failure branch. Neither outcome plays an end sound.
            JsonData jd = JsonMapper.ToObject(strAward);
            string  strNpc = (string)jd["4"];
            if (strNpc.Split(',')[0] != "0")
            {
                // Only a successful recruit keeps the award string, so on a fresh layer a failed
                // recruit adds no main award tiles.
                strAwardList = strAward;
                tfWin.gameObject.SetActive(true);
                tfWin.Find("ImgWinBg/ImgWin").gameObject.SetActive(true);
                tfWin.FindChild("ImgWinBg/ImgWin/Text").GetComponent<Text>().text = "招募";
                StartCoroutine(ShowAgainstList(dicMyUnitMatchList, true, dicExpAdd, dicLevelEnd));
            }
            else
            {
                tfLost.gameObject.SetActive(true);
                tfLost.FindChild("ImgLost").gameObject.SetActive(true);
                tfLost.FindChild("ImgLost").GetComponent<Text>().text = "招募失败";
                StartCoroutine(ShowAgainstList(dicMyUnitMatchList, false, dicExpAdd, dicLevelEnd));
            }
           
        }
        else
        {
            // Every code other than 1 and 10, including 0, plays the loss sound; timeouts 3 and 4
            // show imgBack, and all other codes show imgLost.
            SoundManager.PlayMatchEnd(2);

            if (iEnd == 3 || iEnd == 4)
            {
                imgBack.SetActive(true);
            }
            else
            {
                imgLost.SetActive(true);
            }

            tfLost.gameObject.SetActive(true);
            StartCoroutine(ShowAgainstList(dicMyUnitMatchList, false, dicExpAdd, dicLevelEnd));
        }
    }

    /// <summary>
    /// Boss-fight summary, separate from ShowLayer: it sets neither iEnd nor the award fields. It
    /// fills the settlement panel with one model card per unit and animates the damage counter.
    /// </summary>
    public void ShowEndLayer(int myScore, Dictionary<uint, UnitClass> dicMyUnitMatchList)
    {
        Transform tfEnd = transform.FindChild("Canvas/PanelParent/ImgSettlement").transform;

        tfEnd.gameObject.SetActive(true);
        SoundManager.PlayMatchEnd(1);

        // This local shadows the tfAwardList field, so these cards go under MatchEndNPCList and
        // the field's layout is left untouched.
        Transform tfAwardList = tfEnd.FindChild("MatchEndNPCList");
        Button btnOut = tfEnd.FindChild("Button_Close").GetComponent<Button>();
        // Each call adds a listener that runs DoClose on click, so call this once per layer.
        btnOut.onClick.AddListener(() => { DoClose(); });

        foreach (var kvp in dicMyUnitMatchList)
        {
            GameObject goHeroCard = UIManager.AddChild(tfAwardList, EUIType.UnitChooseCard);
            if (goHeroCard != null)
            {
                HeroCard hc = goHeroCard.transform.FindChild("UnitCard").GetComponent<HeroCard>();
                hc.showModelCard(dicMyUnitMatchList[kvp.Key].ModelClass, 10);
                goHeroCard.transform.FindChild("ImgLocked").gameObject.SetActive(false);
            }
        }

        StartCoroutine(ShowSolider(tfEnd.FindChild("Image_Slicer/Slider").GetComponent<Slider>(), myScore));
    }


    /// <summary>
    /// Counts the displayed damage from 0 up to score, one tick every 0.03 s, while easing the
    /// slider toward changeScore / allScore. GetAddSpan's argument reduces to score, so the step is
    /// fixed: for score 2500 the step is 200, and the counter reaches 2500 on the thirteenth tick
    /// (2600, clamped).
    /// </summary>
    IEnumerator ShowSolider(Slider bossslider, int score)
    {
        Text objText = bossslider.transform.FindChild("Image_Num/Text").GetComponent<Text>();
        Text text_hp = bossslider.transform.FindChild("Text_Hp").GetComponent<Text>();
        // allScore comes from the boss data keyed by AppDelegate.bossModelID; because it is a
        // float, the slider ratio is a float division.
        float allScore = DataModelController.GetInstance().GetBossNPCData()[AppDelegate.bossModelID][(uint)AppDelegate.bossModelID].AllScore;
        float currentValue = bossslider.value;

        int objScore = 0;

        while (objScore < score)
        {
            int iAdd = GetAddSpan((int)(allScore - (allScore - score)));
            objScore += iAdd;
            if (objScore > score)
            {
                objScore = score;
            }
            objText.text = "-" + objScore;
            // Each tick moves the slider by a Time.deltaTime * 5 fraction of the remaining gap, so
            // it approaches the target rather than jumping to it.
            currentValue = Mathf.Lerp(currentValue, AppDelegate.changeScore / allScore, Time.deltaTime * 5);
            bossslider.value = currentValue;
            text_hp.text = AppDelegate.changeScore + "/" + (int)allScore;
            yield return new WaitForSeconds(0.03f);
        }
        // With score 0 the loop never runs, so the counter badge is hidden and the slider is set
        // straight to the target; a negative score takes neither path.
        if (score == 0)
        {
            bossslider.transform.FindChild("Image_Num").gameObject.SetActive(false);
            bossslider.value = AppDelegate.changeScore / allScore;
            text_hp.text = AppDelegate.changeScore + "/" + DataModelController.GetInstance().GetBossNPCData()[AppDelegate.bossModelID][(uint)AppDelegate.bossModelID].AllScore;
        }
    }

    /// <summary>
    /// Maps a distance to a step size by magnitude: above 3000 gives 800, above 1000 gives 200,
    /// above 100 gives 15, above 10 gives 3, and anything else gives 1. A 500-point count therefore
    /// takes 34 ticks of 15.
    /// </summary>
    int GetAddSpan(int iSpan)
    {
        int     iAdd = 1;
        float   fSpan = Mathf.Abs(iSpan);

        if (fSpan > 3000)
        {
            iAdd = 800;
        }
        else if (fSpan > 1000)
        {
            iAdd = 200;
        }
        else if (fSpan > 100)
        {
            iAdd = 15;
        }
        else if (fSpan > 10)
        {
            iAdd = 3;
        }else
        {
            iAdd = 1;
        }
        return iAdd;
    }



    ///新手引导 引入文字
    IEnumerator StartNewerGuideText()
    {
        // Adds the guide overlay under BaseCanvas, then shows two captions in turn. Each fades in
        // over about ten 0.1 s steps, holds for 2 s and fades out, and the overlay is destroyed at
        // the end.
        GameObject NewerGuideText = UIManager.AddChild(GameObject.Find("BaseCanvas").transform, EUIType.NewerGuide_NewerGuideText);
        NewerGuideText.name = "NewerGuideText";
        Image image = NewerGuideText.GetComponent<Image>();
        NewerGuideText.gameObject.SetActive(true);
        Text text = NewerGuideText.transform.FindChild("Text").GetComponent<Text>();

        text.text = "第三章：群雄并起";

        // All four loops share iA, so each fade starts where the previous one stopped; the alpha
        // is applied after each wait, so the first visible change comes 0.1 s in.
        float iA = 0;

        while (iA < 1)
        {
            iA += 0.1f;
            yield return new WaitForSeconds(0.1f);
            image.color = new Color(0, 0, 0, iA);
            text.color = new Color(1, 1, 1, iA);
        }


        yield return new WaitForSeconds(2f);


        while (iA > 0)
        {
            iA -= 0.1f;
            yield return new WaitForSeconds(0.1f);
            image.color = new Color(0, 0, 0, iA);
            text.color = new Color(1, 1, 1, iA);
        }

        // The caption is swapped while the alpha is at its lowest, so the change cannot be seen.
        text.text = "洛阳被十八路诸侯攻占后，各地诸侯豪强纷纷崛起争权夺城，烽火乱世由此拉开。";

        while (iA < 1)
        {
            iA += 0.1f;
            yield return new WaitForSeconds(0.1f);
            image.color = new Color(0, 0, 0, iA);
            text.color = new Color(1, 1, 1, iA);
        }


        yield return new WaitForSeconds(2f);


        while (iA > 0)
        {
            iA -= 0.1f;
            yield return new WaitForSeconds(0.1f);
            image.color = new Color(0, 0, 0, iA);
            text.color = new Color(1, 1, 1, iA);
        }

        Destroy(NewerGuideText);
    }


    /// <summary>
    /// 显示申请因过程
    /// </summary>
    /// <param name="dicMyUnitMatchList"></param>
    IEnumerator ShowAgainstList(Dictionary<uint, UnitClass> dicMyUnitMatchList, bool blnWin, Dictionary<uint, uint> dicExpAdd, Dictionary<uint, ushort> dicLevelEnd)
    {
        // With a null or empty unit map nothing is shown and ShowAwardList never starts, so award
        // tiles need at least one unit.
        if (dicMyUnitMatchList != null && dicMyUnitMatchList.Count > 0)
        {
            int iUnitNum = dicMyUnitMatchList.Count;
            float iWidth = 123;
            float fltSpan = 13;

            // fltX is the centre of the first card, which centres the row on x = 0. For 3 units
            // the row is 123*3 + 2*13 = 395 wide, fltX = -197.5 + 61.5 = -136, and the cards land
            // at -136, 0 and 136.
            float fltX = -(iWidth * iUnitNum + (iUnitNum - 1) * fltSpan) / 2 + iWidth / 2;
            int iIndex = 0;
            UnitClass unit;
            ushort iLvlEnd = 0;
            uint iExpEnd = 0;

            foreach (var kvp in dicMyUnitMatchList)
            {
                unit = kvp.Value;

                // Both targets reset for each unit; a missing key means no gain and level 0.
                iLvlEnd = 0;
                iExpEnd = 0;
                if (dicExpAdd != null && dicExpAdd.ContainsKey(kvp.Key))
                {
                    iExpEnd = dicExpAdd[kvp.Key];
                }
                if (dicLevelEnd != null && dicLevelEnd.ContainsKey(kvp.Key))
                {
                    iLvlEnd = dicLevelEnd[kvp.Key];
                }
                // Current experience and level are refreshed from AppDelegate.dicMyBaseUnitList
                // when present; adding the current experience turns the gained amount in iExpEnd
                // into the final total that ShowCardOne animates toward.
                if (AppDelegate.dicMyBaseUnitList != null && AppDelegate.dicMyBaseUnitList.ContainsKey(unit.ModelID))
                {
                    unit.UnitExp = AppDelegate.dicMyBaseUnitList[unit.ModelID].UnitExp;
                    unit.UnitLvl = AppDelegate.dicMyBaseUnitList[unit.ModelID].UnitLvl;
                }
                iExpEnd += unit.UnitExp;

                GameObject goHeroCard = global::UIManager.GetInstance().GetChild(EUIType.Match_AwardCard);
                HeroCard heroCard = goHeroCard.GetComponentInChildren<HeroCard>();
                heroCard.showCard(unit);
                // Only an ordinary win animates experience; match type 3 wins and losses just
                // place the card.
                if (blnWin)
                {
                    if (AppDelegate.iMatchType == 3) //跨服战
                    {
                        goHeroCard.transform.parent = tfWinNPCList2;
                    }
                    else
                    {
                        goHeroCard.transform.parent = tfWinNPCList;
                        StartCoroutine(ShowCardOne(iIndex, iUnitNum, goHeroCard, unit, iLvlEnd, iExpEnd));
                    }
                }
                else
                {
                    goHeroCard.transform.parent = tfLostNPCList;
                }
                // Each card starts at twice its size, 20 left and 20 up from its slot, then slides
                // and shrinks into place at (x, 0) over 0.2 s, one card per waitSec.
                goHeroCard.transform.localScale = new Vector3(2, 2f, 2f);
                goHeroCard.transform.localPosition = new Vector3(fltX + (iWidth + fltSpan) * iIndex - 20f, 20, 0);
                goHeroCard.transform.DOLocalMove(goHeroCard.transform.localPosition + new Vector3(20, -20, 0), 0.2f).SetEase(Ease.Linear);
                goHeroCard.transform.DOScale(new Vector3(1, 1, 1), 0.2f);
                SoundManager.PlayGetAward(3);
                yield return waitSec;

                iIndex++;
            }


            // Starts once the last card has been placed, without waiting for the experience bars
            // to finish.
            StartCoroutine(ShowAwardList());
        }
    }

    /// <summary>
    /// Fills one card's experience bar from its current value to its final value, rolling over
    /// levels along the way. The initial wait of 0.2 * (iAllNum - iIndex) lines all cards up: with
    /// 3 cards spawned at 0, 0.2 and 0.4 s, each begins at 0.6 s, just after the last card arrives.
    /// </summary>
    IEnumerator ShowCardOne(int iIndex, int iAllNum, GameObject goHeroCard, UnitClass unit, ushort iLvlEnd, uint iExpEnd)
    {
        Transform imgBarBg = goHeroCard.transform.FindChild("ImgExpBg");
        imgBarBg.gameObject.SetActive(true);
        Image imgBar = imgBarBg.FindChild("ImgExpBar").GetComponent<Image>();
        Text textBar = imgBarBg.FindChild("TextExp").GetComponent<Text>();
        // Recruit results hide the bar, but the counting below still runs and writes the final
        // level and experience.
        if (iEnd == 10)
        {
            imgBarBg.gameObject.SetActive(false);
        }
        bool blnLvlUp = false;
        // Recorded before the loop, because the loop raises unit.UnitLvl as it rolls over levels.
        if (iLvlEnd > unit.UnitLvl)
        {
            blnLvlUp = true;
        }
        int iExpTotle = 0;
        int iExpNext = 0;
        float fltBarWidth = 96f;
        float fltBarHeight = 13f;

        if (unit.LevelModelClass != null)
        {
            iExpTotle = unit.LevelModelClass.TotleExp;
            iExpNext = unit.LevelModelClass.NextExp;
        }
        // The bar is 96 wide per level: the experience above this level's TotleExp divided by
        // NextExp, capped at full. With TotleExp 1000, NextExp 400 and 1200 experience, the bar is
        // 48 wide.
        float fWidth = fltBarWidth * (unit.UnitExp - iExpTotle) / iExpNext;

        if (fWidth > fltBarWidth) fWidth = fltBarWidth;

        imgBar.rectTransform.sizeDelta = new Vector2(fWidth, fltBarHeight);
        if (unit.UnitExp - iExpTotle > 0)
        {
            textBar.text = string.Empty + (unit.UnitExp - iExpTotle);
        }
        else
        {
            textBar.text = "0";
        }
        yield return new WaitForSeconds(0.2f * (iAllNum - iIndex));
        bool blnChange = true;
        uint iExp = unit.UnitExp;
        while (blnChange)
        {
            // Each frame adds ceil(NextExp / 50), so a level takes about 50 frames; NextExp 400
            // gives steps of 8. The last step is clamped to iExpEnd and ends the loop.
            iExp += System.Convert.ToUInt32(Mathf.Ceil(iExpNext / 50f));

            if (iExp > iExpEnd)
            {
                blnChange = false;
                iExp = iExpEnd;
            }
            fWidth = fltBarWidth * (iExp - iExpTotle) / iExpNext;
            // A full bar rolls over only while the target level is still above the current one:
            // the level rises by one, the thresholds are read again from LevelModelClass and the
            // bar restarts empty. Otherwise the bar stays full.
            if (fWidth >= fltBarWidth)
            {
                if (iLvlEnd > unit.UnitLvl)
                {
                    unit.UnitLvl = System.Convert.ToUInt16(unit.UnitLvl + 1);
                    iExpTotle = unit.LevelModelClass.TotleExp;
                    iExpNext = unit.LevelModelClass.NextExp;
                    fWidth = 0;
                }
                else
                {
                    fWidth = fltBarWidth;
                }
            }
            imgBar.rectTransform.sizeDelta = new Vector2(fWidth, fltBarHeight);
            if (iExp - iExpTotle > 0)
            {
                textBar.text = string.Empty + (iExp - iExpTotle);
            }
            else
            {
                textBar.text = "0";
            }

            yield return null;
        }
        // The final level and total are written from dicLevelEnd and the computed iExpEnd,
        // whatever the loop's rollovers reached.
        unit.UnitLvl = iLvlEnd;
        unit.UnitExp = iExpEnd;

        if (blnLvlUp)
        {
            SoundManager.PlayerRenWuShengJi();
            goHeroCard.GetComponentInChildren<HeroCard>().showCard(unit);
            Transform tf = goHeroCard.transform.FindChild("UnitUpCard");
            if (tf != null)
            {
                tf.GetComponent<UnitUpCard>().Show(unit);
            }
            // Moves the levelled card to the last sibling slot under tfWinNPCList, so it is drawn
            // above its neighbours.
            goHeroCard.transform.SetSiblingIndex(tfWinNPCList.childCount - 1);
        }
    }

    /// <summary>
    /// Lays out the award tiles: main awards from the JSON in key order 1 to 9, then a separator
    /// and the bonus awards, and finally sizes the row and centres the two captions. The counters
    /// are zeroed first because ShowAwardInEff adds to them.
    /// </summary>
    IEnumerator ShowAwardList()
    {
        int iID = 0;
        int iNum = 0;
        int i = 0;
        iAwardNum = 0;
        iAwardAddNum = 0;
        if (strAwardList != string.Empty)
        {
            JsonData ArrAward = JsonMapper.ToObject(strAwardList);
            if (ArrAward != null)
            {
                // Keys 1, 6 and 7 hold plain counts, which become coin, ImgAwardYuanBao and
                // ImgAwardJiangBei tiles in ShowAwardInEff. Every other key holds
                // "id,count|id,count", and each entry with an id above 0 becomes a tile of that
                // key's type.
                for (i = 1; i <= 9; i++)
                {
                    if (ArrAward.ContainsKey(i.ToString()))
                    {
                        JsonData data = ArrAward[string.Empty + i];
                        if (i == 1 || i == 6 || i == 7)
                        {
                            iNum = (int)data;
                            if (iNum > 0)
                            {
                                ShowAwardInEff(tfAwardList, i, iNum);
                                yield return waitSec;
                            }
                        }
                        else
                        {
                            string strDatas = (string)data;
                            if (strDatas != string.Empty)
                            {
                                string[] arrData = strDatas.Split('|');
                                foreach (var strData in arrData)
                                {
                                    // Each entry must have the form id,count, since both split
                                    // fields are read.
                                    iID = System.Convert.ToInt32(strData.Split(',')[0]);
                                    iNum = System.Convert.ToInt32(strData.Split(',')[1]);

                                    if (iID > 0)
                                    {
                                        ShowAwardInEff(tfAwardList, i, iNum, iID);
                                        yield return waitSec;
                                    }
                                }
                                // Key 4 gets extra tiles at certain guide steps: six of model 411
                                // at arrGuideStepMatchChangeTo[1] or [2] (the latter only when not
                                // recruiting), and two of AppDelegate.arrGetUnit[2] at [4]. These
                                // are counted like any other tile, and they appear only when key
                                // 4's string is non-empty.
                                if (i == 4)
                                {
                                    if (iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[1])
                                    {
                                        ShowAwardInEff(tfAwardList, i, 6, 411);
                                    }
                                    if (iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[2] && iEnd != 10)
                                    {
                                        ShowAwardInEff(tfAwardList, i, 6, 411);
                                    }
                                    if (iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[4])
                                    {
                                        ShowAwardInEff(tfAwardList, i, 2, AppDelegate.arrGetUnit[2]);
                                    }
                                    yield return waitSec;
                                }
                            }
                        }
                    }
                }

                // Every non-recruit result that has a main award string adds one achievement tile
                // (type 0, count 1) at the end of the main group.
                if (iEnd != 10)
                {
                    ShowAwardInEff(tfAwardList, 0, 1);
                    yield return waitSec;
                }
            }
        }
        // A separator goes in before the bonus group whenever there is any bonus, whether from the
        // list or from card gold.
        if (strAwardAddList != string.Empty || intCardAddGold > 0)
        {
            Transform tfLine = UIManager.AddChild(tfAwardList, EUIType.Match_EndAwardLine).transform;
        }
        if (strAwardAddList != string.Empty)
        {
            // Unlike in the main list, the first field here is the award type, passed to
            // ShowAwardInEff with model id 0; entries without a comma, or with a count of 0, are
            // skipped.
            string[] arrAwardAdd = strAwardAddList.Split('|');
            for (i = 0; i < arrAwardAdd.Length; i++)
            {
                string[] arrAwardAddOne = arrAwardAdd[i].Split(',');
                if (arrAwardAddOne.Length > 1)
                {
                    iID = int.Parse(arrAwardAddOne[0]);
                    iNum = int.Parse(arrAwardAddOne[1]);
                    if (iNum > 0)
                    {
                        ShowAwardInEff(tfAwardList, iID, iNum, 0, 1);
                        yield return waitSec;
                    }
                }
            }
        }
        if (intCardAddGold > 0)
        {
            ShowAwardInEff(tfAwardList, 1, intCardAddGold, 0, 1);
            yield return waitSec;
        }
        // Row width is 110 per main tile, plus a 40 gap and 110 per bonus tile when there are
        // bonus tiles. With 5 main and 2 bonus tiles: 550 + 40 + 220 = 810, which is above 750, so
        // the content becomes 810 x 170 and horizontal scrolling is enabled. At 750 or less, the
        // content keeps its size.
        float fltWidth = iAwardNum * iAwardSpan;

        if (iAwardAddNum > 0)
        {
            fltWidth += 40 + iAwardAddNum * iAwardSpan;
        }
       

        if (fltWidth > fAwardWidthMin)
        {
            tfAwardList.GetComponent<RectTransform>().sizeDelta = new Vector2(fltWidth, 170);
            tfAwardList.parent.parent.GetComponent<ScrollRect>().horizontal = true;
        }

        // Each caption is centred over its group: in the 810 example the main caption goes to -405
        // + 275 = -130 and the bonus caption to 405 - 110 = 295.
        tfAwardName.localPosition = new Vector3(-fltWidth / 2 + (iAwardSpan * iAwardNum) / 2, tfAwardName.localPosition.y, tfAwardName.localPosition.z);
        if (iAwardAddNum > 0)
        {
            tfAwardAddName.gameObject.SetActive(true);
            tfAwardAddName.localPosition = new Vector3(fltWidth / 2 - (iAwardSpan * iAwardAddNum) / 2, tfAwardAddName.localPosition.y, tfAwardAddName.localPosition.z);
        }
        
    }

    /// <summary>
    /// Adds one award tile, counts it in the main group or the bonus group (iAddAward 1), enables
    /// the sub-panel for iType, sets the count, pops the tile from double size and wires
    /// ClickAward. A type with no branch still gets a tile that shows just the number.
    /// </summary>
    void ShowAwardInEff(Transform tfAwardList, int iType, int iNum, int iModelID = 0, int iAddAward = 0)
    {
        if (iAddAward == 1)
        {
            iAwardAddNum++;
        }
        else
        {
            iAwardNum++;
        }
        Transform tfAward = this.UIManager.AddChild(tfAwardList, EUIType.Match_EndAwardOne).transform;

        if (iType == 0)
        {
            tfAward.FindChild("ImgAwardAchievement").gameObject.SetActive(true);
            SoundManager.PlayGetAward(2);
        }
        else if (iType == 1)
        {
            // Coin tiles also pass their amount to AppDelegate.SetCoinAndYuanBao, so this happens
            // once per displayed tile, including the bonus card gold.
            AppDelegate.SetCoinAndYuanBao(iNum, 0);
            tfAward.FindChild("ImgAward").gameObject.SetActive(true);
            this.UIManager.SetCoinImage(tfAward.FindChild("ImgAward").GetComponent<Image>(), 1, iNum);
            SoundManager.PlayGetAward(1);
        }
        else if (iType == 2)
        {
            tfAward.FindChild("ItemUpPanel").gameObject.SetActive(true);
            UpItemModelClass uiClass = DataModelController.GetInstance().GetUpItemModelClassByModelID(iModelID);
            if (uiClass != null)
            {
                UIManager.SetImage(tfAward.Find("ItemUpPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, "up_0" + uiClass.Quality);
            }
            Sprite sp = ResManager.LoadItemIconByCategory(ItemCategories.Item, iModelID);
            if (sp != null)
            {
                tfAward.Find("ItemUpPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = sp;
            }
            SoundManager.PlayGetAward(2);
            // The ImgAdd marker appears when the model id is in AppDelegate.GetUpCardList().
            if (AppDelegate.GetUpCardList().Contains(iModelID))
            {
                tfAward.FindChild("ImgAdd").gameObject.SetActive(true);
            }
        }
        else if (iType == 3)
        {
            tfAward.FindChild("ItemEquipPanel").gameObject.SetActive(true);
            EquipModelClass equipClass = DataModelController.GetInstance().GetEquipModelClassByModelID(iModelID);
            if (equipClass != null)
            {
                if (equipClass.Quality == 5)//按通知弹出仓库界面
                {
                    AppDelegate.LoadBagLuaPanel(1);
                }
                // The background sprite name is "Equip_0" plus the quality, for example Equip_03
                // for quality 3; the ImgAdd marker follows isEquipTrue.
                UIManager.SetImage(tfAward.Find("ItemEquipPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, "Equip_0" + equipClass.Quality);
            }
            Sprite sp = ResManager.LoadItemIconByCategory(ItemCategories.Equip, iModelID);
            if (sp != null)
            {
                tfAward.Find("ItemEquipPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = sp;
            }
            SoundManager.PlayGetAward(2);
            if (isEquipTrue(iModelID))
            {
                tfAward.FindChild("ImgAdd").gameObject.SetActive(true);
            }
        }
        else if (iType == 4)
        {
            UnitModelClass ut = DataModelController.GetInstance().GetUnitModelClassByModelID(iModelID);
            tfAward.FindChild("ItemDebrisPanel").gameObject.SetActive(true);
            if (ut != null)
            {
                string chipBg = string.Empty;
                // SubType picks the debris background: 0 uses debris_01, 1 uses debris_03 and 3
                // uses debris_02; any other SubType leaves the name empty.
                switch (ut.SubType)
                {
                    case 0: chipBg = "debris_01"; break;
                    case 1: chipBg = "debris_03"; break;
                    case 3: chipBg = "debris_02"; break;
                }
                UIManager.SetImage(tfAward.Find("ItemDebrisPanel").Find("ImgBg").GetComponent<Image>(), ImgPathName.ChangKu, chipBg);
                global::UIManager.GetInstance().SetImage(tfAward.Find("ItemDebrisPanel").Find("ImgIcon").GetComponent<Image>(), ImgPathName.UnitFace, "face_" + ut.IconID);
            }
            SoundManager.PlayGetAward(2);
        }
        else if (iType == 5 || iType == 8 || iType == 9)
        {
            // Tool awards clear AppDelegate.dicMyToolList. toolClass fields are read directly, so
            // iModelID must exist in the tool data.
            AppDelegate.dicMyToolList = null;
            Image imgBg = tfAward.FindChild("ItemToolPanel").GetComponent<Image>();
            imgBg.enabled = true;
            ToolModelClass toolClass = DataModelController.GetInstance().GetToolModelClassByModelID(iModelID);
            // Category 9 tools use a debris background chosen by SubCategory 1, 2 or 3; other
            // tools use "res_0" plus the quality.
            if (toolClass.Category == 9)
            {
                if (toolClass.SubCategory == 1)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_01");
                }
                else if (toolClass.SubCategory == 2)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_02");
                }
                else if (toolClass.SubCategory == 3)
                {
                    global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "debris_03");
                }
            }
            else
            {
                global::UIManager.GetInstance().SetImageByPathName(imgBg, "ChangKu", "res_0" + toolClass.Quality);
            }
            imgBg.gameObject.SetActive(true);
            Sprite sp = ResManager.LoadItemIconByCategory(ItemCategories.Tool, iModelID);
            if (sp != null)
            {
                tfAward.Find("ItemToolPanel").Find("ImgIcon").GetComponent<Image>().overrideSprite = sp;
            }
            SoundManager.PlayGetAward(2);
        }
        else if (iType == 6)
        {
            AppDelegate.SetCoinAndYuanBao(0, iNum);
            tfAward.FindChild("ImgAwardYuanBao").gameObject.SetActive(true);
            this.UIManager.SetCoinImage(tfAward.FindChild("ImgAwardYuanBao").GetComponent<Image>(), 2, iNum);
            SoundManager.PlayGetAward(1);
        }
        else if (iType == 7)
        {
            tfAward.FindChild("ImgAwardJiangBei").gameObject.SetActive(true);
            SoundManager.PlayGetAward(1);
        }
        // Every tile, whatever its type, shows iNum and scales from 2 to 1 over 0.2 s; the click
        // handler captures this tile's own type, id and count.
        tfAward.FindChild("TextAwardNum").GetComponent<Text>().text = string.Empty + iNum;
        tfAward.localScale = new Vector3(2, 2, 2);
        tfAward.DOScale(new Vector3(1, 1, 1), 0.2f);
        tfAward.gameObject.SetActive(true);
        tfAward.GetComponent<Button>().onClick.AddListener(() =>
        {
            ClickAward(tfAward, iType, iModelID, iNum);
        });
    }

    /// <summary>
    /// Shows details for a tapped tile through goAwardTitle's AwardInfoTitle, using the same type
    /// numbers as ShowAwardInEff; types 5, 8 and 9 share the tool view, and any other type only
    /// plays the click sound.
    /// </summary>
    void ClickAward(Transform tfAward, int iType, int iModelID, int iNum)
    {
        SoundManager.PlayerDianJi();
        if (iType == 0)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowAchievement(1, iNum, tfAward);
        }
        else if (iType == 1)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowCoinInfo(1, iNum, tfAward);
        }
        else if (iType == 2)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowUpItemInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 3)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowEquipInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 4)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowDebrisInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 5 || iType == 8 || iType == 9)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowToolInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 6)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowYuanBaoInfo(1, iNum, tfAward);
        }
        else if (iType == 7)
        {
            this.goAwardTitle.GetComponent<AwardInfoTitle>().ShowJiangBeiInfo(1, iNum, tfAward);
        }
    }

    /// <summary>
    /// Decides whether a new equipment model is an upgrade for any of the player's units, which
    /// turns on the ImgAdd marker. A unit qualifies when it is Locked, its UnitType equals
    /// Armsdemand and its StarNum is at least Quality - 1 (quality 4 needs 3 stars). The slot
    /// checked is Category - 1, so categories outside 1 to 3 never match.
    /// </summary>
    bool isEquipTrue(int iModelID)
    {
        EquipModelClass eqip = DataModelController.GetInstance().GetEquipModelClassByModelID(iModelID);
        bool IsTrue = false;
        foreach (var kvp in AppDelegate.dicMyBaseUnitList)
        {
            // Stops at the first matching unit; each break below only leaves the slot loop and
            // moves on to the next unit.
            if (IsTrue == true)
            {
                break;
            }
            if (eqip.Armsdemand == kvp.Value.UnitType && kvp.Value.Locked == true && eqip.Quality - 1 <= kvp.Value.StarNum)
            {
                for (int j = 0; j < 3; j++)
                {

                    if (eqip.Category == (j + 1))
                    {
                        // An occupied slot counts as an upgrade unless it already holds this
                        // model, holds a higher quality, or, at equal quality, the new item is not
                        // better on that slot's stat.
                        if (kvp.Value.ArrEquip[j] != 0)
                        {
                            if (kvp.Value.ArrEquip[j] == iModelID)
                            {
                                break;
                            }
                            // The equipped id must be a key of AppDelegate.dicMyEquipList.
                            var eqip1 = AppDelegate.dicMyEquipList[kvp.Value.ArrEquip[j]];
                            if (eqip1.Quality > eqip.Quality)
                            {
                                break;
                            }

                            if (eqip1.Quality == eqip.Quality)
                            {
                                if (j == 0)
                                {
                                    // Slot 0 compares crit products: the new Critrate * Critdamage
                                    // must exceed the equipped CritValue * CritRate.
                                    if ((eqip.Critrate * eqip.Critdamage) <= (eqip1.CritValue * eqip1.CritRate))
                                    {
                                        break;
                                    }
                                }
                                if (j == 1)
                                {
                                    // Slot 1 needs the combined defence and magic defence gain to
                                    // be positive, so +5 defence with -3 magic defence counts.
                                    int iFi1 = eqip.Defence - eqip1.Defence;
                                    int iMa1 = eqip.MagicDefence - eqip1.MagicDefence;
                                    if ((iFi1 + iMa1) <= 0)
                                    {
                                        break;
                                    }
                                }
                                if (j == 2)
                                {
                                    // Slot 2 needs strictly higher Attack.
                                    if (eqip.Attack <= eqip1.Attack)
                                    {
                                        break;
                                    }
                                }
                            }
                            IsTrue = true;
                        }
                        else
                        {
                            // An empty slot in the right category always counts as an upgrade.
                            if (kvp.Value.ArrEquip[j] == 0)
                            {
                                IsTrue = true;
                            }
                        }
                    }
                }
            }
        }
        return IsTrue;
    }

    /// <summary>
    /// Clears the base unit list whenever the layer is destroyed, whether through DoClose or
    /// through a scene unload.
    /// </summary>
    void OnDestroy()
    {
        AppDelegate.ClearMyBaseUnitList();
    }

    /// <summary>
    /// Destroy is deferred to the end of the frame, so the rest of this method still runs. Shared
    /// fight state is cleared first; then the match type decides what else is cleaned up and which
    /// scene loads next.
    /// </summary>
    public void DoClose()
    {
        Destroy(this.gameObject);
        AppDelegate.mapClassFight = null;

        AppDelegate._dicStartSoldiersNum = null;

        // Type 4 is the boss path: it always returns to MainCityScene, ignoring confirmCallback
        // and the guide checks, and clears the boss NPC data.
        if (AppDelegate.iMatchType == 4)
        {
            AppDelegate.LoadScene("MainCityScene", true);
            DataModelController.GetInstance().ClearBossNpc();
        }
        else
        {
            if (AppDelegate.iMatchType == 0)//破城
            {
                // Officer check: if the new prestige exactly equals some officer model's
                // Needprestige, the old officer id is saved, bGZup is set and cityClassMy is
                // dropped; only the first match counts.
                if (AppDelegate.cityClassMy != null)
                {
                    foreach (var kvp in DataModelContro.GetOfficerModelData())
                    {
                        if (kvp.Value.Needprestige == AppDelegate.cityClassMy.IPrestige)
                        {
                            AppDelegate.bGZup = true;
                            AppDelegate.iOldGZlevel = AppDelegate.cityClassMy.IOffcierID;
                            AppDelegate.cityClassMy = null;
                            break;
                        }
                    }
                }
            }
            else if (AppDelegate.iMatchType == 2)//攻占主城
            {
                AppDelegate.clubClassMy = null;
            }
            // Recruit results keep the item list and base unit list here; every other result
            // clears them, and OnDestroy clears the base unit list in any case.
            if (iEnd != 10)
            {
                AppDelegate.ClearMyItemList(0);
                AppDelegate.ClearMyBaseUnitList();
            }

            // A callback replaces all of the scene navigation below, including the guide step
            // update.
            if (confirmCallback != null)
            {
                confirmCallback();
            }
            else
            {
                // At the first match-change guide step, NetManager.ChangeGuideStep is called and
                // iGuideStep is updated locally at once, so the next check sees the new value and
                // goes to MainCityScene.
                if (iGuideStep == AppDelegate.arrGuideStepMatchChange[0])
                {
                    NetManager.ChangeGuideStep(AppDelegate.arrGuideStepMatchChangeTo[0]);
                    iGuideStep = AppDelegate.arrGuideStepMatchChangeTo[0];
                }

                if (iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[0] || iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[3] || iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[5])
                {
                    if (iGuideStep == AppDelegate.arrGuideStepMatchChangeTo[5])
                    {
                        AppDelegate.clubClassMy = null;
                    }

                    AppDelegate.LoadScene("MainCityScene", true);
                }
                else if (AppDelegate.ZhanDouMC == 1)
                {
                    AppDelegate.ZhanDouMC = 2;
                    AppDelegate.LoadScene("MainCityScene", true);
                }
                else
                {
                    AppDelegate.LoadScene("WorldMapScene", true);
                }
            }
        }
    }
}
