using LuaFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

// The game's message dialogs. A dialog is a GameObject on the UI canvas with its title and message
// texts and its buttons: BtnOK runs the callback and closes the dialog, BtnClose runs the close
// callback and closes it. The loading dialog blocks the screen while a reply is awaited.
public static class DialogManager
{
    private static GameObject goLoading;

    private static Transform DialogParent()
    {
        GameObject canvas = GameObject.FindGameObjectWithTag("UICanvas");
        return canvas != null ? canvas.transform : null;
    }

    private static Text AddText(Transform tfParent, string strName, string strText)
    {
        GameObject go = new GameObject(strName);
        go.transform.SetParent(tfParent, false);
        Text text = go.AddComponent<Text>();
        text.text = strText ?? string.Empty;
        return text;
    }

    private static void AddButton(GameObject dialog, string strName, string strLabel, UnityAction action)
    {
        GameObject go = new GameObject(strName);
        go.transform.SetParent(dialog.transform, false);
        AddText(go.transform, "Text", strLabel);
        go.AddComponent<Button>().onClick.AddListener(() => {
            Object.Destroy(dialog);
            if (action != null)
                action();
        });
    }

    private static GameObject CreateDialog(string strInfo, string strTitle, UnityAction okAction, string strBtn, UnityAction closeAction)
    {
        GameObject dialog = new GameObject(EUIType.SingleButtonDialog.ToString());
        dialog.transform.SetParent(DialogParent(), false);
        AddText(dialog.transform, "TextTitle", strTitle);
        AddText(dialog.transform, "TextInfo", strInfo);
        AddButton(dialog, "BtnOK", strBtn, okAction);
        AddButton(dialog, "BtnClose", string.Empty, closeAction);
        return dialog;
    }

    public static GameObject CreateSingleButtonDialog(string strInfo)
    {
        return CreateDialog(strInfo, null, null, "确定", null);
    }

    public static GameObject CreateSingleButtonDialog(string strInfo, string strTitle, UnityAction okAction, string strBtn)
    {
        return CreateDialog(strInfo, strTitle, okAction, strBtn, null);
    }

    public static GameObject CreateSingleButtonDialog(string strInfo, string strTitle, UnityAction okAction, string strBtn, UnityAction closeAction)
    {
        return CreateDialog(strInfo, strTitle, okAction, strBtn, closeAction);
    }

    // The confirm dialog of a paid action shows the pay and yuanbao it costs.
    public static GameObject CreateSingleButtonDialogWithCost(string strInfo, int iCostPay, int iCostYuanBao, string strTitle, UnityAction okAction, string strBtn)
    {
        GameObject dialog = CreateDialog(strInfo, strTitle, okAction, strBtn, null);
        AddText(dialog.transform, "TextCostPay", iCostPay.ToString());
        AddText(dialog.transform, "TextCostYuanBao", iCostYuanBao.ToString());
        return dialog;
    }

    // Not enough yuanbao: the button opens the recharge layer.
    public static GameObject CreateDialogGoToRecharge(string strInfo)
    {
        return CreateDialog(strInfo, null, () => AppFacade.Instance.GetManager<AppDelegate>("AppDelegate").ShowRechargeLayer(), "充值", null);
    }

    // The use-tools dialog (prefab of EUIType.UseToolsDialog) for tool type iType; its Lua side fills it.
    public static GameObject CreateUseToolsDialog(int iType, string strPara, UseToolsAction confirmCallback, UnityAction closeCallback)
    {
        GameObject dialog = UIManager.GetInstance().AddChild(DialogParent(), EUIType.UseToolsDialog);
        dialog.GetComponent<UseToolsDialog>().Show((byte)iType, strPara, confirmCallback, closeCallback);
        return dialog;
    }

    public static void ShowLoadingDialog()
    {
        ShowLoading(true);
    }

    // Blocks the screen without showing the spinner.
    public static void ShowHidLoadingDialog()
    {
        ShowLoading(false);
    }

    private static void ShowLoading(bool blnShowImage)
    {
        if (goLoading == null)
        {
            goLoading = new GameObject(EUIType.LoadingDialog.ToString());
            goLoading.transform.SetParent(DialogParent(), false);
            new GameObject("ImgLoading").transform.SetParent(goLoading.transform, false);
        }
        goLoading.transform.SetAsLastSibling();
        goLoading.transform.Find("ImgLoading").gameObject.SetActive(blnShowImage);
    }

    public static void HideLoadingDialog()
    {
        if (goLoading != null)
            Object.Destroy(goLoading);
        goLoading = null;
    }
}
