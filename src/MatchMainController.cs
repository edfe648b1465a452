using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle scene's controller (MatchCommon/MatchMainController). It asks the server for the
/// match (MAP_GETMATCHINFO), builds the board from the map file and the enemy units, lists the
/// player's cards for deployment, starts the match (MATCH_SENDMATCHINFO), carries every unit's
/// move and attack to the server and the answers back to the unit, changes turns and ends the
/// match with the result layer.
/// Wire (both sides ours): 13001 uint mapID -> byte result, byte n, n x UnitClass(MAP_GETMATCHINFO, 1);
/// 11002 byte n, n x (uint unitID, string "x,y") -> byte result;
/// 11000 byte player, uint unitID, string path -> byte result, byte player, uint unitID;
/// 11001 byte player, uint unitID, int skillID, byte n, n x (byte player, uint unitID), string endPos,
///   byte alienate player (255 none), uint alienate unitID -> byte result, byte player, uint unitID,
///   byte gameEnd, byte n, n x (byte player, MatchAttactValueClass);
/// 11003 byte player -> byte next player; 11004 byte end -> byte end, string award, string awardAdd,
///   byte isAcross, int cardAddGold, byte n, n x (uint unitID, uint expAdd, ushort levelEnd).
/// </summary>
public class MatchMainController : Base
{
    public Text textJunXiang;
    public Text textAwardTurn;

    [HideInInspector] public int iLiBei = 0;
    [HideInInspector] public int iPos = 0;
    [HideInInspector] public int iChoose = 0;
    /// <summary>
    /// 0 while the match runs; then the result the server gave (1 win, 2 lost), as MatchEndLayer reads it.
    /// </summary>
    [HideInInspector] public byte iGameEnd = 0;

    private CellGrid cellGrid;
    private LuaFramework.NetworkManager.ReceiveMessageDelegate msgDelegate;
    private Dictionary<uint, UnitClass> dicMyUnitMatchList = new Dictionary<uint, UnitClass>();
    private float fltJunXiang = 0;
    private bool blnEndSent = false;
    private SendAttactEventArgs pendingAttact;

