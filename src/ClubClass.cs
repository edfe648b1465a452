/*
 * Keeps a player's account-wide state (currencies, VIP level, daily counters, shop and
 * monthly-card timers, rank and main-city data, bans) taken from one network message. SetValue
 * reads every networked field in a single fixed sequence. It also derives the VIP level from the
 * recharge total through a private threshold table instead of reading it from the stream. Most
 * properties also have setters, so other code can update single values locally after the load. A
 * later SetValue call then replaces them all, the recomputed VIP level included.
 */
using UnityEngine;


public class ClubClass
{
    uint _clubID; // 玩家ID
    int _accountID; // 连接器ID
    string _clubName = string.Empty; // 玩家名 
    int _coin; // 金币
    int _yuanbao; // 钻石
    int _rechargeyuanbao;//充值的元宝
    int _fubenNum; // 副本挑战次数
    int _challengenum;         //每日联盟赛挑战次数
    int _viplevel;  //vip等级
    int _upequipID;//强化符的装备id 0代表没有选装备
    int _loginTime;            // 角色登录时间
    int _abilityMax;
    int _abilityNow;
    int _shopFreeTime1;        // 商店免费礼包时间时间1
    byte _shopFreeNum1;         // 商店免费礼包剩余次数1
    int _shopFreeTime2;        // 商店免费礼包时间2
    int _step;    //引导 ID
    int _updateMapTime;// 上次更新map_info表的时间
    int _createTime;           //创建角色的时间
    int _serverTime;           // 服务器时间
    byte _changeName;         //是否有改名卡
    int _yueKaEndTime;        //月卡的结束时间
    int _yueKaGetTime;        //月卡的领取时间
    int _rankscene;            //排行榜的场景阶段
    int _ranktimebegin;        //排行榜的开始时间
    int _ranktimeend;        //排行榜的结束时间
    int _mainCityExploits;        // 历史消灭敌军总数
    int _mainCityLeve;        // 主城等级
    int _mainCityTime;        // 每日首次进入时间
    byte _mainCityUp;           // 是否可提升联盟等级
    int _markTime;              // 现世宝下次免费时间
    int _markFrequency;         // 现世宝抽取次数
    /// <summary>
    /// Starts as an empty string so the getter returns a non-null value before SetValue runs;
    /// SetValue then replaces it with whatever the stream holds.
    /// </summary>
    string _pvpList = string.Empty;     //玩家pvp阵容信息 code list 填0代表空
    
    byte _beginTime;        //考试开始
    byte _endTime;          //考试结束
    byte _battleBeginTime;       //战斗开始时间
    byte _battleEndTime;         // 战斗结束时间
    int _holdTime;
    /// <summary>
    /// A single byte read straight from the stream; this class only stores and exposes it and does
    /// not split it into parts.
    /// </summary>
    byte _unionAirShopBuyStatus;        //空运商店 按位表示各商品是否可以购买 0：表示不能购买 1：表示可以购买 2：表示卖完

    /// <summary>
    /// Sent as a single byte but kept as an int, so the value always lies between 0 and 255 after
    /// SetValue.
    /// </summary>
    int _recruitNum;		// 招募次数
    public int RecruitNum
    {
        get { return _recruitNum; }
        set { _recruitNum = value; }
    }
    int _zhuanPan;		// 转盘 cd
    /// <summary>
    /// SetValue never reads this field, so it stays 1 unless the Country setter changes it.
    /// </summary>
    byte _country=1; //国家类型 默认为1
    
    byte _newMail;			// 是否收到新邮件
    public byte NewMail
    {
        get { return _newMail; }
        set { _newMail = value; }
    }

