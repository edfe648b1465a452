/*
 * Shows a strip of 30 officer ranks, works out the player's own rank from occupied-state count and
 * prestige, and lets the player page through the ranks to see each one's privileges, daily salary
 * and rank gift pack. Start registers a network handler and the button listeners, then ShowInit
 * reads the player's city data and the rank table, derives iguanzhiLevel and builds the cards
 * through ShowOfficerPanel. Paging by buttons or card clicks changes ilevelNow, slides tfContent1
 * by 300 units per rank and refreshes the salary row, gift pack and prestige bar. Claim buttons
 * send requests, and MsgDelegate applies the replies to AppDelegate.cityClassMy and to the
 * claimed-pack list sofficeID.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OfficerPanel : Base
{
    public Button Btn_Left;
    public Button Btn_Right;

    public Transform tfContent1;
    public Transform tfContent2;
    public Transform tfContent3;

    public Text Text_MondyDay;
    public Button Btn_DayLinQu;
    public Text Text_YiLinQu;

    public GameObject Gob_Libao1;
    public Text Text_Name1;
    public Transform tfParent1;
    public Text[] Text_Num;
    public Button Btn_AllLingQu;
    public GameObject Btn_LQhui;
    public GameObject Gob_Libao2;
    public Text Text_Name2;
    public Transform tfParent2;
    public Text Text_BuyMoney;
    public Button Btn_Buy;
    public Text Text_Name3;
    public Text[] text_introduce;

    private Vector3 vectNow;
    private Vector3 vectOld;
    private float fDetailMax;
    private float fDetailx = 30;
    private float fDetail = 300;
    private float fDetailMin = -8000;
    private int icontentx;
    private int iNum = 1;
    /// <summary>
    /// NeedState values of every rank, sorted ascending by ShowInit, so index i holds the i-th
    /// lowest state requirement.
    /// </summary>
    private List<int> arrState;
    private List<int> arrPrestige;
    /// <summary>
    /// Player's actual rank, 1-based, set once by ShowInit; it is 0 when not even the lowest state
    /// or prestige requirement is met.
    /// </summary>
    private int iguanzhiLevel;
    private int istate;
    private int iprestige;
    /// <summary>
    /// Rank levels whose gift pack is already claimed, parsed from the comma list sRewardID and
    /// extended after each successful claim.
    /// </summary>
    private List<int> sofficeID = new List<int>();
    List<int> sofficeID2 = new List<int>();
    /// <summary>
    /// Number of rank cards built and the upper bound for paging.
    /// </summary>
    private int iShowLevel = 30;
    /// <summary>
    /// Fixed height of the prestige bar; only its width changes.
    /// </summary>
    private float yBar = 13f;
    private int itimeLinQu;
    /// <summary>
    /// Rank currently centred in the strip, 1-based, kept between 1 and iShowLevel by the paging
    /// buttons.
    /// </summary>
    private int ilevelNow;
    private bool bState;
    private bool bPrestige;
    /// <summary>
    /// True once today's salary is taken or its next claim time is still in the future;
    /// ShowLowDetail uses it to choose between the claim button and the claimed label.
    /// </summary>
    private bool bLinQu;
    /// <summary>
    /// Rank table keyed by level; every Show method looks up its level here.
    /// </summary>
    Dictionary<int, OfficerClass> dicOffcier;
    /// <summary>
    /// Card of the rank being shown, updated by ShowOfficerPanel and OnCardClicked.
    /// </summary>
    private GameObject gobShow;
    public Transform goAwardTitle;
    Coroutine coroutine;

    /// <summary>
    /// Level of the gift pack last requested; the claim reply carries no level, so MsgDelegate
    /// reads the rewards for this level.
    /// </summary>
    public int LingquID;

    public GameObject gob_Prestige;
    public Text txtPrestige;
    public Text textState;
    public Image imgPrestigeBar;
    /// <summary>
    /// color1 marks a met state requirement and color2 an unmet one in ShowPreBar.
    /// </summary>
    Color color1 = new Color(28/255f, 240/255f, 240 / 255f,1);
    Color color2 = new Color(168 / 255f,50/255f,72 / 255f,1);
   
    private void Start()
    {
        // The handler is registered before ShowInit so replies to any request sent from this panel
        // are received.
        msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        // Btn_Left calls Oncliclk_Right, which steps one rank down, and Btn_Right calls
        // Onclick_Left, which steps one rank up.
        Btn_Left.onClick.AddListener(Oncliclk_Right);
        Btn_Right.onClick.AddListener(Onclick_Left);
        Btn_DayLinQu.onClick.AddListener(Onclick_LingQu);
        Btn_AllLingQu.onClick.AddListener(Onclick_AllLingQu);
        Btn_Buy.onClick.AddListener(Onclick_Buy);
        ShowInit();
    }
    private void Update()
    {
    
    }
    public void Onclick_Left()
    {
        // Steps one rank up; the strip offset is (level - 1) * -300, so going from rank 3 to 4
        // moves tfContent1 to x = -900 over 0.5 s.
        if (ilevelNow < iShowLevel && ilevelNow >= 1)
        {
         
            ilevelNow++;
            icontentx = (ilevelNow - 1) * -300;
            if (icontentx <= (-iShowLevel * 300))
            {
                icontentx = iShowLevel*-300;
            }
            tfContent1.transform.DOLocalMoveX(icontentx, 0.5f);
            ShowLowDetail();
            ShowPreBar(ilevelNow);
        }

    }
    public void Oncliclk_Right()
    {
       
        // Steps one rank down and clamps the offset at 0; going from rank 4 to 3 gives x = -600.
        if (ilevelNow > 1 && ilevelNow <= iShowLevel)
        {
            
            ilevelNow--;
            icontentx = (ilevelNow - 1) * -300;
            if ( icontentx > 0)
            {
                icontentx = 0;
            }
            tfContent1.transform.DOLocalMoveX(icontentx, 0.5f);
            ShowLowDetail();
            ShowPreBar(ilevelNow);
        }

    }
    public void ShowLowDetail()
    {
        // Both salary widgets are hidden first so that neither shows on any rank other than the
        // player's own.
        Btn_DayLinQu.gameObject.SetActive(false);
        Text_YiLinQu.gameObject.SetActive(false);
        Text_MondyDay.text = dicOffcier[ilevelNow].Dayreward.ToString();
        if (ilevelNow == iguanzhiLevel)
        {
            if (!bLinQu)
            {
                Btn_DayLinQu.gameObject.SetActive(true);
                Text_YiLinQu.gameObject.SetActive(false);
            }
            else
            {
                Btn_DayLinQu.gameObject.SetActive(false);
                Text_YiLinQu.gameObject.SetActive(true);
            }
        }
        // Privileges are listed for the viewed rank, while the gift pack decision compares the
        // viewed rank with the player's own rank.
        textShow(ilevelNow);
        
        LiBaoClose(iguanzhiLevel, ilevelNow);
    }
    public void ShowPreBar(int iLevelNow)
    {
        // Prestige panel is only shown for ranks above the player's own; the state text colour
        // shows whether the occupied-state count meets that rank's requirement.
        bState = false;
        if (iguanzhiLevel < iLevelNow)
        {

            this.gob_Prestige.SetActive(true);
        }
        else
        {
            this.gob_Prestige.SetActive(false);
        }
        if (istate >= dicOffcier[iLevelNow].NeedState)
        {
            bState = true;
        }
        txtPrestige.text = iprestige + "/" + dicOffcier[iLevelNow].Needprestige;
        // Bar width scales prestige against the rank's requirement out of 466 and is capped at
        // 466; for example 150 of 300 prestige gives 233.
        float a = (float)iprestige / (float)dicOffcier[iLevelNow].Needprestige * 466;
        if (a >= 466)
        {
            a = 466;
        }
        imgPrestigeBar.GetComponent<RectTransform>().sizeDelta = new Vector2(a, yBar);
        textState.text = "占领州" + istate + "/" + dicOffcier[iLevelNow].NeedState;
        if (bState)
        {
            textState.color = color1;
        }
        else
        {
            textState.color = color2;
        }
    }
    public void Onclick_LingQu()

    {
        // The claim time is checked locally first, so a request is only sent once IRewardTime has
        // passed on the server clock.
        int iTimeDifference = AppDelegate.cityClassMy.IRewardTime - AppDelegate.getServerTime();
        if (iTimeDifference <= 0)
        {
            GetFengLuLinqu();
        }
        else
        {
            DialogManager.CreateSingleButtonDialog("未到领取时间", null, null, "确定", null);
        }

    }
    public void Onclick_AllLingQu()
    {
         // Requests the pack of the viewed rank and records its level for MsgDelegate; levels up
         // to 30 fit in the byte.
         GetLiBaoLingQu((byte)ilevelNow);
        LingquID = ilevelNow;
    }
    public void Onclick_Buy()
    {
        GetLiBaoBuy();
    }
    //点击职位
    public void ShowOfficerPanel(int iLevel)
    {
        // Builds the strip for rank iLevel: it jumps tfContent1 there without a tween and
        // instantiates iShowLevel cards named Officer_1 upward, each wired to OnCardClicked. It
        // then fills the privileges, pack, salary and bar for the player's own rank.
        Gob_Libao1.SetActive(false);
        Gob_Libao2.SetActive(false);
        icontentx = (-300)*( iLevel- 1);
        tfContent1.localPosition = new Vector3(icontentx, 0,0);
        for (int i = 0; i < iShowLevel; i++)
        {
            bPrestige = false;
            int iShow = i + 1;
            int stateNum = arrState[i];
            int preNum = arrPrestige[i];
            // Cards are appended in level order, so card n sits at x = (n - 1) * 300 within the
            // strip and matches the offset formula used for paging.
            GameObject obj = this.UIManager.SetGameObjectByPathName(tfContent1, "MainCity", "Officer");
            obj.name = "Officer_" + (i + 1).ToString();
            string s = dicOffcier[iShow].Offname; ;
            OfficerDetail officerDetail = obj.GetComponent<OfficerDetail>();
            if (i == iLevel - 1)
            {
                gobShow = obj;
            }
            officerDetail.Set(obj, i + 1);
            officerDetail.CardClicked += new RaiseEventHandler(OnCardClicked);
            obj.GetComponent<OfficerDetail>().ShowOfficer(iShow, s);
        }
        textShow(iguanzhiLevel);
        LiBaoClose(iguanzhiLevel, iLevel);
        Text_MondyDay.text = dicOffcier[iLevel].Dayreward.ToString();
        ShowPreBar(iguanzhiLevel);
        // Salary button shows when the next claim time has passed; otherwise the claimed label
        // shows and bLinQu is set so later paging keeps it.
        int itime = AppDelegate.cityClassMy.IRewardTime - AppDelegate.getServerTime();
        if (itime <= 0)
        {
            Btn_DayLinQu.gameObject.SetActive(true);
        }
        else
        {
            bLinQu = true;
            Text_YiLinQu.gameObject.SetActive(true);
            Btn_DayLinQu.gameObject.SetActive(false);
        }
        // The highlight is found by the Officer_n name given above, so the naming and this lookup
        // must stay in step.
        tfContent1.transform.FindChild("Officer_" + iLevel).FindChild("Img_TeXiao").gameObject.SetActive(true);
    }
    /// <summary>
    /// 礼包是否需要展示
    /// </summary>
    /// <param name="iNowLevel"></param>职位等级
    /// <param name="iDianjiLevel"></param>点击展示的位置
    public void LiBaoClose(int iNowLevel, int iDianjiLevel)
    {

        // Decides the first gift pack's visibility. Ranks above the player's own show the pack
        // with the greyed claim button. With no claims yet, any rank up to the player's own shows
        // the pack with a live claim button. Otherwise the pack is hidden if that rank is in
        // sofficeID; for example with own rank 5 and sofficeID {1, 2}, viewing 2 hides it and
        // viewing 3 shows it claimable.
        Btn_AllLingQu.gameObject.SetActive(false);
        Btn_LQhui.SetActive(false);
        if (iDianjiLevel > iNowLevel)
        {
            Gob_Libao1.gameObject.SetActive(true);
            Btn_LQhui.SetActive(true);
            ShowGZlibao(iNowLevel, iDianjiLevel);
        }
        else if (sofficeID.Count < 1)
        {
            if (iDianjiLevel <= iNowLevel)
            {
                ShowGZlibao(iNowLevel, iDianjiLevel);
                Btn_AllLingQu.gameObject.SetActive(true);
                Gob_Libao1.gameObject.SetActive(true);
            }

        }
        else
        {
            bool b = false;
            for (int i = 0; i < sofficeID.Count; i++)
            {
                if (iDianjiLevel == sofficeID[i])
                {
                    b = true;
                    break;
                }
            }
            if (b)
            {
                Gob_Libao1.gameObject.SetActive(false);
            }
            else
            {
                ShowGZlibao(iNowLevel, iDianjiLevel);
                Btn_AllLingQu.gameObject.SetActive(true);
                Gob_Libao1.gameObject.SetActive(true);
            }


        }
    }
    /// <param name="iNowLevel"></param>职位等级
    /// <param name="iDianjiLevel"></param>点击展示的位置
    public void LiBaoBuy(int iNowLevel, int iDianjiLevel)
    {
        // Hides the buy button and, for ranks above the player's own, shows the second pack with a
        // grey overlay and a disabled buy button.
        Btn_Buy.gameObject.SetActive(false);
        Btn_Buy.transform.FindChild("Img_Gre").gameObject.SetActive(false);
        if (iDianjiLevel > iNowLevel)
        {
            Gob_Libao2.SetActive(true);
            Btn_Buy.transform.FindChild("Img_Gre").gameObject.SetActive(true);
            Btn_Buy.interactable = false;
        }
    }
    //右边的选项整理
    public void ShowGZlibao2(int inowlelve, int idianjilevel)
    {
        // Sets the second pack's title and destroys the first four children of tfContent2 when it
        // has any.
        Text_Name2.text = dicOffcier[idianjilevel].Offname + "礼包";
        if (tfContent2.childCount > 0)
        {
            for (int i = 0; i < 4; i++)
            {
                Destroy(tfContent2.GetChild(i).gameObject);
            }
        }

    }
    public void ShowGZlibao(int inowlelve, int idianjilevel)
    {
        // Rebuilds the four reward slots under tfParent1: coin, yuanbao and pay from Reward1 to
        // Reward3, then one item from Reward4.
        Text_Name1.text = dicOffcier[idianjilevel].Offname + "礼包";
        if (tfParent1.childCount > 0)
        {
            // Destroy takes effect at the end of the frame, so the old slots stay children while
            // the new ones are added; the loop clears four, matching the four slots built below.
            for (int i = 0; i < 4; i++)
            {
                Destroy(tfParent1.GetChild(i).gameObject);
            }
        }
        for (int i = 0; i < 4; i++)
            {
                if (i < 3)
                {
                    GameObject newItem = this.UIManager.SetGameObjectByPathName(tfParent1, "MainCity/Office", "ItemToolPanel");
                    if (i == 0)
                    {
                        this.UIManager.SetCoinImage(newItem.transform.FindChild("PanelIcon/ImgIcon").GetComponent<Image>(), 1, int.Parse(dicOffcier[idianjilevel].Reward1));
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = dicOffcier[idianjilevel].Reward1.ToString();
                        newItem.name = "coin_" + idianjilevel;
                        // The listener captures this iteration's newItem, since each branch
                        // declares its own, and ClickAward gets type 10, 11 or 12 for the three
                        // currency slots.
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, 10, 0, int.Parse(dicOffcier[idianjilevel].Reward1));
                        });
                    }
                    else if (i == 1)
                    {
                        this.UIManager.SetCoinImage(newItem.transform.FindChild("PanelIcon/ImgIcon").GetComponent<Image>(), 2, int.Parse(dicOffcier[idianjilevel].Reward2));
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = dicOffcier[idianjilevel].Reward2.ToString();
                        newItem.name = "yuanbao_" + idianjilevel;
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, 11, 0, int.Parse(dicOffcier[idianjilevel].Reward2));
                        });
                    }
                    else
                    {
                        this.UIManager.SetCoinImage(newItem.transform.FindChild("PanelIcon/ImgIcon").GetComponent<Image>(), 3, int.Parse(dicOffcier[idianjilevel].Reward3));
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = dicOffcier[idianjilevel].Reward3.ToString();
                        newItem.name = "pay_" + idianjilevel;
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, 12, 0, int.Parse(dicOffcier[idianjilevel].Reward3));
                        });
                    }
                }
                else
                {
                    // Reward4 is "type,modelID,count"; for example "1,5,3" shows three of
                    // equipment model 5. Type 1 is equipment, 2 is an upgrade item, 99 is a unit
                    // debris and any other type is a tool.
                    string strReward = dicOffcier[idianjilevel].Reward4;
                    int itype = int.Parse(strReward.Split(',')[0]);
                    int id = int.Parse(strReward.Split(',')[1]);
                    int inum = int.Parse(strReward.Split(',')[2]);
                    if (itype == 1)
                    {
                        GameObject newItem = this.UIManager.SetGameObjectByPathName(tfParent1, "MainCity/Office", "ItemEquipPanel");
                        EquipModelClass equipModel = DataModelController.GetInstance().GetEquipModelClassByModelID(id);
                        newItem.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = ResManager.LoadSprite("mequipitems_asset", "m" + equipModel.Icon);
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = inum.ToString();
                        this.UIManager.SetImageByPathName(newItem.transform.FindChild("ImgBg").GetComponent<Image>(), "Bag", "itemequip_bg" + equipModel.Quality);
                        newItem.name = "equip_" + idianjilevel;
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, itype, id, inum);
                        });
                    }
                    else if (itype == 2)
                    {
                        GameObject newItem = this.UIManager.SetGameObjectByPathName(tfParent1, "MainCity/Office", "ItemUpPanel");
                        UpItemModelClass upModel = DataModelController.GetInstance().GetUpItemModelClassByModelID(id);
                        newItem.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = ResManager.LoadSprite("upitems_asset", upModel.Icon);
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = inum.ToString();
                        this.UIManager.SetImageByPathName(newItem.transform.FindChild("ImgBg").GetComponent<Image>(), "Bag", "itemup_bg" + upModel.Quality);
                        newItem.name = "upitem_" + idianjilevel;
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, itype, id, inum);
                        });
                    }
                    else if (itype == 99)
                    {
                        GameObject newItem = this.UIManager.SetGameObjectByPathName(tfParent1, "MainCity/Office", "ItemDebrisPanel");
                        UnitModelClass unit = DataModelController.GetInstance().GetUnitModelClassByModelID(id);
                        newItem.transform.FindChild("ImgIcon").GetComponent<Image>().sprite = UIManager.GetInstance().GetSprite(ImgPathName.UnitFace, "face_" + unit.IconID);
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = inum.ToString();
                        newItem.name = "face_" + idianjilevel;
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, itype, id, inum);
                        });

                        // Debris corner image follows the unit SubType: 0, 3 and 1 pick the three
                        // debris frames, and other subtypes keep the prefab image.
                        if (unit.SubType == 0)
                        {
                            this.UIManager.SetImageByPathName(newItem.transform.FindChild("PanelIcon/ImgTop").GetComponent<Image>(), "ChangKu", "debris_01");
                        }
                        else if (unit.SubType == 3)
                        {
                            this.UIManager.SetImageByPathName(newItem.transform.FindChild("PanelIcon/ImgTop").GetComponent<Image>(), "ChangKu", "debris_02");
                        }
                        else if (unit.SubType == 1)
                        {
                            this.UIManager.SetImageByPathName(newItem.transform.FindChild("PanelIcon/ImgTop").GetComponent<Image>(), "ChangKu", "debris_03");
                        }
                    }
                    else
                    {
                        GameObject newItem = this.UIManager.SetGameObjectByPathName(tfParent1, "MainCity/Office", "ItemToolPanel");
                        ToolModelClass tool = DataModelController.GetInstance().GetToolModelClassByModelID(id);
                        newItem.transform.FindChild("PanelIcon").FindChild("ImgIcon").GetComponent<Image>().sprite = ResManager.LoadItemIconByCategory(ItemCategories.Tool, id);
                        newItem.transform.FindChild("TextNum").GetComponent<Text>().text = inum.ToString();
                        newItem.name = "tool_" + idianjilevel;
                        GameObject ImgBg = newItem.transform.FindChild("PanelIcon").FindChild("ImgBg").gameObject;
                        newItem.transform.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            ClickAward(newItem.transform, itype, id, inum);
                        });

                        // Tool types 3 to 8 get a quality background and type 9 gets a debris
                        // frame by SubCategory; other tool types keep the prefab background.
                        if (itype == 3 || itype == 4 || itype == 5 || itype == 6 || itype == 7 || itype == 8)
                        {
                            ImgBg.SetActive(true);
                            UIManager.GetInstance().SetImageByPathName(ImgBg.GetComponent<Image>(), "ChangKu", "res_0"+tool.Quality);

                        }
                        else if (itype == 9)
                        {
                            ImgBg.SetActive(true);
                            if (tool.SubCategory == 1)
                            {
                                UIManager.GetInstance().SetImageByPathName(ImgBg.GetComponent<Image>(), "ChangKu", "debris_01");
                            }
                            else if (tool.SubCategory == 2)
                            {
                                UIManager.GetInstance().SetImageByPathName(ImgBg.GetComponent<Image>(), "ChangKu", "debris_02");
                            }
                            else if (tool.SubCategory == 3)
                            {
                                UIManager.GetInstance().SetImageByPathName(ImgBg.GetComponent<Image>(), "ChangKu", "debris_03");
                            }
                        }

                    }

                }

            }
    }
    public IEnumerator Close(GameObject gob)
    {
        // Hides the tooltip three seconds after a click; each click starts its own timer, so an
        // earlier timer still running hides the tooltip on its own schedule.
        yield return new WaitForSeconds(3);
        gob.SetActive(false);
    }
    private void ClickAward(Transform tfAward, int iType, int iModelID, int iNum)
    {
        // Opens the reward tooltip by type code: 10, 11 and 12 come from the currency slots, while
        // 1, 2 and 99 are Reward4 types; every other code is shown as a tool.
        SoundManager.PlayerDianJi();
        if (iType == 10)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowCoinInfo(1, iNum, tfAward);
        }
        else if (iType == 2)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowUpItemInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 1)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowEquipInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 99)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowDebrisInfo(1, iModelID, iNum, tfAward);
        }
        else if (iType == 11)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowYuanBaoInfo(1, iNum, tfAward);
        }
        else if (iType == 12)
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowPayInfo(1, iNum, tfAward);
        }
        else
        {
            goAwardTitle.GetComponent<AwardInfoTitle>().ShowToolInfo(1, iModelID, iNum, tfAward);
        }
        StartCoroutine(Close(goAwardTitle.gameObject));
    }
    public void ShowInit()
    {
        // Player rank is the smaller of two counts: state thresholds met and prestige thresholds
        // met. Since both lists are sorted, the met entries form a prefix and the last matching
        // index + 1 is the count. For example, with state thresholds [0, 1, 3, 5] and istate 4 the
        // state count is 3, and with a prestige count of 5 the rank is 3.
        int iZhanLingState = 0;
        int iZhanLingPrestige = 0;
        arrState = new List<int>();
        arrPrestige = new List<int>();
        if (AppDelegate.cityClassMy != null)
        {
            istate = AppDelegate.cityClassMy.IStateNum;
            iprestige = AppDelegate.cityClassMy.IPrestige;
            // Empty sRewardID means no packs are claimed; otherwise each comma-separated entry
            // must parse as an int.
            if (AppDelegate.cityClassMy.sRewardID != string.Empty)
            {
                string[] data = AppDelegate.cityClassMy.sRewardID.Split(',');
                for (int i = 0; i < data.Length; i++)
                {
                    sofficeID.Add(int.Parse(data[i]));


                }
            }
        }
        dicOffcier = DataModelController.GetInstance().GetOfficerModelData();
        foreach (KeyValuePair<int, OfficerClass> item in dicOffcier)
        {
            arrState.Add(item.Value.NeedState);
            arrPrestige.Add(item.Value.Needprestige);
        }
        arrState.Sort();//从低到高排序
        arrPrestige.Sort();//从低到高排序
        // The loop reads 30 entries, so the rank table must hold at least 30 ranks.
        for (int i = 0; i < 30; i++)
        {
            if (istate >= arrState[i])
            {
                iZhanLingState = i + 1;
            }
            if (iprestige >= arrPrestige[i])
            {
                iZhanLingPrestige = i + 1;
            }

        }
        if (iZhanLingState >= iZhanLingPrestige)
        {
            iguanzhiLevel = iZhanLingPrestige;
        }
        else
        {
            iguanzhiLevel = iZhanLingState;
        }
        // Paging starts from the player's own rank.
        ilevelNow = iguanzhiLevel;
        ShowOfficerPanel(iguanzhiLevel);
    }
    public void textShow(int ilevel)
    {
        // Clears all seven lines, fills four fixed privileges, then adds the soldier recovery and
        // sweep lines only when their values are non-zero, numbering lines consecutively. With
        // Soliderreply 0 and ArmyMaxNum 5, the sweep line is numbered 5 and sits in slot 4.
        for (int i = 0; i < 7; i++)
        {
            text_introduce[i].text = " ";
        }
        int ipos = 0;
        OfficerClass m_officer = new OfficerClass();
        m_officer = dicOffcier[ilevel];
        Text_Name3.text = m_officer.Offname +"特权";
        text_introduce[ipos].text = (ipos + 1)+"  每日可领取" + m_officer.Dayreward+ "元宝"+ m_officer.Offname+"俸禄。";
        ipos++;
        text_introduce[ipos].text = (ipos+1) + "  军饷仓库上限提升至" + m_officer.PayMax + "。";
        ipos++;
        text_introduce[ipos].text = (ipos+1) + "  每日市集可免费刷新" + m_officer.Marketfreenum + "次。";
        ipos++;
        text_introduce[ipos].text = (ipos + 1) + "  可同时驻守" + m_officer.GarrisonNum + "座城池。";
        ipos++;
        if (m_officer.Soliderreply != 0)
        {
            text_introduce[ipos].text = (ipos + 1) + "  战斗中死亡士兵立即恢复" + m_officer.Soliderreply + "%。";
            ipos++;
        }
        if (m_officer.ArmyMaxNum != 0)
        {
            text_introduce[ipos].text = (ipos + 1) + "  每日可扫荡次数" + m_officer.ArmyMaxNum + "次。";
            ipos++;
        }
    }
    private void OnCardClicked(GameObject obj, int ishow)
    {
        // Clicking the centred card does nothing; any other card moves the strip straight to it
        // and refreshes the same views as the paging buttons.
        if (ishow != ilevelNow)
        {
            gobShow = obj;
            ilevelNow = ishow;
            icontentx = (ishow - 1) * -300;

            tfContent1.transform.DOLocalMoveX(icontentx, 0.5f);
            ShowLowDetail();
            ShowPreBar(ilevelNow);
        }
    }
    public void GetGuanZhiMessage()
    {
    }
    /// <summary>
    /// 俸禄的领取时间
    /// </summary>
    public void GetFengLuLinqu()
    {
        // Salary request is just the message header; MsgDelegate handles the reply.
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_GETOFFERWARD);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetFengLuLinqu send15032", 0);
    }
    /// <summary>
    /// 职位礼包的领取
    /// </summary>
    public void GetLiBaoLingQu(byte ilevel)
    {
        // Pack request is the header followed by the rank level as one byte.
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.MCITY_GETOFFERLIBAO);
        bitStream.WriteByte(ilevel);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetFengLuLinqu send15033", 0);
    }
    public void GetLiBaoBuy()
    {


    }
    void OnDestroy()
    {
        // Unregistering stops replies from reaching this panel after it is destroyed.
        NetManager.DelMessageDelegate(msgDelegate);
    }
    /// <summary>
    /// Kept so OnDestroy can remove the same delegate instance that Start added.
    /// </summary>
    private LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;
    public void MsgDelegate(NetBitStream bitStream)
    {
        // Dispatches on message id; replies with other ids are ignored.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_GETOFFERWARD)
        {
            byte iresult = bitStream.ReadByte();
            GameUtils.doDebug("back" + bitStream.MsgId + "--iRet=" + iresult, 0);
            // Result 0 means success and is followed by an int that must be read. Result n
            // otherwise selects entry n - 1 of the message table, which has five entries.
            if (iresult == 0)
            {
                int iLinQutime = bitStream.ReadInt();
                // Adds the own rank's daily salary as yuanbao and swaps to the claimed label. It
                // sets the next claim time one hour (3600 s) ahead locally, then refreshes the
                // main city from the server.
                AppDelegate.SetCoinAndYuanBao(0, dicOffcier[iguanzhiLevel].Dayreward);
                Btn_DayLinQu.gameObject.SetActive(false);
                Text_YiLinQu.gameObject.SetActive(true);
                bLinQu = true;
                AppDelegate.cityClassMy.IRewardTime = AppDelegate.getServerTime() + 3600;
                NetManager.GetMainCity(0, false);

            }
            else
            {
                string[] sMsg =
                    { "未登录", "信息丢失", "主城信息丢失", "领取时间不到", "职位不存在" };
                DialogManager.CreateSingleButtonDialog(sMsg[iresult - 1], null, null, "确定", null);

            }
        }
        else if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MCITY_GETOFFERLIBAO)
        {
            byte iResult = bitStream.ReadByte();
            GameUtils.doDebug("back" + bitStream.MsgId + "--iRet=" + iResult, 0);

            // Success pays the pack of LingquID, not of the viewed rank; failure codes 1 to 6
            // select messages 0 to 5.
            if (iResult == 0)
            {
                DialogManager.CreateSingleButtonDialog("领取成功", null, null, "确定", null);
                int coin, yetbao, pay;
                coin = int.Parse(dicOffcier[LingquID].Reward1);
                yetbao = int.Parse(dicOffcier[LingquID].Reward2);
                pay = int.Parse(dicOffcier[LingquID].Reward3);
                // Pay is capped at the own rank's PayMax, and only the capped increase is passed
                // on; for example iPay 900, pack pay 300 and PayMax 1000 give payc 1000 and an
                // increase of 100.
                int payc=pay + AppDelegate.cityClassMy.iPay;
                if (payc >= dicOffcier[iguanzhiLevel].PayMax)
                {
                    payc = dicOffcier[iguanzhiLevel].PayMax;
                }
                AppDelegate.SetCoinAndYuanBao(coin, 0);
                AppDelegate.SetCoinAndYuanBao(0, yetbao);
                AppDelegate.SetCoinAndYuanBao(0,0,payc-(AppDelegate.cityClassMy.iPay));
                // The claimed level is added to sofficeID and the list is written back to
                // sRewardID as "a,b,c", the format ShowInit parses.
                sofficeID.Add(LingquID);
                string str = null;
                for (int i = 0; i < sofficeID.Count; i++)
                {
                    if (i == 0)
                    {
                        str = sofficeID[i].ToString();
                    }
                    else
                    {
                        str = str + "," + sofficeID[i];
                    }
                    

                }
                AppDelegate.cityClassMy.sRewardID= str;
                AppDelegate.ClearMyItemList(0);
                Gob_Libao1.SetActive(false);
            }
            else
            {
                string[] sMsg =
                   {"参数错误", "未登录", "信息丢失", "主城信息丢失", "已经领取过", "职位不存在" };
                DialogManager.CreateSingleButtonDialog(sMsg[iResult-1], null, null, "确定", null);
            }
        }
    }
}
