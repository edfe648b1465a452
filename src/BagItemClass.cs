/*
 * Holds one bag entry read from a network message and fills in its display name, icon, quality and
 * stats from a static model table. SetValue reads the raw fields from a NetBitStream in a fixed
 * order. It then uses the category to pick one of three DataModelController lookups: equipment,
 * upgrade item or general tool. It copies the matching model's values into local fields, which the
 * properties then expose read-only. Call SetValue before reading any of the derived properties, or
 * they stay at their defaults.
 */
using UnityEngine;

public class BagItemClass
{
	
	//////////////////////////////////////////////////////////
	//
	//################# 从协议那边获取的信息 ################
	int	_ID;					// 道具唯一id/技能ID
	int _modelID;				// 模型Id
	short _category;			// 道具大类型
	/// <summary>
	/// Not part of the stream; SetValue fills it only from the tool model table, so equipment and
	/// upgrade items keep whatever value it already held (0 on a new object).
	/// </summary>
	short _subCategory;			// 道具子类型
	short _lvl;					// 道具等级
	/// <summary>
	/// Not read from the stream either; SetValue derives it from _category, so the server never
	/// sends it directly.
	/// </summary>
	byte _bagType;				// 背包类型：1.装备背包 2.强化符背包 3.道具背包
	byte _isUping;				// 当前是否正在强化升级
	int _upEndTime;				// 强化升级截至时间
	uint _num;					// 道具数量/剩余的使用次数
	int _usestatus;				// 技能使用状态 0未装备 1 装备	
	
	/// <summary>
	/// This field and the ones below are filled only when the model lookup in SetValue succeeds;
	/// otherwise they keep their earlier values (empty strings and zeros on a new object).
	/// </summary>
	private byte _quality;			// 品质
	private string _name = string.Empty;				// 道具名字
	private string _namePre = string.Empty;			// 装备名字
	private string _icon = string.Empty;				// 图标位置
	private byte _critRate;           //装备暴击率
	private int _critValue;         //装备暴击伤害
	private int _defence;           //物理防御
	private int _magicdefence;      //魔法防御
	private int _attack;            //装备攻击力
	private int _buycoin;//商店购买价格
	private int _buygold;//商店购买价格

	/// <summary>
	/// SetValue assigns only the one of these three references that matches the category; the other
	/// two are left untouched, so null on a new object.
	/// </summary>
	EquipModelClass _equipModelClass;	// 装备类型表
	UpItemModelClass _upItemModelClass;	// 强化道具类型表
	ToolModelClass _toolModelClass;		// 道具类型表	
	
	//#######################################################
	//////////////////////////////////////////////////////////	
	
	
	public BagItemClass()
	{
		
	}
	
    public int ID
	{		 
		get { return _ID; }
		set { _ID = value; }
	}
	
	public int ModelID
	{		 
		get { return _modelID; }
		set { _modelID = value; }
	}
	
	public short Category
	{		 
		get { return _category; }
		set { _category = value; }
	}
	
	public short SubCategory
	{		 
		get { return _subCategory; }
		set { _subCategory = value; }
	}
	
	public byte BagType
	{		 
		get { return _bagType; }
		set { _bagType = value; }
	}
	
	public byte Quality
	{		 
		get { return _quality; }
	}
	
	public string Name
	{		 
		get { return _name; }
		set { _name = value; }
	}
	
	public string NamePre
	{		 
		get { return _namePre; }
	}
	
	public string Icon
	{		 
		get { return _icon; }
		set { _icon = value; }
	}	
	
	public uint Num
	{		 
		get { return _num; }
		set { _num = value; }
	}	
	
	public short Lvl
	{		 
		get { return _lvl; }
		set { _lvl = value; }
	}
	
	public byte CritRate
	{
		get
		{
			return _critRate;
		}
	}
	
	public int CritValue
	{
		get
		{
			return _critValue;
		}
	}
	
	public int Defence
	{
		get
		{
			return _defence;
		}
	}
	
	public int MagicDefence
	{
		get
		{
			return _magicdefence;
		}
	}
	
	public int Attack
	{
		get
		{
			return _attack;
		}
	}	
		
