/*
 * Holds a player's main-city club state received from the server and derives an officer rank from
 * it. SetValue reads every field from a NetBitStream in a fixed wire order. It then calls
 * ShowOfficerID, which turns the state count and prestige just read into IOffcierID using the
 * officer thresholds from DataModelController. The properties are plain get/set wrappers, so
 * callers can also change values after a read.
 */
using System;
using System.Collections.Generic;

public class MainCityClubClass
{
    private int _iZanGongNum;
    public int iZanGongNum
    {
        get { return _iZanGongNum; }
        set { _iZanGongNum = value; }
    }
    private byte _iMClevel;
    public byte iMClevel
    {
        get { return _iMClevel; }
        set { _iMClevel = value; }
    }
    private int _iMCEndtime;
    public int iMCEndtime
    {
        get { return _iMCEndtime; }
        set { _iMCEndtime = value; }
    }
    private int _iPersonnum;
    public int iPersonnum
    {
        get { return _iPersonnum; }
        set { _iPersonnum = value; }
    }
    private int _iTimeZBbefore;
    public int iTimeZBbefore
    {
        get { return _iTimeZBbefore; }
        set { _iTimeZBbefore = value; }
    }
    private int _ipersonMax;
    public int ipersonMax
    {
        get { return _ipersonMax; }
        set { _ipersonMax = value; }
    }
    private int _ipersonMaxvip;
    public int ipersonMaxvip
    {
        get { return _ipersonMaxvip; }
        set { _ipersonMaxvip = value; }
    }
    private int _iGarrison;
    public int iGarrison
    {
        get { return _iGarrison; }
        set { _iGarrison = value; }
    }
    private int _iPay;
    public int iPay
    {
        get { return _iPay; }
        set { _iPay = value; }
    }
    /// <summary>
    /// Defaults to true until SetValue overwrites it from a stream byte.
    /// </summary>
    private bool _bMainCityUp=true;
    public bool bMainCityUp
    {
        get { return _bMainCityUp; }
        set { _bMainCityUp = value; }
    }
    private int _iTimeGarrison = 0;
    public int ITimeGarrison
    {
        get { return _iTimeGarrison; }
        set { _iTimeGarrison = value; }
    }
    private int _iStateNum = 0;
    public int IStateNum
    {
        get { return _iStateNum; }
        set { _iStateNum = value; }
    }
    private int _iPrestige = 0;
    public int IPrestige
    {
        get { return _iPrestige; }
        set { _iPrestige = value; }
    }
    private int _iRewardTime = 0;
    public int IRewardTime
    {
        get { return _iRewardTime; }
        set { _iRewardTime = value; }
    }
    private int _iOffcierID = 0;
    public int IOffcierID
    {
        get { return _iOffcierID; }
        set { _iOffcierID = value; }
    }
    private string _sRewardID;
    public string sRewardID
    {
        get { return _sRewardID; }
        set { _sRewardID = value; }
    }


  
    
    string strGrid1 = string.Empty;
    string strGrid2 = string.Empty;
    string strGrid3 = string.Empty;
    string strGrid4 = string.Empty;
    /// <summary>
    /// Computes the officer rank as the lower of two ranks, one reached by the state count and one
    /// by prestige. Every officer model's NeedState and Needprestige values are gathered into
    /// separate lists and sorted ascending. Index i then holds the i-th smallest threshold of each
    /// kind, whichever officer it came from.
    /// </summary>
    public void ShowOfficerID(int istate, int iprestige)
    {
        int state =0;
        int prestige=0;
        List<int> lsistate = new List<int>();
        List<int> lsprestige = new List<int>();
        Dictionary<int, OfficerClass> dic = DataModelController.GetInstance().GetOfficerModelData();
        foreach (KeyValuePair<int, OfficerClass> temp in dic)
        {
            lsistate.Add(temp.Value.NeedState);
            lsprestige.Add(temp.Value.Needprestige);
        }
        lsistate.Sort();
        lsprestige.Sort();
        // Reads the first 30 sorted thresholds, so the officer table needs at least 30 entries.
        // The lists are ascending, so the last matching index wins. For example, state thresholds
        // 0,10,20 and istate 15 give state 2, and a value below the smallest threshold leaves 0.
        for (int i = 0; i < 30; i++)
        {
            if (istate >= lsistate[i])
            {
                state = i + 1;
            }
            if (iprestige >= lsprestige[i])
            {
                prestige = i + 1;
            }
        }
        // Keeps the smaller rank: state 2 with prestige 1 gives IOffcierID 1.
        if(state>=prestige)
        {
            _iOffcierID=prestige;    
        }
        else
        {
            _iOffcierID = state;
        }
        
    }

    /// <summary>
    /// Field order and read widths must match the sender exactly. Each read advances the stream, so
    /// reordering a read or changing its width shifts every later field.
    /// </summary>
    public void SetValue(NetBitStream bitStream)
    {
        iZanGongNum = bitStream.ReadInt();
        iMClevel = bitStream.ReadByte();
        strGrid1 =bitStream.ReadString();
        strGrid2 = bitStream.ReadString();
        strGrid3 = bitStream.ReadString();
        strGrid4 = bitStream.ReadString();

        // Any nonzero byte means true.
        if (bitStream.ReadByte() == 0)
        {
            bMainCityUp = false;
        }
        else
        {
            bMainCityUp = true;
        }


        iMCEndtime = bitStream.ReadInt();
        iPersonnum = bitStream.ReadInt();
        iTimeZBbefore = bitStream.ReadInt();
        ipersonMax = bitStream.ReadInt();
        // Read as a single byte although it is stored as an int.
        ipersonMaxvip=bitStream.ReadByte();

        _iGarrison = bitStream.ReadInt();
        _iPay = bitStream.ReadInt();
        _iTimeGarrison = bitStream.ReadInt();
        _iStateNum = bitStream.ReadInt();
        _iPrestige = bitStream.ReadInt();
        _iRewardTime = bitStream.ReadInt();
        _sRewardID = bitStream.ReadString();
        // Must run after the state count and prestige are read, because it derives the rank from
        // them.
        ShowOfficerID(_iStateNum, _iPrestige);
       

    }
}