    /// <summary>
    /// The four ban timestamps are read as ints in start/end pairs; this class only stores them and
    /// never compares them with ServerTime.
    /// </summary>
    int _banStarTime;                              //禁止登录开始时间
    public int BanStarTime
    {
        get { return _banStarTime; }
        set { _banStarTime = value; }
    }
    int _banEndTime;                               //禁止登录结束时间
    public int BanEndTime
    {
        get { return _banEndTime; }
        set { _banEndTime = value; }
    }
    int _banChatStarTime;                          //禁止聊天开始时间 
    public int BanChatStarTime
    {
        get { return _banChatStarTime; }
        set { _banChatStarTime = value; }
    }
    int _banChatEndTime;                           //禁止聊天结束时间
    public int BanChatEndTime
    {
        get { return _banChatEndTime; }
        set { _banChatEndTime = value; }
    }
    /// <summary>
    /// The two week-challenge periods arrive as start/end int pairs, in the same order as the
    /// fields are declared here.
    /// </summary>
    int _weekZMTime;					//周挑战周免开始时间
    public int WeekZMTime
    {
        get { return _weekZMTime; }
        set { _weekZMTime = value; }
    }
    int _weekZMEndTime;			//周挑战周免结束时间
    public int WeekZMEndTime
    {
        get { return _weekZMEndTime; }
        set { _weekZMEndTime = value; }
    }
    int _weekZBTime;			//周挑战周半开始时间
    public int WeekZBTime
    {
        get { return _weekZBTime; }
        set { _weekZBTime = value; }
    }
    int _weekZBEndTime;			//周挑战周半结束时间
    public int WeekZBEndTime
    {
        get { return _weekZBEndTime; }
        set { _weekZBEndTime = value; }
    }
    byte _bLifeBuy;			// 是否已经购买体力
    public byte BLifeBuy
    {
        get { return _bLifeBuy; }
        set { _bLifeBuy = value; }
    }
    int _lifeLQTime;			//体力领取每天
    public int LifeLQTime
    {
        get { return _lifeLQTime; }
        set { _lifeLQTime = value; }
    }
    /// <summary>
    /// Ascending recharge thresholds, one per VIP level, indexed 0 to 20; entry i is the lowest
    /// recharge total that reaches level i, so entries must stay sorted and 21 long to match the
    /// loop bounds in vipPanDing.
    /// </summary>
    int[] vipnum = new int[] { 0, 1, 50, 200, 500, 1000, 2000, 3500, 5000, 7000, 10000, 15000, 20000, 30000, 40000, 50000, 60000, 70000, 80000, 90000, 100000 };
    /// <summary>
    /// Sets _viplevel to the highest index whose threshold does not exceed num. The loop finds the
    /// bracket where vipnum[i-1] &lt;= num &lt; vipnum[i] and uses i-1. For example, 250 matches at
    /// i=4 (200 &lt;= 250 &lt; 500) and gives level 3, while 0 matches at i=1 and gives level 0. A
    /// negative num matches no bracket and is below the last threshold, so _viplevel keeps its
    /// previous value.
    /// </summary>
    void vipPanDing(int num)
    {
        for (int i = 1; i <= 20; i++)
        {
            if (num < vipnum[i] && vipnum[i - 1] <= num)
            {
                _viplevel = i - 1;
                break;
            }
        }
        // The loop has no bracket above the last threshold, so this check covers totals of 100000
        // or more and caps the level at 20.
        if (num >= vipnum[20])
        {
            _viplevel = 20;
        }
    }
    public byte BeginTime
    {
        get
        {
            return _beginTime;
        }
    }

    public byte EndTime
    {
        get
        {
            return _endTime;
        }
    }

    public byte BattleBeginTime
    {
        get
        {
            return _battleBeginTime;
        }
    }
    public byte BattleEndTime
    {
        get
        {
            return _battleEndTime;
        }
    }

    public int HoldTime
    {
        get
        {
            return _holdTime;
        }
    }

    public byte UnionAirShopBuyStatus
    {
        get
        {
            return _unionAirShopBuyStatus;
        }
    }

	public int MarkTime
    {
        get
        {
            return _markTime;
        }
        set
        {
            _markTime = value;
        }
    }
	
