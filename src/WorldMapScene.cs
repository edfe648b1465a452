using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using LuaFramework;

// The world map scene controller: asks for the player's map list and shows each city through the
// MapCell of the scene's ChengChi/<group>/<name> object; sends the explore, look and speed-up
// requests of the cells and shows their replies; shows an air region's union map.
public class WorldMapScene : Base
{
    public int iAirModelID;
    public Transform[] arrTfAir;
    // Ground materials of ShiJieDiTu in pairs: 2n the normal look, 2n+1 its grey (MapCell.ChangeCellStatus).
    public Material[] materialDiMian;

    private Dictionary<int, MapCell> dicMapCell = new Dictionary<int, MapCell>();
    private MapCell cellSend;
    private NetworkManager.ReceiveMessageDelegate msgDelegate;

    void Start()
    {
        foreach (MapCell cell in GameObject.Find("ChengChi").GetComponentsInChildren<MapCell>(true))
        {
            foreach (MapModelClass model in DataModelContro.GetMapModelData().Values)
            {
                if (model.MapName == cell.name && model.MapGroupName == cell.transform.parent.name)
                {
                    cell.modelClass = model;
                    dicMapCell[model.ModelID] = cell;
                }
            }
            // A stage marker on a city is a click on the city.
            GuanKa guanKa = cell.GetComponentInChildren<GuanKa>(true);
            if (guanKa != null)
                guanKa.GuanKaClicked += (sender, e) => cell.OnPointerClick();
        }
        msgDelegate = new NetworkManager.ReceiveMessageDelegate(MsgDelegate);
        NetManager.AddMessageDelegate(msgDelegate);
        AppDelegate.iShowAirMapNow = 0;
        GetMapMain();
        AppDelegate.LoadSceneEnd();
    }

    void OnDestroy()
    {
        NetManager.DelMessageDelegate(msgDelegate);
    }

    // Moves the camera over the air region iAirID in one second; air 0 is the whole map, out of the air view.
    public void MoveCameraToAir(byte iAirID, int iMoveType)
    {
        iAirModelID = iAirID;
        if (iAirID == 0)
        {
            AppDelegate.iShowAirMapNow = 0;
            foreach (MapCell cell in dicMapCell.Values)
            {
                cell.ChangeCellStatus(0);
                cell.ShowOutAirMap(true);
            }
        }
        if (arrTfAir == null || iAirID >= arrTfAir.Length || Camera.main == null)
            return;
        Vector3 pos = arrTfAir[iAirID].position;
        pos.z = Camera.main.transform.position.z;
        Camera.main.transform.DOMove(pos, 1f);
    }

