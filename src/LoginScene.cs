using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

// The login scene's controller. The Lua login panel (strLoginLua) keeps the typed names and passwords
// through the saved-login members (GameUtils over PlayerPrefs, latest first) and calls StartGame:
// gate connect → account login (token) → server connect → club create, whose reply makes
// NetworkManager load the game scene. Leaving the scene that way asks for the player's data, which
// NetworkManager's handlers store in AppDelegate.
public class LoginScene : Base
{
    // The Lua login panel's script, kept across scene loads by the Lua side.
    public static string strLoginLua = string.Empty;
    public GameObject noticePanel;
    public Text noticeInfo_Text;
    public Button AddQunBtn;

    private NetworkManager.ReceiveMessageDelegate msgDelegate;
    // A login started from this scene is under way; the connect and login replies are only ours then.
    private bool blnStart;

    void Start()
    {
        GameUtils.SetLoginNameList();
        GameUtils.SetLoginServerList();
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
        // The club create reply set the club id and loaded the game scene: ask for the player's club,
        // units, items, city, union, tasks and air regions.
        if (blnStart && AppDelegate.iClubID > 0)
        {
            NetManager.GetClubInfo();
            NetManager.GetUnitList();
            NetManager.GetItemList((byte)ItemCategory.All);
            NetManager.GetMainCity();
            NetManager.GetUnionMyInfo();
            NetManager.GetMyTaskList();
            NetManager.GetMapAirList();
        }
    }

    public static string getUDID()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public string GetDevisionID()
    {
        return getUDID();
    }

    public void OnBtnNoticeClose()
    {
        noticePanel.SetActive(false);
    }

    // The group button shows the notice panel, whose text the Lua panel fills.
    public void OnBtnAddQunClick()
    {
        noticePanel.SetActive(true);
    }

    public void SetLoginNameList()
    {
        GameUtils.SetLoginNameList();
    }

    public List<KeyValuePair<string, string>> GetLoginNamePwList()
    {
        return GameUtils.listLogin ?? new List<KeyValuePair<string, string>>();
    }

    public KeyValuePair<string, string> GetLatestLoginNamePw()
    {
        if (GetLoginNamePwList().Count == 0)
            return new KeyValuePair<string, string>(string.Empty, string.Empty);
        return GameUtils.listLogin[0];
    }

    public void SetLoginNamePw(string strName, string strPassWord)
    {
        GameUtils.SetLoginNamePw(strName, strPassWord);
    }

    public void SetLoginNameServer(string strName, int iServerID)
    {
        GameUtils.SetLoginNameServer(strName, iServerID);
    }

    public int GetLoginServerByName(string strName)
    {
        GameUtils.SetLoginServerList();
        return GameUtils.GetLoginServerByName(strName);
    }

    /// <summary>
    /// Checks a typed name or password with MainInformation's codes: 1 empty, 2 length outside
    /// iLowLimit..iHighLimit (a non-ASCII character counts iWideLength), 3 holds a sensitive word, 4 usable.
    /// </summary>
    public int CheckText(string strText, int iLowLimit, int iHighLimit, int iWideLength)
    {
        if (string.IsNullOrEmpty(strText))
            return 1;
        int iLength = 0;
        foreach (char c in strText)
            iLength += c <= 127 ? 1 : iWideLength;
        if (iLength < iLowLimit || iLength > iHighLimit)
            return 2;
        if (DataModelContro.MinGanWolds(strText) != "aaa")
            return 3;
        return 4;
    }

    /// <summary>
    /// Logs in with the latest saved name and password (the Lua panel saves them first), on the server
    /// saved for that name; on the channel platform the SDK signs in instead of the gate.
    /// </summary>
    public void StartGame()
    {
        blnStart = true;
        // No club until the create reply sets it (OnDestroy reads it).
        AppDelegate.iClubID = 0;
        if (AppConst.iAppPlatform == (int)PlatFormType.Android)
        {
            SDKLogin();
            return;
        }
        KeyValuePair<string, string> login = GetLatestLoginNamePw();
        int iServerID = GetLoginServerByName(login.Key);
        if (iServerID > 0)
            AppDelegate.iServerID = iServerID;
        if (NetManager.bGateConnected)
            NetManager.SendLogin(login.Key, login.Value);
        else
            NetManager.SendGateConnect();
    }

    public void SDKLogin()
    {
        blnStart = true;
        AnySdk.DoLogin(SDKLoginBack);
    }

    // The channel's login result: account id, token and login time, comma-separated.
    private void SDKLoginBack(string strPara)
    {
        string[] arrInfo = strPara.Split(',');
        AppDelegate.iAccountID = int.Parse(arrInfo[0]);
        AppDelegate.strToken = arrInfo[1];
        AppDelegate.iLoginTime = int.Parse(arrInfo[2]);
        NetManager.SendCreateClub();
    }

    public bool IsLogined()
    {
        return AnySdk.IsLogined();
    }

    public bool IsHasFunction(string strFunName)
    {
        return AnySdk.IsHasFunction(strFunName);
    }

    public void SDKLogout()
    {
        AnySdk.DoLogout();
    }

    private void MsgDelegate(NetBitStream bitStream)
    {
        if (!blnStart)
            return;
        if (bitStream.MsgId == 1 + NetManager.iGateClientID)
        {
            KeyValuePair<string, string> login = GetLatestLoginNamePw();
            NetManager.SendLogin(login.Key, login.Value);
        }
        else if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.LOGIN_DOLOGIN || bitStream.MsgId == 1 + NetManager.iServerClientID)
        {
            // With the token stored, the first call connects the server and the second, on its
            // connect event, asks for the club.
            NetManager.SendCreateClub();
        }
    }
}
