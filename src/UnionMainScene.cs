/*
 * Runs the union scene's five sections. Start shifts UI for iPhone X, then either initializes the
 * Lua member panel or calls ShowPlane, which reads AppDelegate.iUnionPanel to pick a section,
 * title and Lua panel. Each Show method activates its section's display and calls a Lua open
 * handler on the first visit only. SetChangeMoney and changeNumEff animate a Text counter in steps
 * sized by GetAddSpan. OnDestroy asks the Lua panel chosen by isMainPanel to clean up and resets
 * main-city buttons.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class UnionMainScene : Base
{
    public GameObject goBtnHome; // 会盟台
    public GameObject goBtnTerritory; // 统战部
    public GameObject goBtnMember; // 聚义厅
    public GameObject goBtnScience; // 千机阁
    public GameObject goBtnShop; // 交易所
    private GameObject goBtnNow; // 当前显示按钮
    public GameObject goHomeDisplay; // 会盟台
    public GameObject goTerritoryDisplay; // 统战部
    public GameObject goMemberDisplay; // 聚义厅
    public GameObject goScienceDisplay; // 千机阁
    public GameObject goShopDisplay; // 交易所
    public GameObject HomeBottom;
    public GameObject objLianBelow;
    /// <summary>
    /// The Show methods compare against this display so the current section is not shown again;
    /// ShowTerritory also hides it.
    /// </summary>
    private GameObject goNow;
    public Text txtFunction;
    private Coroutine ChangeMoney = null;
    private bool isFirst = true;
    /// <summary>
    /// First-visit flags: each Show method clears its flag so its Lua handler runs once per scene
    /// instance.
    /// </summary>
    private bool isTerritor = true;
    private bool isMember = true;
    private bool isScience = true;
    private bool isShop = true;
    /// <summary>
    /// Chooses which Lua panel OnDestroy notifies; it starts true and ShowPlane sets it per
    /// section.
    /// </summary>
    private bool isMainPanel = true;
    void Start()
    {
        // Set before ShowPlane runs, since the Show methods compare against goNow.
        goNow = goHomeDisplay;
        goBtnNow = goBtnHome;
        // iphoneX适配------------------

        if (AppDelegate.blnIphoteX)
        {           
            if (HomeBottom!=null)
            {
                // Both objects are raised by AppDelegate.fHomeHeight; x is kept and z is set to 0.
                Vector3 mybottom = HomeBottom.transform.localPosition;
                HomeBottom.transform.localPosition = new Vector3(mybottom.x,mybottom.y + AppDelegate.fHomeHeight,0);
            }
            if (objLianBelow != null)
            {
                Vector3 myUnion = objLianBelow.transform.localPosition;
                objLianBelow.transform.localPosition = new Vector3(myUnion.x, myUnion.y + AppDelegate.fHomeHeight, 0);
            }
        }
        // On this path ShowPlane is not called, so LoadSceneEnd does not run here and isMainPanel
        // keeps its initial true value.
        if (objLianBelow!=null)
        {
            LuaManager.DoFile("Union/UnionMemberPanel");
            LuaFramework.Util.CallMethod("UnionMemberPanel", "Init", this.gameObject);
        }
        else
        {
            ShowPlane();
        }
    }

    

   
    public void ChangeMainMoney(int iMoney)
    {
        
    }

    public void ChangeMemberMoney(int iMoney,string strName)
    {
        
    }
    /// <summary>
    /// 显示界面
    /// </summary> 
    public void ShowPlane()
    {
        // Codes 1, 11, 12 and 3 load UnionMainPanel and leave iUnionPanel unchanged; codes 2, 5
        // and 6 reset it to 0 after showing their section. Any other code shows no section.
        if (AppDelegate.iUnionPanel == 1 || AppDelegate.iUnionPanel == 11 || AppDelegate.iUnionPanel == 12)
        {
            isMainPanel = true;
            LuaManager.DoFile("Union/UnionMainPanel");
            // Init gets the home display even for code 3, which then shows the territory section.
            LuaFramework.Util.CallMethod("UnionMainPanel", "Init", goHomeDisplay);
            txtFunction.text = "会盟台";
            ShowHome();
        }
        else if (AppDelegate.iUnionPanel == 2)
        {
            // Sections opened by codes 2, 5 and 6 use UnionMemberPanel, so OnDestroy notifies that
            // script.
            isMainPanel = false;
            txtFunction.text = "聚义厅";
            ShowMember();
            AppDelegate.iUnionPanel = 0;
        }
        else if (AppDelegate.iUnionPanel == 3)
        {
            isMainPanel = true;
            LuaManager.DoFile("Union/UnionMainPanel");
            LuaFramework.Util.CallMethod("UnionMainPanel", "Init", goHomeDisplay);
            txtFunction.text = "统战部";
            ShowTerritory();
        }
        else if (AppDelegate.iUnionPanel == 5)
        {
            isMainPanel = false;
            txtFunction.text = "千机阁";
            ShowSecience();
            AppDelegate.iUnionPanel = 0;
        }            
        else if (AppDelegate.iUnionPanel == 6) 
        {
            isMainPanel = false;
            txtFunction.text = "交易所";
            ShowShop(); 
            AppDelegate.iUnionPanel = 0;
        }
        // Runs for every code, including codes that match no branch.
        AppDelegate.LoadSceneEnd();
    }

    /// <summary>
    /// 选择不是自己的联盟
    /// </summary>
    public void ShowOtherUnion()
    {
        AppDelegate.LoadLuaPanel(this, "UnionApply", false, false);
    }

    /// <summary>
    /// 转换为聚义厅的时候，
    /// </summary>
    public void ChangeMember()
    {
        LuaFramework.Util.CallMethod("UnionMemberPanel", "OnClick_CYpanel");
    }
    /// <summary>
    /// 转换到联盟台
    /// </summary>
    public void ChangeHome()
    {
        LuaFramework.Util.CallMethod("UnionMainPanel", "GetMyInfo");
    }
    /// <summary>
    /// 显示会盟台
    /// </summary>
    public void ShowHome()
    {
        // Skips when home is already the current display or is unassigned; unlike the other Show
        // methods it calls no Lua handler.
        if (goHomeDisplay != goNow && goHomeDisplay != null)
        {
            goHomeDisplay.SetActive(true);
        }
    }
    /// <summary>
    /// 显示统战部
    /// </summary>
    public void ShowTerritory()
    {
        if (goTerritoryDisplay != goNow && goTerritoryDisplay != null)
        {
            goTerritoryDisplay.SetActive(true);
            // Only this Show method hides the previous display.
            goNow.SetActive(false);
            if (isTerritor)
            {
                isTerritor = false;
            }
        }
    }
    /// <summary>
    /// 显示聚义厅
    /// </summary>
    public void ShowMember()
    {
        if (goMemberDisplay != goNow && goMemberDisplay != null)
        {
            goMemberDisplay.SetActive(true);
            // The flag is never set back, so later visits only reactivate the display.
            if (isMember)
            {
                isMember = false;
                LuaFramework.Util.CallMethod("UnionMemberPanel", "OnClick_CYpanel");
            }
        }
    }
    /// <summary>
    /// 显示科技
    /// </summary>
    public void ShowSecience()
    {
        if (goScienceDisplay != goNow && goScienceDisplay != null)
        {
            goScienceDisplay.SetActive(true);
            if (isScience)
            {
                isScience = false;
                LuaFramework.Util.CallMethod("UnionMemberPanel", "Onclick_KJpanel");
            }
        }
    }
    /// <summary>
    /// 显示商店
    /// </summary>
    public void ShowShop()
    {
        if (goShopDisplay != goNow && goShopDisplay != null)
        {
            goShopDisplay.SetActive(true);
            if (isShop)
            {
                isShop = false;
                LuaFramework.Util.CallMethod("UnionMemberPanel", "OnClick_SDpanel");
            }           
        }
    }
    /// <summary>
    /// 显示单位要加的数
    /// </summary>
    public void SetChangeMoney(int iNum,Text textChange)
    {
        // textChange must hold a plain integer or int.Parse throws FormatException; the count runs
        // from that value to that value plus iNum.
        int iMoney = int.Parse(textChange.text);
        StartCoroutine(changeNumEff(iMoney, iMoney + iNum, textChange));
    }
    /// <summary>
    /// 显示加数动画
    /// </summary>
    IEnumerator changeNumEff(int iNumBegin, int iNumEnd,Text textChange)
    {
        int iAdd = 0;
        // Scaled up by 10% while counting; at the end it is set to Vector3.one, not back to its
        // earlier scale.
        textChange.transform.localScale *= 1.1f;
        if (iNumBegin < iNumEnd)
        {
            
            while (iNumBegin < iNumEnd)
            {
                // Steps shrink as the gap closes: from 0 to 1250 the text shows 1000, 1100, 1200,
                // then 1210 to 1240 by tens and 1241 to 1250 by ones, with 0.03 seconds between
                // steps.
                iAdd = GetAddSpan(iNumEnd - iNumBegin);
                iNumBegin += iAdd;
                if (iNumBegin > iNumEnd)
                {
                    iNumBegin = iNumEnd;
                }
                textChange.text = "" + iNumBegin;
                yield return new WaitForSeconds(0.03f);
            }
        }
        else if (iNumBegin > iNumEnd)
        {
            
            while (iNumBegin > iNumEnd)
            {
                // The difference is negative here; GetAddSpan takes its absolute value, so the
                // step is subtracted.
                iAdd = GetAddSpan(iNumEnd - iNumBegin);
                iNumBegin -= iAdd;
                if (iNumBegin < iNumEnd)
                {
                    iNumBegin = iNumEnd;
                }
                textChange.text = "" + iNumBegin;
                yield return new WaitForSeconds(0.03f);
            }
        }
        // Also covers equal start and end values, when neither loop runs.
        textChange.text = "" + iNumEnd;
        textChange.transform.localScale = Vector3.one;
       
        
    }
    /// <summary>
    /// 当前数字和目标数字差的数量，实际加的数量
    /// </summary>
    int GetAddSpan(int iSpan)
    {
        int iResult = 1;
        // Thresholds are strict: a gap of exactly 1000 gives 100, exactly 100 gives 10, and 10 or
        // less gives 1.
        float fSpan = Mathf.Abs(iSpan);
        if (fSpan > 1000)
        {
            iResult = 1000;
        }
        else if (fSpan > 100)
        {
            iResult = 100;
        }
        else if (fSpan > 10)
        {
            iResult = 10;
        }
        return iResult;
    }
    void OnDestroy()
    {
        // Stops the stored coroutine, if one is recorded, before the Lua cleanup.
        if (ChangeMoney != null)
        {
            StopCoroutine(ChangeMoney);
            ChangeMoney = null;
        }
       
        // Code 100 matches no branch in ShowPlane, so a later ShowPlane shows no section until the
        // code is set again.
        AppDelegate.iUnionPanel = 100;
        if (isMainPanel)
        {
            LuaFramework.Util.CallMethod("UnionMainPanel", "OnDestroy");
        }
        else
        {
            LuaFramework.Util.CallMethod("UnionMemberPanel", "OnDestroy");
        }
        // Runs only when the main city scene is present: it sets blnBackFromLua, calls GetAppDate,
        // activates ObjectRightBtn and hides ObjectFrontBtn and ObjectLiftBtn.
        if (GameObject.Find("MainCityScene") != null)
        {
            GameObject.Find("MainCityScene").GetComponent<NewMainCity>().blnBackFromLua = true;
            GameObject.Find("MainCityScene").GetComponent<NewMainCity>().GetAppDate();
            GameObject.Find("MainSceneUICanvas").transform.FindChild("ObjectFrontBtn").gameObject.SetActive(false);
            GameObject.Find("MainSceneUICanvas").transform.FindChild("ObjectLiftBtn").gameObject.SetActive(false);
            GameObject.Find("MainSceneUICanvas").transform.FindChild("ObjectRightBtn").gameObject.SetActive(true);
        }
    }
}