	public int MarkFrequency
	{
		get
        {
            return _markFrequency;
        }
        set
        {
            _markFrequency = value;
        }
	}
	
	public byte MainCityUp
    {
        get
        {
            return _mainCityUp;
        }
        set
        {
            _mainCityUp = value;
        }
    }
	
	public int MainCityTime
    {
        get
        {
            return _mainCityTime;
        }
        set
        {
            _mainCityTime = value;
        }
    }
	
	public int MainCityLeve
    {
        get
        {
            return _mainCityLeve;
        }
        set
        {
            _mainCityLeve = value;
        }
    }
	
	public int MainCityExploits
    {
        get
        {
            return _mainCityExploits;
        }
        set
        {
            _mainCityExploits = value;
        }
    }
	
	public int RankScene
    {
        get
        {
            return _rankscene;
        }
        set
        {
            _rankscene = value;
        }
    }
	
	public int RankTimeBegin
    {
        get
        {
            return _ranktimebegin;
        }
        set
        {
            _ranktimebegin = value;
        }
    }
	
	public int RankTimeEnd
    {
        get
        {
            return _ranktimeend;
        }
        set
        {
            _ranktimeend = value;
        }
    }
	
	public int YueKaEndTime
    {
        get
        {
            return _yueKaEndTime;
        }
        set
        {
            _yueKaEndTime = value;
        }
    }
	
	public int YueKaGetTime
    {
        get
        {
            return _yueKaGetTime;
        }
        set
        {
            _yueKaGetTime = value;
        }
    }

    public int AbilityMax
    {
        get
        {
            return _abilityMax;
        }
    }

    public int CreateTime
    {
        get
        {
            return _createTime;
        }
    }

    public int ServerTime
    {
        get
        {
            return _serverTime;
        }
    }

    public uint ClubID
    {
        get
        {
            return _clubID;
        }
    }

    public string ClubName
    {
        get
        {
            return _clubName;
        }
    }

    public int AccountID
    {
        get
        {
            return _accountID;
        }
    }


    public int Coin
    {
        get
        {
            return _coin;
        }
        set
        {
            _coin = value;
        }
    }
    public int YuanBao
    {
        get
        {
            return _yuanbao;
        }
        set
        {
            _yuanbao = value;
        }
    }

    public int RechargeYuanbao
    {
        get
        {
            return _rechargeyuanbao;
        }
        set
        {
            _rechargeyuanbao = value;
        }
    }

    public int FubenNum
    {
        get
        {
            return _fubenNum;
        }
        set
        {
            _fubenNum = value;
        }
    }
    public int Challengenun
    {
        get
        {
            return _challengenum;
        }
        set
        {
            _challengenum = value;
        }
    }
    /// <summary>
    /// The setter changes the level only locally; the next SetValue call recomputes it from the
    /// recharge total and drops any value set here.
    /// </summary>
    public int VipLevel
    {
        get
        {
            return _viplevel;
        }
        set
        {
            _viplevel = value;
        }
    }
    public int UpEquipID
    {
        get
        {
            return _upequipID;
        }
        set
        {
            _upequipID = value;
        }
    }
    public int AbilityNow
    {
        get
        {
            return _abilityNow;
        }
        set
        {
            _abilityNow = value;
        }
    }
    public int ShopFreeTime1
    {
        set
        {
            _shopFreeTime1 = value;
        }
        get
        {
            return _shopFreeTime1;
        }
    }

    public int ShopFreeTime2
    {
        set
        {
            _shopFreeTime2 = value;
        }
        get
        {
            return _shopFreeTime2;
        }
    }

    public byte ShopFreeNum1
    {
        get
        {
            return _shopFreeNum1;
        }
        set
        {
            _shopFreeNum1 = value;
        }
    }
    public int Step
    {
        get
        {
            return _step;
        }
        set
        {
            _step = value;
        }
    }
    public int UpdateMapTime
    {
        get
        {
            return _updateMapTime;
        }
        set
        {
            _updateMapTime = value;
        }
    }
    public byte ChangeName
    {
        get
        {
            return _changeName;
        }
        set
        {
            _changeName = value;
        }
    }
    
