/*
 * ShowLayer must run first. It stores the city, mode, map cell and callback, registers a network
 * handler and adds a card for each locked unit. Clicking a card sets the chosen unit, which the
 * garrison and recruit buttons check locally before Send writes the request. The handler then
 * reads the reply, updates the city's garrison field or the coin, and redraws the map cell and the
 * layer through ShowCity. CloseLayer destroys the layer, whose OnDestroy removes the handler.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

// The layer of a city the player has taken (MapCell: open and crossed): its garrison and its recruit.
// A unit of the player is picked from the cards; garrison (15023) stations it in the city, up to the
// rank's GarrisonNum cities; recall (15025) takes the garrison back; recruit (15026) sends it to recruit
// soldiers there while recruit places are free, at the coin cost of the city's recruit tier for the
// player's prestige. iMode 1 is a normal visit; 2 (guide steps 70/80) leaves only recruit, 3 (step 191)
// only garrison. The callback runs when the layer closes.
public class MatchMyCityLayer : Base
{
    public Text textName;
    public Text textGarrison;
    public Text textRecruit;
    public Transform tfCardList;
    public Button btnGarrison;
    public Button btnRecall;
    public Button btnRecruit;

    private MapClass mapClass;
    private int iMode;
    private UnityAction closeAction;
    private WorldMapScene mainScene;
    private MapCell mapCell;
    private UnitClass unitChoose;
    private int iRecruitCoin;
    private LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;

    public void ShowLayer(MapClass map, int iShowMode, UnityAction action, WorldMapScene scene, MapCell cell)
    {
        mapClass = map;
        iMode = iShowMode;
        closeAction = action;
        mainScene = scene;
        mapCell = cell;
        // The same delegate instance is kept so OnDestroy removes exactly the one added here.
        msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        textName.text = map.ModelClass.Name;
        foreach (UnitClass unit in AppDelegate.dicMyBaseUnitList.Values)
        {
            if (unit.Locked)
            {
                HeroCard card = UIManager.GetInstance().AddChild(tfCardList, EUIType.UnitChooseCard).GetComponent<HeroCard>();
                card.showCard(unit);
                card.CardClicked += new EventHandler(OnCardClicked);
            }
        }
        ShowCity();
    }

    void ShowCity()
    {
        // An empty StrGarrisonID means no garrison; any other value is the garrisoned unit's ID as
        // text.
        bool blnGarrison = mapClass.StrGarrisonID != string.Empty;
        bool blnRecruit = AppDelegate.dicMyRecruit.ContainsKey(mapClass.ModelID);
        textGarrison.text = blnGarrison ? "驻守中" : "未驻守";
        textRecruit.text = blnRecruit ? "招募中" : "未招募";
        // Example: in iMode 2 with no garrison and no recruit, garrison and recall stay hidden and
        // only recruit shows. In mode 3 recruit is always hidden, and recall shows only in mode 1.
        btnGarrison.gameObject.SetActive(!blnGarrison && iMode != 2);
        btnRecall.gameObject.SetActive(blnGarrison && iMode == 1);
        btnRecruit.gameObject.SetActive(!blnRecruit && iMode != 3);
    }

    private void OnCardClicked(object sender, EventArgs e)
    {
        SoundManager.PlayerDianJi();
        unitChoose = (sender as HeroCard).unitClass;
    }

    public void Garrison()
    {
        // Garrisons are counted over every city of the player's map list, not just this one. With
        // a GarrisonNum of 3 and three cities garrisoned, the request is refused.
        int iGarrisonNow = 0;
        foreach (MapClass map in AppDelegate.dicMainMapList.Values)
            if (map.StrGarrisonID != string.Empty)
                iGarrisonNow++;
        if (unitChoose == null)
            DialogManager.CreateSingleButtonDialog("请选择武将。");
        else if (iGarrisonNow >= DataModelContro.GetOfficerModelDataByLevel(AppDelegate.cityClassMy.IOffcierID).GarrisonNum)
            DialogManager.CreateSingleButtonDialog("可驻守的城池已满。");
        else
            Send(MessageIdentifiers.MessageHeader.MCITY_GARRISON, true);
    }

    public void Recall()
    {
        Send(MessageIdentifiers.MessageHeader.MCITY_RECALLGASSISON, false);
    }

    public void Recruit()
    {
        // The cost is kept in a field so the success reply deducts the same amount that was
        // checked here.
        iRecruitCoin = mapClass.ModelClass.RecruitCoin(AppDelegate.cityClassMy.IPrestige);
        if (unitChoose == null)
            DialogManager.CreateSingleButtonDialog("请选择武将。");
        else if (AppDelegate.iRecruit <= 0)
            DialogManager.CreateSingleButtonDialog("没有空闲的招募位置。");
        else if (AppDelegate.GetCoinNum() < iRecruitCoin)
            DialogManager.CreateSingleButtonDialog("您的金币不足。");
        else
            Send(MessageIdentifiers.MessageHeader.MCITY_RECRUIT, true);
    }

    void Send(MessageIdentifiers.MessageHeader msgHeader, bool blnUnit)
    {
        SoundManager.PlayerDianJi();
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((ushort)msgHeader);
        bitStream.WriteUInt(mapClass.ID);
        // Recall sends only the city ID; garrison and recruit add the chosen unit's ID.
        if (blnUnit)
            bitStream.WriteUInt(unitChoose.ID);
        NetManager.Send(bitStream);
    }

    void MsgDelegate(NetBitStream bitStream)
    {
        int iMsgId = bitStream.MsgId;
        if (iMsgId == (int)MessageIdentifiers.MessageHeader.MCITY_GETRECRUITUNIT)
        {
            mapCell.Show(mainScene, mapClass);
            ShowCity();
            return;
        }
        if (iMsgId != (int)MessageIdentifiers.MessageHeader.MCITY_GARRISON && iMsgId != (int)MessageIdentifiers.MessageHeader.MCITY_RECALLGASSISON &&
            iMsgId != (int)MessageIdentifiers.MessageHeader.MCITY_RECRUIT)
            return;
        // Each of the three replies starts with a result byte. A non-zero value is shown in the
        // dialog, as 操作失败[3]。 for 3, and nothing local changes.
        byte iRet = bitStream.ReadByte();
        if (iRet != 0)
        {
            DialogManager.CreateSingleButtonDialog("操作失败[" + iRet + "]。");
            return;
        }
        if (iMsgId == (int)MessageIdentifiers.MessageHeader.MCITY_RECRUIT)
        {
            // The recruit list (15027) brings the new recruit; the city is shown again on it.
            AppDelegate.SetCoinAndYuanBao(-iRecruitCoin, 0);
            NetManager.RecruitReward();
            return;
        }
        // A garrison success stores the chosen unit's ID, and a recall success clears the field,
        // which frees a slot in Garrison's count.
        mapClass.StrGarrisonID = iMsgId == (int)MessageIdentifiers.MessageHeader.MCITY_GARRISON ? unitChoose.ID.ToString() : string.Empty;
        mapCell.Show(mainScene, mapClass);
        ShowCity();
    }

    public void CloseLayer()
    {
        // Unity destroys the object at the end of the frame, so the callback still runs, and
        // OnDestroy then unregisters the handler.
        Destroy(gameObject);
        if (closeAction != null)
            closeAction();
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }
}
