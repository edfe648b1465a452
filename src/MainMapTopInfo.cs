using UnityEngine;
using UnityEngine.UI;

// The top bar of the world map and of the other screens: the player's coin, yuanbao and pay.
// The world map's bar is AppDelegate.topInfoMainMap, the others are listed with AddTopInfoOther;
// AppDelegate.ChangeTopInfo refreshes them all.
public class MainMapTopInfo : Base
{
    public bool blnMainMap;
    public Text textCoin;
    public Text textYuanBao;
    public Text textPay;

    void Start()
    {
        if (blnMainMap)
            AppDelegate.topInfoMainMap = this;
        else
            AppDelegate.AddTopInfoOther(this);
        ShowTopInfo(true);
    }

    void OnDestroy()
    {
        if (AppDelegate == null)
            return;
        if (AppDelegate.topInfoMainMap == this)
            AppDelegate.topInfoMainMap = null;
        AppDelegate.RemoveTopInfoOther(this);
    }

    public void ShowTopInfo(bool blnFirst)
    {
        textCoin.text = AppDelegate.GetCoinNum().ToString();
        textYuanBao.text = AppDelegate.GetYuanBaoNum().ToString();
        if (AppDelegate.cityClassMy != null)
            textPay.text = AppDelegate.cityClassMy.iPay + "/" + AppDelegate.GetJunXiangLimit();
    }

    // The bar spans the canvas width that CanvasScaleMatch worked out.
    public void SetWidth(float fltWidth)
    {
        RectTransform rt = GetComponent<RectTransform>();
        rt.sizeDelta = new Vector2(fltWidth, rt.sizeDelta.y);
    }
}