	public byte IsUping
	{		 
		get { return _isUping; }
		set { _isUping = value; }
	}	
	
	public int UpEndTime
	{		 
		get { return _upEndTime; }
		set { _upEndTime = value; }
	}	
	
	public int UseStatus
	{		 
		get { return _usestatus; }
		set { _usestatus = value; }
	}
	//购买的价格数
	public int Buycoin
	{ 
		get { return _buycoin; }
	}	
	public int Buygold
	{ 
		get { return _buygold; }
	}
	//装备表对象
	public EquipModelClass EquipModelClass
	{
		get { return _equipModelClass; }
	}
	//强化符表对象
	public UpItemModelClass UpItemModelClass
	{
		get { return _upItemModelClass; }
	}
	//道具表对象
	public ToolModelClass ToolModelClass
	{
		get { return _toolModelClass; }
	}
	

	
	/// <summary>
	/// The reads must match the sender's field order and widths exactly, since each read consumes
	/// bytes and a missing or extra read would shift every later field. Note there is no read for
	/// subcategory or bag type.
	/// </summary>
	public void SetValue(NetBitStream bitStream)
	{
		_ID = bitStream.ReadInt();
		_modelID = bitStream.ReadInt();
		_category = bitStream.ReadShort();
		_lvl = bitStream.ReadShort();		
		_isUping  = bitStream.ReadByte();
		_upEndTime = bitStream.ReadInt();
		_num = bitStream.ReadUInt();
		_usestatus = bitStream.ReadInt();
		
		//BagModeltype可从public区获取
		_bagType = (byte)BagModelType.Ex_Item;
	 	
		if(_category == (short)EQUIP_TYPE.EQUIP)
		{
			//###################### 装备类型 ###########################
			_bagType = (byte)BagModelType.Equip_Bag;
			// The model ID is the key into the static table; the item's own _ID plays no part in
			// the lookup.
			_equipModelClass = DataModelController.GetInstance().GetEquipModelClassByModelID(_modelID);			
			
			// If no model matches, the item keeps its raw network fields, but name, icon and stats
			// are not refreshed.
			if(_equipModelClass != null)
			{
				_quality = _equipModelClass.Quality;
				_name = _equipModelClass.Name;
				_namePre=_equipModelClass.NamePre;
				_icon = _equipModelClass.Icon;
				// Crit rate is copied as is, while the four values below are multiplied by the
				// item level.
				_critRate = _equipModelClass.Critrate;
				// Linear level scaling, e.g. a model Attack of 12 at level 3 gives 36; at level 0
				// every scaled stat becomes 0.
				_critValue = _equipModelClass.Critdamage * _lvl;
				_defence = _equipModelClass.Defence * _lvl;
				_magicdefence = _equipModelClass.MagicDefence * _lvl;
				_attack = _equipModelClass.Attack * _lvl;
				
			}
			
		}
		else if(_category == (short)EQUIP_TYPE.UP_EQUIP)
		{
			//###################### 强化符类型 ###########################
			_bagType = (byte)BagModelType.UpEquip_Bag;
			_upItemModelClass = DataModelController.GetInstance().GetUpItemModelClassByModelID(_modelID);
			
			if(_upItemModelClass !=null)
			{
				_quality = _upItemModelClass.Quality;
				_name = _upItemModelClass.Name;
				_icon = _upItemModelClass.Icon;
			}
		}
		else
		{
			//////////////////////// 道具类＝》分为 道具和技能道具 ////////////////////////////////////
			_toolModelClass = DataModelController.GetInstance().GetToolModelClassByModelID(_modelID);
			
			// Only this branch sets the subcategory and the two shop prices, so Buycoin and
			// Buygold stay 0 for equipment and upgrade items on a new object.
			if(_toolModelClass != null)
			{
				_subCategory = _toolModelClass.SubCategory;
				_quality = _toolModelClass.Quality;
				_name = _toolModelClass.Name;
				_icon = _toolModelClass.Icon;
				_buycoin = _toolModelClass.Buycoin;
				_buygold = _toolModelClass.Buygold;
			}
			
		}
	}
		
}
