/*
 * Holds one map entry and the NPC army that defends it, decoded from a network stream. SetValue
 * reads the fields in a fixed wire order. Assigning ModelID through its property also looks up the
 * map model in DataModelController. Only a MAP_GETUNIONMAPONE message goes on to decode the NPC
 * list, and each NPC is read by UnitClass.SetValueByData as player 1.
 */
using UnityEngine;

public class UnionMapClass
{
    private int _modelID;
    private int _airID;
    private int _mapCellID;
    private int _mapLinkID;
    private byte _myNeedNum;
    private byte _npcNeedNum;
    private byte _npcNum;

    /// <summary>
    /// Arm category, owner id and difficulty start at 1 and keep that value until SetValue or a
    /// setter writes them.
    /// </summary>
    private byte _armCategory = 1;

    private int _ownerCID = 1;

    private string _ownerName = string.Empty;

    private int _ownerUnionID;

    private string _ownerUnionName = string.Empty;

    private int _endTime;

    private UnitClass[] _arrNPCList;
    private MapModelClass _modelClass;

    private int _iStrength;
    private int _iDifficulty = 1;
    public UnionMapClass()
    {

    }
    public int ModelID
    {
        get { return _modelID; }
        set 
        { 
            _modelID = value;
            
            // Keeps ModelClass in step with the id on every assignment; ModelClass can still be
            // replaced separately through its own setter.
            _modelClass = DataModelController.GetInstance().GetMapModelClassByModelID(_modelID);
        }
    }

    public MapModelClass ModelClass
    {
        get { return _modelClass; }
        set { _modelClass = value; }
    }

    public byte MyNeedNum
    {
        get { return _myNeedNum; }
        set { _myNeedNum = value; }
    }

    public byte NpcNeedNum
    {
        get { return _npcNeedNum; }
        set { _npcNeedNum = value; }
    }

    public int MapLinkID
    {
        get { return _mapLinkID; }
        set { _mapLinkID = value; }
    }

    public int MapCellID
    {
        get
        {
            return _mapCellID;
        }
        set
        {
            _mapCellID = value;
        }
    }

    public byte NpcNum
    {
        get { return _npcNum; }
        set { _npcNum = value; }
    }

    public UnitClass[] ArrNPCList
    {
        get { return _arrNPCList; }
        set { _arrNPCList = value; }
    }

    public int IDifficulty
    {
        get { return _iDifficulty; }
        set { _iDifficulty = value; }
    }

    /// <summary>
    /// These owner, arm and time properties have no setter, so SetValue is the only place in this
    /// class that changes them.
    /// </summary>
    public byte ArmCategory
    {
        get { return _armCategory; }
    }

    public int OwnerCID
    {
        get { return _ownerCID; }
    }

    public string OwnerName
    {
        get { return _ownerName; }
    }

    public int OwnerUnionID
    {
        get { return _ownerUnionID; }
    }

    public string OwnerUnionName
    {
        get { return _ownerUnionName; }
    }

    public int EndTime
    {
        get { return _endTime; }
    }

    public int IStrength
    {
        get { return _iStrength; }
        set
        {
            _iStrength = value;
        }
    }

    public int AirID
    {
        get { return _airID; }
    }

    /// <summary>
    /// Each read advances the stream, so the fields must be read in exactly this order. The header
    /// defaults to the enum's zero value and is used only in the MAP_GETUNIONMAPONE comparison
    /// below.
    /// </summary>
    public void SetValue(NetBitStream bitStream, MessageIdentifiers.MessageHeader msgHeader = default(MessageIdentifiers.MessageHeader))
    {
        // Goes through the property rather than the field, so the map model is looked up as soon
        // as the id is read.
        ModelID = bitStream.ReadInt();
        _airID = bitStream.ReadInt();
        _iStrength = bitStream.ReadInt();
        _mapCellID = bitStream.ReadInt();
        _armCategory = bitStream.ReadByte();
        _ownerCID = bitStream.ReadInt();
        _ownerName = bitStream.ReadString();
        _ownerUnionID = bitStream.ReadInt();
        _ownerUnionName = bitStream.ReadString();
        _endTime = bitStream.ReadInt();
        MyNeedNum = bitStream.ReadByte();
        NpcNeedNum = bitStream.ReadByte();
        // Only the single-map message carries the NPC block: a byte count followed by that many
        // unit records. For any other header, NpcNum and ArrNPCList keep whatever values they held
        // before.
        if (msgHeader == MessageIdentifiers.MessageHeader.MAP_GETUNIONMAPONE)
        {
            NpcNum = bitStream.ReadByte();
            // A count of 0 gives an empty array. Each record is decoded with player number 1,
            // which makes UnitClass take the non-player branches, for example starting at full
            // soldier count.
            ArrNPCList = new UnitClass[NpcNum];
            for (int i = 0; i < NpcNum; i++)
            {
                UnitClass npc = new UnitClass();
                npc.SetValueByData(bitStream, msgHeader, 1);
                ArrNPCList[i] = npc;
            }
        }
    }
}