    public void GetMapMain()
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((ushort)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST);
        bitStream.WriteUInt(iMyClubID);
        NetManager.Send(bitStream);
    }

    // The map list reply (byte result, short count, the cities) into AppDelegate, by model id and by link id.
    public static bool SetMapList(AppDelegate appDelegate, NetBitStream bitStream)
    {
        byte iRet = bitStream.ReadByte();
        if (iRet != 0)
        {
            DialogManager.CreateSingleButtonDialog("获取地图列表失败[" + iRet + "]。");
            return false;
        }
        appDelegate.dicMainMapList = new Dictionary<int, MapClass>();
        appDelegate.dicMainMapLinkList = new Dictionary<uint, MapClass>();
        short iCount = bitStream.ReadShort();
        for (int i = 0; i < iCount; i++)
            SetMapOne(appDelegate, bitStream);
        return true;
    }

    static MapClass SetMapOne(AppDelegate appDelegate, NetBitStream bitStream)
    {
        MapClass map = new MapClass();
        map.SetValue(bitStream);
        map.IDifficulty = MapFunctionClass.GetMapDifficultyByClass(map, appDelegate.clubClassMy.AbilityNow);
        appDelegate.dicMainMapList[map.ModelID] = map;
        appDelegate.dicMainMapLinkList[map.ID] = map;
        return map;
    }

    // A city the player has no map of can be explored once a city before it (unlockpre) is taken.
    void ShowMapList()
    {
        foreach (MapCell cell in dicMapCell.Values)
        {
            MapClass map;
            AppDelegate.dicMainMapList.TryGetValue(cell.modelClass.ModelID, out map);
            cell.blnCanOpen = false;
            if (map == null)
            {
                foreach (int iPre in cell.modelClass.PreMapIDs)
                    if (AppDelegate.dicMainMapList.ContainsKey(iPre) && AppDelegate.dicMainMapList[iPre].IsAcross > 0)
                        cell.blnCanOpen = true;
            }
            cell.Show(this, map);
            GuanKa guanKa = cell.GetComponentInChildren<GuanKa>(true);
            if (guanKa != null && map != null)
                guanKa.Show(map);
        }
    }

    public void SendOpen(MapModelClass model)
    {
        Send(MessageIdentifiers.MessageHeader.MAP_OPENMAP, (uint)model.ModelID);
    }

    public void SendLook(MapClass map, MapCell mapCell)
    {
        cellSend = mapCell;
        Send(MessageIdentifiers.MessageHeader.MAP_LOOKMAP, map.ID);
    }

    public void SendSpeed(MapClass map, MapCell mapCell)
    {
        cellSend = mapCell;
        Send(MessageIdentifiers.MessageHeader.MAP_SPEENOPENMAP, map.ID);
    }

    public void GetUnionMapByMapID(int iMapID)
    {
        Send(MessageIdentifiers.MessageHeader.MAP_GETUNIONMAPONE, (uint)iMapID);
    }

    void Send(MessageIdentifiers.MessageHeader msgHeader, uint iID)
    {
        NetBitStream bitStream = new NetBitStream();
        bitStream.BeginWrite((ushort)msgHeader);
        bitStream.WriteUInt(iID);
        NetManager.Send(bitStream);
    }

    // Replies: 13000 the list, shown on the recruit list (15027) that its cells read; 13002 explore (result,
    // int coin, the city, locked till its TimeEnd); 13003 look (result, the city); 13004 speed-up (result, int yuanbao, the city);
    // 23028 the union maps of the asked air region; 23029 one union map (result, the map).
    void MsgDelegate(NetBitStream bitStream)
    {
        int iMsgId = bitStream.MsgId;
        if (iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST)
        {
            if (SetMapList(AppDelegate, bitStream))
                NetManager.RecruitReward();
        }
        else if (iMsgId == (int)MessageIdentifiers.MessageHeader.MCITY_GETRECRUITUNIT)
            ShowMapList();
        else if (iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_OPENMAP || iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_LOOKMAP ||
            iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_SPEENOPENMAP)
        {
            byte iRet = bitStream.ReadByte();
            if (iRet != 0)
            {
                DialogManager.CreateSingleButtonDialog("操作失败[" + iRet + "]。");
                return;
            }
            int iCost = iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_LOOKMAP ? 0 : bitStream.ReadInt();
            MapClass map = SetMapOne(AppDelegate, bitStream);
            if (iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_OPENMAP)
            {
                AppDelegate.SetCoinAndYuanBao(-iCost, 0);
                dicMapCell[map.ModelID].blnCanOpen = false;
                dicMapCell[map.ModelID].Show(this, map);
                return;
            }
            if (iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_SPEENOPENMAP)
            {
                AppDelegate.SetCoinAndYuanBao(0, -iCost);
                Destroy(cellSend.UseToolsDialog);
            }
            cellSend.Show(this, map);
        }
        else if (iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_GETUNIONMAPLIST && iAirModelID > 0)
        {
            AppDelegate.iShowAirMapNow = iAirModelID;
            foreach (MapCell cell in dicMapCell.Values)
            {
                UnionMapClass unionMap;
                AppDelegate.dicUnionMapShowList.TryGetValue(cell.modelClass.ModelID, out unionMap);
                if (cell.modelClass.AirID == iAirModelID)
                    cell.ShowInAirMap(this, unionMap, true);
                else
                    cell.ChangeCellStatus(2);
            }
            MoveCameraToAir((byte)iAirModelID, 1);
        }
        else if (iMsgId == (int)MessageIdentifiers.MessageHeader.MAP_GETUNIONMAPONE && bitStream.ReadByte() == 0)
        {
            UnionMapClass unionMap = new UnionMapClass();
            unionMap.SetValue(bitStream, MessageIdentifiers.MessageHeader.MAP_GETUNIONMAPONE);
            unionMap.IDifficulty = MapFunctionClass.GetUnionMapDifficultyByClass(unionMap, AppDelegate.clubClassMy.AbilityNow);
            UIManager.GetInstance().GetChild(EUIType.UnionMatchBeginLayer).GetComponent<UnionMatchBeginLayer>().ShowLayer(unionMap);
        }
    }
}
