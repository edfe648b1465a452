/*
 * Drives one countdown icon that shows a unit face, an equipment icon or a league buff with its
 * remaining time. A Show method sets the icon and the seconds in intTime. The caller then calls
 * ShowTimerOne once per tick, which refreshes the text and reports expiry. Clicking opens the army
 * detail only while a unit is shown.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.EventSystems;

public class MainCountDown : Base ,IPointerClickHandler
{    
    public Image image_Icon;
    public Text text_Time;
    public Text text_Value;
    [HideInInspector]
    public int intTime = 0;
    bool blnDestroy = false;
    bool blnShowUnit = true;
    /// <summary>
    /// 显示武将的 ModelID
    /// </summary>
    public int iShowModelID;

    float timer;
    int second;

    int Second;
     //显示武将头像
    public void ShowUnit(int iModelID,int iTime)
    {
        this.iShowModelID = iModelID;
        blnShowUnit = true;
        intTime = iTime;
        UnitModelClass unitModel = DataModelContro.GetUnitModelClassByModelID(iModelID);
        if (unitModel != null)
        {
            UIManager.GetInstance().SetImage(image_Icon, ImgPathName.UnitFace, "face_" + unitModel.IconID);
        }
    }

    //显示装备头像
    public void ShowEquip(int iModelID, int iTime)
    {
        this.iShowModelID = iModelID;
        blnShowUnit = false;
        intTime = iTime;
        // iModelID is used as a key into AppDelegate.dicMyEquipList, and that entry's own ModelID
        // selects the icon.
        image_Icon.sprite =ResManager.LoadSprite("equipitems_asset",DataModelController.GetInstance().GetEquipModelClassByModelID(
        this.AppDelegate.dicMyEquipList[iModelID].ModelID).Icon);
    }

    //显示联盟联赛BUFF
    public void ShowUnionMatchBuff(int iBuffValue, int iTime)
    {
        blnShowUnit = false;
        this.text_Value.text = iBuffValue.ToString() + "%";
        intTime = iTime;
        UIManager.GetInstance().SetImage(image_Icon, ImgPathName.Tools, "buff_matchatt");
    }

    /// <summary>
    /// Unlike ShowUnionMatchBuff, this leaves intTime and the time text unchanged.
    /// </summary>
    public void ShowUnionMatchBuffInMatch(int iBuffValue)
    {
        blnShowUnit = false;
        this.text_Value.text = iBuffValue.ToString() + "%";
        UIManager.GetInstance().SetImage(image_Icon, ImgPathName.Tools, "buff_matchatt");
    }

    public bool ShowTimerOne()
    {
        // Decrements before showing. Starting from 3, the calls show 2, 1 and 0, and the fourth
        // call returns true without changing the text.
        intTime--;
        if (intTime >= 0)
        {
            text_Time.text = getTimeStrBySec(intTime);
            blnDestroy = false;
        }
        else
        {
            blnDestroy = true;
        }
        return blnDestroy;
    }

    //格式化时间
    private string getTimeStrBySec(int iSec)
    {
        // For 3725 seconds this gives 1 hour, 125 / 60 = 2 minutes and 5 seconds. Leading zero
        // units are dropped, so 65 shows only minutes and seconds.
        int iHour = System.Convert.ToInt32(iSec / 3600);
        int iMinute = System.Convert.ToInt32((iSec % 3600) / 60);
        iSec = iSec % 60;
        string strText = string.Empty;
        if (iHour > 0)
        {
            strText = iHour + "小时" + iMinute + "分" + iSec + "秒";
        }
        else if (iMinute > 0)
        {
            strText = iMinute + "分" + iSec + "秒";
        }
        else
        {
            strText = iSec + "秒";
        }
        return strText;
    }
    public void OnPointerClick(PointerEventData eventData)
    {
        if (blnShowUnit)
        {
            this.AppDelegate.ShowArmyDetail(iShowModelID);
        }
    }
}
