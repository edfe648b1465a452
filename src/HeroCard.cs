/*
 * Fills one unit card's visuals from one of three sources: an owned unit (UnitClass), an enemy
 * soldier record (Solddetail), or a unit model the player does not own (UnitModelClass). Each
 * source sets the portrait, star frame, count text, progress slider, subtype badge and background
 * through UIManager. For owned units, the private iChooseType decides which badge logic runs:
 * upgrade progress, the green arrow, the recover icon, or a locked overlay. ShowCampCard and
 * ShowCampModelCard set that type, call the matching show method and attach showDetail or
 * showLockDetail to CardClicked, which OnClick raises. In matches, ChooseStatus and
 * ChangeStatusInMatch start and stop a looping DOTween pulse on tfTransform, and the plus-icon
 * methods manage icon containers under that same transform.
 */
using DG.Tweening;
using System;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// Unity component derived from Base, which supplies the guide-step fields and JudgeIsNewer used by
/// the click handlers.
/// </summary>
public class HeroCard : Base
{
    /// <summary>
    /// Target of the choose pulse and parent of the plus-icon containers; setChooseShow and
    /// AddMatchPlusIconParent use it without a null check, so it must be assigned in the Inspector
    /// or by ShowCampCard type 3.
    /// </summary>
    public Transform tfTransform;   //自身的trans，用于缩放动画
	/// <summary>
	/// Holds the soldier count, an "owned/needed" progress string or the max-star text, depending
	/// on which show method ran last.
	/// </summary>
	public Text textHitPoint; // 左下角数字
    public Image imgTop;
    public Image imgCardBG;
    public Image imgLogo;  //将领 
    public UnitType unitType; //左下角兵种图标
    public Transform tfStarParent;  //星级的根节点
    public Transform tfChoose;      //选中
    /// <summary>
    /// Every access is null-checked except in showLockCard, which activates it for unlocked units.
    /// </summary>
    public Button imgButton;        //按钮，可以为空
    /// <summary>
    /// Hidden for plain count cards; progress cards set its maxValue and value to the needed and
    /// owned amounts.
    /// </summary>
    public Slider processSlider;
    public Text textName;
    public Image imgChip;  //单兵的软卡框
    /// <summary>
    /// The green arrow; it pulses only when iChooseType is 2 and is shown statically otherwise.
    /// </summary>
    public Image imgGreen;   //绿标
    public Image imgRecover;   //恢复

    /// <summary>
    /// Scale captured in Awake; the pulses aim at this plus 0.1 on each axis, and stopping a pulse
    /// restores it. imgGreen is also reset to this card scale, not to its own.
    /// </summary>
    Vector3 vec3Scale;      //自身缩放比例存储
    /// <summary>
    /// Lets setChooseShow(false) skip DOKill when no pulse was started.
    /// </summary>
    bool bScaleEff;         //缩放动画是否开起
    /// <summary>
    /// Both icon containers are created lazily by AddMatchPlusIconParent the first time an icon of
    /// that side is added.
    /// </summary>
    Transform tfTopMatchPlusIcon;           //战场上卡牌上方的加成标识
    Transform tfBottomMatchPlusIcon;        //战场上卡牌下方的加成标识

    /// <summary>
    /// Upgrade material count taken from ToolNum; showModelCard sets it to 0.
    /// </summary>
    int iNowNum;
    /// <summary>
    /// Used only by showModelCard, and it keeps its previous value when no star-0 entry is found.
    /// </summary>
    int iMaxNum;
    /// <summary>
    /// Model ID sent to Lua or compared with guide targets when the card is clicked; it comes from
    /// ModelID for units and from ID for models.
    /// </summary>
    int iChooseModelId;
    /// <summary>
    /// Set only by ShowCampCard and ShowCampModelCard. It persists between calls, so a direct
    /// showCard call uses the last value set, or 0 by default.
    /// </summary>
    int iChooseType; //兵种图标0.未选择  1.待选择 2.可升级 3.可装备 4.不可升级 5.无状态 6.阵营 7.可突袭
    /// <summary>
    /// Collects the result of several checks inside showCard; it is always false again when a
    /// non-null showCard call finishes.
    /// </summary>
    bool bShowAdd;
	/// <summary>
	/// Set only for type 5, and cleared once the recover icon is shown.
	/// </summary>
	bool bShowRecover;

    /// <summary>
    /// Last data source shown: unit, enemy soldier or model.
    /// </summary>
    public UnitClass unitClass;
    public Solddetail solder;
    public UnitModelClass unitModelClass;

    /// <summary>
    /// Raised by OnClick; ShowCampCard and ShowCampModelCard attach the handlers, and OnDestroy
    /// detaches them.
    /// </summary>
    public event EventHandler CardClicked;

    // 当前的选择状态， 0=不显示状态; 1=显示选中状态; 2=显示正在执行
    private byte _ChooseStatus = 0;
    /// <summary>
    /// Becomes true after the first ShowCampCard call. From then on, types 1 and 2 remove both
    /// handlers before adding one, so repeated calls do not stack handlers. Removing an
    /// unsubscribed delegate does nothing in C#.
    /// </summary>
    bool isFirst;
    /// <summary>
    /// Set only by the two-argument showLockCard and kept for later one-argument calls; the value
    /// 11 leaves the portrait undarkened.
    /// </summary>
    int myType;

