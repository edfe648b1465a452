/*
 * Represents one map stage as sent by the server: boss data, the cell it sits on, turn counts,
 * award data, strength, open state and the NPC units placed on it. SetValue fills it from a
 * NetBitStream in a fixed order, and the message header passed in decides which optional fields
 * are on the wire. Setting ModelID also refreshes ModelClass through MapFunctionClass, so the two
 * stay paired. After reading, a garrison ID list that starts with a comma is rewritten without its
 * leading empty entry.
 */
using System;
using System.Text;
using LitJson;
using static MessageIdentifiers;

public class MapClass
{
	private uint _ID;
	public uint ID
    {
		set { _ID = value; }
        get { return _ID; }
    }
    private MapModelClass _modelClass;
    public MapModelClass ModelClass
    {
        set
        {
            _modelClass = value;
        }
        get { return _modelClass; }
    }

    private string _strAwardAdd = string.Empty;
    public string StrAwardAdd
    {
        set
        {
            _strAwardAdd = value;
        }
        get { return _strAwardAdd; }
    }
    private int _expedition = 0;
    public int Expedition
    {
        set { _expedition = value; }
        get { return _expedition; }
    }
    private int _iStrength = 0;
    public int IStrength
    {
        set { _iStrength = value; }
        get { return _iStrength; }
    }


    private  int _mapCellID;
    public  int MapCellID
    {
        set
        {
            _mapCellID = value;
        }
        get { return _mapCellID; }
    }

    private int _modelID;
    public int ModelID
    {
        set
        {
            _modelID = value;
            // Looks up the model for the new ID; ModelClass becomes null when the ID is not in the
            // map model data.
            _modelClass = MapFunctionClass.GetMapModelClassByModelID(_modelID);
        }
        get { return _modelID; }
        
    }
    private int _mapLinkID;
    public int MapLinkID
    {
        set
        {
            _mapLinkID = value;
        }
        get
        {
            return _mapLinkID;
        }
    }
    private byte _myNeedNum;
    public byte MyNeedNum
    {
        set
        {
            _myNeedNum = value;
        }
        get
        {
            return _myNeedNum;
        }
    }
    private byte _npcNeedNum;
    public byte NpcNeedNum
    {
        set
        {
            _npcNeedNum = value;
        }
        get
        {
            return _npcNeedNum;
        }
    }
    private byte _turnNow;
    public byte TurnNow
    {
        set
        {
            _turnNow = value;
        }
        get
        {
            return _turnNow;
        }
    }
    private byte _turnMax;
    public byte TurnMax
    {
        set
        {
            _turnMax = value;
        }
        get
        {
            return _turnMax;
        }
    }

    /// <summary>
    /// Read-only; only SetValue writes it.
    /// </summary>
    private int _boss;
    public int Boss
    {
    get { return _boss; }
    }
    
    private byte _isDropDebris = 0;
    public byte IsDropDebris
    {
        set
        {
            _isDropDebris = value;
        }
        get
        {
            return _isDropDebris;
        }
    }

    private byte _isAcross = 0;
    public byte IsAcross 
    {
        set
        {
            _isAcross = value;
        }
        get
        {
            return _isAcross ;
        }
    }

    private byte _npcNum;
    public byte NpcNum
    {
        set
        {
            _npcNum = value;
        }
        get
        {
            return _npcNum;
        }
    }

    private int _bossAttTime;
    public int BossAttTime
    {
        set
        {
            _bossAttTime = value;
        }
        get
        {
            return _bossAttTime;
        }
    }

    private byte _isRefrashFree = 0;
    public byte IsRefrashFree
    {
        set
        {
            _isRefrashFree = value;
        }
        get
        {
            return _isRefrashFree;
        }
    }

    private int _iGetPayTimer = 0;
    public int IGetPayTimer
    {
        set { _iGetPayTimer = value; }
        get { return _iGetPayTimer; }
    }

    private UnitClass[] _arrNPCList;
    public UnitClass[] ArrNPCList
    {
        set
        {
            _arrNPCList = value;
        }
        get
        {
            return _arrNPCList;
        }
    }
    private JsonData _arrAward;
    public JsonData ArrAward
    {
        set
        {
            _arrAward = value;
        }
        get
        {
            return _arrAward;
        }
    }


