using UnityEngine;
using LuaFramework;

// The main city scene's controller, on its "MainCityScene" object: shows the city from what
// AppDelegate holds, again when a Lua panel or a screen over it closes; asks for the map list
// that screens of the city need (SingleChallenge); the market button's mark.
public class NewMainCity : Base
{
    // Set by a screen that closes over the city: the player's data may have changed there.
    public bool blnBackFromLua;
    // The mark on the market button: shown while free market refreshes are left today.
    public GameObject goMarketMark;

    private NetworkManager.ReceiveMessageDelegate msgDelegate;

    void Start()
    {
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        GetAppDate();
        AppDelegate.LoadSceneEnd();
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }

    public void GetAppDate()
    {
        if (blnBackFromLua)
        {
            blnBackFromLua = false;
            NetManager.GetClubInfo();
            NetManager.GetMainCity(0, false);
        }
        AppDelegate.ChangeTopInfo();
        UpdateMark();
    }

    public void GetMapMain()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((ushort)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST);
        bitStream.WriteUInt(iMyClubID);
        NetManager.Send(bitStream);
    }

    public void UpdateMark()
    {
        // Right after login the city is still on its way: its reply updates the mark.
        if (AppDelegate.cityClassMy == null || AppDelegate.clubClassMy == null)
            return;
        goMarketMark.SetActive(DataModelContro.GetOfficerModelDataByLevel(AppDelegate.cityClassMy.IOffcierID).Marketfreenum > AppDelegate.clubClassMy.MarkFrequency);
    }

    void MsgDelegate(NetBitStream bitStream)
    {
        if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST)
            WorldMapScene.SetMapList(AppDelegate, bitStream);
        else if (bitStream.MsgId == (int)MessageIdentifiers.MessageHeader.MAIN_GETCITY)
            UpdateMark();
    }
}