    /// <summary>
    /// Status 1 starts the pulse and shows tfChoose; 2 and every other value stop the pulse. Unlike
    /// ChangeStatusInMatch, this setter leaves the portrait tint alone.
    /// </summary>
    public byte ChooseStatus
    {
        get { return _ChooseStatus; }
        set
        {
            // Without this return, setting 1 twice would start a second infinite DOScale tween on
            // the same transform.
            if (value == _ChooseStatus)
            {
                return;
            }
            _ChooseStatus = value;

            if (_ChooseStatus == 1)
            {
                setChooseShow(true);
            }
            else if (_ChooseStatus == 2)
            {
                setChooseShow(false);
            }
            else {
                setChooseShow(false);
            }
        }
    }
    /**
     * 改变出战单位的状态
     * 本方法只在出战单位状态发生变化的时候起作用, 用于出战/撤退时动画的引用
     * */
    public void ChangeStatusInMatch(byte iStatus)
    {
        // Shares _ChooseStatus with the ChooseStatus setter and does the same transitions, but
        // also sets the gray state: status 2 grays the portrait, while 1 and other values restore
        // it.
        if (iStatus == _ChooseStatus)
        {
            return;
        }
        _ChooseStatus = iStatus;

        if (_ChooseStatus == 1)
        {
            setChooseShow(true);
            SetLogoGray(false);
        }
        else if (_ChooseStatus == 2)
        {
            setChooseShow(false);
            SetLogoGray(true);
        }
        else
        {
            setChooseShow(false);
            SetLogoGray(false);
        }
    }
    void Awake()
    {
        // Read before any ChangeScale call or pulse, so later restores return the card to its
        // scale at Awake; ChangeScale does not update this value.
        vec3Scale = transform.localScale; 
    }

    // Update is called once per frame
    void Update()
    {
  
    }

