/*
 * Holds the player's union membership data as read from the server. SetValue reads the common
 * fields in a fixed order. Only for the UNION_GETMYINFO message does it also read a tail:
 * JunLingNum, a buff pair and a comma list stored as StrAirGet. Assigning StrAirGet also rebuilds
 * ArrGetAwardAir, so the string and the array stay in step.
 */
using System;
/// <summary>
/// 玩家 公会信息
/// </summary>
public class UnionClass
{
    
    private uint _clubid;
    public uint ClubId
    {
        get { return _clubid; }
        set { _clubid = value; }
    }

    private string _name = string.Empty;
    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    private int _unionid;
    public int UnionId
    {
        get { return _unionid; }
        set { _unionid = value; }
    }

    private int _donate;
    public int Donate 
    {
        get { return _donate; }
        set { _donate = value; }
    }

    private int _status1;
    public int Status1
    {
        get { return _status1; }
        set { _status1 = value; }
    }

    private int _status2;
    public int Status2
    {
        get { return _status2; }
        set { _status2 = value; }
    }


    private int _paynum;
    public int PayNum 
    {
        get { return _paynum; }
        set { _paynum = value; }
    }

    private int _paytime;
    public int PayTime 
    {
        get { return _paytime; }
        set { _paytime = value; }
    }

    private int _coinnum;
    public int CoinNum
    {
        get { return _coinnum; }
        set { _coinnum = value; }
    }

    private int _buildtime;
    public int BuildTime
    {
        get { return _buildtime; }
        set { _buildtime = value; }
    }

    private int _appplytime;
    public int ApplyTime
    {
        get { return _appplytime; }
        set { _appplytime = value; }
    }

    private int _revisestatus;
    public int ReviseStatus 
    {
        get { return _revisestatus; }
        set { _revisestatus = value; }
    }

    private int _revisenotic;
    public int ReviseNotic
    {
        get { return _revisenotic; }
        set { _revisenotic = value; }
    }
    /// <summary>
    /// Filled only by the StrAirGet setter; null until a non-empty string is assigned.
    /// </summary>
    private int[] _arrGetAwardAir;
    public int[] ArrGetAwardAir
    {
        get { return _arrGetAwardAir; }
    }
    private byte _junlingnum;
    public byte JunLingNum
    {
        get { return _junlingnum; }
        set { _junlingnum = value; }
    }
    private int _buffEndTime;
    public int BuffEndTime
    {
        get { return _buffEndTime; }
        set { _buffEndTime = value; }
    }

    private int _buffValue;
    public int BuffValue
    {
        get { return _buffValue; }
        set { _buffValue = value; }
    }

    private string _strAirGet = string.Empty;
    public string StrAirGet
    {
        get { return _strAirGet; }
        // Splits on commas and parses each part, with empty parts left as 0. For example, "3,,7"
        // gives [3, 0, 7] and "3,7," gives [3, 7, 0]. An empty string leaves the previous array in
        // place. A non-numeric part throws after the string is already stored.
        set 
        {
            _strAirGet = value;
            GameUtils.doDebug(_strAirGet);
            if (_strAirGet != string.Empty)
            {
                string[] arrstr = _strAirGet.Split(',');
                _arrGetAwardAir = new int[arrstr.Length];
                for (int i = 0; i < arrstr.Length; i++)
                {
                    if (arrstr[i] != string.Empty)
                    {
                        _arrGetAwardAir[i] = int.Parse(arrstr[i]);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Read order and widths must match the sender: the two statuses are bytes, and the pay count
    /// and coin count are shorts, all widened to int.
    /// </summary>
    public void SetValue(NetBitStream bitStream,MessageIdentifiers.MessageHeader msgHeader = default(MessageIdentifiers.MessageHeader))
    {
        _clubid = bitStream.ReadUInt();
        _name = bitStream.ReadString();
        _unionid = bitStream.ReadInt();
        _donate = bitStream.ReadInt();
        _status1 = bitStream.ReadByte();
        _status2 = bitStream.ReadByte();
        _paynum = bitStream.ReadShort();
        _paytime = bitStream.ReadInt();
        _coinnum = bitStream.ReadShort();
        _buildtime = bitStream.ReadInt();
        _appplytime = bitStream.ReadInt();
        _revisestatus = bitStream.ReadInt();
        _revisenotic = bitStream.ReadInt();
        // Only this header carries the extra tail; for other headers these fields keep their
        // previous values.
        if (msgHeader == MessageIdentifiers.MessageHeader.UNION_GETMYINFO)
        {
            JunLingNum = bitStream.ReadByte();
            string tempAddBuff = bitStream.ReadString();
            // The buff text is "endTime,value"; when it is empty, BuffEndTime and BuffValue are
            // left unchanged.
            if (tempAddBuff != string.Empty)
            {
                string[] arrAddBuff = tempAddBuff.Split(',');
                
                BuffEndTime = int.Parse(arrAddBuff[0]);
                BuffValue = int.Parse(arrAddBuff[1]);
            }
            // Assigned through the property so ArrGetAwardAir is rebuilt.
            StrAirGet = bitStream.ReadString();
        }

    }
}