    /// <summary>
    /// Starts at 1 and is not touched by SetValue.
    /// </summary>
    private int _iDifficulty = 1;
    public int IDifficulty
    {
        set { _iDifficulty = value; }
        get { return _iDifficulty; }
    }
    private bool _isOpen;
    public bool IsOpen
    {
        set
        {
            _isOpen = value;
        }
        get
        {
            return _isOpen;
        }
    }
    private int _timeEnd;
    public int TimeEnd
    {
        set
        {
            _timeEnd = value;
        }
        get
        {
            return _timeEnd;
        }
    }

    private string _strGarrisonID = string.Empty;
    public string StrGarrisonID
    {
        set { _strGarrisonID = value; }
        get { return _strGarrisonID; }
    }

	/// <summary>
	/// Each read advances the stream, so the order below must match the sender. With the default
	/// header every optional field is read. Any other header drops Expedition, and
	/// MAP_REFRASHMAPONE also drops the garrison string and the pay timer.
	/// </summary>
	public void SetValue(NetBitStream bitStream, MessageIdentifiers.MessageHeader msgHeader = default(MessageIdentifiers.MessageHeader))
	{

        _boss = bitStream.ReadInt();
        _bossAttTime = bitStream.ReadInt();
        _isDropDebris = bitStream.ReadByte();
        _isAcross = bitStream.ReadByte();

        MapCellID = bitStream.ReadInt();
        MyNeedNum = bitStream.ReadByte();
        NpcNeedNum = bitStream.ReadByte();
        TurnNow = bitStream.ReadByte();
        TurnMax = bitStream.ReadByte();
        string str = bitStream.ReadString();

      

      

        // ArrAward holds the parsed JSON object. StrAwardAdd stores the next unsigned value as the
        // text "1,<value>", so 250 becomes "1,250".
        ArrAward = JsonMapper.ToObject(str);
        StrAwardAdd = "1," + bitStream.ReadUInt();
        IStrength = bitStream.ReadInt();
        // Expedition is present only when no header is passed, that is, when msgHeader has its
        // default value.
        if (msgHeader == default(MessageHeader))
        {
            Expedition = bitStream.ReadInt();
        }
        
        IsOpen = Convert.ToBoolean(bitStream.ReadByte());
        TimeEnd = bitStream.ReadInt();
        MapLinkID = bitStream.ReadInt();
        ID = bitStream.ReadUInt();
        // Set through the property so ModelClass is looked up; the value is read as an unsigned
        // short.
        ModelID = bitStream.ReadUShort();
        
         IsRefrashFree = bitStream.ReadByte();

         // The single-map refresh message omits these two fields, so in that case they keep their
         // previous values.
         if (msgHeader != MessageHeader.MAP_REFRASHMAPONE)
         {
             StrGarrisonID = bitStream.ReadString();
             IGetPayTimer = bitStream.ReadInt();
         }
        NpcNum = bitStream.ReadByte();
        // The NPC count byte sizes the array, so 0 gives an empty array. Each unit reads its own
        // data from the same stream using the all-map-list header.
        ArrNPCList = new UnitClass[NpcNum];
       
        for (int index = 0; index < NpcNum; index++)
        {
            UnitClass uc = new UnitClass();
            uc.SetValueByData(bitStream, MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST, 1);
            ArrNPCList[index] = uc;
        }

        // Strips a leading comma. ",12,34" splits into "", "12", "34": index 0 is skipped, index 1
        // is appended bare and later items get a comma, giving "12,34". A lone "," becomes empty.
        if (!string.IsNullOrEmpty(StrGarrisonID))
        {
            char[] arrchar = StrGarrisonID.ToCharArray();
            if (arrchar[0] == ',')
            {
                StringBuilder sb = new StringBuilder();
                string[] arrSplit = StrGarrisonID.Split(',');
                StrGarrisonID = string.Empty;
                for (int i = 0; i < arrSplit.Length; i++)
                {
                    if (i == 1)
                    {
                        sb.Append(arrSplit[i]);
                        continue;
                    }
                    else if (i == 0)
                    {
                        continue;
                    }
                    sb.Append(",");
                    sb.Append(arrSplit[i]);
                }
                StrGarrisonID = sb.ToString();
            }
        }
	}
}