    void Start()
    {
        cellGrid = GameObject.Find("CellGrid").GetComponent<CellGrid>();
        msgDelegate = new LuaFramework.NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        cellGrid.GameEnded += OnGameEnded;

        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MAP_GETMATCHINFO);
        bit.WriteUInt(AppDelegate.mapClassFight.ID);
        NetManager.Send(bit);
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }

    /// <summary>
    /// 新手引导的子步骤
    /// </summary>
    public void ChangeStepSecond(int iStep)
    {
        iGuideStepSec = iStep;
    }

    /// <summary>
    /// The start button after deployment: sends the player's units and where they stand.
    /// </summary>
    public void BeginMatch()
    {
        List<Unit> listMy = cellGrid.Units.FindAll(u => u.PlayerNumber == 0);
        if (listMy.Count == 0)
        {
            return;
        }
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MATCH_SENDMATCHINFO);
        bit.WriteByte((byte)listMy.Count);
        foreach (Unit u in listMy)
        {
            bit.WriteUInt(u.unitClass.ID);
            bit.WriteString(u.Cell.OffsetCoord.x + "," + u.Cell.OffsetCoord.y);
        }
        NetManager.Send(bit);
    }

    public void SendChangeTurn(byte iPlayerNumber)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MATCH_SENDCHANGETURN);
        bit.WriteByte(iPlayerNumber);
        NetManager.Send(bit);
    }

    /// <summary>
    /// Rounds left to win the extra award (MapClass TurnMax).
    /// </summary>
    public void ChangeAwardAddTurn(bool blnInit)
    {
        if (AppDelegate.mapClassFight == null)
        {
            return;
        }
        int iTurn = blnInit ? 0 : cellGrid.NumRounds;
        textAwardTurn.text = "" + Mathf.Max(0, AppDelegate.mapClassFight.TurnMax - iTurn);
    }

    /// <summary>
    /// The pay (军饷) the deployed units of the player cost against the city's pay.
    /// </summary>
    public void ChangeJunXiang(bool blnAdd, Unit unit)
    {
        if (unit.unitClass.PlayerNumber != 0)
        {
            return;
        }
        float fltPay = unit.unitClass.ModelClass.fPays * unit.unitClass.SoldiersNowNum;
        fltJunXiang += blnAdd ? fltPay : -fltPay;
        textJunXiang.text = Mathf.CeilToInt(fltJunXiang) + "/" + AppDelegate.cityClassMy.iPay;
    }

    private void MsgDelegate(NetBitStream bitStream)
    {
        switch ((MessageIdentifiers.MessageHeader)bitStream.MsgId)
        {
            case MessageIdentifiers.MessageHeader.MAP_GETMATCHINFO:
                GetMatchInfoBack(bitStream);
                break;
            case MessageIdentifiers.MessageHeader.MATCH_SENDMATCHINFO:
                if (bitStream.ReadByte() == 0)
                {
                    foreach (Unit u in cellGrid.Units)
                    {
                        u.SendMove += OnSendMove;
                        u.SendAttact += OnSendAttact;
                        if (u.PlayerNumber == 0)
                        {
                            dicMyUnitMatchList[u.unitClass.ID] = u.unitClass;
                        }
                    }
                    ChangeAwardAddTurn(true);
                    cellGrid.StartGame();
                }
                break;
            case MessageIdentifiers.MessageHeader.MATCH_SENDMOVE:
                {
                    byte iResult = bitStream.ReadByte();
                    Unit unit = FindUnit(bitStream.ReadByte(), bitStream.ReadUInt());
                    if (iResult == 0)
                    {
                        unit.MoveBegin();
                    }
                    else
                    {
                        unit.MoveBeginFalse();
                        cellGrid.unitFightingNow = null;
                    }
                }
                break;
            case MessageIdentifiers.MessageHeader.MATCH_SENDATTACT:
                SendAttactBack(bitStream);
                break;
            case MessageIdentifiers.MessageHeader.MATCH_SENDCHANGETURN:
                cellGrid.SendChangeTurnBack(bitStream.ReadByte());
                break;
            case MessageIdentifiers.MessageHeader.MATCH_SENDBACK:
                SendBackBack(bitStream);
                break;
        }
    }

    private void GetMatchInfoBack(NetBitStream bitStream)
    {
        if (bitStream.ReadByte() != 0)
        {
            DialogManager.CreateSingleButtonDialog("未找到城池信息。");
            return;
        }
        int[] arrColRow = cellGrid.GetComponent<CreateMapByJson>().SetMap(AppDelegate.iFightMapCellID, 1);
        cellGrid.iColNum = arrColRow[0];
        cellGrid.iRowNum = arrColRow[1];
        Dictionary<uint, UnitClass> dicNpc = new Dictionary<uint, UnitClass>();
        byte iNum = bitStream.ReadByte();
        for (int i = 0; i < iNum; i++)
        {
            UnitClass uc = new UnitClass();
            uc.SetValueByData(bitStream, MessageIdentifiers.MessageHeader.MAP_GETMATCHINFO, 1);
            dicNpc[uc.ID] = uc;
        }
        cellGrid.InitCellGrid(dicNpc);
        cellGrid.ShowMyCardList(AppDelegate.dicMyBaseUnitList);
        AppDelegate.LoadSceneEnd();
    }

    private void OnSendMove(object sender, SendMoveEventArgs e)
    {
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MATCH_SENDMOVE);
        bit.WriteByte(e.unitSend.PlayerNumber);
        bit.WriteUInt(e.unitSend.unitClass.ID);
        bit.WriteString(e.strMovePoint);
        NetManager.Send(bit);
    }

    private void OnSendAttact(object sender, SendAttactEventArgs e)
    {
        List<Unit> listTo = new List<Unit>();
        foreach (Unit u in e.listUnitAttTo)
        {
            if (u != null) listTo.Add(u);
        }
        if (e.listMyUnitAttTo != null)
        {
            listTo.AddRange(e.listMyUnitAttTo);
        }
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MATCH_SENDATTACT);
        bit.WriteByte(e.unitSend.PlayerNumber);
        bit.WriteUInt(e.unitSend.unitClass.ID);
        bit.WriteInt(e.iSkillID);
        bit.WriteByte((byte)listTo.Count);
        foreach (Unit u in listTo)
        {
            bit.WriteByte(u.PlayerNumber);
            bit.WriteUInt(u.unitClass.ID);
        }
        bit.WriteString(e.strMyEndPos);
        bit.WriteByte(e.unitAlienateTo != null ? e.unitAlienateTo.PlayerNumber : (byte)255);
        bit.WriteUInt(e.unitAlienateTo != null ? e.unitAlienateTo.unitClass.ID : 0);
        NetManager.Send(bit);
        pendingAttact = e;
    }

    private void SendAttactBack(NetBitStream bitStream)
    {
        byte iResult = bitStream.ReadByte();
        Unit unit = FindUnit(bitStream.ReadByte(), bitStream.ReadUInt());
        if (iResult != 0)
        {
            unit.AttactFalse();
            cellGrid.unitFightingNow = null;
            return;
        }
        iGameEnd = bitStream.ReadByte();
        Dictionary<uint, Unit> dicAttTo = new Dictionary<uint, Unit>();
        Dictionary<uint, Unit> dicAttToMy = new Dictionary<uint, Unit>();
        byte iNum = bitStream.ReadByte();
        for (int i = 0; i < iNum; i++)
        {
            byte iPlayer = bitStream.ReadByte();
            MatchAttactValueClass valueClass = new MatchAttactValueClass();
            valueClass.SetValue(bitStream);
            Unit unitTo = FindUnit(iPlayer, valueClass.UnitID);
            unitTo.defedValueClass = valueClass;
            if (iPlayer == unit.PlayerNumber)
            {
                dicAttToMy[valueClass.UnitID] = unitTo;
            }
            else
            {
                dicAttTo[valueClass.UnitID] = unitTo;
            }
        }
        unit.Attact(dicAttTo, dicAttToMy, pendingAttact != null ? pendingAttact.arrCellTo : null);
    }

    private void OnGameEnded(object sender, GameEndedArgs e)
    {
        if (blnEndSent)
        {
            return;
        }
        blnEndSent = true;
        NetBitStream bit = new NetBitStream();
        bit.BeginWrite((int)MessageIdentifiers.MessageHeader.MATCH_SENDBACK);
        bit.WriteByte(e.iWinNumber);
        NetManager.Send(bit);
    }

    private void SendBackBack(NetBitStream bitStream)
    {
        byte iEnd = bitStream.ReadByte();
        string strAward = bitStream.ReadString();
        string strAwardAdd = bitStream.ReadString();
        byte isAcross = bitStream.ReadByte();
        int iCardAddGold = bitStream.ReadInt();
        Dictionary<uint, uint> dicExpAdd = new Dictionary<uint, uint>();
        Dictionary<uint, ushort> dicLevelEnd = new Dictionary<uint, ushort>();
        byte iNum = bitStream.ReadByte();
        for (int i = 0; i < iNum; i++)
        {
            uint iID = bitStream.ReadUInt();
            dicExpAdd[iID] = bitStream.ReadUInt();
            dicLevelEnd[iID] = bitStream.ReadUShort();
        }
        GameObject goEnd = UIManager.GetInstance().GetChild(EUIType.Match_EndLayer);
        goEnd.GetComponent<MatchEndLayer>().ShowLayer(iEnd, dicMyUnitMatchList, strAward, strAwardAdd, isAcross, iCardAddGold, dicExpAdd, dicLevelEnd);
    }

    private Unit FindUnit(byte iPlayer, uint iUnitID)
    {
        return cellGrid.Units.Find(u => u.PlayerNumber == iPlayer && u.unitClass.ID == iUnitID);
    }
}