    // 界面上显示卡牌
    public void showCard(UnitClass uClass)
    {
        // A null uClass is stored but nothing else changes. Otherwise the card is redrawn, and the
        // badges are chosen from iChooseType.
        unitClass = uClass;
        if (unitClass != null)
        {
            iChooseModelId = uClass.ModelID;
            // The frame sprite follows StarNum + 1; for example, StarNum 2 loads "cardtop_lvl3".
            UIManager.GetInstance().SetImage(imgTop, ImgPathName.Cards, "cardtop_lvl" + (uClass.StarNum + 1));
            // Two unit names get fixed portraits "card_1" and "card_2". IconID 505 reuses portrait
            // 410, and every other unit uses "card_" plus its IconID.
            if (uClass.Name == "邓茂")
            {
                UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_1");
            }
            else if (uClass.Name == "程远志")
            {
                UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_2");
            }
            else if (uClass.ModelClass.IconID == 505)
            {
                UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_" + 410);
            }
            else
            {
                UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_" + uClass.ModelClass.IconID);              
            }
            // showLockCard and showModelCard tint the portrait black, so a reused card needs its
            // white tint back.
            if (imgLogo != null && imgLogo.color != Color.white)
            {
                imgLogo.color = Color.white;
            }

            if (imgButton != null)
            {
                imgButton.gameObject.SetActive(false);
            }
            if (transform.Find("ImageName/ImgLower/Img_Strength") != null)
                transform.FindChild("ImageName/ImgLower/Img_Strength").gameObject.SetActive(true);
            if (transform.Find("ImageName/ImgLower/Text") != null)
                transform.Find("ImageName/ImgLower/Text").gameObject.GetComponent<Text>().text = (unitClass.IStrength * unitClass.SoldiersNowNum / unitClass.SoldiersNum).ToString();

            if (transform.FindChild("TextStrength") != null)
            {
                transform.FindChild("TextStrength").GetComponent<Text>().text = ("实力" + unitClass.IStrength * unitClass.SoldiersNowNum / unitClass.SoldiersNum);
            }
            // The test checks for "ImageName/ImgName", but the name goes into "ImageName/Text".
            // SubType 1, 3 and 0 pick pin3, pin2 and pin1, SubType 2 hides the badge, and other
            // values keep the current sprite.
            if (transform.FindChild("ImageName/ImgName") != null)
            {
                transform.FindChild("ImageName").FindChild("Text").GetComponent<Text>().text = uClass.Name;
                GameObject obj = transform.FindChild("ImageName").FindChild("ImgName").gameObject;
                obj.SetActive(true);
                if (unitClass.ModelClass.SubType == 1)
                {
                    obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin3", typeof(Sprite)) as Sprite;

                }
                else if (unitClass.ModelClass.SubType == 3)
                {
                    obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin2", typeof(Sprite)) as Sprite;

                }
                else if (unitClass.ModelClass.SubType == 0)
                {
                    obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin1", typeof(Sprite)) as Sprite;
                }
                else if (unitClass.ModelClass.SubType == 2)
                {
                    obj.SetActive(false);
                }
            }
            // Only SubType 1 and 3 replace the background; other subtypes keep whatever sprite is
            // already there.
            if (imgCardBG != null)
            {                
                if (unitClass.ModelClass.SubType == 1)
                {
                    UIManager.GetInstance().SetImage(imgCardBG, ImgPathName.Cards, "cardbg_3");
                }
                else if (unitClass.ModelClass.SubType == 3)
                {
                    UIManager.GetInstance().SetImage(imgCardBG, ImgPathName.Cards, "cardbg_2");
                }              
            }
            // Upgrade progress: iMax is the cost of the next star, ArrStarUpCost[StarNum + 1]. For
            // example, StarNum 2, ToolNum 30 and a cost of 25 set the arrow flag and show "30/25".
            // At StarNum 5, iMax stays 0, and the text shows the max-star message.
            if (iChooseType == 1 || iChooseType == 2)
            {
                int iMax = 0;
                iNowNum = Convert.ToInt32(uClass.ToolNum);
                if (unitClass.StarNum < 5)
                {
                    iMax = unitClass.ArrStarUpCost[unitClass.StarNum + 1];
                }
                if (iNowNum >= iMax && unitClass.StarNum < 5)
                {
                    bShowAdd = true;
                }
                if (unitClass.StarNum == 5)
                {
                    textHitPoint.text = "已达最大星级";
                }
                else
                {
                    textHitPoint.text = iNowNum + "/" + iMax;
                }
                processSlider.maxValue = iMax;
                processSlider.value = iNowNum;
            }
            else
            {
                // For every type other than 1 and 2, the slider is hidden and the text shows the
                // current soldier count.
                if (processSlider != null)
                {
                    processSlider.gameObject.SetActive(false);
                }
                // This tests ModelID, whereas the portrait choice tested IconID; a ModelID of 505
                // always shows a count of 1.
                if (uClass.ModelID == 505)
                {
                    textHitPoint.text = string.Empty + 1;
                }
                else
                {
                    // In match types 0, 3 and 4, the count turns red when it is below the starting
                    // count stored for this ModelID. Nothing here sets the color back.
                    if (AppDelegate.iMatchType == 0 || AppDelegate.iMatchType == 3 || AppDelegate.iMatchType == 4)
                    {                      
                        if (AppDelegate._dicStartSoldiersNum != null && AppDelegate._dicStartSoldiersNum[uClass.ModelID] > uClass.SoldiersNowNum)
                        {
                            textHitPoint.text = string.Empty + uClass.SoldiersNowNum;
                            textHitPoint.color = Color.red;
                        }
                        else
                        {
                            textHitPoint.text = string.Empty + uClass.SoldiersNowNum;
                        }
                    }
                    else
                    {
                        textHitPoint.text = string.Empty + uClass.SoldiersNowNum;
                    }                 
                }              
            }
            if (textName != null)
            {
                textName.text = uClass.Name;
            }

            //uclass下的是 兵种
            if (uClass.UnitType > 0)     //0什么都不显示
            {
                // A UnitType of 0 leaves the type icon untouched.
                unitType.Show(uClass.UnitType);
            }

            // All star children are hidden first, then ImgStar1 through ImgStarN are activated;
            // StarNum 3 lights ImgStar1 to ImgStar3. Children must carry those exact names.
            foreach (Transform bigStar in tfStarParent)
            {
                bigStar.gameObject.SetActive(false);
            }

            //该将领的星级显示
            if (uClass.StarNum > 0)
            {
                for (int i = 1; i <= uClass.StarNum; i++)
                    tfStarParent.FindChild("ImgStar" + i).gameObject.SetActive(true);
            }

            //判断是否显示卡牌的绿箭头

            if (iChooseType == 5 || (iChooseType == 2 && !bShowAdd))
            {
                if (AppDelegate.dicMyEquipList != null)
                {
                    foreach (var item in AppDelegate.dicMyEquipList)
                    {
                        // The inner break only leaves the slot loop, so this check is what stops
                        // the outer scan once the flag is set.
                        if (bShowAdd)
                        {
                            break;
                        }
                        for (int i = 0; i < 3; i++)
                        {
                            if (item.Value.EquipModelClass.Category == i + 1)      //装备类别为单兵
                            {
                                bool bIsSuit = false;
                                // A null exclusivity list lets any unit use the item; otherwise
                                // the list must contain this unit's ModelID.
                                if (item.Value.EquipModelClass.Exclusivesid != null)
                                {
                                    for (int j = 0; j < item.Value.EquipModelClass.Exclusivesid.Length; j++)
                                    {
                                        if (Convert.ToInt32(item.Value.EquipModelClass.Exclusivesid[j]) == unitClass.ModelID)
                                        {
                                            bIsSuit = true;
                                        }
                                    }
                                }
                                else
                                {
                                    bIsSuit = true;
                                }
                                // Eligibility requires all of these: matching unit type, not
                                // already in this slot, UseStatus 0, and StarNum >= Quality - 1.
                                // For example, a Quality 3 item needs StarNum of at least 2.
                                if (item.Value.EquipModelClass.Armsdemand == unitClass.UnitType && item.Value.ID != unitClass.ArrEquip[i] && item.Value.UseStatus == 0 && unitClass.StarNum >= item.Value.EquipModelClass.Quality - 1 && bIsSuit)        //兵种满足要求    
                                {
                                    if (unitClass.ArrEquip[i] == 0)
                                    {
                                        bShowAdd = true;
                                        break;
                                    }
                                    // The equipped item is looked up in the same dictionary by the
                                    // ID stored in ArrEquip[i].
                                    if (item.Value.EquipModelClass.Quality > AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].EquipModelClass.Quality)
                                    {
                                        bShowAdd = true;
                                        break;
                                    }
                                    if (item.Value.EquipModelClass.Quality == AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].EquipModelClass.Quality)
                                    {
                                        // Same-quality comparison per slot. Slot 0 compares
                                        // CritValue*CritRate, slot 1 compares the summed Defence
                                        // and MagicDefence differences, and slot 2 compares
                                        // Attack. For example, slot 1 with new 40/10 against old
                                        // 35/20 gives 5 + (-10) = -5, so no arrow.
                                        if (i == 0 && unitClass.ArrEquip[i] > 0)
                                        {
                                            if (item.Value.CritValue * item.Value.CritRate > AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].CritValue * AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].CritRate)
                                            {
                                                bShowAdd = true;
                                                break;
                                            }
                                        }
                                        else if (i == 1 && unitClass.ArrEquip[i] > 0)
                                        {
                                            int iDefNow = item.Value.Defence - AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].Defence;
                                            int iMDefNow = item.Value.MagicDefence - AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].MagicDefence;
                                            if (iDefNow + iMDefNow > 0)
                                            {
                                                bShowAdd = true;
                                                break;
                                            }
                                        }
                                        else if (i == 2 && unitClass.ArrEquip[i] > 0)
                                        {
                                            if (item.Value.Attack > AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].Attack)
                                            {
                                                bShowAdd = true;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                if (iChooseType == 2 && !bShowAdd)
                {
                    // For type 2 only, the AppDelegate check decides the arrow when the equipment
                    // scan found nothing.
                    bShowAdd = AppDelegate.IfImageGreeAdd2(unitClass);
                }
            }
            // Recover icon for type 5: this unit's ModelID is a key of the recover list, and the
            // unit is below its full soldier count.
            if (iChooseType == 5 && AppDelegate.dicUnitRecoverList != null && AppDelegate.dicUnitRecoverList.Count > 0)
            {
                foreach (var item in AppDelegate.dicUnitRecoverList)
                {
                    if (item.Key == unitClass.ModelID && unitClass.SoldiersNowNum < unitClass.SoldiersNum)
                    {
                        bShowRecover = true;
                        break;
                    }
                }
            }
            // Type 3 shows the arrow when any equipped item's Lvl is below the limit for its
            // quality; Quality 2 reads arrEquipUpLimit[1].
            if (iChooseType == 3 && AppDelegate.dicMyEquipList != null)
            {
                for (int i = 0; i < unitClass.ArrEquip.Length; i++)
                {
                    if (unitClass.ArrEquip[i] > 0 && AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].Lvl < Contans.arrEquipUpLimit[AppDelegate.dicMyEquipList[unitClass.ArrEquip[i]].Quality - 1])
                    {
                        bShowAdd = true;
                        break;
                    }
                }
            }
			// On type 5 paths, imgRecover is used without a null check.
			if(iChooseType == 5 && !bShowRecover)
			{
				imgRecover.gameObject.SetActive(false);
			}

			// Recover takes priority: both flags are cleared, and imgGreen keeps whatever state it
			// had before.
			if(iChooseType == 5 && bShowRecover)
			{
				bShowRecover = false;
				bShowAdd = false;
				imgRecover.gameObject.SetActive(true);
			}
			else
			{
	            if (imgRecover != null)
	            {
	                imgRecover.gameObject.SetActive(false);
	            }
	            // Clearing the flag after use means the next showCard call starts its checks from
	            // false.
	            if (bShowAdd)
	            {
	                if (imgGreen != null)
	                {
	                    imgGreen.gameObject.SetActive(true);
	                    if (iChooseType == 2)
	                    {
	                        // Only type 2 makes the arrow pulse between vec3Scale and vec3Scale +
	                        // 0.1 every second. Other types kill any running pulse and reset the
	                        // scale.
	                        imgGreen.transform.DOScale(vec3Scale + new Vector3(0.1f, 0.1f, 0.1f), 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
	                    }
	                    else
	                    {
	                        imgGreen.transform.DOKill(false);
	                        imgGreen.transform.localScale = vec3Scale;
	                    }
	                }
	                bShowAdd = false;
	            }
	            else
	            {
	                if (imgGreen != null)
	                {
	                    imgGreen.gameObject.SetActive(false);
	                    imgGreen.transform.DOKill(false);
	                    imgGreen.transform.localScale = vec3Scale;
	                }
	            }
			}

            // Type 10 display: textName is hidden and ImageName is shown. The parent's "ImgLocked"
            // sibling is activated when Locked is false.
            if (iChooseType == 10)
            {
                if (textName != null)
                {
                    textName.gameObject.SetActive(false);
                }
                if (transform.FindChild("ImageName") != null)
                {
                    transform.FindChild("ImageName").gameObject.SetActive(true);
                }
                if (!uClass.Locked)
                {
                    transform.parent.FindChild("ImgLocked").gameObject.SetActive(true);
                }
            }
        }
    }

    public void ChangeScale(float scal)
    {
        // vec3Scale is not updated here, so the next setChooseShow(false) puts back the scale
        // captured in Awake, not this one.
        transform.localScale = new Vector3(scal, scal, scal);
    }

    //敌人部队显示卡牌
    public void showCard(Solddetail solder)
    {
        // Enemy card: the model is looked up from iSoldModelID for the portrait, name and type.
        // ImgStar1 through ImgStar{iStar} are activated, and the arrow flag is cleared.
        this.solder = solder;
        UIManager.GetInstance().SetImage(imgTop, ImgPathName.Cards, "cardtop_lvl" + (solder.iStar + 1));
        UnitModelClass umc = DataModelController.GetInstance().GetUnitModelClassByModelID(solder.iSoldModelID);
        UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_" + umc.IconID);       
        if (processSlider != null)
        {
            processSlider.gameObject.SetActive(false);
        }
        textHitPoint.text = string.Empty + solder.iSoldNumber;

        if (textName != null)
        {
            textName.text = DataModelController.GetInstance().GetUnitModelClassByModelID(solder.iSoldModelID).Name;
        }

        unitType.Show(DataModelController.GetInstance().GetUnitModelClassByModelID(solder.iSoldModelID).Type);

        for (int i = 1; i <= solder.iStar; i++)
            tfStarParent.FindChild("ImgStar" + i).gameObject.SetActive(true);

        bShowAdd = false;
    }

    public void showImageAdd(bool ifAdd)
    {
        // Only toggles the arrow's visibility; any pulse tween on it keeps running.
        if (ifAdd)
        {
            if (imgGreen != null)
            {
                imgGreen.gameObject.SetActive(true);
            }
        }
        else
        {
            if (imgGreen != null)
            {
                imgGreen.gameObject.SetActive(false);
            }
        }
    }
    //界面上显示卡牌
    public void showLockCard(UnitClass uClass, int iType)
    {
        // myType is kept after this call, so later one-argument calls reuse it.
        myType = iType;
        showLockCard(uClass);
    }
    //界面上显示卡牌
    public void showLockCard(UnitClass uClass)
    {
        // Shows a card whose progress is counted against StarNeed instead of ArrStarUpCost; the
        // portrait is darkened unless myType is 11.
        unitClass = uClass;
        if (unitClass != null)
        {
            iNowNum = Convert.ToInt32(uClass.ToolNum);
            iChooseModelId = uClass.ModelID;
			UIManager.GetInstance().SetImage(imgTop, ImgPathName.Cards, "cardtop_lvl" + (uClass.StarNum + 1));
            UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_" + uClass.ModelClass.IconID);
            if (myType != 11)
            {
                // Black at 170/255 alpha, about 0.67, draws the portrait as a dark silhouette.
                imgLogo.color = new Color(0, 0, 0, 170.0f / 255.0f);
            }
            if (transform.FindChild("ImageName") != null)
            {
                GameObject obj = transform.FindChild("ImageName").FindChild("ImgName").gameObject;
                obj.SetActive(true);
                if (unitClass.ModelClass.SubType == 1)
                {
                    obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin3", typeof(Sprite)) as Sprite;

                }
                else if (unitClass.ModelClass.SubType == 3)
                {
                    obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin2", typeof(Sprite)) as Sprite;

                }
                else if (unitClass.ModelClass.SubType == 0)
                {
                    obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin1", typeof(Sprite)) as Sprite;
                }
            }

            if (imgCardBG != null)
            {
                if (unitClass.ModelClass.SubType == 1)
                {
                    UIManager.GetInstance().SetImage(imgCardBG, ImgPathName.Cards, "cardbg_3");
                }
                else if (unitClass.ModelClass.SubType == 3)
                {
                    UIManager.GetInstance().SetImage(imgCardBG, ImgPathName.Cards, "cardbg_2");
                }
            }

            imgChip.gameObject.SetActive(true);
            textName.text = uClass.Name;


            int iMax = 0;
            // StarNeed is read as "star,count|star,count". An unlocked unit uses the entry for its
            // current star, a locked one the entry for the next star. With "0,10|1,20", a locked
            // StarNum 0 gives 20. If no entry matches, iMax stays 0, and the last match wins.
            string[] starNeed = unitClass.ModelClass.StarNeed.Split('|');
            foreach (string need in starNeed)
            {
                string[] data = need.Split(',');
                if (!unitClass.Locked)
                {
                    if (Convert.ToInt32(data[0]) == Convert.ToInt32(unitClass.StarNum))
                    {
                        iMax = Convert.ToInt32(data[1]);
                    }
                }
                else
                {
                    if (Convert.ToInt32(data[0]) == Convert.ToInt32(unitClass.StarNum + 1))
                    {
                        iMax = Convert.ToInt32(data[1]);
                    }
                }
            }

            if (!unitClass.Locked)
            {
                // The button is shown only for unlocked units and is not null-checked here.
                imgButton.gameObject.SetActive(true);
            }
            textHitPoint.text = iNowNum + "/" + iMax;
            processSlider.maxValue = iMax;
            processSlider.value = iNowNum;
        }
    }

    //阵营 
    public void ShowCampCard(UnitClass uClass, int iType)
    {
        // iType 1 shows type 2 progress with showDetail, and 2 shows a lock card with
        // showLockDetail. 3 also points tfTransform at this card, 10 gives the locked display, and
        // any other value uses type 5. iType 2 leaves iChooseType unchanged.
        if (iType == 1)
        {
            iChooseType = 2;
            showCard(uClass);
            if (isFirst)
            {
                CardClicked -= new EventHandler(showDetail);
                CardClicked -= new EventHandler(showLockDetail);
            }
            CardClicked += new EventHandler(showDetail);
        }
        else if (iType == 2)
        {
            showLockCard(uClass);
            if (isFirst)
            {
                CardClicked -= new EventHandler(showDetail);
                CardClicked -= new EventHandler(showLockDetail);
            }
            CardClicked += new EventHandler(showLockDetail);
        }
        else if (iType == 3)
        {
            iChooseType = 3;
            tfTransform = transform;
            showCard(uClass);
        }
        else if (iType == 10)
        {
            iChooseType = 10;
            showCard(uClass);
        }
        else
        {
            iChooseType = 5;         
            showCard(uClass);
        }
        // Set after the first call so that later calls remove existing handlers first.
        isFirst = true;
    }

    //军官界面显示不能招募的卡牌
    public void showModelCard(UnitModelClass uClass)
    {
        // iType 0 darkens the portrait.
        showModelCard(uClass, 0);
    }

    //军官界面显示不能招募的卡牌
    public void showModelCard(UnitModelClass uClass, int iType)
    {
        // Card for a model the player does not own: iNowNum is 0, the frame is level 1, and the
        // needed amount comes from the star-0 StarNeed entry. For example, "0,10|1,20" shows
        // "0/10".
        unitModelClass = uClass;
        if (imgButton != null)
        {
            imgButton.gameObject.SetActive(true);
        }
        if (unitModelClass != null)
        {
            iChooseModelId = uClass.ID;
        }
        iNowNum = 0;
		UIManager.GetInstance().SetImage(imgTop, ImgPathName.Cards, "cardtop_lvl" + 1);
        UIManager.GetInstance().SetImage(imgLogo, ImgPathName.UnitFace, "card_" + uClass.IconID);
        // The portrait is darkened except for iType 10 and 11.
        if (iType != 10 && iType != 11)
        {
            imgLogo.color = new Color(0, 0, 0, 170.0f / 255.0f);
        }
        if (transform.FindChild("ImageName") != null)
        {
            transform.FindChild("ImageName").FindChild("Text").GetComponent<Text>().text = uClass.Name;
            GameObject obj = transform.FindChild("ImageName").FindChild("ImgName").gameObject;
            obj.SetActive(true);
            if (unitModelClass.SubType == 1)
            {
                obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin3", typeof(Sprite)) as Sprite;

            }
            else if (unitModelClass.SubType == 3)
            {
                obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin2", typeof(Sprite)) as Sprite;

            }
            else if (unitModelClass.SubType == 0)
            {
                obj.GetComponent<Image>().sprite = Resources.Load("Pictures/ArmyCamp/armycamp_pin1", typeof(Sprite)) as Sprite;
            }
        }

        if (imgCardBG != null)
        {
            if (unitModelClass.SubType == 1)
            {
                UIManager.GetInstance().SetImage(imgCardBG, ImgPathName.Cards, "cardbg_3");
            }
            else if (unitModelClass.SubType == 3)
            {
                UIManager.GetInstance().SetImage(imgCardBG, ImgPathName.Cards, "cardbg_2");
            }
        }

        if (imgChip != null)
        {
            imgChip.gameObject.SetActive(true);
        }

        string[] temp = unitModelClass.StarNeed.Split('|');
        foreach (string need in temp)
        {
            string[] data = need.Split(',');
            // Only the entry for star 0 counts; without one, iMaxNum keeps the value from an
            // earlier call.
            if (Convert.ToInt32(data[0]) == 0)
            {
                iMaxNum = Convert.ToInt32(data[1]);
            }
        }
        textHitPoint.text = iNowNum + "/" + iMaxNum;

        if (textName != null)
        {
            textName.text = uClass.Name;
        }

        if (processSlider != null)
        {
            processSlider.maxValue = iMaxNum;
            processSlider.value = iNowNum;
        }

        if (unitType != null && uClass.Type > 0)     //0什么都不显示
        {
            unitType.Show(uClass.Type);
        }
        // Type 10 hides the name and the count text, shows ImageName and always activates the
        // parent's "ImgLocked" sibling.
        if (iType == 10)
        {
            if (textName != null)
            {
                textName.gameObject.SetActive(false);
            }
            if (transform.FindChild("ImageName") != null)
            {
                transform.FindChild("ImageName").gameObject.SetActive(true);
            }
            textHitPoint.text = string.Empty;
            transform.parent.FindChild("ImgLocked").gameObject.SetActive(true);
        }
    }

    //阵营 
    public void ShowCampModelCard(UnitModelClass uClass)
    {
        // iChooseType 0 sends the click to the Lua showLockDetail through showDetail. This handler
        // is added on every call without removing an earlier one.
        iChooseType = 0;
        showModelCard(uClass);
        CardClicked += new EventHandler(showDetail);
    }



    public void setCardInfo(int iPlayerNum){

    }

    //改变当前兵力
    public void changeNum(UnitClass uClass)
    {
        // Refreshes only the count text, with ModelID 505 always showing 1.
        if (uClass.ModelID == 505)
        {
            textHitPoint.text = string.Empty + 1;
        }
        else
        {
            textHitPoint.text = string.Empty + uClass.SoldiersNowNum;
        }
        // At zero soldiers, both plus-icon containers are destroyed and the portrait is grayed.
        if (uClass.SoldiersNowNum < 1)     //兵力小于1的话所有标识图标消失
        {
            RemoveAllCardPlus();
            UIManager.SetImgGray(imgLogo);
        }
    }

    /// <summary>
    /// 将卡片头像设置为灰色，目前仅针对将领卡片
    /// </summary>
    public void SetLogoGray(bool blnGray = false)
    {
        // Delegates to UIManager's gray and light helpers; called with no argument, it restores
        // the normal look.
        if (blnGray)
        {
            UIManager.SetImgGray(imgLogo);
        }
        else
        {
            UIManager.SetImgLight(imgLogo);
        }
    }

    /// <summary>
    /// 将领头像的选中状态
    /// </summary>
    /// <param name="blnChoose">If set to <c>true</c> 显示选中状态</param>
    public void setChooseShow(bool blnChoose = true)
    {
        // true starts an endless linear yoyo from the current scale to vec3Scale + 0.1 over one
        // second; a (1,1,1) card swings to 1.1. A second true call adds another tween, so callers
        // go through ChooseStatus, which ignores repeats.
        if (blnChoose)
        {
            bScaleEff = true;
            //整个卡牌向外扩张
            tfTransform.DOScale(vec3Scale + new Vector3(0.1f, 0.1f, 0.1f), 1).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
            if (tfChoose != null)
            {
                tfChoose.gameObject.SetActive(true);
            }
        }
        else
        {
            if (bScaleEff)
            {
                bScaleEff = false;
                // DOKill(false) stops the tween where it is, so the scale must be set back
                // explicitly on the next line.
                tfTransform.DOKill(false);
            }
            tfTransform.localScale = vec3Scale;
            if (tfChoose != null)
            {
                tfChoose.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Adds the match plus icon parent.
    /// 给将领卡片添加战斗加成的Icon 父节点
    /// </summary>
    /// <param name="blnTop">If set to <c>true</c> 是否是上面的Icon 反之为下面的 Icon</param>
    public void AddMatchPlusIconParent(bool blnTop)
    {
        // Creates an icon container under tfTransform at local y 55 for the top, or -45 for the
        // bottom, and stores it in the matching field. Its scale is then forced to one.
        GameObject objChild = UIManager.GetInstance().AddChild(tfTransform, EUIType.Match_CardPlusIconList);
        if (blnTop)
        {
            tfTopMatchPlusIcon = objChild.transform;
            tfTopMatchPlusIcon.localPosition = new Vector3(0, 55, 0);
        }
        else
        {
            tfBottomMatchPlusIcon = objChild.transform;
            tfBottomMatchPlusIcon.localPosition = new Vector3(0, -45, 0);
        }
        objChild.GetComponent<RectTransform>().localScale = Vector3.one;
    }

    /// <summary>
    /// 将领卡片加成显示方式，有好几个地方需要
    /// </summary>
    public void AddCardPlusIcon(Unit unit, string strIcon = "")
    {
        // With no icon name given, the unit's cell bonus icon is used. A name containing "top"
        // goes to the top container and any other name to the bottom one. A container is created
        // on first use.
        if (strIcon == string.Empty && unit.Cell.cellAddModelClass != null)
        {
            strIcon = unit.Cell.cellAddModelClass.Icon;
        }
        if (strIcon != string.Empty)
        {
            // A new icon object is fetched before the duplicate check. When an icon with the same
            // name already exists, this object is renamed and rescaled but neither reparented nor
            // given a sprite.
            GameObject objChild = UIManager.GetInstance().GetChild(EUIType.Match_ImgCardPlusIcon);
            objChild.name = strIcon;
            if (strIcon.IndexOf("top") != -1)
            {
                //插入到Icon 上面
                if (tfTopMatchPlusIcon == null)
                {
                    AddMatchPlusIconParent(true);
                }
                if (tfTopMatchPlusIcon.FindChild(strIcon) == null)
                {
                    // Setting transform.parent keeps the object's world position, the same as
                    // SetParent with true.
                    objChild.transform.parent = tfTopMatchPlusIcon;
                    UIManager.GetInstance().SetImage(objChild.GetComponent<Image>(), ImgPathName.Match, strIcon);
                }
            }
            else
            {
                if (tfBottomMatchPlusIcon == null)
                {
                    AddMatchPlusIconParent(false);
                }
                if (tfBottomMatchPlusIcon.FindChild(strIcon) == null)
                {
                    objChild.transform.parent = tfBottomMatchPlusIcon;
                    UIManager.GetInstance().SetImage(objChild.GetComponent<Image>(), ImgPathName.Match, strIcon);
                }
            }
            objChild.GetComponent<RectTransform>().localScale = Vector3.one;
        }
    }

    /// <summary>
    /// Removes the card plus icon.
    /// 移除将领上单个的加成icon
    /// </summary>
    /// <param name="strIcon">String icon.</param>
    public void RemoveCardPlusIcon(Unit unit, string strIcon = "")
    {
        // Uses the same name resolution as AddCardPlusIcon and destroys the child with that name.
        // A "top" name with no top container falls through to the bottom container check.
        if (strIcon == string.Empty && unit.Cell.cellAddModelClass != null)
        {
            strIcon = unit.Cell.cellAddModelClass.Icon;
        }
        if (strIcon != string.Empty)
        {
            if (strIcon.IndexOf("top") != -1 && tfTopMatchPlusIcon != null)
            {
                if (tfTopMatchPlusIcon.FindChild(strIcon) != null)
                {
                    UnityEngine.Object.Destroy(tfTopMatchPlusIcon.FindChild(strIcon).gameObject);
                }
            }
            else
            {
                if (tfBottomMatchPlusIcon != null && tfBottomMatchPlusIcon.FindChild(strIcon) != null)
                {
                    UnityEngine.Object.Destroy(tfBottomMatchPlusIcon.FindChild(strIcon).gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 移除将领的所有加成标签
    /// 实际上这里移除的是加成标签所在的祖父节点
    /// </summary>
    void RemoveAllCardPlus()
    {
        // Destroying a container removes its icons with it. The fields still hold the destroyed
        // transforms, which Unity compares equal to null once destruction completes, so a later
        // add creates new containers.
        if (tfTopMatchPlusIcon != null)
        {
            UnityEngine.Object.Destroy(tfTopMatchPlusIcon.gameObject);
        }
        if (tfBottomMatchPlusIcon != null)
        {
            UnityEngine.Object.Destroy(tfBottomMatchPlusIcon.gameObject);
        }
    }

    /// <summary>
    /// Sends this card as the sender with empty EventArgs to every attached handler.
    /// </summary>
    public void OnClick()
    {
        if (CardClicked != null)
        {
            CardClicked(this, new EventArgs());
        }
    }

    /// <summary>
    /// During guide steps 70 to 89, and at GETARMYCARD, clicks are ignored. At step 190 only the
    /// package ID passes, and at step 90 only model 411. In every other case, the Lua
    /// ArmyCampScence.showLockDetail is called with the model ID.
    /// </summary>
    public void showLockDetail(object sender, EventArgs e) {
        if (iGuideStep >= 70 && iGuideStep < 90)//新手引导阶段 禁用点击
        {

        }
        else if (iGuideStep == ENowGuideStep.GETARMYCARD)
        {

        }
        else if (iGuideStep == 190 && iChooseModelId != AppDelegate.iPackageID)//打开礼包界面
        {

        }
        else if (iGuideStep == 90 && iChooseModelId != 411)//点击锁定的卡片
        {

        }
        else
        {
            LuaFramework.Util.CallMethod("ArmyCampScence", "showLockDetail", iChooseModelId);
        }
    }

    //军营界面显示点击   阵营界面显示点击旧功能
    //军官界面显示点击
    public void showDetail(object sender, EventArgs e) {
        // When JudgeIsNewer is true, each guide step admits one card. GETARMYCARD needs
        // arrGetUnit[0], step 130 with sub-step 0 needs arrGetUnit[2], step 100 needs 411 and step
        // 190 needs the package ID. Other steps below 101 block every click, while higher steps
        // pass.
        if (JudgeIsNewer())
        {
            if (iGuideStep == ENowGuideStep.GETARMYCARD)
            {//军营升级指引
                if (iChooseModelId != AppDelegate.arrGetUnit[0])
                {
                    return;
                }
            }
            else if (iGuideStep == 130 && iGuideStepSec == 0)
            {
                if (iChooseModelId != AppDelegate.arrGetUnit[2])
                {
                    return;
                }
            }
            else if (iGuideStep == 100)//点击已解锁的卡片开启第 101 步  生成第二幅图是411 曾密
            {//军官引导 
                if (iChooseModelId != 411)
                {
                    return;
                }
            }
            else if (iGuideStep == 190)//打开礼包界面
            {
                if (iChooseModelId != AppDelegate.iPackageID)
                {
                    return;
                }
            }
            else if (iGuideStep < 101)
            {//新手引导步骤没有进入阵营军官场景之前不要进行相关场景操作
                return;
            }
        }
        if (iChooseType == 2)
        {  // 军营界面显示点击  是ModelID
            // Type 2 opens the detail panel once: the clicked ID and guide step 100 are stored
            // before the panel is added. The panel is renamed so this FindChild check finds it on
            // the next click.
            if (GameObject.FindGameObjectWithTag("UICanvas").transform.FindChild("ArmyDetailPanel") == null)
            {
                AppDelegate.setIntValue(EEnumValue.EClick, iChooseModelId);
                AppDelegate.setIntValue(EEnumValue.EGuideStep, 100);
                GameObject objChild = UIManager.AddChild(EUIType.ArmyCamp, "ArmyDetailPanel", GameObject.FindGameObjectWithTag("UICanvas").transform);
                objChild.name = "ArmyDetailPanel";
            }
        }
        else if (iChooseType == 0)
        { // 阵营军官界面显示点击
            // Type 0 hands the model ID to the same Lua function that showLockDetail uses; type 1
            // and any other value do nothing.
            LuaFramework.Util.CallMethod("ArmyCampScence", "showLockDetail", iChooseModelId);
        }
        else if (iChooseType == 1)
        {  // 阵营界面显示点击

        }
    }

    void OnDestroy()
    {
        // Each line removes one subscription of that handler from CardClicked.
        CardClicked -= new EventHandler(showLockDetail);
        CardClicked -= new EventHandler(showDetail);
    }
}
