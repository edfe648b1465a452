/*
 * Holds one map stage row: names, unlock cost, links to previous and next stages, route crossings,
 * boss ids and recruitment tables. SetValue must run first, because it splits several delimited
 * strings into parallel int arrays. The three recruit lookup methods then scan the recruitcost
 * tiers in stored order. Each returns one column from the first tier whose prestige threshold the
 * caller meets, or -1.
 */
using UnityEngine;
using LitJson;
public class MapModelClass
{
    
    private string _name = string.Empty;
    private int _modelID;
    private int _airID;
    private string _mapgroupname = string.Empty;//所在哪个据点
    private string _mapname = string.Empty;//据点中的位置
    private int _openPay = 0;
    private int _openTime = 0;
    private byte _maxround = 0;
    private int[] _nextmapIDs;//下一步关卡
    private int[] _premapIDs;
    private int[] _nextAirIDs;	
    private int[] _crosssid;
    /// <summary>
    /// These recruitment arrays stay null until SetValue finds the matching column, so callers must
    /// check for null before indexing.
    /// </summary>
    private int[] _recruitUnionId = null;
    private int[] _recruitPrestige = null;
    private int[] _recruitWeight = null;
    private int[] _recruitCostPrestige = null;
    private int[] _recruitCostCoin = null;
    private int[] _recruitCostTime = null;
    private int[] _recruitCostMaxPrestige = null;
    private int[] _crosssnum;
    private int _recruitMax;
    private int _recruitCoin;
    private byte _type;
    /// <summary>
    /// SetValue never reads union money or union points, so AwardUnionMoney and AwardUnionJifen
    /// always report these starting values. Only the deduction value is loaded, and only when it is
    /// present.
    /// </summary>
    private int _awardUnionMoney = 1000;
    private int _awardUnionJifen = 1;
    private int _awardUnionDecJifen =0;
    private string _bossids = string.Empty;
    private int _iPrestige;
    private byte _fogValue;
    public MapModelClass(){ }
    
    public int[] RecruitCostPrestige
    {
        get { return _recruitCostPrestige; }
    }

    public int[] RecruitCostCoin
    {
        get { return _recruitCostCoin; }
    }
    public int[] RecruitCostTime
    {
        get { return _recruitCostTime; }
    }

    public int[] RecruitCostMaxPrestige
    {
        get { return _recruitCostMaxPrestige; }
    }

    /// <summary>
    /// 最大威望是根据威望所定的
    /// </summary>
    public int RecruitMaxPrestige(int iPrestige)
    {
        // The first matching tier wins, so when tiers are listed from the highest threshold down,
        // a player gets the highest tier reached. Example: with recruitcost
        // "100,5,60,200|0,2,30,50" and iPrestige 40, tier 0 is skipped (40 < 100) and tier 1
        // returns 50. With iPrestige 150 the result is 200.
        if (_recruitCostPrestige != null)
        {
            for (int i = 0; i < _recruitCostPrestige.Length; i++)
            {
                if (iPrestige >= _recruitCostPrestige[i])
                {                    
                    return _recruitCostMaxPrestige[i];
                }            
            }     
        }
        // -1 means that no tier matched or that no recruitcost column was loaded.
        return -1;
    }

    /// <summary>
    /// Runs the same tier search but returns the third column, the time value. For the example
    /// above and prestige 40, it gives 30.
    /// </summary>
    public int RecruitMax(int iPrestige)
    {
        if (_recruitCostPrestige != null)
        {
            for (int i = 0; i < _recruitCostPrestige.Length; i++)
            {
                if (iPrestige >= _recruitCostPrestige[i])
                {
                    return _recruitCostTime[i];
                }
            }
        }
        return -1;
    }
    /// <summary>
    /// Runs the same tier search but returns the second column, the coin value. For the example
    /// above and prestige 40, it gives 2.
    /// </summary>
    public int RecruitCoin(int iPrestige)
    {
        if (_recruitCostPrestige != null)
        {
            for (int i = 0; i < _recruitCostPrestige.Length; i++)
            {
                if (iPrestige >= _recruitCostPrestige[i])
                {
                    return _recruitCostCoin[i];
                }
            }
        }
        return -1;
    }
    