    public string PVPList
    {
        get
        {
            return _pvpList;
        }
        set
        {
            _pvpList = value;
        }
    }
    public byte Country
    {
        get
        {
            return _country;
        }
        set
        {
            _country = value;
        }
    }
    /// <summary>
    /// Every read consumes bytes from the stream, so this order and each read width (int, short,
    /// byte, string) must match the sender exactly. A change to one line shifts all the fields
    /// after it.
    /// </summary>
    public void SetValue(NetBitStream bitStream)
    {
        _clubID = bitStream.ReadUInt();
        _accountID = bitStream.ReadInt();
        _coin = bitStream.ReadInt();
        _yuanbao = bitStream.ReadInt();
        _rechargeyuanbao = bitStream.ReadInt();
        // These two counters and the guide step further down arrive as shorts and are widened to
        // int.
        _fubenNum = bitStream.ReadShort();
        _challengenum = bitStream.ReadShort();
        // Uses the recharge total just read, not the stream, so it does not shift the read
        // position; it must stay after the _rechargeyuanbao read or it would work on the old
        // value.
        vipPanDing(_rechargeyuanbao);
        _upequipID = bitStream.ReadInt();
        _loginTime = bitStream.ReadInt();
        _abilityMax = bitStream.ReadInt();
        _abilityNow = bitStream.ReadInt();
        _shopFreeTime1 = bitStream.ReadInt();
        _shopFreeNum1 = bitStream.ReadByte();
        _shopFreeTime2 = bitStream.ReadInt();
        _step = bitStream.ReadShort();
        _updateMapTime = bitStream.ReadInt();
        // The name and the PVP lineup are the only variable-length fields; both are read with the
        // stream's own string format between fixed-width values.
        _clubName = bitStream.ReadString();
        _pvpList = bitStream.ReadString();
        _changeName = bitStream.ReadByte();
        _yueKaGetTime = bitStream.ReadInt();
        _yueKaEndTime = bitStream.ReadInt();
        _createTime = bitStream.ReadInt();
        _zhuanPan = bitStream.ReadInt();
        _recruitNum = bitStream.ReadByte();
        _newMail = bitStream.ReadByte();
        _banStarTime = bitStream.ReadInt();
        _banEndTime = bitStream.ReadInt();
        _banChatStarTime = bitStream.ReadInt();
        _banChatEndTime = bitStream.ReadInt();
        _weekZMTime = bitStream.ReadInt();
        _weekZMEndTime = bitStream.ReadInt();
        _weekZBTime = bitStream.ReadInt();
        _weekZBEndTime = bitStream.ReadInt();
        _bLifeBuy = bitStream.ReadByte();
        _lifeLQTime = bitStream.ReadInt();
        // The server clock value arrives in the middle of the message, after the ban and life
        // fields and before the rank data.
        _serverTime = bitStream.ReadInt();
        _rankscene = bitStream.ReadInt();
        _ranktimebegin = bitStream.ReadInt();
        _ranktimeend = bitStream.ReadInt();
        _mainCityLeve = bitStream.ReadInt();
        _mainCityExploits = bitStream.ReadInt();
        _mainCityUp = bitStream.ReadByte();
        _mainCityTime = bitStream.ReadInt();
        _markFrequency = bitStream.ReadInt();
        _markTime = bitStream.ReadInt();
        // The four exam and battle time values are single bytes, unlike the other time fields,
        // which are ints.
        _beginTime = bitStream.ReadByte();
        _endTime = bitStream.ReadByte();
        _battleBeginTime = bitStream.ReadByte();
        _battleEndTime = bitStream.ReadByte();
        _holdTime = bitStream.ReadInt();
        // The last field of the message; any new field must be added at the position where the
        // sender writes it.
        _unionAirShopBuyStatus = bitStream.ReadByte();
    }
}
