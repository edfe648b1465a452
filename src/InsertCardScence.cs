using System;
using UnityEngine;
using LuaFramework;
using LitJson;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class InsertCardScence : Base
{
    /// <summary>
    /// Wired to Onclick_return in Start.
    /// </summary>
    public Button button_return;

    /// <summary>
    /// Wired to Onclick_EquipUp in Start.
    /// </summary>
    public Button button_equipup;
    /// <summary>
    /// Wired to Onclick_Solider in Start.
    /// </summary>
    public Button button_tiejiang;

    /// <summary>
    /// Kept in a field so OnDestroy can remove the same delegate instance that Start registered
    /// with NetManager.
    /// </summary>
    NetworkManager.ReceiveMessageDelegate msgDelegate;

    /// <summary>
    /// Ordered row IDs for the selected unit, rebuilt by ShowUpItemList while IsShow is true;
    /// ShowCard3 cuts it into pages of three, so position n in this list is on page n/3+1.
    /// </summary>
    public List<int> Card_number;

    /// <summary>
    /// ModelID to the row IDs of that unit that can take a card now, as computed by
    /// ifImageGreeAdd2; a unit has an entry only when it has at least one such row, and an entry
    /// drives its card's "+" marker and the automatic page choice in ShowCard3.
    /// </summary>
    Dictionary<int, List<int>> ListGreen;

    /// <summary>
    /// Output of ifImageGreeAdd2, which replaces it with a new list on each call, so a list already
    /// stored in ListGreen is not changed by later calls.
    /// </summary>
    public List<int> cardid;
    /// <summary>
    /// Row count read from a successful UNIT_UPITEM reply; it bounds the loop that reads the rows.
    /// </summary>
    short Int_Number;
    /// <summary>
    /// Server rows for the selected unit, each a dictionary with string values under "id", "RowId",
    /// "str" and "IfEquip"; "str" holds comma-separated slot flags of which the first four are
    /// read. Null when the cache holds nothing for the unit.
    /// </summary>
    List<Dictionary<string, string>> Array_UpItem;

    /// <summary>
    /// Row prefab loaded in Start; ShowUpItemList keeps it in listGoCards as the template ShowCard3
    /// clones.
    /// </summary>
    GameObject goUpItem;

    [HideInInspector]
    public int Money;

    /// <summary>
    /// Parent of the unit cards on the current strip page; children are named "Card_" plus ModelID,
    /// which DetailToCard, the reply handlers and JudgeStep use to find them.
    /// </summary>
    public Transform tfCardList;
    /// <summary>
    /// Content of the row list; Update reads its vertical offset to turn pages on drag.
    /// </summary>
    public Transform tfUPItemList;
    /// <summary>
    /// 信息界面
    /// </summary>
    public UnitInfoLayer infoLayer;
    /// <summary>
    /// Its Card_Detail component supplies Add, which chooses the stat to raise, and iAddValue, the
    /// amount, both read after a successful insert.
    /// </summary>
    public GameObject care_detail = null;

    /// <summary>
    /// Its UnitInfoLayer text fields are the ones the FontSize coroutines rewrite and animate.
    /// </summary>
    public GameObject UnitInfo;

    /// <summary>
    /// Row templates that ShowCard3 clones by index 0 to 2, one per row slot on a page; filled
    /// once, guarded by ifcardCreate.
    /// </summary>
    List<GameObject> listGoCards;

    /// <summary>
    /// Currently selected unit card; most methods dereference it, so it has to be set through
    /// ShowFace or ChooseCard before rows are drawn or any request or reply is handled.
    /// </summary>
    HeroCard heroCardShow;

    /// <summary>
    /// Same object as tfUPItemList, assigned in Start; moved back to the origin when another unit
    /// is clicked so the new list starts unscrolled.
    /// </summary>
    GameObject content_weizi;

    [HideInInspector]
    public int iChooseUpItemID; //隐藏上装备显示的锦囊ID

    [HideInInspector]
    public int iChooseItemIndex;
    [HideInInspector]
    public bool ifcardCreate = false;

    /// <summary>
    /// Set true by ifImageGreeAdd2 when the unit it examined has an insertable row; callers reset
    /// it before each unit so the value belongs to the last unit checked.
    /// </summary>
    public bool ifimageAdd = false;

    /// <summary>
    /// Marker toggled by ShowEquipAdd when some spare equipment would improve a unit.
    /// </summary>
    public GameObject objEquipAdd;
    /// <summary>
    /// Header marker shown when bTitleImgAdd is true.
    /// </summary>
    public GameObject objUpitempAdd;

    /// <summary>
    /// True when any unlocked unit has an insertable row; ifImageGreeAdd2 only sets it, and the
    /// UNIT_UPITEM handler clears it before recounting all units.
    /// </summary>
    public bool bTitleImgAdd = false;

    /// <summary>
    /// Set to 1 when a reward claim succeeds.
    /// </summary>
    int iLingqu;

    /// <summary>
    /// World position handed to GetEquipCard, where the effect object is placed once the insert
    /// succeeds.
    /// </summary>
    Vector2 vect_TX;
    /// <summary>
    /// Effect object hidden when an insert request is sent and shown again at vect_TX when the
    /// reply reports success.
    /// </summary>
    public GameObject gob_texiao;

    /// <summary>
    /// Stat bonus of the inserted card, copied from Card_Detail.iAddValue at the start of FontSize.
    /// </summary>
    public int AddValue;
    /// <summary>
    /// Stat bonus of the claimed reward, stored by GetRewardcard for use when the reply arrives.
    /// </summary>
    public int AddZuHeValue;



    public Dictionary<int, List<int>> DicID;


    /// <summary>
    /// 当前兵种列表
    /// </summary>
    List<UnitClass> listUnit;

    /// <summary>
    /// 当前兵种页号
    /// </summary>
    public int iFacePage = 1;

    /// <summary>
    /// One-based page of the row list, kept between 1 and iPageNum by the paging code; tfIpage
    /// child iPage-1 is its dot.
    /// </summary>
    int iPage = 1;
    /// <summary>
    /// Number of three-row pages, the rounded-up value of Card_number.Count / 3, set in
    /// ShowUpItemList.
    /// </summary>
    int iPageNum;
    public Text text_page;
    /// <summary>
    /// 是否手动换页
    /// </summary>
    public bool bPage = false;

    /// <summary>
    /// 兵种列表总页数
    /// </summary>
    public int iFacePageMax = 0;
    /// <summary>
    /// Units per strip page, 6, 7 or 8 depending on screen aspect, set in ShowCardList.
    /// </summary>
    public int iFaceNum;


    /// <summary>
    /// Strip whose width ShowCardList sets to fit iFaceNum cards.
    /// </summary>
    public Transform TFUnitCard;
    /// <summary>
    /// 翻页页码
    /// </summary>
    public Text text_FacePage;

    List<GameObject> arrGobFace;

    /// <summary>
    /// Placed by Start 50 units in from the bottom-right corner of the canvas.
    /// </summary>
    public Transform Btn_right;
    /// <summary>
    /// Mirror of Btn_right at the bottom-left corner.
    /// </summary>
    public Transform Btn_Left;

    bool bFace = false;
    /// <summary>
    /// 判断切换兵种
    /// </summary>
    public bool bFaceShow = false;

    /// <summary>
    /// 当前出现位置
    /// </summary>
    Vector3 vectNow;
    /// <summary>
    /// 向下出现位置
    /// </summary>
    Vector3 vectOld;

    /// <summary>
    /// Holder of the page dots; child i stands for page i+1, so it needs at least iPageNum
    /// children.
    /// </summary>
    public Transform tfIpage;
    /// <summary>
    /// Dot highlighted last; it is shrunk to half scale when another page's dot takes over.
    /// </summary>
    GameObject gob_iPage;

    /// <summary>
    /// Set after a successful insert or reward, which makes the return and equip buttons ask
    /// NetManager for a fresh unit list.
    /// </summary>
    bool isCard;

    HeroCard[] Hcard;

    /// <summary>
    /// While true, ShowFace opens the strip page holding the unit saved under EClick and selects
    /// it; cleared once that card is found.
    /// </summary>
    public bool Bfirst = true;

    /// <summary>
    /// When true, ShowUpItemList rebuilds Card_number; ChooseCard and successful replies set it and
    /// ShowUpItemList clears it, so plain page turns keep the same order.
    /// </summary>
    bool IsShow = true;

    /// <summary>
    /// 详细界面向下拖
    /// </summary>
    public void DetailDown() {
        vectOld = tfUPItemList.transform.localPosition;

        vectOld = new Vector3(0, 0, 0);
    }
    /// <summary>
    /// Armed by DetailUp and consumed by Update, so a single drag can turn at most one page.
    /// </summary>
    bool bshow = false;
    /// <summary>
    /// 详细界面向上拖
    /// </summary>
    public void DetailUp() {
        // Only arms the flag; Update turns the page once the list has also moved far enough.
        bshow = true;
    }
    /// <summary>
    /// Time.time of the last drag page turn; Update waits 0.5 s after it before turning again.
    /// </summary>
    float timer;

    /// <summary>
    /// Turns row pages by drag: with bshow armed and 0.5 s since the last turn, pulling the list up
    /// to y &gt;= 15 moves forward and pushing it to y &lt;= -15 moves back. Example: iPage 2 of 3,
    /// list at y = 20, flag armed, so iPage becomes 3 and ShowCard3 redraws.
    /// </summary>
    void Update()
    {
        if (iPage <= iPageNum)
        {
            if (tfUPItemList.transform.localPosition.y >= 15)
            {
                // On the last page the flag stays armed, because it is cleared only when a page
                // actually turns.
                if (bshow && iPage < iPageNum && Time.time - timer > 0.5f)
                {
                    timer = Time.time;
                    iPage++;
                    bshow = false;
                    ShowCard3();
                }
            }
            else if (tfUPItemList.transform.localPosition.y <= -15 && bshow && iPage > 1 && Time.time - timer > 0.5f)
            {
                timer = Time.time;
                iPage--;
                bshow = false;
                ShowCard3();
            }
        }
    }

    public GameObject GetObj()
    {
        return care_detail;
    }

    public void ShowCard3()
    {
        bool bGreen = false;

        int iNum = Card_number.Count;
        
        // Shows one dot per page; ChooseCard hides all dots first, so dots left over from a unit
        // with more pages stay hidden.
        for(int i = 0; i < iPageNum; i++)
        {
            tfIpage.GetChild(i).gameObject.SetActive(true);
        }

        // Destroy takes effect at the end of the frame, so childCount stays the same during the
        // loop and every old row object is visited.
        if (tfUPItemList.childCount > 0)
        {
            for (int i = 0; i < tfUPItemList.childCount; i++)
            {
                Destroy(tfUPItemList.GetChild(i).gameObject);
            }
        }

        // The unit's level is passed to each row; the ModelID has to be a key of dicMyBaseUnitList
        // or the indexer throws.
        int iLvl = AppDelegate.dicMyBaseUnitList[heroCardShow.unitClass.ModelID].UnitLvl;

        int iNUmID = 0;
        // Copy of this unit's arms-card model rows, passed to every row object it builds.
        Dictionary<int, ArmsCardModelClass> dicModel = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(heroCardShow.unitClass.ModelClass.Armscardgid));

        int i1 = 0;

        // The automatic page choice runs only on the first draw after a selection or refresh;
        // manual and drag paging keep bPage true so the chosen page is kept.
        if (!bPage)
        {
            List<int> cardidnow = new List<int>();

            // Finds this unit's insertable row IDs, left empty when the unit has no ListGreen
            // entry.
            if (ListGreen != null)
            {
                foreach (KeyValuePair<int, List<int>> item in ListGreen)
                {
                    if (item.Key == heroCardShow.unitClass.ModelID)
                    {
                        cardidnow = item.Value;
                        break;
                    }
                }
            }

            // i1 becomes the Card_number index of the first insertable row, and stays 0 when there
            // is none or when it is the first row.
            for(int i = 0; i < Card_number.Count; i++)
            {
                bool bGetout = false;

                if(cardidnow != null)
                {
                    for (int j = 0; j < cardidnow.Count; j++)
                    {
                        if (Card_number[i] == cardidnow[j])
                        {
                            i1 = i;
                            bGetout = true;
                            break;
                        }
                    }
                }
                
                if (bGetout)
                {
                    break;
                }
            }

            int i2 = 0;

            // Checks whether the current page already shows an insertable row, in which case the
            // page is left as it is.
            if (ListGreen != null)
            {
                foreach (int value in Card_number)
                {
                    if (i2 >= (iPage - 1) * 3 && i2 < (iPage) * 3)
                    {
                        if (cardidnow.Contains(value))
                        {
                            bGreen = true;
                            break;
                        }
                    }
                    i2++;
                }
            }

            // Otherwise jumps to the page holding the first insertable row: both branches give
            // i1/3+1. Example: i1 = 7 gives page 3 (indices 6 to 8), i1 = 6 also gives page 3, and
            // i1 = 0 gives page 1.
            if (!bGreen)
            {
                if (i1 != 0)
                {
                    if (i1 % 3 != 0)
                    {
                        int iPageIndex = i1 / 3;
                        iPage = iPageIndex + 1;
                    }
                    else
                    {
                        iPage = i1 / 3 + 1;
                    }
                }
                else
                {
                    iPage = 1;
                }
            }

            bPage = true;
        }

        // The previous dot drops to half scale and the current page's dot goes to full scale;
        // iPage-1 must be a valid child index.
        if (gob_iPage != null)
        {
            gob_iPage.transform.localScale = Vector3.one * 0.5f;

            tfIpage.GetChild(iPage - 1).transform.localScale = Vector3.one;
            gob_iPage = tfIpage.GetChild(iPage - 1).gameObject;
        }
        else
        {
            tfIpage.GetChild(iPage - 1).transform.localScale = Vector3.one;
            gob_iPage = tfIpage.GetChild(iPage - 1).gameObject;
        }

        // Page label built as current page, a slash, then the page count.
        text_page.text = iPage + "/" + iPageNum + "页"; 

        int i3 = 0;

        GameObject card = null;

        // iNUmID counts positions in Card_number and only those in [(iPage-1)*3, iPage*3) are
        // cloned, using templates 0 to 2. Example: iPage 2 draws the rows at positions 3, 4 and 5.
        foreach (int value in Card_number)
        {
            if (iNUmID >= (iPage - 1) * 3 && iNUmID < (iPage) * 3)
            {
                card = Instantiate(listGoCards[i3]);
                card.SetActive(true);

                card.transform.SetParent(tfUPItemList);
                card.GetComponent<RectTransform>().localScale = Vector3.one;
                card.name = "UpItem_" + value;

                // Each row gets its ID, its "str" flags and "IfEquip" value from Array_UpItem
                // (null when the server sent nothing for it), the model rows and the unit's level.
                card.GetComponent<Card_UpItem>().Init(value, foreachCard(value), dicModel, iLvl, foreachIfEquip(value));
                i3++;
            }
            iNUmID++;
        }
    }

    /// <summary>
    /// 测试翻页
    /// </summary>
    public void ShowCard3New()
    {
        int iLvl = AppDelegate.dicMyBaseUnitList[heroCardShow.unitClass.ModelID].UnitLvl;

        int iNUmID = 0;
        Dictionary<int, ArmsCardModelClass> dicModel = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(heroCardShow.unitClass.ModelClass.Armscardgid));

        int i1 = 0;

        if (!bPage)
        {
            List<int> cardidnow = new List<int>();

            if (ListGreen != null)
            {
                foreach (KeyValuePair<int, List<int>> item in ListGreen)
                {
                    if (item.Key == heroCardShow.unitClass.ModelID)
                    {
                        cardidnow = item.Value;
                        break;
                    }
                }
            }

            for (int i = 0; i < Card_number.Count; i++)
            {
                bool bGetout = false;

                if (cardidnow != null)
                {
                    for (int j = 0; j < cardidnow.Count; j++)
                    {
                        if (Card_number[i] == cardidnow[j])
                        {
                            i1 = i;
                            bGetout = true;
                            break;
                        }
                    }
                }

                if (bGetout)
                {
                    break;
                }
            }

            if (i1 != 0)
            {
                if (i1 % 10 != 0)
                {
                    int i2 = i1 / 10;
                    iPage = i2 + 1;
                }
                else
                {
                    iPage = i1 / 10;
                }
            }

            bPage = true;
        }

        text_page.text = iPage + "/" + iPageNum + "页";

        int i3 = 0;
    }

    /// <summary>
    /// Setting bPage first keeps ShowCard3 from overriding the page the player picked.
    /// </summary>
    public void Onclick_Reduce()
    {
        bPage = true;
        if (iPage > 1)
        {   
            iPage -= 1;
            ShowCard3();
        }
    }

    /// <summary>
    /// Same as Onclick_Reduce, moving one page forward when one exists.
    /// </summary>
    public void Onclick_Add()
    {
        bPage = true;
        if (iPage < iPageNum)
        {
            iPage += 1;
            ShowCard3();
        }
    }

    /// <summary>
    /// 兵种列表上一页
    /// </summary>
    public void Onclick_Left()
    {
        if (iFacePage > 1)
        {
            bFaceShow = false;
            iFacePage -= 1;
            ShowFace(listUnit);
        }
    }

    /// <summary>
    /// 兵种列表下一页
    /// </summary>
    public void Onclick_Right()
    {
        if (iFacePage < iFacePageMax)
        {
            bFaceShow = false;
            iFacePage += 1;
            ShowFace(listUnit);
        }
    }

    /// <summary>
    /// Order matters: goUpItem and content_weizi must be set before ShowCardList, because that call
    /// runs through ShowFace and ChooseCard into ShowUpItemList and ShowCard3, which use them.
    /// </summary>
    void Start()
    {
        // Places each paging button 50 units in from its bottom corner, using half the canvas
        // width and height.
        Btn_right.localPosition = new Vector2(AppDelegate.fCanvasWidth / 2 - 50, -(AppDelegate.fCanvasHeight / 2 - 50));
        Btn_Left.localPosition = new Vector2(-(AppDelegate.fCanvasWidth / 2 - 50), -(AppDelegate.fCanvasHeight / 2 - 50));

        bFace = false;
        Bfirst = true;

        bFaceShow = false;

        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);

        // Fits the unit strip to the real panel width, at the same 138 height ShowCardList gives
        // the card strip.
        GameObject.Find("UnitCardScrollView").GetComponent<RectTransform>().sizeDelta = new Vector2(AppDelegate.fPanelWidthReal, 138);

        button_return.onClick.AddListener(Onclick_return);

        button_equipup.onClick.AddListener(Onclick_EquipUp);
        button_tiejiang.onClick.AddListener(Onclick_Solider);

        // Starts the sub-step of the newcomer guide at 0 for this screen.
        iGuideStepSec = 0;

        goUpItem = Resources.Load<GameObject>("Prefabs/ArmyInsertCard/UPItem_new");

        content_weizi = tfUPItemList.gameObject;

        ShowCardList();

        // Stretches the top image so its height is the canvas height minus the panel height minus
        // 55.
        float iHeigh = GameObject.Find("BaseCanvas").GetComponent<RectTransform>().sizeDelta.y;

        Vector2 vectTopSize = tfUPItemList.parent.parent.FindChild("Image").GetComponent<RectTransform>().sizeDelta;
        Vector2 vectTopSize2 = tfUPItemList.parent.parent.GetComponent<RectTransform>().sizeDelta;

        tfUPItemList.parent.parent.FindChild("Image").GetComponent<RectTransform>().sizeDelta = new Vector2(vectTopSize.x, iHeigh - vectTopSize2.y - 55);

        // When blnIphoteX is set, Below_Info is raised by fHomeHeight.
        if (AppDelegate.blnIphoteX)
        {
            Vector3 vec = GameObject.Find("Below_Info").transform.localPosition;
            GameObject.Find("Below_Info").transform.localPosition = new Vector3(vec.x, vec.y + AppDelegate.fHomeHeight, 0);
        }

        ShowEquipAdd();
    }

    /// <summary>
    /// Removes the message delegate and, when MainCityScene is still loaded, flags NewMainCity and
    /// asks it to refresh its data.
    /// </summary>
    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);

        if (GameObject.Find("MainCityScene") != null)
        {
            GameObject.Find("MainCityScene").GetComponent<NewMainCity>().blnBackFromLua = true;
            GameObject.Find("MainCityScene").GetComponent<NewMainCity>().GetAppDate();
        }
    }

    /// <summary>
    /// 显示兵种上装备加号
    /// </summary>
    void ShowEquipAdd() {
        // Sets the objEquipAdd marker when any spare item (UseStatus not above 0) would fit and
        // improve some unlocked unit. Slot z takes Category z+1; an item fits when Armsdemand
        // matches UnitType, it is not already in that slot, StarNum is at least Quality-1 and
        // Exclusivesid is null or holds the unit's ModelID. It improves the slot when the slot is
        // empty, its Quality is higher, or at equal Quality a slot-specific stat is higher. The
        // scan stops at the first match.
        bool bIf = false;
        foreach (BagItemClass i in this.AppDelegate.dicMyEquipList.Values) {
            if (bIf)
            {
                break;
            }
            // Items with UseStatus above 0 are skipped.
            if (i.UseStatus > 0) { continue; }
            foreach (UnitClass j in this.AppDelegate.dicMyBaseUnitList.Values)
            {
                // Exclusivity result for this unit; it is checked only inside the slot whose
                // Category matches the item.
                bool If = false;
                if (!j.Locked) { continue; }
                if (!bIf)
                {
                    for (int z = 0; z < 3; z++)
                    {
                        if (i.EquipModelClass.Category == z + 1)
                        {
                            if (i.EquipModelClass.Exclusivesid != null)
                            {
                                for (int f = 0; f < i.EquipModelClass.Exclusivesid.Length; f++)
                                {
                                    if (Convert.ToInt32(i.EquipModelClass.Exclusivesid[f]) == j.ModelID)
                                    {
                                        If = true;
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                If = true;
                            }

                            // Example: an item of Quality 3 needs a unit with StarNum of at least
                            // 2.
                            if (i.EquipModelClass.Armsdemand == j.UnitType && i.ID != j.ArrEquip[z] && j.StarNum >= (i.EquipModelClass.Quality - 1) && If)
                            {

                                if (j.ArrEquip[z] == 0)
                                {
                                    bIf = true;
                                    break;
                                }

                                // Reads the equipped item through dicMyEquipList, so the ID stored
                                // in ArrEquip[z] has to be a key there.
                                if (i.EquipModelClass.Quality > this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].EquipModelClass.Quality)
                                {
                                    bIf = true;
                                    break;
                                }

                                if (i.EquipModelClass.Quality == this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].EquipModelClass.Quality)
                                {
                                    if (z == 0)
                                    {
                                        if (j.ArrEquip[z] > 0)
                                        {
                                            // First slot at equal quality compares CritValue times
                                            // CritRate. Example: 50 by 2 gives 100 against an
                                            // equipped 40 by 3 giving 120, so the item is not
                                            // better.
                                            if (i.CritValue * i.CritRate > this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].CritValue * this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].CritRate)
                                            {
                                                bIf = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (z == 1)
                                    {
                                        if (j.ArrEquip[z] > 0)
                                        {
                                            // Second slot sums the two defence differences.
                                            // Example: Defence 10 against 12 gives -2 and
                                            // MagicDefence 15 against 10 gives 5, a total of 3,
                                            // which counts as better.
                                            int a = i.Defence - this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].Defence;
                                            int b = i.MagicDefence - this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].MagicDefence;

                                            if (a + b > 0)
                                            {
                                                bIf = true;
                                                break;
                                            }
                                        }
                                    }

                                    if (z == 2)
                                    {
                                        if (j.ArrEquip[z] > 0)
                                        {
                                            if (i != null)
                                            {
                                                if (this.AppDelegate.dicMyEquipList[j.ArrEquip[z]] == null)
                                                {
                                                    bIf = true;
                                                    break;
                                                }
                                            }

                                            // Third slot compares Attack alone.
                                            if (i.Attack > this.AppDelegate.dicMyEquipList[j.ArrEquip[z]].Attack)
                                            {
                                                bIf = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        
                    }
                }
            }
        }
        // The marker is hidden again when nothing qualifies.
        if (objEquipAdd != null) {
            if (bIf) {
                objEquipAdd.SetActive(true);
            } else {
                objEquipAdd.SetActive(false);
            }
        }
    }

    int iBagid;

    /// <summary>
    /// 显示兵种列表
    /// </summary>
    public void ShowCardList()
    {
        // Picks strip size from aspect ratio. Example: 1024x768 gives 1.33, so 6 cards; 1920x1080
        // gives 1.78, so 7; 2436x1125 gives about 2.17, so 8.
        if (AppDelegate.fCanvasWidth / AppDelegate.fCanvasHeight <= 1.5f)
        {
            iFaceNum = 6;
            TFUnitCard.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(815f, 138);
        }
        else if (AppDelegate.fCanvasWidth / AppDelegate.fCanvasHeight > 1.5f && AppDelegate.fCanvasWidth / AppDelegate.fCanvasHeight < 1.8)
        {
            iFaceNum = 7;
            TFUnitCard.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(951, 138);
        }
        else
        {
            iFaceNum = 8;
            TFUnitCard.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(1089f, 138);
        }
        // Only units whose Locked flag is true are listed.
        listUnit = new List<UnitClass>();

        ListGreen = new Dictionary<int, List<int>>();

        if (AppDelegate.dicMyBaseUnitList != null)
        {
            foreach (KeyValuePair<int, UnitClass> kv in AppDelegate.dicMyBaseUnitList)
            {
                if (kv.Value.Locked)
                {
                    listUnit.Add(kv.Value);
                }
            }
        }

        //排序
        for (int i = 0; i < listUnit.Count - 1; i++)
        {
            // Bubble sort, strongest first by IStrength; ties put SubType 1 before 3 before 0, and
            // equal SubTypes put higher UnitLvl first. Other tie pairs keep their order.
            for (int j = 0; j < listUnit.Count - 1 - i; j++)
            {
                if (listUnit[j].IStrength < listUnit[j + 1].IStrength)
                {
                    UnitClass unit = listUnit[j];
                    listUnit[j] = listUnit[j + 1];
                    listUnit[j + 1] = unit;
                }
                else if (listUnit[j].IStrength == listUnit[j + 1].IStrength)
                {
                    if ((listUnit[j + 1].ModelClass.SubType == 1 && (listUnit[j].ModelClass.SubType == 3 || listUnit[j].ModelClass.SubType == 0))
                        || (listUnit[j + 1].ModelClass.SubType == 3 && listUnit[j].ModelClass.SubType == 0))
                    {
                        UnitClass unit = listUnit[j];
                        listUnit[j] = listUnit[j + 1];
                        listUnit[j + 1] = unit;
                    }
                    else if (listUnit[j + 1].ModelClass.SubType == listUnit[j].ModelClass.SubType)
                    {
                        if (listUnit[j].UnitLvl < listUnit[j + 1].UnitLvl)
                        {
                            UnitClass unit = listUnit[j];
                            listUnit[j] = listUnit[j + 1];
                            listUnit[j + 1] = unit;
                        }
                    }
                }
            }
        }

        //计算兵种列表总页数
        iFacePageMax = (int)Math.Ceiling(listUnit.Count / (float)iFaceNum);

        arrGobFace = new List<GameObject>();

        // Runs ifImageGreeAdd2 for each unit and stores its cardid in ListGreen only when it is
        // non-empty.
        for (int i = 0;i < listUnit.Count;i++)
        {
            ifimageAdd = false;

            ifImageGreeAdd2(listUnit[i]);

            if (cardid.Count != 0)
            {
                ListGreen.Add(listUnit[i].ModelID, cardid);
            }
        }

        // Only shows the header marker here; hiding it happens in the UNIT_UPITEM handler.
        if(bTitleImgAdd)
        {
            objUpitempAdd.SetActive(true);
        }

        // Draws the first strip page, which also selects a unit and draws its rows.
        ShowFace(listUnit);
    }

    /// <summary>
    /// 显示兵种
    /// </summary>
    /// <param name="listUnit"></param>
    public void ShowFace(List<UnitClass> listUnit)
    {
        // One-based position of the saved unit in listUnit, left at 1 when it is not found.
        int i1 = 1;

        heroCardShow = null;

        // Each old card has the click handler removed before it is destroyed, so the handler stays
        // attached only to the new cards.
        for (int i = 0; i < tfCardList.childCount; i++)
        {
            tfCardList.GetChild(i).GetComponentInChildren<HeroCard>().CardClicked -= OnCardClicked;

            GameObject.Destroy(tfCardList.GetChild(i).gameObject);
        }

        if (Bfirst)
        {
            if (AppDelegate.getInt(EEnumValue.EClick) != 0)
            {
                for (int i = 0; i < listUnit.Count; i++)
                {
                    if (AppDelegate.getInt(EEnumValue.EClick) == listUnit[i].ModelID)
                    {
                        i1 = i + 1;

                        break;
                    }
                }
            }

            // Example: saved unit at index 9 with 7 per page gives i1 = 10 and page ceil(10/7) =
            // 2.
            iFacePage = (int)Math.Ceiling(i1 / (float)iFaceNum);
        }

        text_FacePage.text = iFacePage + "/" + iFacePageMax + "页";

        for (int i = 0; i < listUnit.Count; i++)
        {
            // Builds cards only for the current page's slice of listUnit, in list order, so child
            // order matches list order.
            if (i >= (iFacePage - 1) * iFaceNum && i < (iFacePage) * iFaceNum)
            {
                GameObject value = UIManager.GetInstance().GetChild(EUIType.UnitChooseCard);
                value.transform.SetParent(tfCardList);
                value.name = "Card_" + listUnit[i].ModelID;
                HeroCard card = value.GetComponentInChildren<HeroCard>();
                card.showCard(listUnit[i]);

                // Units with a ListGreen entry get the "+" marker.
                if (ListGreen.ContainsKey(listUnit[i].ModelID))
                {
                    card.showImageAdd(true);
                }

                value.GetComponent<RectTransform>().localScale = Vector3.one;

                // On the first pass it selects the saved unit when that card is on this page;
                // otherwise the first card drawn becomes the selection, because heroCardShow was
                // nulled above.
                if (Bfirst)
                {
                    if (card.unitClass.ModelID == AppDelegate.getInt(EEnumValue.EClick))
                    {
                        heroCardShow = card;
                        Bfirst = false;
                    }
                }
                else if (heroCardShow == null)
                {
                    heroCardShow = card;
                }

                card.CardClicked += OnCardClicked;
            }
        }
        // bFaceShow is cleared by the paging buttons and at Start, so those paths re-select here;
        // with heroCardShow nulled, ChooseCard skips un-highlighting.
        if (!bFaceShow)
        {
            ChooseCard(heroCardShow);
        }
    }

    /// <summary>
    /// 显示兵种(锦囊添加)
    /// </summary>
    /// <param name="listUnit"></param>
    public void ShowFaceNew(List<UnitClass> listUnit)
    {
        int i1 = 0;
        for (int i = 0; i < listUnit.Count; i++)
        {
            if (i >= (iFacePage - 1) * iFaceNum && i < (iFacePage) * iFaceNum)
            {

                if (ListGreen.ContainsKey(listUnit[i].ModelID))
                {
                    tfCardList.GetChild(i1).GetComponentInChildren<HeroCard>().showImageAdd(true);
                }
                else
                {
                    tfCardList.GetChild(i1).GetComponentInChildren<HeroCard>().showImageAdd(false);
                }
                i1++;
            }
        }
    }

    /// <summary>
    /// 判断兵种是否有可镶嵌的锦囊
    /// </summary>
    /// <param name="unitclass"></param>
    public void ifImageGreeAdd2(UnitClass unitclass)
    {
        List<Dictionary<string, string>> listUpItem = null;
        cardid = new List<int>();

        if (AppDelegate.dicAllUnitUpList.ContainsKey(unitclass.ModelID))
        {
            listUpItem = AppDelegate.dicAllUnitUpList[unitclass.ModelID];
        }
        else
        {
            listUpItem = null;
        }

        Dictionary<int, ArmsCardModelClass> dicModel = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(unitclass.ModelClass.Armscardgid));
        Dictionary<int, ArmsCardModelClass> dicRest = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(unitclass.ModelClass.Armscardgid));

        if (listUpItem != null)
        {
            for (int i = 0; i < listUpItem.Count; i++)
            {
                // "str" has to hold at least four comma-separated flags and "RowId" has to parse
                // as an int, or these lines throw.
                string[] arrStr = listUpItem[i]["str"].Split(',');
                int iRowId = int.Parse(listUpItem[i]["RowId"]);

                if (listUpItem[i]["IfEquip"] == "0")
                {
                    if (arrStr[0] == "1" && arrStr[1] == "1" && arrStr[2] == "1" && arrStr[3] == "1")
                    {
                        ifimageAdd = true;
                        bTitleImgAdd = true;
                        if (!cardid.Contains(iRowId))
                        {
                            cardid.Add(iRowId);
                        }
                    }
                    else
                    {
                        if (arrStr[0] == "0")
                        {
                            // The slot checks index dicModel by iRowId, so every server row ID has
                            // to exist in the unit's model rows.
                            if (AppDelegate.dicUpModelid.ContainsKey(dicModel[iRowId].Cardid1))
                            {
                                ifimageAdd = true;
                                bTitleImgAdd = true;
                                if (!cardid.Contains(iRowId))
                                {
                                    cardid.Add(iRowId);
                                }
                            }
                        }

                        if (arrStr[1] == "0")
                        {
                            if (AppDelegate.dicUpModelid.ContainsKey(dicModel[iRowId].Cardid2))
                            {
                                ifimageAdd = true;
                                bTitleImgAdd = true;
                                if (!cardid.Contains(iRowId))
                                {
                                    cardid.Add(iRowId);
                                }
                            }
                        }

                        if (arrStr[2] == "0")
                        {
                            if (AppDelegate.dicUpModelid.ContainsKey(dicModel[iRowId].Cardid3))
                            {
                                ifimageAdd = true;
                                bTitleImgAdd = true;
                                if (!cardid.Contains(iRowId))
                                {
                                    cardid.Add(iRowId);
                                }
                            }
                        }

                        if (arrStr[3] == "0")
                        {
                            if (AppDelegate.dicUpModelid.ContainsKey(dicModel[iRowId].Cardid4))
                            {
                                ifimageAdd = true;
                                bTitleImgAdd = true;
                                if (!cardid.Contains(iRowId))
                                {
                                    cardid.Add(iRowId);
                                }
                            }
                        }
                    }
                }

                // Rows the server reported are removed from dicRest, so the level and ownership
                // test below covers only rows without server data.
                if (dicRest.ContainsKey(iRowId))
                {
                    dicRest.Remove(iRowId);
                }
            }

            foreach (KeyValuePair<int, ArmsCardModelClass> kv in dicRest)
            {
                if (unitclass.UnitLvl >= kv.Value.Needlv)
                {
                    if (AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid1) || AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid2)
                        || AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid3) || AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid4))
                    {
                        ifimageAdd = true;
                        bTitleImgAdd = true;
                        if (!cardid.Contains(kv.Key))
                        {
                            cardid.Add(kv.Key);
                        }
                    }
                }
            }
        }
        else
        {
            // With no cached server rows, every model row goes through the level and ownership
            // test.
            foreach (KeyValuePair<int, ArmsCardModelClass> kv in dicModel)
            {
                if (unitclass.UnitLvl >= kv.Value.Needlv)
                {
                    if (AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid1) || AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid2)
                        || AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid3) || AppDelegate.dicUpModelid.ContainsKey(kv.Value.Cardid4))
                    {
                        ifimageAdd = true;
                        bTitleImgAdd = true;
                        if (!cardid.Contains(kv.Key))
                        {
                            cardid.Add(kv.Key);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 显示锦囊列表
    /// </summary>
    private void ShowUpItemList()
    {
        GameUtils.doDebug("ShowUpItemList_1", 0);

        Dictionary<int, ArmsCardModelClass> dicModel = new Dictionary<int, ArmsCardModelClass>(DataModelController.GetInstance().GetArmsCardModelDataByModelID(heroCardShow.unitClass.ModelClass.Armscardgid));

        GameUtils.doDebug("ShowUpItemList_3", 0);

        if (IsShow)
        {
            // Order built here: unequipped rows whose four flags are all "1", in server order;
            // then every model row still in dicModel, in its enumeration order; then equipped full
            // rows, sorted by ID. Example: model rows 1 to 5, server row 2 full and unequipped,
            // row 4 full and equipped, row 3 partial gives 2, 1, 3, 5, 4.
            Card_number = new List<int>();

            List<int> listEquiped = new List<int>();

            if (Array_UpItem != null)
            {
                for (int i = 0; i < Array_UpItem.Count; i++)
                {
                    string[] arrStr = Array_UpItem[i]["str"].Split(',');

                    // Partial rows are not removed from dicModel, so they are placed with the
                    // model rows in the second group.
                    if (Array_UpItem[i]["IfEquip"] == "0")
                    {
                        if (arrStr[0] == "1" && arrStr[1] == "1" && arrStr[2] == "1" && arrStr[3] == "1")
                        {
                            Card_number.Add(int.Parse(Array_UpItem[i]["RowId"]));
                            dicModel.Remove(int.Parse(Array_UpItem[i]["RowId"]));
                        }
                    }
                    else if (Array_UpItem[i]["IfEquip"] == "1" && arrStr[0] == "1" && arrStr[1] == "1" && arrStr[2] == "1" && arrStr[3] == "1")
                    {
                        listEquiped.Add(int.Parse(Array_UpItem[i]["RowId"]));
                        dicModel.Remove(int.Parse(Array_UpItem[i]["RowId"]));
                    }
                }
            }

            foreach (KeyValuePair<int, ArmsCardModelClass> kv in dicModel)
            {
                Card_number.Add(kv.Value.ID);
            }

            if (listEquiped != null)
            {
                listEquiped.Sort();
                for (int i = 0; i < listEquiped.Count; i++)
                {
                    Card_number.Add(listEquiped[i]);
                }
            }

            IsShow = false;
        }

        if (listGoCards == null)
        {
            listGoCards = new List<GameObject>();
        }

        GameObject card = null;

        // The same prefab reference is stored three times; it is set inactive here, so ShowCard3
        // activates each clone after instantiating it.
        if (!ifcardCreate)
        {
            for (int i = 0; i < 3; i++)
            {
                card = goUpItem;
                card.SetActive(false);
                listGoCards.Add(card);
            }
            ifcardCreate = true;
        }

        DicID = new Dictionary<int, List<int>>();

        // Rounded-up division. Example: 7 rows give 7/3+1 = 3 pages, 6 rows give 2 and 0 rows give
        // 0.
        if (Card_number.Count % 3 != 0)
        {
            int iPageCount = Card_number.Count / 3;
            iPageNum = iPageCount + 1;
        }
        else
        {
            iPageNum = Card_number.Count / 3;
        }

        ShowCard3();

        AppDelegate.LoadSceneEnd();
    }

    /// <summary>
    /// Linear search of Array_UpItem by RowId as a string; returns that row's "str", or null when
    /// there is no list or no match.
    /// </summary>
    public string foreachCard(int HangId)
    {
        if(Array_UpItem == null)
        {
            return null;
        }

        foreach (Dictionary<string, string> item in Array_UpItem)
        {
            if (item["RowId"] == HangId.ToString())
            {
                return item["str"];
            }
        }

        return null;
    }

    /// <summary>
    /// Same search as foreachCard, returning "IfEquip".
    /// </summary>
    public string foreachIfEquip(int HangId)
    {
        if (Array_UpItem == null)
        {
            return null;
        }

        foreach (Dictionary<string, string> item in Array_UpItem)
        {
            if (item["RowId"] == HangId.ToString())
            {
                return item["IfEquip"];
            }
        }

        return null;
    }

    /// <summary>
    /// Same search as foreachCard, returning "id".
    /// </summary>
    public string foeachLinkId(int HangId)
    {
        if (Array_UpItem == null)
        {
            return null;
        }

        foreach (Dictionary<string, string> item in Array_UpItem)
        {
            if (item["RowId"] == HangId.ToString())
            {
                return item["id"];
            }
        }

        return null;
    }

    /// <summary>
    /// 兵种选择
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnCardClicked(object sender, EventArgs e)
    {
        // During the newcomer guide a click is accepted only at iGuideCard sub-step 0, at sub-step
        // 1 when the card is arrGetUnit[0], or once the guide step is past iGuideCard; any other
        // guide state ignores it.
        HeroCard clickedCard = sender as HeroCard;
        if (JudgeIsNewer())
        {
            if (iGuideStep == iGuideCard && iGuideStepSec == 0)
            {
            }
            else if (iGuideStep == iGuideCard && iGuideStepSec == 1 && clickedCard.unitClass.ModelID == AppDelegate.arrGetUnit[0])
            {
            }
            else if (iGuideStep > iGuideCard)
            {

            }
            else
            {
                return;
            }
        }

        // Resets the row list's scroll, re-selects only when a different card was clicked, and
        // saves the choice under EClick either way.
        content_weizi.transform.localPosition = new Vector3(0, 0, 0);
        if (clickedCard != heroCardShow)
        {
            ChooseCard(clickedCard);
        }
        AppDelegate.setIntValue(EEnumValue.EClick, clickedCard.unitClass.ModelID);
    }

    /// <summary>
    /// 选择兵种
    /// </summary>
    /// <param name="heroCard"></param>
    private void ChooseCard(HeroCard heroCard)
    {
        IsShow = true;

        if (heroCardShow != null)
        {
            heroCardShow.setChooseShow(false);
        }
        heroCard.setChooseShow(true);

        heroCardShow = heroCard;

        bPage = false;
        for (int i = 0; i < tfIpage.GetChildCount(); i++)
        {
            tfIpage.GetChild(i).gameObject.SetActive(false);
        }

        iPage = 1;

        AppDelegate.setIntValue(EEnumValue.EClick, heroCard.unitClass.ModelID);

        if (tfUPItemList.childCount > 0)
        {
            for (int i = 0; i < tfUPItemList.childCount; i++)
            {
                Destroy(tfUPItemList.GetChild(i).gameObject);
            }
        }

        GetAlreadyCard(heroCard.unitClass.ModelID);

        infoLayer.ShowLayer_Card(heroCard.unitClass);
    }

    /// <summary>
    /// Reads the unit's rows from the dicAllUnitUpList cache, with no network call, and draws them;
    /// in the guide it moves sub-step 0 to 1 or 1 to 2 and lets JudgeStep draw that step.
    /// </summary>
    public void GetAlreadyCard(int ModelId) {
        if (AppDelegate.dicAllUnitUpList.ContainsKey(ModelId))
        {
            Array_UpItem = AppDelegate.dicAllUnitUpList[ModelId];
        }
        else
        {
            Array_UpItem = null;
        }
        ShowUpItemList();

        if (JudgeIsNewer())
        {
            // GETARMYCARD equals iGuideCard, so the two must change together.
            if (iGuideStep == ENowGuideStep.GETARMYCARD)
            {
                if (iGuideStepSec == 0)
                {
                    iGuideStepSec = 1;
                    JudgeStep();
                }
                else if (iGuideStepSec == 1)
                {
                    iGuideStepSec = 2;
                    JudgeStep();
                }

            }
        }
    }

    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="ModelId"></param>
    public void SendGetAlreadyCard(int ModelId) {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.UNIT_UPITEM);
        bitStream.WriteUInt(iMyClubID);
        bitStream.WriteInt(ModelId);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetAlreadyCard send12004", 0);
    }

    /// <summary>
    /// 获取上装备卡片
    /// </summary>
    /// <param name="position"></param>
    /// <param name="id">模版ID</param>
    /// <param name="bagid">背包ID</param>
    public void GetEquipCard(byte position, uint id, uint bagid, Vector2 vect_tx)
    {
        vect_TX = vect_tx;
        gob_texiao.SetActive(false);

        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.UNIT_UPCARD);
        bitStream.WriteUInt(iMyClubID);
        bitStream.WriteUInt(heroCardShow.unitClass.ID);
        bitStream.WriteByte(position);
        bitStream.WriteUInt(bagid);
        bitStream.WriteUInt(id);
        iBagid = (int)bagid;
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetEquipCard send12002", 0);
    }

    /// <summary>
    /// 领取训练奖励
    /// </summary>
    /// <param name="id"></param>
    /// <param name="StateJL">奖励属性类型</param>
    /// <param name="Value">奖励数值</param>
    public void GetRewardcard(int id, int StateJL, int Value)
    {
        statejl = StateJL;
        AddZuHeValue = Value;

        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((int)MessageIdentifiers.MessageHeader.UNIT_REWARD);
        bitStream.WriteUInt(heroCardShow.unitClass.ID);
        bitStream.WriteInt(id);
        NetManager.Send(bitStream);
        GameUtils.doDebug("GetRewardcard send12009", 0);
    }

    /// <summary>
    /// 返回
    /// </summary>
    public void Onclick_return()
    {
        if (JudgeIsNewer())
        {
            if (iGuideStep > iGuideCard)
            {

            }
            else
            {
                return;
            }
        }

        AppDelegate.setIntValue(EEnumValue.EClick, 0);

        if (isCard)
        {
            this.NetManager.GetUnitList();
        }


        if (AppDelegate.getInt(EEnumValue.EGuideStep) == 100)
        {
            AppDelegate.setIntValue(EEnumValue.EGuideStep, 0);

            if (transform.parent.Find("ArmyCampPanel") == null)
            {
                GameObject value = UIManager.AddChild(EUIType.ArmyCamp, "ArmyCampPanel", transform.parent);
                value.name = "ArmyCampPanel";
            }

            if (transform.parent.Find("ArmyDetailPanel") != null)
            {
                Destroy(transform.parent.Find("ArmyDetailPanel").gameObject);
            }
            
            Destroy(this.gameObject);
        }
        else if (AppDelegate.getInt(EEnumValue.EGuideStep) == 200)
        {
            AppDelegate.setIntValue(EEnumValue.EGuideStep, 0);
            if (transform.parent.Find("ArmyCampPanel") != null)
            {
                Destroy(transform.parent.Find("ArmyCampPanel").gameObject);
            }

            if (transform.parent.Find("ArmyDetailPanel") != null)
            {
                Destroy(transform.parent.Find("ArmyDetailPanel").gameObject);
            }

            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// 装备锦囊
    /// </summary>
    public void Onclick_EquipUp()
    {
        if (JudgeIsNewer())
        {
            if (iGuideStep == iGuideCard)
            {
                if (iGuideStepSec == 4)
                {
                    iGuideStep = iGuideCardNext;
                    iGuideStepSec = 0;
                }
                else
                {
                    return;
                }
            }
        }

        if(isCard)
        {
            this.NetManager.GetUnitList();
        }

        if (transform.parent.Find("ArmyDetailPanel") == null)
        {
            GameObject value = UIManager.AddChild(EUIType.ArmyCamp, "ArmyDetailPanel", transform.parent);
            value.name = "ArmyDetailPanel";
        }
        else
        {
            transform.parent.FindChild("ArmyDetailPanel").GetComponent<ArmyCampDetail>().CardToDetail();
        }

        Destroy(this.gameObject);
    }

    public void Onclick_Solider()
    {
    }


    /// <summary>
    /// Re-selects the unit saved under EClick when its card is on the current strip page, then
    /// brings this panel to the front.
    /// </summary>
    public void DetailToCard() {
        if (tfCardList.FindChild("Card_" + this.AppDelegate.getInt(EEnumValue.EClick)) != null) {
            HeroCard card = tfCardList.FindChild("Card_" + this.AppDelegate.getInt(EEnumValue.EClick)).GetComponentInChildren<HeroCard>();
            if (heroCardShow != card) {
                ChooseCard(card);
            }
        }
        transform.SetAsLastSibling();
    }

    /// <summary>
    /// Checks the message ID against each of the three replies in turn; each reply starts with a
    /// result byte, where 0 means success and other values open an error dialog.
    /// </summary>
    public void MsgDelegate(NetBitStream bitStream)
    {
        // On success the reply holds a short row count, then for each row an int id, an int RowId,
        // a string str and a byte IfEquip. The rows are cached under the currently selected unit's
        // ModelID.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.UNIT_UPITEM)
        {
            byte foo = bitStream.ReadByte();

            GameUtils.doDebug("back12004--iRet=" + foo, 0);

            if (foo == 0)
            {
                Int_Number = bitStream.ReadShort();

                Array_UpItem = new List<Dictionary<string, string>>();

                for(int i = 0; i < Int_Number; i++)
                {
                    Dictionary<string, string> dicArray = new Dictionary<string, string>();
                    dicArray.Add("id", bitStream.ReadInt().ToString());
                    dicArray.Add("RowId", bitStream.ReadInt().ToString());
                    dicArray.Add("str", bitStream.ReadString());
                    dicArray.Add("IfEquip", bitStream.ReadByte().ToString());

                    Array_UpItem.Add(dicArray);
                }

                AppDelegate.dicAllUnitUpList[heroCardShow.unitClass.ModelID] = Array_UpItem;
                if (AppDelegate.dicMyBaseUnitList != null)
                {
                    // Recounts from scratch: bTitleImgAdd is cleared, then ifImageGreeAdd2 runs
                    // for every unlocked unit.
                    bTitleImgAdd = false;
                    foreach (KeyValuePair<int, UnitClass> kv in AppDelegate.dicMyBaseUnitList)
                    {
                        if (kv.Value.Locked)
                        {
                            ifimageAdd = false;

                            ifImageGreeAdd2(kv.Value);

                            // Removing before adding leaves one entry per unit and drops units
                            // that no longer have any insertable row.
                            if (ListGreen.ContainsKey(kv.Value.ModelID))
                            {
                                ListGreen.Remove(kv.Value.ModelID);
                            }

                            if (cardid.Count != 0)
                            {
                                ListGreen.Add(kv.Value.ModelID, cardid);
                            }

                            if(kv.Value.ModelID == heroCardShow.unitClass.ModelID)
                            {
                                heroCardShow.showImageAdd(ifimageAdd);
                            }
                        }
                    }
                    if (!bTitleImgAdd)
                    {
                        objUpitempAdd.SetActive(false);
                    }
                    else
                    {
                        objUpitempAdd.SetActive(true);
                    }
                }

                // bFaceShow tells ShowFaceNew's caller path that only markers change; the cards
                // stay and GetAlreadyCard redraws the rows from the updated cache.
                bFaceShow = true;

                ShowFaceNew(listUnit);

                GetAlreadyCard(heroCardShow.unitClass.ModelID);

                if (JudgeIsNewer())
                {
                    if (iGuideStep == ENowGuideStep.GETARMYCARD)
                    {
                        if (iGuideStepSec == 0)
                        {
                            iGuideStepSec = 1;
                            JudgeStep();
                        }
                        else if (iGuideStepSec == 1)
                        {
                            iGuideStepSec = 2;
                            JudgeStep();
                        }

                    }
                }
            }
            else if (foo == 1)
            {
                DialogManager.CreateSingleButtonDialog("传入参数错误。", null, null, "确定", null);
            }
            else if (foo == 2)
            {
                DialogManager.CreateSingleButtonDialog("没有登录请先登录。", null, null, "确定", null);
            }
        }
        // On success it charges Money and decreases the bag item and owned-model counts, removing
        // each entry once it reaches 0. Example: a bag item with Num 1 drops to 0 and is removed.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.UNIT_UPCARD)
        {
            byte foo = bitStream.ReadByte();
            GameUtils.doDebug("back12002--iRet=" + foo, 0);

            if (foo == 0)
            {
                isCard = true;
                AppDelegate.SetCoinAndYuanBao(-Money, 0);
                if (this.AppDelegate.dicMyUpItemList.ContainsKey(iBagid))
                {
                    int modelid = this.AppDelegate.dicMyUpItemList[iBagid].ModelID;

                    this.AppDelegate.dicMyUpItemList[iBagid].Num--;

                    if (this.AppDelegate.dicMyUpItemList[iBagid].Num <= 0)
                    {
                        this.AppDelegate.dicMyUpItemList.Remove(iBagid);
                    }

                    // dicUpModelid maps a card model ID to how many the player owns, and
                    // ifImageGreeAdd2 reads it; the key must exist here.
                    this.AppDelegate.dicUpModelid[modelid] = this.AppDelegate.dicUpModelid[modelid] - 1;

                    if (this.AppDelegate.dicUpModelid[modelid] <= 0)
                    {
                        this.AppDelegate.dicUpModelid.Remove(modelid);
                    }
                }

                // StartCoroutine runs FontSize up to its first yield, so AddValue is already taken
                // from Card_Detail when the next statement adds it to the soldier count.
                StartCoroutine(FontSize());//imgLife前面的文本特效，缩放
                // For a soldier-count card the count shown on the unit's strip card is also
                // updated.
                if (care_detail.GetComponent<Card_Detail>().Add == 3)
                {
                    heroCardShow.unitClass.SoldiersNowNum += (short)AddValue;
                    tfCardList.FindChild("Card_" + heroCardShow.unitClass.ModelID).FindChild("UnitCard").FindChild("TextNum").GetComponent<Text>().text = heroCardShow.unitClass.SoldiersNowNum + "";
                }


                // Reset so the refreshed rows are reordered and auto-paged when the UNIT_UPITEM
                // reply arrives.
                IsShow = true;
                bPage = false;
                //更新页面 
                SendGetAlreadyCard(heroCardShow.unitClass.ModelID);

                string uuuu = "UpItem_" + iChooseUpItemID;

                // Places the effect at the position captured by GetEquipCard.
                gob_texiao.transform.position = vect_TX;
                gob_texiao.SetActive(true);


                // Moves the guide to sub-step 3, which removes the row arrow and points at the
                // equip button.
                if (JudgeIsNewer())
                {
                    if (iGuideStep == ENowGuideStep.GETARMYCARD)
                    {
                        iGuideStepSec = 3;
                        JudgeStep();
                    }
                }
            }
            else if (foo == 1)
            {
                DialogManager.CreateSingleButtonDialog("士兵信息不存在。", null, null, "确定", null);
            }
            else if (foo == 2)
            {
                DialogManager.CreateSingleButtonDialog("士兵未解锁。", null, null, "确定", null);
            }
            else if (foo == 3)
            {
                DialogManager.CreateSingleButtonDialog("士兵模板信息不存在。", null, null, "确定", null);
            }
            else if (foo == 4)
            {
                DialogManager.CreateSingleButtonDialog("军备卡行信息不存在。", null, null, "确定", null);
            }
            else if (foo == 5)
            {
                DialogManager.CreateSingleButtonDialog("士兵等级太低", null, null, "确定", null);
            }
            else if (foo == 6)
            {
                DialogManager.CreateSingleButtonDialog("道具信息不存在。", null, null, "确定", null);
            }
            else if (foo == 7)
            {
                DialogManager.CreateSingleButtonDialog("要装备的道具不是军备卡。", null, null, "确定", null);
            }
            else if (foo == 8)
            {
                DialogManager.CreateSingleButtonDialog("请装备正确的军备卡。", null, null, "确定", null);
            }
            else if (foo == 9)
            {
                DialogManager.CreateSingleButtonDialog("该位置已经装备不能重复装备。", null, null, "确定", null);
            }
            else if (foo == 10)
            {
                DialogManager.CreateSingleButtonDialog("用户信息不存在。", null, null, "确定", null);
            }
            else if (foo == 11)
            {
                DialogManager.CreateSingleButtonDialog("道具模板信息不存在。", null, null, "确定", null);
            }
            else if (foo == 12)
            {
                DialogManager.CreateSingleButtonDialog("金币不足。", null, null, "确定", null);
            }
            else if (foo == 13)
            {
                DialogManager.CreateSingleButtonDialog("用户未登录。", null, null, "确定", null);
            }
            else if (foo == 14)
            {
                DialogManager.CreateSingleButtonDialog("信息错误", null, null, "确定", null);
            }
            else if (foo == 15)
            {
                DialogManager.CreateSingleButtonDialog("也是信息错误", null, null, "确定", null);
            }
        }

        // Reward reply; on success it animates the stat chosen in GetRewardcard, also updates the
        // strip card's soldier count for type 3, and requests the rows again.
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.UNIT_REWARD)
        {
            byte foo = bitStream.ReadByte();
            GameUtils.doDebug("back12009--iRet=" + foo, 0);
            if (foo == 0)
            {
                isCard = true;
                iLingqu = 1;

                StartCoroutine(FontSize_jl());//imgLife前面的文本特效，缩放
                if (statejl == 3)
                {
                    heroCardShow.unitClass.SoldiersNowNum += (short)AddZuHeValue;
                    tfCardList.FindChild("Card_" + heroCardShow.unitClass.ModelID).FindChild("UnitCard").FindChild("TextNum").GetComponent<Text>().text = heroCardShow.unitClass.SoldiersNowNum + "";
                }

                IsShow = true;
                bPage = false;
                //更新页面 
                SendGetAlreadyCard(heroCardShow.unitClass.ModelID);
            }
            else if (foo == 1)
            {
                DialogManager.CreateSingleButtonDialog("参数传入错误", null, null, "确定", null);
            }
            else if (foo == 2)
            {
                DialogManager.CreateSingleButtonDialog("未登录", null, null, "确定", null);
            }
            else if (foo == 3)
            {
                DialogManager.CreateSingleButtonDialog("用户信息不存在", null, null, "确定", null);
            }
            else if (foo == 4)
            {
                DialogManager.CreateSingleButtonDialog("士兵信息不存在", null, null, "确定", null);
            }
            else if (foo == 5)
            {
                DialogManager.CreateSingleButtonDialog("士兵未解锁", null, null, "确定", null);
            }
            else if (foo == 6)
            {
                DialogManager.CreateSingleButtonDialog("士兵模板不存在", null, null, "确定", null);
            }
            else if (foo == 7)
            {
                DialogManager.CreateSingleButtonDialog("军备卡行信息不存在", null, null, "确定", null);
            }
            else if (foo == 8)
            {
                DialogManager.CreateSingleButtonDialog("没有全部镶嵌", null, null, "确定", null);
            }
            else if (foo == 9)
            {
                DialogManager.CreateSingleButtonDialog("已经领取过", null, null, "确定", null);
            }
            else if (foo == 10)
            {
                DialogManager.CreateSingleButtonDialog("只能领取自己士兵奖励", null, null, "确定", null);
            }
            else if (foo == 11)
            {
                DialogManager.CreateSingleButtonDialog("领取士兵模板信息错误", null, null, "确定", null);
            }
        }
    }

    /// <summary>
    /// Stat type given to GetRewardcard: 1 selects the life text, 2 the hurt text and 3 the soldier
    /// count text in FontSize_jl.
    /// </summary>
    int statejl;
    /// <summary>
    /// 字体放大放小
    /// </summary>
    /// <returns></returns>
    public IEnumerator FontSize()
    {
        AddValue = care_detail.GetComponent<Card_Detail>().iAddValue;
        if (care_detail.GetComponent<Card_Detail>().Add == 1)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textLife.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1f); 
        }
        else if (care_detail.GetComponent<Card_Detail>().Add == 2)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textHurt.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1f); 
        }
        else if (care_detail.GetComponent<Card_Detail>().Add == 3)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textNum.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1f); 
        }
        yield return StartCoroutine(FontSize2());
    }

    /// <summary>
    /// After a zero-second wait, adds AddValue to the chosen stat, shows the new value and scales
    /// the text back to 1 over 1.5 s. Example: LifePerSoldier 120 with AddValue 15 shows and stores
    /// 135.
    /// </summary>
    public IEnumerator FontSize2()
    {
        yield return new WaitForSeconds(0f);
        if (care_detail.GetComponent<Card_Detail>().Add == 1)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textLife.text = (heroCardShow.unitClass.LifePerSoldier + AddValue).ToString();
            heroCardShow.unitClass.LifePerSoldier += AddValue;
            UnitInfo.GetComponent<UnitInfoLayer>().textLife.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1.5f).SetEase(Ease.OutBounce);
        }
        else if (care_detail.GetComponent<Card_Detail>().Add == 2)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textHurt.text = (heroCardShow.unitClass.HurtPerSoldier + AddValue).ToString();
            heroCardShow.unitClass.HurtPerSoldier += AddValue;
            UnitInfo.GetComponent<UnitInfoLayer>().textHurt.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1.5f).SetEase(Ease.OutBounce);
        }
        else if (care_detail.GetComponent<Card_Detail>().Add == 3)
        {
            Debug.Log(heroCardShow.unitClass.SoldiersNum);
            UnitInfo.GetComponent<UnitInfoLayer>().textNum.text = (heroCardShow.unitClass.SoldiersNum + AddValue).ToString();
            // The soldier count is stored as a short, so the bonus is cast down before adding.
            heroCardShow.unitClass.SoldiersNum += (short)AddValue;
            UnitInfo.GetComponent<UnitInfoLayer>().textNum.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1.5f).SetEase(Ease.OutBounce);
        }
    }
    /// <summary>
    /// 字体放大放小
    /// </summary>
    /// <returns></returns>
    public IEnumerator FontSize_jl()
    {
        if (statejl == 1)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textLife.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1f);
        }
        else if (statejl == 2)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textHurt.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1f);
        }
        else if (statejl == 3)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textNum.gameObject.transform.DOScale(new Vector3(2, 2, 2), 1f);
        }
        yield return StartCoroutine(FontSize_jl2());
    }

    /// <summary>
    /// Same update as FontSize2 for the reward: adds AddZuHeValue to the chosen stat and shows the
    /// new value.
    /// </summary>
    public IEnumerator FontSize_jl2()
    {
        yield return new WaitForSeconds(0f);
        if (statejl == 1)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textLife.text = (heroCardShow.unitClass.LifePerSoldier + AddZuHeValue).ToString();
            heroCardShow.unitClass.LifePerSoldier += AddZuHeValue;
            UnitInfo.GetComponent<UnitInfoLayer>().textLife.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1.5f).SetEase(Ease.OutBounce);
        }
        else if (statejl == 2)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textHurt.text = (heroCardShow.unitClass.HurtPerSoldier + AddZuHeValue).ToString();
            heroCardShow.unitClass.HurtPerSoldier += AddZuHeValue;
            UnitInfo.GetComponent<UnitInfoLayer>().textHurt.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1.5f).SetEase(Ease.OutBounce);
        }
        else if (statejl == 3)
        {
            UnitInfo.GetComponent<UnitInfoLayer>().textNum.text = (heroCardShow.unitClass.SoldiersNum + AddZuHeValue).ToString();
            heroCardShow.unitClass.SoldiersNum += (short)AddZuHeValue;
            UnitInfo.GetComponent<UnitInfoLayer>().textNum.gameObject.transform.DOScale(new Vector3(1, 1, 1), 1.5f).SetEase(Ease.OutBounce);
        }
    }

    int iGuideCard = 120; //引导军营界面（领取领取装备锦囊）
    /// <summary>
    /// Guide step set when the player leaves through the equip button at the end of this screen's
    /// guide.
    /// </summary>
    int iGuideCardNext = 130;

    /// <summary>
    /// 判断步骤
    /// </summary>
    void JudgeStep()
    {
        if (!JudgeIsNewer())
        {
            return;
        }

        GameObject.Find("UnitCardScrollView").GetComponent<ScrollRect>().horizontal = false;
        GameObject.Find("UpItemScrollView").GetComponent<ScrollRect>().vertical = false;
        if (iGuideStep == iGuideCard)
        {
            if(iGuideStepSec == 1)
            {
                GameObject goGuide1 = this.UIManager.AddChild(transform.parent, EUIType.NewerGuide_NewerGuide);
                goGuide1.name = "NewerGuide_NewerGuide1";
                goGuide1.GetComponent<NewerGuide>().SetPersonAndText(2, "每个武将升级后会开放其<color=#ff0000ff>武将训练</color>，每一个武将训练需要4张<color=#ff0000ff>锦囊</color>。");

                // Each click moves the dialog 1 to 20 to 22; the third click closes it and either
                // skips to sub-step 2 when arrGetUnit[0] is already selected, or goes back to 1 so
                // OnCardClicked accepts only that unit.
                goGuide1.GetComponent<Button>().onClick.AddListener(() =>
                {
                    if (iGuideStepSec == 1)
                    {
                        goGuide1.GetComponent<NewerGuide>().SetPersonAndText(2, "当插满同一个训练的4张锦囊后，还将获得额外的<color=#ff0000ff>属性成长</color>哦！");
                        iGuideStepSec = 20;
                    }
                    else if (iGuideStepSec == 20)
                    {
                        goGuide1.GetComponent<NewerGuide>().SetPersonAndText(3, "下面，让我们把刚才获得的锦囊给武将吧！");
                        iGuideStepSec = 22;
                    }
                    else if (iGuideStepSec == 22)
                    {
                        Destroy(GameObject.Find("NewerGuide_NewerGuide1"));


                        if (heroCardShow.unitClass.ModelID == AppDelegate.arrGetUnit[0])
                        {
                            iGuideStepSec = 2;
                            JudgeStep();
                            return;
                        }

                        iGuideStepSec = 1;
                        Transform tfUnitCard = GameObject.Find("UnitCardScrollView").transform;

                        GameObject value2 = this.UIManager.AddChild(tfUnitCard, EUIType.NewerGuide_NewerGuideImageArr);
                        value2.name = "NewerGuide_NewerGuideImageArr";
                        string value2Name = "Card_" + AppDelegate.arrGetUnit[0];

                        // Arrow x is the strip's left edge plus 85.8 per card index plus 45.
                        // Example: width 951 and index 2 give -475.5 + 171.6 + 45 = -258.9.
                        float fValueDistance = -tfUnitCard.gameObject.GetComponent<RectTransform>().sizeDelta.x / 2 + tfCardList.Find(value2Name).transform.GetSiblingIndex() * 85.8f + 45;
                        value2.transform.localPosition = new Vector3(fValueDistance, 80, 0);

                        value2.transform.localEulerAngles = new Vector3(0, 0, 0);

                        value2.SetActive(true);
                    }
                });
            }
            else if (iGuideStepSec == 2)
            {
                if (GameObject.Find("NewerGuide_NewerGuideImageArr") != null)
                {
                    Destroy(GameObject.Find("NewerGuide_NewerGuideImageArr"));
                }
                Transform tfUpItem = GameObject.Find("UpItemScrollView").transform;

                GameObject value2 = this.UIManager.AddChild(tfUpItem, EUIType.NewerGuide_NewerGuideImageArr);
                value2.name = "NewerGuide_NewerGuideImageArr";
                // Fixed spot over the row list, pointing at the first row shown.
                value2.transform.localPosition = new Vector3(118, 19, 0);
            }
            else if (iGuideStepSec == 3)
            {
                if (GameObject.Find("UpItemScrollView").transform.Find("NewerGuide_NewerGuideImageArr") != null)
                {
                    Destroy(GameObject.Find("UpItemScrollView").transform.Find("NewerGuide_NewerGuideImageArr").gameObject);
                }
                iGuideStepSec = 4;
                JudgeStep();
            }
            else if(iGuideStepSec == 4)
            {
                if (GameObject.Find("NewerGuide_NewerGuideImageArr") != null)
                {
                    Destroy(GameObject.Find("NewerGuide_NewerGuideImageArr"));
                }
                GameObject value2 = this.UIManager.AddChild(transform.Find("TopInfo").transform, EUIType.NewerGuide_NewerGuideImageArr);
                value2.name = "NewerGuide_NewerGuideImageArr";
                // Subtracting (-50, 90, 0) puts the arrow 50 to the right of and 90 below the
                // button.
                value2.transform.localPosition = transform.Find("TopInfo").transform.Find("Btnequip").transform.localPosition - new Vector3(-50, 90, 0);
                value2.SetActive(true);
            }
        }
    }
}