    public int IPrestige
    {
        get { return _iPrestige; }
    }
    public int ModelID
    {
        get { return _modelID; }
    }
    public int AirID
    {
        get { return _airID; }
    }
    /// <summary>
    /// Unlike most values here, Type can be reassigned after loading.
    /// </summary>
    public byte Type
    {
        get { return _type; }
        set { _type = value; }
    }
    public string Name{
        get { return _name; }
    }
    public string MapGroupName
    {
        get { return _mapgroupname; }
    }
    public string MapName
    {
        get { return _mapname; }
    }

    /// <summary>
    /// 地图解锁价格
    /// </summary>
    public int OpenPay
    {
        get { return _openPay; }
    }
    /// <summary>
    /// CD时间
    /// </summary>
    public int OpenTime
    {
        get { return _openTime; }
    }
    /// <summary>
    /// 下一步关卡id数组
    /// </summary>
    public int[] NextMapIDs
    {
        get { return _nextmapIDs; }
    }
    public int[] PreMapIDs
    {
        get { return _premapIDs; }
    }
    /// <summary>
    /// 下一步地图id数组
    /// </summary>
    public int[] NextAirIDs
    {
        get { return _nextAirIDs; }
    }
    /// <summary>
    /// 路线跨地图切换时的地图组id
    /// </summary>
    public int[] Crosssids
    {
        get { return _crosssid; }
    }
    /// <summary>
    /// 路线跨地图切换时每个地图组的起始点
    /// </summary>
    public int[] Crosssnums
    {
        get { return _crosssnum; }
    }
    public int[] RecruitUnionId
    {
        get { return _recruitUnionId; }
    }
    public int[] RecruitPrestige
    {
        get { return _recruitPrestige; }
    }
    public int[] RecruitWeight
    {
        get { return _recruitWeight; }
    }
    public string Bossids
    {
        get { return _bossids; }
    }
    public int AwardUnionMoney
    {
        get { return _awardUnionMoney; }
    }
    public int AwardUnionJifen
    {
        get { return _awardUnionJifen; }
    }
    public int AwardUnionDecJifen
    {
        get { return _awardUnionDecJifen; }
    }
    public byte FogValue
    {
        get { return _fogValue; }
    }
    public void SetValue(JsonData data)
    {
        _modelID = (int)data["gridid"];
        _name = (string)data["name"];
        _airID = (int)data["air"];
        _type = (byte)(int)data["type"];
        _mapgroupname = (string)data["mapgroupname"];
        _mapname = (string)data["mapname"];
        _openPay = (int)data["spendgold"];
        _openTime = (int)data["spendtime"];
        _maxround = (byte)(int)data["maxround"];
        // A null uniondefscore leaves AwardUnionDecJifen at its initial 0.
        if (data["uniondefscore"] != null)
        {
            _awardUnionDecJifen = (int)data["uniondefscore"];
        }
        if (data["recruitcost"] != null)
        {
            // Each '|'-separated tier holds the prestige threshold, coin, time and max prestige,
            // in that order. A non-empty tier with fewer than four numbers makes the indexing
            // throw.
            string[] strTemp = ((string)data["recruitcost"]).Split('|');
            _recruitCostPrestige = new int[strTemp.Length];
            _recruitCostCoin = new int[strTemp.Length];
            _recruitCostTime = new int[strTemp.Length];
            _recruitCostMaxPrestige = new int[strTemp.Length];
            for (int i = 0; i < strTemp.Length; i++)
            {
                // An empty tier, such as the one after a trailing '|', keeps zeros in all four
                // arrays. Its threshold of 0 then matches any non-negative prestige.
                if (!string.IsNullOrEmpty(strTemp[i]))
                {
                    string[] strTemp1 = strTemp[i].Split(',');
                    _recruitCostPrestige[i] = int.Parse(strTemp1[0]);
                    _recruitCostCoin[i] = int.Parse(strTemp1[1]);

                    _recruitCostTime[i] = int.Parse(strTemp1[2]);
                    _recruitCostMaxPrestige[i] = int.Parse(strTemp1[3]);

                }
            }
        }
        string strPre = string.Empty;
        string[] str = null;
        int iIndex = 0;
        // unlockpre is a comma list of stage ids, so "3,4" gives PreMapIDs {3,4}. A null value
        // leaves the array null.
        if (data["unlockpre"] != null)
        {
            strPre = (string)data["unlockpre"];
            str = strPre.Split(',');

            if (str.Length > 0)
            {
                _premapIDs = new int[str.Length];
                for (iIndex = 0; iIndex < str.Length; iIndex++)
                {
                    _premapIDs[iIndex] = int.Parse(str[iIndex]);
                }
            }
        }
        // Any exception while reading or parsing nextmaps is swallowed. If it happens after the
        // array is created, entries from the failing position onward stay 0. If it happens
        // earlier, NextMapIDs stays null.
        try
        {
            strPre = (string)data["nextmaps"];
            str = strPre.Split(',');

            if (str.Length > 0)
            {
                _nextmapIDs = new int[str.Length];
                for (iIndex = 0; iIndex < str.Length; iIndex++)
                {
                    _nextmapIDs[iIndex] = int.Parse(str[iIndex]);
                }
            }
        }
        catch (System.Exception ex)
        { }
        // nextairs is parsed the same way as unlockpre and fills NextAirIDs.
        if (data["nextairs"] != null)
        {
            string strNextAirs = (string)data["nextairs"];
            string[] strTempAirs = strNextAirs.Split(',');
            
            if (strTempAirs.Length > 0)
            {
                _nextAirIDs = new int[strTempAirs.Length];
                for (iIndex = 0; iIndex < strTempAirs.Length; iIndex++)
                {
                    _nextAirIDs[iIndex] = int.Parse(strTempAirs[iIndex]);
                }
            }
        }
        string strCross = string.Empty;
        strCross = (string)data["crosssid"];
        // An empty string or "0" means there are no crossings. Otherwise each '|' segment is
        // "groupId,startPoint", so "3,1|4,5" gives Crosssids {3,4} and Crosssnums {1,5}.
        if (!string.IsNullOrEmpty(strCross) && (strCross != "0"))
        {
            string[] strTempCross = strCross.Split('|');
            if (strTempCross.Length > 0)
            {
                _crosssid = new int[strTempCross.Length];
                _crosssnum = new int[strTempCross.Length];
                for (iIndex = 0; iIndex < strTempCross.Length; iIndex++)
                {
                    _crosssid[iIndex] = int.Parse(strTempCross[iIndex].Split(',')[0]);
                    _crosssnum[iIndex] = int.Parse(strTempCross[iIndex].Split(',')[1]);
                }
            }
        }
        //boss 配置
        _bossids = (string)data["bossids"];//5|6
        // Each '|' segment is "unionId,prestige,weight", so "7,0,50|8,100,30" gives RecruitUnionId
        // {7,8}, RecruitPrestige {0,100} and RecruitWeight {50,30}. An empty string leaves all
        // three arrays null.
        string _strSoldier = (string)data["recruitsoldier"];
        if (_strSoldier != string.Empty)
        {
            string[] _strTempSoldier = _strSoldier.Split('|');
            if (_strTempSoldier.Length > 0)
            {
                _recruitUnionId = new int[_strTempSoldier.Length];
                _recruitPrestige = new int[_strTempSoldier.Length];
                _recruitWeight = new int[_strTempSoldier.Length];
                for (iIndex = 0; iIndex < _strTempSoldier.Length; iIndex++)
                {
                    _recruitUnionId[iIndex] = int.Parse(_strTempSoldier[iIndex].Split(',')[0]);
                    _recruitPrestige[iIndex] = int.Parse(_strTempSoldier[iIndex].Split(',')[1]);
                    _recruitWeight[iIndex] = int.Parse(_strTempSoldier[iIndex].Split(',')[2]);

                }
            }
        }
        // These last four keys are read unconditionally, so each must hold an int. fogvalue is
        // also narrowed to byte.
        _recruitMax = (int)data["recruittime"];
        _recruitCoin = (int)data["recruitgold"];
        _iPrestige = (int)data["MaxPrestige"];
        _fogValue = (byte)(int)data["fogvalue"];
       
    }
}
