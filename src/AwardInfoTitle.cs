/*
 * Fills in and shows a pop-up title describing a reward, in one of two layouts: a name-and-info
 * panel for match rewards, daily stage rewards and plain currency amounts, and an item panel with
 * title, name and intro for fragments, equipment, tools and upgrade items. Each Show method first
 * switches exactly one of the two panels on, then calls SetBgShow to pick the top or bottom
 * background and place the title next to the award's transform, then writes the texts from its
 * arguments or from models looked up through DataModelController, and finally activates the object
 * and plays the enter tween. Hide either destroys the title or only deactivates it so it can be
 * reused, depending on blnDestroy.
 */
using UnityEngine;
using System.Text;
using UnityEngine.UI;
using LuaFramework;
using DG.Tweening;

public class AwardInfoTitle : BaseTitle {
    public GameObject goBgBottom;
    public GameObject goBgTop;
    /// <summary>
    /// Only one of these two panels is active at a time: currency and match views use goAwardPanel
    /// with textName and textInfo, item views use goItemAwardPanel with the textItem fields.
    /// </summary>
    public GameObject goAwardPanel;
    public GameObject goItemAwardPanel;
    public Transform tfContent;
    public Text textName;
    public Text textInfo;
    public Text textItemTitle;
    public Text textItemName;
    public Text textItemIntro;

    /// <summary>
    /// Coin amounts indexed by difficulty minus one, so difficulty 1 gives 60, 2 and 3 give 120,
    /// and 4 and 5 give 240.
    /// </summary>
    static int[] arrCoinAward = new int[] { 60, 120, 120, 240, 240 };

