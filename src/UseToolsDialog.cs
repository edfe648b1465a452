/*
 * Dialog for choosing how many of a tool to use, with most of its content handled by the Lua
 * script of the same name. Show loads and calls that script, and the C# side tracks the chosen
 * count from press-and-hold buttons. Lua calls back into DoUseToolOK or DoUseYuanBaoOK, which pass
 * a result string and number to the caller's confirm callback. Hiding also goes through Lua.
 */
using LuaFramework;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class UseToolsDialog : BaseDialog {
    public Text _labelTitle;
    public Text textInfo;
    public Text _labelToolNum;
    public Transform tfToolsContent;
    public RectTransform tfBg;
    public GameObject goUseYuanBao;
    public Text textYuanBao;

    private int iType;

    private UseToolsAction _confirmCallback;
    private UnityEngine.Events.UnityAction _closeCallback;

    private int iNowBtnType;
    private int iContinuityCount;
    private int iChooseMaxNum;
    private int iUseToolNum;
    private int iPerAddNum = 1;

    public void Show(byte iType, string strPara, UseToolsAction confirmCallback = null, UnityAction closeCallback = null) {
        // iType is kept because DoUseToolOK and DoUseYuanBaoOK change their result by it.
        this.iType = iType;
        UIManager.GetInstance().SetSiblingToTop(this.gameObject);
        this.gameObject.SetActive(true);
        BeginEnterTween();
        LuaManager.DoFile("Common/UseToolsDialog");
        Util.CallMethod("UseToolsDialog", "Show", this.gameObject, iType, strPara);
        _confirmCallback = confirmCallback;
        _closeCallback = closeCallback;
    }

    /// <summary>
    /// Button type 1 increments, 2 decrements and 0 means none is held; each new press restarts the
    /// step at 1.
    /// </summary>
    public override void TouchButtonDown(int iBtnType) {
        iNowBtnType = iBtnType;
        iContinuityCount = 0;
        iPerAddNum = 1;
    }
    /// <summary>
    /// Called repeatedly while a button is held. After more than 5 steps, the step grows to 10 once
    /// the count reaches a multiple of 10. Example: holding + from 1 gives 2 through 10 by ones; at
    /// 10 the step becomes 10, giving 20, 30 and so on, capped at iChooseMaxNum.
    /// </summary>
    public override void TouchButtonDowning(int iBtnType) {
        if (iNowBtnType > 0) {
            if (iNowBtnType == 1 && iUseToolNum < iChooseMaxNum) {
                iUseToolNum = iUseToolNum + iPerAddNum;
                iContinuityCount++;
                if (iContinuityCount > 5 && iUseToolNum % 10 == 0) {
                    iPerAddNum = 10;
                }
                if (iUseToolNum > iChooseMaxNum) {
                    iUseToolNum = iChooseMaxNum;
                }
                _labelToolNum.text = iUseToolNum.ToString();
            }
            else if (iNowBtnType == 2 && iUseToolNum > 1) {
                // Decrements follow the same acceleration, and the count is clamped so it never
                // drops below 1.
                iUseToolNum = iUseToolNum - iPerAddNum;
                iContinuityCount++;
                if (iContinuityCount > 5 && iUseToolNum % 10 == 0) {
                    iPerAddNum = 10;
                }
                if (iUseToolNum < 1) {
                    iUseToolNum = 1;
                }
                _labelToolNum.text = iUseToolNum.ToString();
            }
        }
    }
    public override void TouchButtonUp(int iBtnType) {
        iNowBtnType = 0;
        iContinuityCount = 0;
        iPerAddNum = 1;
    }
    /// <summary>
    /// This only stores the cap; the displayed count changes only through SetMaxNum or a held
    /// button.
    /// </summary>
    public void SetMaxNumValue(int iMaxNum) {
        iChooseMaxNum = iMaxNum;
    }
    public void SetMaxNum() {
        iUseToolNum = iChooseMaxNum;
        _labelToolNum.text = iUseToolNum.ToString();
    }

    public void DoUseTool() {
        Util.CallMethod("UseToolsDialog", "DoUseTool");
    }
    public void DoUseToolOK(int iItemID, int iNum) {
        DoUseToolOK(iItemID, iNum, string.Empty);
    }
    /// <summary>
    /// Results start with "1," for a tool use. Types 7, 8 and 9 send the item ID and count. Other
    /// types send an empty suffix with AddValue times count, so AddValue 50 and 3 items give 150. A
    /// non-empty strPara replaces the suffix and still sends that product.
    /// </summary>
    public void DoUseToolOK(int iItemID, int iNum, string strPara) {
        ToolModelClass tmpToolModel = DataModelContro.GetToolModelClassByModelID(iItemID);
        int iAnimeValue = tmpToolModel.AddValue * iNum;
        if (_confirmCallback != null) {
            if (strPara == string.Empty) {
                if (iType == 7 || iType == 8 || iType == 9)
                    _confirmCallback("1," + iItemID, iNum);
                else
                    _confirmCallback("1," , iAnimeValue);
            } else
                _confirmCallback("1," + strPara, iAnimeValue);
        }
        Hide();
    }
    public void DoUseYuanBao() {
        Util.CallMethod("UseToolsDialog", "DoUseYuanBao");
    }
    /// <summary>
    /// Confirms with "2" and 0; type 5 keeps the dialog open afterwards.
    /// </summary>
    public void DoUseYuanBaoOK() {
        int iAnimeValue = 0;
        if (_confirmCallback != null) {
            _confirmCallback("2", iAnimeValue);
        }
        if (iType != 5)
            Hide();
    }

    public void DoCloseCallBack() {
        if (_closeCallback != null)
            _closeCallback();
        Hide();
    }

    /// <summary>
    /// Hiding is delegated to the Lua OnDestroy function, so DoUseToolOK and DoCloseCallBack also
    /// close the dialog through Lua.
    /// </summary>
    public override void Hide() {
        Util.CallMethod("UseToolsDialog", "OnDestroy");
    }
}
