/*
 * Builds a horizontally scrollable recharge panel from the recharge table and forwards a purchase
 * to the payment SDK. Awake registers a network message handler, decides the first-recharge flag
 * and creates one RechargeOne item per table row. Start and DoBack slide the bottom panel in and
 * out with 0.6 s tweens. A click stores the clicked item in rechargeOnePay, which the SDK callback
 * later reads to credit the player.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LuaFramework;

public class AnyRechargeLayer : Base 
{
    public Transform tfScroller;
    public GameObject goRechargeOne;

    public GameObject gobBelow;

    private bool bFirstRecharge;

    private RechargeOne rechargeOnePay;
    private NetworkManager.ReceiveMessageDelegate msgDelegate;

	void Awake()
	{
        gobBelow.transform.GetComponent<RectTransform>().sizeDelta = new Vector2(AppDelegate.fPanelWidthReal, 595);//宽度自适应

	    GameUtils.doDebug("AnyRecharge_Awake", 0);
        msgDelegate = MsgDelegate;
        NetManager.AddMessageDelegate(msgDelegate);

        // A first-reward value of zero or less makes every item show the first-recharge state.
        if (this.AppDelegate.iFirstReward <= 0)
        {
            bFirstRecharge = true;
        }

		ShowProductList();
	}

    void Start()
    {
        gobBelow.transform.DOMoveY(-129, 0.6f);
    }
    
    public void ShowProductList()
    {
        Dictionary<string, string[]> dictionaryChargeModelData = DataModelController.GetInstance().GetRechargeAppModelData();
        if (dictionaryChargeModelData != null)
        {
            int iChargeCount = dictionaryChargeModelData.Count;
            GameObject mainCanvas = GameObject.FindGameObjectWithTag("UICanvas");
            if (mainCanvas != null)
            {
                // Horizontal scrolling is turned on when the canvas is narrower than 1098 or there
                // are more than five items; otherwise it keeps its prefab setting.
                if (mainCanvas.GetComponent<RectTransform>().sizeDelta.x < 1098)       //小于1098
                {
                    tfScroller.GetComponent<ScrollRect>().horizontal = true;
                }
            }
            if (iChargeCount > 5)    // 第6个就要隐藏了
            {
                tfScroller.GetComponent<ScrollRect>().horizontal = true;
            }  

            foreach (KeyValuePair<string, string[]> keyValue in dictionaryChargeModelData)
            {
                if (goRechargeOne == null)
                {
                    goRechargeOne = this.UIManager.GetPrefabObject(EUIType.RechargeOne, string.Empty);
                }
                if (goRechargeOne != null)
                {
                    GameObject goListElement = Instantiate(goRechargeOne) as GameObject;
                    goListElement.transform.SetParent(GameObject.Find("ContentRecharge").transform);
                    goListElement.transform.localScale = Vector3.one;

                    RechargeOne one = goListElement.GetComponent<RechargeOne>();
                    string[] param = keyValue.Value;
                    // The first entry of each row is used as a key into the same dictionary, so a
                    // missing key throws KeyNotFoundException.
                    string[] strKeyListValue = dictionaryChargeModelData[param[0]];//用产品ID查出product表的数据
                    one.Show(param, strKeyListValue, bFirstRecharge);
                    one.BtnClicked += new EventHandler(DoBuy);
                }
            }
        }
    }

    private void DoBuy(object sender, System.EventArgs e)
    {
        // Only the most recently clicked item is kept, and the callback credits that one.
        rechargeOnePay = sender as RechargeOne;
        
        GameUtils.doDebug("AnyRecharge_DoBuy_" + rechargeOnePay.strID, 0);
        AnySdk.DoPay(rechargeOnePay.strID, SDKBuyBack);
    }

    private void SDKBuyBack(string strPara)
    {
        GameUtils.doDebug(strPara, 0);
        DialogManager.CreateSingleButtonDialog("充值成功！", null, null, "确定", null);
        string[] strValue = DataModelContro.GetRechargeModelDataByKey(rechargeOnePay.strID);

        GameUtils.doDebug("AnyRecharge_SDKBuyBack_rechargeOnePay.strID=" + rechargeOnePay.strID, 0);
        // The total is fields 4 and 7 added together, for example 60 plus 6 gives 66. int.Parse
        // throws if either field is not numeric.
        int iYuanBaoAdd = int.Parse(strValue[4]) + int.Parse(strValue[7]);
        GameUtils.doDebug("AnyRecharge_SDKBuyBack_iYuanBaoAdd=" + iYuanBaoAdd + "--rechargeOnePay.strID=" + rechargeOnePay.strID, 0);
        this.AppDelegate.SetCoinAndYuanBao(0, iYuanBaoAdd);
    }
    
    public void MsgDelegate(NetBitStream bitStream)
    {
        switch (bitStream.MsgId)
        {
            case 17000:
                break;
        }
    }

    void OnDestroy()
    {
        // Unregistering keeps the network manager from calling into a destroyed component.
        if (msgDelegate != null)
        {
            NetManager.DelMessageDelegate(msgDelegate);
        }
    }

    public void DoBack()
    {
        gobBelow.transform.DOMoveY(-696, 0.6f);
        // The destroy delay equals the tween duration, so the slide-out finishes first.
        Destroy(gameObject, 0.6f);
    }
}