    /// <summary>
    /// iType selects the text: 0 and 3 are the victory bonus lines, 1 is a coin amount based on the
    /// map difficulty, and any other value shows a random reward. A non-negative iReward then
    /// overwrites that text for types 0, 1 and 4 with the actual reward. There is no tfAward
    /// argument, so the title keeps its current position.
    /// </summary>
    public void ShowMatchAwardByType(int iBgType, int iType, MapClass mapClass = null, int iReward = -1)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType);

        if (iType == 0)
        {
            textName.text = "大获全胜";
            textInfo.text = "加成：120金币";
        }
        else if (iType == 3)
        {
            textName.text = "大获全胜";
            textInfo.text = "加成：1个奖杯";
        }
        else
        {
            textName.text = "战斗奖励";
            if (iType == 1)
            {
                // With no map given, type 1 leaves textInfo holding whatever it showed before.
                if (mapClass != null)
                {
                    StringBuilder sb = new StringBuilder();
                    sb.Append("至少");
                    // Difficulty 1 to 5 indexes the table directly, for example difficulty 3 reads
                    // arrCoinAward[2] = 120 and shows "至少120金币"; difficulty 6 or above is capped
                    // at the last entry, 240.
                    if (mapClass.IDifficulty < 6)
                    {
                        sb.Append(arrCoinAward[mapClass.IDifficulty - 1].ToString());
                    }
                    else
                    {
                        sb.Append(arrCoinAward[4].ToString());
                    }
                    sb.Append("金币");
                    textInfo.text = sb.ToString();
                }
            }
            else
            {
                textInfo.text = "一份随机奖励";
            }
        }
        // The second pass runs after the first and replaces its text, so a given reward wins over
        // the estimate; for types other than 0, 1 and 4 the first pass's text stays.
        if (iReward >= 0)
        {
            StringBuilder sb = new StringBuilder();
            if (iType == 0)
            {
                // With a reward present, type 0 shows a 60 coin bonus instead of the 120 shown
                // without one.
                textName.text = "大获全胜";
                textInfo.text = "加成：60金币";
            }
            else if (iType == 1)
            {
                textName.text = "战斗奖励";
                sb.Append("获得：");
                // Here iReward is a difficulty-style index, not an amount: iReward 2 reads
                // arrCoinAward[1] and shows "获得：120金币".
                sb.Append(arrCoinAward[iReward - 1].ToString());
                sb.Append("金币");
                textInfo.text = sb.ToString();
            }
            else if (iType == 4)
            {
                textName.text = "战斗奖励";
                sb.Append("获得：");
                // For type 4 iReward is the trophy count itself, for example 2 gives "获得：2个奖杯".
                sb.Append(iReward.ToString());
                sb.Append("个奖杯");
                textInfo.text = sb.ToString();
            }
            sb.Length = 0;
        }
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    /// <summary>
    /// iDAY from 1 to 7 picks the reward category and idifficult from 1 to 4 picks its tier; a
    /// difficulty outside 1 to 4, or a day outside 1 to 7, leaves textInfo unchanged from its
    /// previous content.
    /// </summary>
    public void showMenghuoAward(int iDAY, int idifficult, int iBgType)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType);
        textName.text = "战斗奖励";
        switch (iDAY)
        {
            case 1:
                {
                    if (idifficult == 1)
                    {
                        textInfo.text = "灰色锦囊x1\n绿色锦囊x1";
                    }
                    else if (idifficult == 2)
                    {
                        textInfo.text = "蓝色锦囊x1\n紫色锦囊x1";
                    }
                    else if (idifficult == 3)
                    {
                        textInfo.text = "橙色锦囊x1";
                    }
                    else if (idifficult == 4)
                    {
                        textInfo.text = "金色锦囊x1";
                    }
                    break;
                }
            case 2:
                {
                    if (idifficult == 1)
                    {
                        textInfo.text = "低级经验药水x3";
                    }
                    else if (idifficult == 2)
                    {
                        textInfo.text = "中级经验药水x3";
                    }
                    else if (idifficult == 3)
                    {
                        textInfo.text = "高级经验药水x3";
                    }
                    else if (idifficult == 4)
                    {
                        textInfo.text = "神级经验药水x3";
                    }
                    break;
                }
            case 3:
                {
                    if (idifficult == 1)
                    {
                        textInfo.text = "绿色武器x1";
                    }
                    else if (idifficult == 2)
                    {
                        textInfo.text = "蓝色武器x1";
                    }
                    else if (idifficult == 3)
                    {
                        textInfo.text = "紫色武器x1";
                    }
                    else if (idifficult == 4)
                    {
                        textInfo.text = "橙色武器x1";
                    }
                    break;
                }
            case 4:
                {
                    if (idifficult == 1)
                    {
                        textInfo.text = "绿色装备x1";
                    }
                    else if (idifficult == 2)
                    {
                        textInfo.text = "蓝色装备x1";
                    }
                    else if (idifficult == 3)
                    {
                        textInfo.text = "紫色装备x1";
                    }
                    else if (idifficult == 4)
                    {
                        textInfo.text = "橙色装备x1";
                    }
                    break;
                }
            case 5:
                {
                    if (idifficult == 1)
                    {
                        textInfo.text = "绿色饰品x1";
                    }
                    else if (idifficult == 2)
                    {
                        textInfo.text = "蓝色饰品x1";
                    }
                    else if (idifficult == 3)
                    {
                        textInfo.text = "紫色饰品x1";
                    }
                    else if (idifficult == 4)
                    {
                        textInfo.text = "橙色饰品x1";
                    }
                    break;
                }
            case 6:
                {
                    // Tiers 1 and 2 show the same text, as do tiers 3 and 4, which add a second
                    // fragment line.
                    if (idifficult == 1)
                    {
                        textInfo.text = "普通武将碎片x1";
                    }
                    else if (idifficult == 2)
                    {
                        textInfo.text = "普通武将碎片x1";
                    }
                    else if (idifficult == 3)
                    {
                        textInfo.text = "普通武将碎片x1\n神将碎片x1";
                    }
                    else if (idifficult == 4)
                    {
                        textInfo.text = "普通武将碎片x1\n神将碎片x1";
                    }
                    break;
                }
            case 7:
                {
                    // Day 7 ignores the difficulty and always shows the same line.
                    textInfo.text = "获得一定金币";
                    break;
                }
        }
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowDebrisInfo(int iBgType,int iModelID,int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(true);
        goAwardPanel.SetActive(false);
        SetBgShow(iBgType, tfAward);
        UnitModelClass unitModel=DataModelController.GetInstance().GetUnitModelClassByModelID(iModelID);
        // iGuideStep is compared with 10: at that step the title reads as a unit and the intro is
        // left empty; at every other step it reads as a fragment with an explanatory intro.
        if (iGuideStep == 10)
        {
            textItemTitle.text = "武将";
            textItemIntro.text = string.Empty;
        }
        else 
        { 
            textItemTitle.text = "碎片";
            textItemIntro.text = "碎片可以用来给武将解锁和升星";
         
        }
        if (unitModel != null)
        {
          
            // The count is appended only above one, for example a name with iNum 3 becomes
            // "Name×3", and iNum 1 or 0 shows the bare name.
            if (iNum > 1)
            {
                textItemName.text = unitModel.Name + "×" + iNum;
            }
            else
            {
                textItemName.text = unitModel.Name;
            }
        
        }
        else
        {
            // An unknown model ID leaves the name empty but keeps the title and intro chosen
            // above.
            textItemName.text = string.Empty;
        }
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowEquipInfo(int iBgType, int iModelID, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(true);
        goAwardPanel.SetActive(false);
        SetBgShow(iBgType, tfAward);
        EquipModelClass equipModel=DataModelController.GetInstance().GetEquipModelClassByModelID(iModelID);
      
        textItemTitle.text = "装备";
        if (equipModel != null)
        {
            if (iNum > 1)
            {
                textItemName.text = equipModel.Name + "×" + iNum;
            }
            else
            {
                textItemName.text = equipModel.Name;
            }
            string strIntro=string.Empty;
            StringBuilder sb = new StringBuilder();
            // Each entry of Exclusivesid is a unit model ID held as a string; int.Parse throws on
            // text that is not an integer. IDs with no matching unit are skipped.
            if (equipModel.Exclusivesid!=null)
            {
                for (int i = 0; i < equipModel.Exclusivesid.Length; i++)
                {
                    UnitModelClass unitModel = DataModelController.GetInstance().GetUnitModelClassByModelID(int.Parse(equipModel.Exclusivesid[i]));
                    if (unitModel != null)
                    {
                        sb.Append(unitModel.Name);
                        sb.Append(",");
                    }
                }
            }
            strIntro =sb.ToString();
            if (strIntro != string.Empty)
            {
                // The names are joined with a trailing comma, which is cut off before the suffix:
                // units A and B give "A,B," and then "A,B的专属装备".
                strIntro = strIntro.Substring(0, strIntro.Length - 1) + "的专属装备";
            }
            else if (equipModel.Armsdemand>0&& equipModel.Armsdemand<7)
            {
                strIntro = "兵种需求：" + Contans.arrUnitTypeName[equipModel.Armsdemand];
            }
            textItemIntro.text = strIntro;
        }
        else
        {
            textItemName.text = string.Empty;
            textItemIntro.text = string.Empty;
        }
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowToolInfo(int iBgType, int iModelID, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(true);
        goAwardPanel.SetActive(false);
        SetBgShow(iBgType, tfAward);
        ToolModelClass toolModel = DataModelController.GetInstance().GetToolModelClassByModelID(iModelID);
        if (toolModel != null)
        {
            // Categories 3 to 9 get a fixed category title; any other category falls back to the
            // tool's own name as the title.
            if (toolModel.Category == 3)
            { 
            textItemTitle.text="经验丹";
            }
            else if (toolModel.Category == 4)
            { 
            textItemTitle.text="征兵令";
            }
            else if (toolModel.Category == 5) 
            {
            textItemTitle.text="战书";
                }//战书
            else if (toolModel.Category == 6) //加速道具
            {
            textItemTitle.text="加速道具";
            }
            else if (toolModel.Category == 7) //木流牛马券
            {
            textItemTitle.text="木流牛马券";
            }
            else if (toolModel.Category == 8) //宝箱
            {
            textItemTitle.text="宝箱";
            }
            else if (toolModel.Category == 9) //万能碎片
            {
                textItemTitle.text="万能碎片";
            }
            else textItemTitle.text=toolModel.Name;
            if (iNum > 1)
            {
                textItemName.text = toolModel.Name + "×" + iNum;
            }
            else
            {
                textItemName.text = toolModel.Name;
            }
            textItemIntro.text = toolModel.Intro;
        }
        else
        {
            // With an unknown tool all three item texts are cleared, unlike the other item views,
            // which keep their fixed title.
            textItemTitle.text = string.Empty;
            textItemName.text = string.Empty;
            textItemIntro.text = string.Empty;
        }
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowUpItemInfo(int iBgType,int iModelID, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(true);
        goAwardPanel.SetActive(false);
        SetBgShow(iBgType, tfAward);
        UpItemModelClass upModel=DataModelController.GetInstance().GetUpItemModelClassByModelID(iModelID);
        textItemTitle.text = "锦囊";
      
        if (upModel != null)
        {
            if (iNum > 1)
            {
                textItemName.text = upModel.Name + "×" + iNum;
            }
            else
            {
                textItemName.text = upModel.Name;
            }
            string strIntro = string.Empty;
            StringBuilder sb = new StringBuilder();
            // The else-if chain shows only the first positive stat in this order: hp, damage,
            // damage percent, soldier count, recovery time percent, exp percent and gold percent.
            // An item with both Addhp 50 and Adddamage 10 shows only "生命值+50".
            if (upModel.Addhp > 0)
            {
                sb.Append("生命值+");
                sb.Append(upModel.Addhp.ToString());
                sb.Append(",");
            }
            else if (upModel.Adddamage > 0)
            {
                sb.Append("伤害值+");
                sb.Append(upModel.Adddamage.ToString());
                sb.Append(",");
            }
            else if (upModel.Adddamageper > 0)
            {
                sb.Append("伤害加成+");
                sb.Append(upModel.Adddamageper.ToString());
                sb.Append("%,");
            }
            else if (upModel.Addnum > 0)
            {
                sb.Append("士兵数+");
                sb.Append(upModel.Addnum.ToString());
                sb.Append(",");
            }
            else if (upModel.Diffrenewtimeper > 0)
            {
                sb.Append("恢复时间减少+");
                sb.Append(upModel.Diffrenewtimeper.ToString());
                sb.Append("%,");
            }
            else if (upModel.Addexpper > 0)
            {
                sb.Append("经验加成+");
                sb.Append(upModel.Addexpper.ToString());
                sb.Append("%,");
            }
            else if (upModel.Addgoldper > 0)
            {
                sb.Append("金币加成+");
                sb.Append(upModel.Addgoldper.ToString());
                sb.Append("%,");
            }
            strIntro = sb.ToString();
            if (strIntro != string.Empty)
            {
                // Every branch ends its part with a comma, which is cut off here; when no stat is
                // positive the intro stays empty.
                strIntro = strIntro.Substring(0, strIntro.Length - 1);
            }
            textItemIntro.text = strIntro;
        }
        else
        {
            textItemName.text = string.Empty;
            textItemIntro.text = string.Empty;
            
        }
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    /// <summary>
    /// Currency-style views write a label and an amount into the name-and-info panel, and they are
    /// placed beside tfAward when it is given.
    /// </summary>
    public void ShowCoinInfo(int iBgType, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType, tfAward);
        textName.text = "金币";
        textInfo.text = "数量：" + iNum;
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowYuanBaoInfo(int iBgType, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType, tfAward);
        textName.text = "元宝";
        textInfo.text = "数量：" + iNum;
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowAchievement(int iBgType, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType, tfAward);
        textName.text = "声望";
        // Unlike the other amounts, this one is shown with a points suffix and no quantity prefix.
        textInfo.text = iNum+"点";
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowJiangBeiInfo(int iBgType, int iNum,Transform tfAward)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType, tfAward);
        textName.text = "奖杯";
        textInfo.text = "数量：" + iNum;
        gameObject.SetActive(true);
        BeginEnterTween();
    }

    public void ShowPayInfo(int iBgType, int iNum, Transform tfAward)
    {
        goItemAwardPanel.SetActive(false);
        goAwardPanel.SetActive(true);
        SetBgShow(iBgType, tfAward);
        textName.text = "粮草";
        textInfo.text = "数量：" + iNum;
        gameObject.SetActive(true);
        BeginEnterTween();
    }


    /// <summary>
    /// iBgType 1 shows the bottom background and moves the title 110 world units above the award;
    /// every other value shows the top background and moves it 110 below. Without tfAward only the
    /// backgrounds change and the position stays.
    /// </summary>
    private void SetBgShow(int iBgType,Transform tfAward=null)
    {
        if (iBgType ==1)
        {
            goBgTop.SetActive(false);
            goBgBottom.SetActive(true);
            if (tfAward != null)
            {
                transform.position = tfAward.transform.position + new Vector3(0, 110, 0);
            }
        }
        else
        {
            goBgBottom.SetActive(false);
            goBgTop.SetActive(true);
            if (tfAward != null)
            {
                transform.position = tfAward.transform.position - new Vector3(0, 110, 0);
            }
        }
    }

    /// <summary>
    /// Chooses what Hide does: true destroys the title through BaseTitle, false only deactivates
    /// it, so the same instance can be shown again with the next Show call.
    /// </summary>
    public bool blnDestroy;
    public override void Hide()
    {
        if(blnDestroy)
        {
            base.Hide();
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
