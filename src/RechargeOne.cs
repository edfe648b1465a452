/*
 * Fills one recharge entry from two string arrays and raises BtnClicked when the player buys.
 * strInfos needs at least nine entries and arrModelInfos at least eight, because Show indexes them
 * directly.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class RechargeOne : MonoBehaviour
{
    public Text textGiveScale;
    public Text textName;
    public Text textYuanNum;
    public Image imgIcon;
    public Text textBtn;
    public GameObject gobImgFlag;      //第一次充值特殊标签
    [HideInInspector]
    public string strID = string.Empty;

    public event EventHandler BtnClicked;

    /// <summary>
    /// strInfos gives the ID (0), name (1), price (2) and bonus percent (8); arrModelInfos gives
    /// the icon (3) and the two amount texts (4, 7).
    /// </summary>
    public void Show(string[] strInfos, string[] arrModelInfos,bool bfirst)
    {
        strID = strInfos[0];
        textGiveScale.text = "赠送" + strInfos[8] + "%";
        textName.text = strInfos[1];
        textBtn.text = "¥" + strInfos[2];
        UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Recharge, arrModelInfos[3]);
        textYuanNum.text = arrModelInfos[4] + "再送" + arrModelInfos[7];
        if (bfirst)
        {
            gobImgFlag.SetActive(false);
        }
        else
        {
            gobImgFlag.SetActive(false);
        }
    }

    /// <summary>
    /// Raises BtnClicked with this entry as sender only when a handler is attached; the handler can
    /// read strID.
    /// </summary>
    public void DoBuy()
    {
        if (BtnClicked != null)
        {
            BtnClicked(this, new EventArgs());
        }
    }

   
}
