/*
 * Holds a hero's numbers and turns them into damage figures. UnitClass is filled from guide JSON,
 * boss JSON or a network stream. Setting ModelID or UnitLvl looks up the model or level data, and
 * UpdateUnitRealValue then copies type, name, ranges and star-up cost from the model.
 * HurtValueClass carries the per-modifier breakdown built by GetHurtValueClassByPara for the
 * damage panels. UnitFunctionClass offers static sorting, averaging and the cell and type
 * percentage used by the damage formulas in the unit component.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson;

/// <summary>
/// Damage breakdown for one hit. iBaseHurt and iAllHurt are totals, each modifier field is an
/// amount derived from the base, and iUnitType names the bonus type.
/// </summary>
public class HurtValueClass
{
    public byte iHurtType;
    public long iAllHurt;
    public long iBaseHurt;
    public int iHeightValue;                    //高台增益
    public int iForestValue;                    //树林减益
    public int iSwampValue;                     //沼泽减益
    public int iUnitType;                       //士兵类型
    public int iUnitTypeValue;                  //士兵类型增益
    public uint iCritValue;                     //暴击增益
    public int iUnionValue;                     //联属技增益(攻打联属英雄增益)
    public int iUnionBuffValue;                 //联属技增益(联属技增益)
}
/// <summary>
/// Extra damage percentage tied to one id, read from UNIT_BASELIST data.
/// </summary>
public class UnionSkillAdd
{
    public int iAirID;
    public float fltHurtAdd;
}

/// <summary>
/// 和武将有关的类
/// </summary>
public class UnitClass
{
    /// <summary>
    /// Percentage added when the attacker's cell is higher than the defender's.
    /// </summary>
    private const int HURT_HEIGHT_ADD = 20;

    private uint _ID; //武将uid
    private string _name = string.Empty;
    private int _modelID; //武将模型类中的id
    private byte _unitType; //武将类型 1：步 2：骑 3：弓 4：军师 5：祭司

    private ushort _unitLvl; //武将等级
    private uint _unitExp;
    private uint _unitNextExp;
    private bool _locked; //武将是否被锁定 升星时消耗
    private uint _toolNum; //武将专属道具数量
    private byte _starNum = 0; //武将星级
    private short _soldiersNum = 1; //士兵数量
    private short _soldiersNowNum = 1; //当前可上阵数量
    private int _lifePerSoldier; //单个士兵的生命值
    private int _hurtPerSoldier; //单个士兵的伤害值
    private short _hurtAddValue; //士兵针对单个职业的伤害加成
    private byte[] _arrHurtToUnit;
    private int _attackValue; //总攻击力
    private int _physicalDefence; //单个士兵的物理防御值
    private int _magicDefence; //单个士兵的魔法防御值
    private byte _attackRange = 1; //攻击距离
    private byte _movementPoints = 1; //可移动距离
    private byte _ActionPoints = 1; //攻击时消耗的行动力

    /// <summary>
    /// Three equipment slots by model id, with their looked-up models in the parallel array.
    /// </summary>
    private int[] _arrEquip = new int[3];                       //装备
    private EquipModelClass[] _arrEquipModelClass = new EquipModelClass[3];

    private byte _critRate;                                     //暴击率
    private uint _critValue;                                    //暴击基础伤害倍率
    private int _skillNum;                                      //技能数量
    private List<SkillClass> _arrSkill;                         //技能列表

    private SkillClass skillPassiveZhuan;                         //转职被动技能

    /// <summary>
    /// Star-up material counts; SetStartUpCost fills at most six entries.
    /// </summary>
    private int[] _arrStartUpCost = new int[6];                 //升星材料

    private UnitModelClass _modelClass;

    /// <summary>
    /// Starting cell coordinates, −1 until a message or JSON record supplies them.
    /// </summary>
    private int[] _arrBeginPos = new int[] { -1, -1 };

    private byte _PlayerNumber;
    private LevelModelClass _levelModelClass;

    private int _iStrength;

    private int _expedition;                                    //远征军数量
    private int _iGarrison;                                     //攻打领主时士兵数量

    private int _iUnionGarrison;                                //被攻打时(联盟据点专用)
    private int _powerMin;                                      //蓝钻玩家英雄最低攻击
    private int _powerMax;                                      //蓝钻玩家英雄最高攻击
    private int _allScore;
    private float _unionMagDefenceAdd;                          //联属防御
    private float _unionPhyDefenceAdd;                          //联属防御
    private float _unionHurtAdd;                                //联属技伤害加成
    private UnionSkillAdd[] _arrUnionSkillAdd;                  //联属技能伤害
    private float _unionBuffAdd;                                //联属技buff加成
    #region 属性权限
    public int AllScore
    {
        get
        {
            return _allScore;
        }
        set
        {
            _allScore = value;
        }
    }
    public int PowerMin
    {
        get
        {
            return _powerMin;
        }
        set
        {
            _powerMin = value;
        }
    }

    public int PowerMax
    {
        get
        {
            return _powerMax;
        }
        set
        {
            _powerMax = value;
        }
    }

    public int IUnionGarrison
    {
        get
        {
            return _iUnionGarrison;
        }
        set
        {
            _iUnionGarrison = value;
        }
    }

    public int IGarrison
    {
        get
        {
            return _iGarrison;
        }
        set
        {
            _iGarrison = value;
        }
    }

    public int Expedition
    {
        get
        {
            return _expedition;
        }
        set
        {
            _expedition = value;
        }
    }

    public int IStrength
    {
        get
        {
            return _iStrength;
        }
        set
        {
            _iStrength = value;
        }
    }

    public byte UnitType
    {
        get { return _unitType; }
        set { _unitType = value; }
    }

    public uint ID
    {
        get { return _ID; }
        set { _ID = value; }
    }

    public string Name
    {
        get { return _name; }
        set { _name = value; }
    }

    public ushort UnitLvl
    {
        get { return _unitLvl; }
        // Levels above the number of level entries are clamped to that number before the level
        // data is looked up; levels with no entry leave LevelModelClass null.
        set
        {
            _unitLvl = value;
            Dictionary<int, LevelModelClass> levelModelDic = DataModelController.GetInstance().GetLevelModelData();
            if (_unitLvl > levelModelDic.Count)
            {
                _unitLvl = (ushort)levelModelDic.Count;
            }
            _levelModelClass = UnitFunctionClass.GetLevelModelClassByLevel(_unitLvl);
        }
    }

    public uint UnitExp
    {
        get { return _unitExp; }
        set { _unitExp = value; }
    }

    public short SoldiersNum
    {
        get { return _soldiersNum; }
        set { _soldiersNum = value; }
    }

    public short SoldiersNowNum
    {
        get { return _soldiersNowNum; }
        set { _soldiersNowNum = value; }
    }

    public int LifePerSoldier
    {
        get { return _lifePerSoldier; }
        set { _lifePerSoldier = value; }
    }

    public int HurtPerSoldier
    {
        get { return _hurtPerSoldier; }
        set { _hurtPerSoldier = value; }
    }

    public short HurtAddValue
    {
        get { return _hurtAddValue; }
        set { _hurtAddValue = value; }
    }

    /// <summary>
    /// Favoured target types, copied from the model by UpdateUnitRealValue.
    /// </summary>
    public byte[] ArrHurtToUnit
    {
        get { return _arrHurtToUnit; }
    }

    public int AttackValue
    {
        get { return _attackValue; }
        set { _attackValue = value; }
    }

    public int PhysicalDefence
    {
        get { return _physicalDefence; }
        set { _physicalDefence = value; }
    }

    public int MagicDefence
    {
        get { return _magicDefence; }
        set { _magicDefence = value; }
    }

    public byte AttackRange
    {
        get { return _attackRange; }
        set { _attackRange = value; }
    }

    public byte MovementPoints
    {
        get { return _movementPoints; }
        set { _movementPoints = value; }
    }

    public byte ActionPoints
    {
        get { return _ActionPoints; }
        set { _ActionPoints = value; }
    }

    public byte PlayerNumber
    {
        get { return _PlayerNumber; }
        set { _PlayerNumber = value; }
    }

    public bool Locked
    {
        get { return _locked; }
        set { _locked = value; }
    }

    public uint ToolNum
    {
        get { return _toolNum; }
        set { _toolNum = value; }
    }

    public byte StarNum
    {
        get { return _starNum; }
        set { _starNum = value; }
    }

    /// <summary>
    /// Returns the array itself, so callers writing into it change this unit's equipment.
    /// </summary>
    public int[] ArrEquip
    {
        get { return _arrEquip; }
    }

    public int ModelID
    {
        get { return _modelID; }
        // Every assignment also refreshes ModelClass, which the skill and stat code reads
        // immediately afterwards.
        set
        {
            _modelID = value;
            _modelClass = DataModelController.GetInstance().GetUnitModelClassByModelID(_modelID);
        }
    }

    public byte CritRate
    {
        get { return _critRate; }
        set { _critRate = value; }
    }

    public uint CritValue
    {
        get { return _critValue; }
        set { _critValue = value; }
    }

    public int SkillNum
    {
        get { return _skillNum; }
        set { _skillNum = value; }
    }

    public List<SkillClass> ListSkill
    {
        get { return _arrSkill; }
        set { _arrSkill = value; }
    }

    public int[] ArrBeginPos
    {
        get { return _arrBeginPos; }
    }

    public int[] ArrStarUpCost
    {
        get { return _arrStartUpCost; }
    }

    public uint UnitNextExp
    {
        get { return _unitNextExp; }
    }

    public UnitModelClass ModelClass
    {
        get { return _modelClass; }
    }
    public LevelModelClass LevelModelClass
    {
        get { return _levelModelClass; }
    }

    public EquipModelClass[] ArrEquipModelClass
    {
        get { return _arrEquipModelClass; }
        set { _arrEquipModelClass = value; }
    }

    public SkillClass SkillPassiveZhuan
    {
        get { return skillPassiveZhuan; }
        set { skillPassiveZhuan = value; }
    }
    public float UnionHurtAdd
    {
        get { return _unionHurtAdd; }
        set
        {
            _unionHurtAdd = value;
        }
    }

    public float UnionMagDefenceAdd
    {
        get
        {
            return _unionMagDefenceAdd;
        }
        set
        {
            _unionMagDefenceAdd = value;
        }
    }

    public float UnionPhyDefenceAdd
    {
        get
        {
            return _unionPhyDefenceAdd;
        }
        set
        {
            _unionPhyDefenceAdd = value;
        }
    }

    public UnionSkillAdd[] ArrUnionSkillAdd
    {
        get { return _arrUnionSkillAdd; }
        set { _arrUnionSkillAdd = value; }
    }

    public float UnionBuffAdd
    {
        get { return _unionBuffAdd; }
        set { _unionBuffAdd = value; }
    }

    #endregion
    /// <summary>
    /// 设置升级花费
    /// </summary>
    /// <param name="strStarUp"></param>
    public void SetStartUpCost(string strStarUp)
    {
        // Expects "id,count" pairs separated by '|' and keeps only the counts. A segment without a
        // comma, or more than six segments, makes the indexing throw.
        string[] arrStrStarUp = strStarUp.Split('|');
        for (int i = 0; i < arrStrStarUp.Length; i++)
        {
            string[] arrStar = arrStrStarUp[i].Split(',');
            //arrStar[0]		int		主材料id
            //arrStar[1]		int		主材料数量
            _arrStartUpCost[i] = int.Parse(arrStar[1]);
        }
    }

    /// <summary>
    /// Splits a hit into display amounts, each a percentage of iBaseHurt truncated to int. With
    /// base 500: union 10% gives 50, attacker higher gives 20% or 100, forest with AddDefPer 10
    /// gives −50, and a favoured type with HurtAddValue 15 gives 75.
    /// </summary>
    public HurtValueClass GetHurtValueClassByPara(Unit unitAtt, Unit unitDef, long iBaseHurt, uint iCritValue)
    {
        HurtValueClass hurtClass = new HurtValueClass();
        hurtClass.iHurtType = ModelClass.AttType;
        hurtClass.iBaseHurt = iBaseHurt;
        hurtClass.iUnionValue = (int)(iBaseHurt * unitAtt.unitClass.UnionHurtAdd / 100f);
        hurtClass.iUnionBuffValue = (int)(iBaseHurt * unitAtt.unitClass.UnionBuffAdd / 100f);
        int iPer = 0;
        // Only a higher attacker earns the height amount; a lower one gets 0.
        if (unitAtt.Cell.iCellHeight != unitDef.Cell.iCellHeight)
        {
            //高地增加20%伤害
            iPer = (unitAtt.Cell.iCellHeight - unitDef.Cell.iCellHeight) > 0 ? HURT_HEIGHT_ADD : 0;
            hurtClass.iHeightValue = (int)(iBaseHurt * iPer / 100f);
        }
        hurtClass.iCritValue = iCritValue;
        // iPer is reset for each terrain case, so the forest and swamp amounts never include the
        // height percentage.
        if (unitDef.Cell.cellAddType == CellsAddType.Forest)
        {
            iPer = 0;
            iPer -= unitDef.Cell.cellAddModelClass.AddDefPer;
            iPer += unitDef.Cell.cellAddModelClass.DiffDefPer;
            hurtClass.iForestValue = (int)(iBaseHurt * iPer / 100f);
        }
        if (unitDef.Cell.cellAddType == CellsAddType.Swamp)
        {
            iPer = 0;
            iPer -= unitDef.Cell.cellAddModelClass.AddDefPer;
            iPer += unitDef.Cell.cellAddModelClass.DiffDefPer;
            hurtClass.iSwampValue = (int)(iBaseHurt * iPer / 100f);
        }
        if (ArrHurtToUnit != null)
        {
            for (int i = 0; i < ArrHurtToUnit.Length; i++)
            {
                // The first matching type wins and records which type earned the bonus.
                if (ArrHurtToUnit[i] == unitDef.unitClass.UnitType)
                {
                    hurtClass.iUnitType = unitDef.unitClass.UnitType;
                    iPer = HurtAddValue;
                    hurtClass.iUnitTypeValue = (int)(iBaseHurt * iPer / 100f);
                    break;
                }
            }
        }
        return hurtClass;
    }

    /// <summary>
    /// Sets the current count directly, without a setter or any refresh.
    /// </summary>
    public void SetSolidierNowNum(short iNowNum)
    {
        _soldiersNowNum = iNowNum;
    }
    /// <summary>
    /// 更新真正的数据
    /// </summary>
    /// <param name="iPlayerNumber"></param>
    public void UpdateUnitRealValue(byte iPlayerNumber = 0)
    {
        // Runs at the end of each loader, and overwrites the attack range and movement points read
        // earlier with the model's values. Nothing changes if no model was found.
        if (_modelClass != null)
        {
            this.UnitType = _modelClass.Type;

            _name = _modelClass.Name;
            _arrHurtToUnit = _modelClass.ArrAttTarge;
            _attackRange = _modelClass.AttRange;
            _movementPoints = _modelClass.MovePoint;
            PlayerNumber = iPlayerNumber;
            SetStartUpCost(_modelClass.StarNeed);
        }
    }

    /// <summary>
    /// Builds a guide unit from JSON. Skill slots are filled only for units above level 10, each at
    /// level 2. Base stats come from the model, and from level 20 up the JSON totals replace them.
    /// The unit ends as player 1.
    /// </summary>
    public void SetValueByNewerJson(JsonData data)
    {
        int i = 0;
        ID = Convert.ToUInt32((int)data["id"]);
        ModelID = (int)data["modelid"];
        UnitLvl = (ushort)((int)data["lvl"]);
        StarNum = (byte)((int)data["starlvl"]);
        _arrSkill = new List<SkillClass>();
        for (i = 0; i < 5; i++)
        {
            ushort ulvl = 0;
            if (UnitLvl > 10)
            {
                ulvl = 1;
            }
            // _skillNum is recomputed from the list after the loop, so this check uses the value
            // it had on entry.
            if (ulvl > 0 && _skillNum < ModelClass.SkillNum)
            {
                ulvl++;
                SkillClass nskill = new SkillClass();
                if (ModelClass.ArrSkill[i] != null)
                {
                    nskill.ModelID = ModelClass.ArrSkill[i].SkillID;
                    nskill.Lvl = ulvl;
                    _arrSkill.Add(nskill);
                }
            }
        }
        _skillNum = _arrSkill.Count;

        for (i = 0; i < 3; i++)
        {
            _arrEquip[i] = (int)data["eqId" + (i + 1)];
            _arrEquipModelClass[i] = DataModelController.GetInstance().GetEquipModelClassByModelID(_arrEquip[i]);
        }
        string sbeginPos = (string)data["beginpos"];
        string[] strPos = sbeginPos.Split(',');
        _arrBeginPos[0] = int.Parse(strPos[0]);
        _arrBeginPos[1] = int.Parse(strPos[1]);
        _soldiersNum = (short)((int)data["soldiersNum"]);
        SoldiersNowNum = _soldiersNum;
        HurtPerSoldier = ModelClass.Hurt;
        LifePerSoldier = ModelClass.Life;
        AttackValue = ModelClass.AttValue;
        HurtAddValue = ModelClass.AttAddValue;
        PhysicalDefence = ModelClass.PhysicalDef;
        MagicDefence = ModelClass.MagicDef;
        CritRate = ModelClass.CritRate;
        CritValue = (uint)ModelClass.CritValue;
        //等级达到20后会记录总属性
        if (UnitLvl >= 20)
        {
            LifePerSoldier = (int)data["lifePerSoldier"];
            AttackValue = (int)data["attackValue"];
            HurtAddValue = (short)((int)data["hurtAddValue"]);
            PhysicalDefence = (int)data["physicalDefence"];
            MagicDefence = (int)data["magicDefence"];
            CritRate = (byte)((int)data["critRate"]);
            CritValue = (uint)((int)data["critValue"]);
        }
        UpdateUnitRealValue(1);
    }

    /// <summary>
    /// Builds a boss NPC from JSON. Skill levels are used as given, stats come straight from the
    /// record, and strength and score fields are included. The unit ends as player 1.
    /// </summary>
    public void SetValueByBossNpc(JsonData data)
    {
        int i = 0;
        ID = Convert.ToUInt32((int)data["id"]);
        ModelID = (int)data["soldierid"];
        UnitLvl = (ushort)((int)data["levels"]);
        StarNum = (byte)((int)data["starlvl"]);
        _soldiersNum = (short)((int)data["nums"]);
        _arrSkill = new List<SkillClass>();
        for (i = 0; i < 5; i++)
        {
            ushort ulvl = (ushort)((int)data["skilllvl" + (i + 1)]);
            if (ulvl > 0 && _skillNum < ModelClass.SkillNum)
            {
                SkillClass nskill = new SkillClass();
                if (ModelClass.ArrSkill[i] != null)
                {
                    nskill.ModelID = ModelClass.ArrSkill[i].SkillID;
                    nskill.Lvl = ulvl;
                    _arrSkill.Add(nskill);
                }
            }
        }
        _skillNum = _arrSkill.Count;
        for (i = 0; i < 3; i++)
        {
            _arrEquip[i] = (int)data["eqid" + (i + 1)];
            _arrEquipModelClass[i] = DataModelController.GetInstance().GetEquipModelClassByModelID(_arrEquip[i]);
        }
        HurtPerSoldier = (short)((int)data["damage"]);
        LifePerSoldier = (int)data["hp"];
        AttackValue = (int)data["attack"];
        PhysicalDefence = (int)data["defense"];
        MagicDefence = (int)data["magdefense"];
        CritRate = (byte)((int)data["crit"]);
        CritValue = (uint)((int)data["critdamage"]);
        string sbeginPos = (string)data["point"];
        string[] strPos = sbeginPos.Split(',');
        _arrBeginPos[0] = int.Parse(strPos[0]);
        _arrBeginPos[1] = int.Parse(strPos[1]);
        _iStrength = (int)data["power"];
        //新json增减
        PowerMin = (int)data["powermin"];
        PowerMax = (int)data["powermax"];
        AllScore = (int)data["allscore"];
        SoldiersNowNum = _soldiersNum;
        //结束
        UpdateUnitRealValue(1);
    }

    /// <summary>
    /// Decodes one unit from the stream. Fields must be read in this order, because the header and
    /// player number decide which optional blocks are present. UNIT_BASELIST adds progress and
    /// union fields, match and map headers add a start cell and strength, and player 0 sends its
    /// own current soldier count.
    /// </summary>
    public void SetValueByData(NetBitStream bitStream,
        MessageIdentifiers.MessageHeader msgHeader,
        byte iPlayerNumber)
    {
        int i = 0;
        ID = bitStream.ReadUInt();
        ModelID = bitStream.ReadInt();
        UnitLvl = bitStream.ReadUShort();

        if (msgHeader == MessageIdentifiers.MessageHeader.UNIT_BASELIST)
        {
            UnitExp = bitStream.ReadUInt();
            Locked = Convert.ToBoolean(bitStream.ReadByte());
            ToolNum = bitStream.ReadUInt();
        }
        StarNum = bitStream.ReadByte();
        _arrSkill = new List<SkillClass>();
        for (i = 0; i < 5; i++)
        {
            // Wire skill levels are stored plus 1, so 3 becomes 4. Slots whose model skill id is 0
            // are left out.
            ushort ulvl = bitStream.ReadUShort();
            if (ulvl > 0 && _skillNum < ModelClass.SkillNum)
            {
                ulvl++;
                SkillClass nskill = new SkillClass();
                if (ModelClass.ArrSkillID[i] != 0)
                {
                    nskill.ModelID = ModelClass.ArrSkillID[i];
                    nskill.Lvl = ulvl;
                    _arrSkill.Add(nskill);
                }
            }
        }
        _skillNum = _arrSkill.Count;
        for (i = 0; i < 3; i++)
        {
            _arrEquip[i] = bitStream.ReadInt();
            // Equipment models are looked up only for players other than 0.
            if (iPlayerNumber > 0)
            {
                _arrEquipModelClass[i] = DataModelController.GetInstance().GetEquipModelClassByModelID(_arrEquip[i]);
            }
        }
        _soldiersNum = bitStream.ReadShort();
        HurtPerSoldier = bitStream.ReadInt();
        LifePerSoldier = bitStream.ReadInt();
        AttackValue = bitStream.ReadInt();
        HurtAddValue = bitStream.ReadShort();
        PhysicalDefence = bitStream.ReadInt();
        MagicDefence = bitStream.ReadInt();
        CritRate = bitStream.ReadByte();
        CritValue = bitStream.ReadUInt();

        if ((msgHeader == MessageIdentifiers.MessageHeader.MAP_GETMATCHINFO) && (iPlayerNumber > 0) ||
            (msgHeader == MessageIdentifiers.MessageHeader.MAP_GETUNIONMAPONE))
        {
            string sbeginPos = bitStream.ReadString();
            string[] strPos = sbeginPos.Split(',');
            _arrBeginPos[0] = int.Parse(strPos[0]);
            _arrBeginPos[1] = int.Parse(strPos[1]);
            _iStrength = bitStream.ReadInt();
        }
        else if (msgHeader == MessageIdentifiers.MessageHeader.MAP_GETAllMAPLIST)
        {
            _iStrength = bitStream.ReadInt();
        }

        // Player 0 records carry a current soldier count and two more fields that must be read to
        // keep the stream aligned. Other players start at full strength.
        if (iPlayerNumber == 0)
        {
            SoldiersNowNum = bitStream.ReadShort();
            string protectType = bitStream.ReadString();
            ushort avoidTurn = bitStream.ReadUShort();
        }
        else
        {
            SoldiersNowNum = _soldiersNum;
        }

        if (msgHeader == MessageIdentifiers.MessageHeader.UNIT_BASELIST)
        {
            Expedition = bitStream.ReadInt();
            _iStrength = bitStream.ReadInt();
            IGarrison = bitStream.ReadInt();
            // Union values arrive as strings; an empty string means 0.
            string unionHurtAdd = bitStream.ReadString();
            if (string.IsNullOrEmpty(unionHurtAdd))
            {
                _unionHurtAdd = 0;
            }
            else
            {
                _unionHurtAdd = float.Parse(unionHurtAdd);
            }


            string phyDef = bitStream.ReadString();
            if (string.IsNullOrEmpty(phyDef))
            {
                _unionPhyDefenceAdd = 0;
            }
            else
            {
                _unionPhyDefenceAdd = float.Parse(phyDef);
            }
            string magDef = bitStream.ReadString();
            if (string.IsNullOrEmpty(magDef))
            {
                _unionMagDefenceAdd = 0;
            }
            else
            {
                _unionMagDefenceAdd = float.Parse(magDef);
            }
            short iSkillAddNum = bitStream.ReadShort();
            if (iSkillAddNum > 0)
            {
                ArrUnionSkillAdd = new UnionSkillAdd[iSkillAddNum];
                for (i = 0; i < iSkillAddNum; i++)
                {
                    UnionSkillAdd unionSkillAdd = new UnionSkillAdd();
                    unionSkillAdd.iAirID = bitStream.ReadInt();
                    unionSkillAdd.fltHurtAdd = float.Parse(bitStream.ReadString());
                    ArrUnionSkillAdd[i] = unionSkillAdd;
                }
            }

            string unionBuffAdd = bitStream.ReadString();
            if (string.IsNullOrEmpty(unionBuffAdd))
            {
                _unionBuffAdd = 0;
            }
            else
            {
                _unionBuffAdd = float.Parse(unionBuffAdd);
            }

            IUnionGarrison = bitStream.ReadInt();
        }
        else if ((msgHeader == MessageIdentifiers.MessageHeader.MAP_GETMATCHINFO) && (iPlayerNumber == 0))
        {
            Expedition = bitStream.ReadInt();
            IGarrison = bitStream.ReadInt();
            // These four strings must each hold a number. The fourth is added to the hurt bonus
            // read just before it.
            _unionHurtAdd = float.Parse(bitStream.ReadString());
            _unionPhyDefenceAdd = float.Parse(bitStream.ReadString());
            _unionMagDefenceAdd = float.Parse(bitStream.ReadString());
            _unionHurtAdd += float.Parse(bitStream.ReadString());
        }

        UpdateUnitRealValue(iPlayerNumber);
    }
}
public class UnitFunctionClass
{
    /// <summary>
    /// Sub-type codes used when ranking units of equal strength.
    /// </summary>
    private const int SUB_TYPE_UNIT = 0;
    private const int SUB_TYPE_DISCIPLE = 1;
    private const int SUB_TYPE_CELEBRITY = 3;

    public static LevelModelClass GetLevelModelClassByLevel(ushort iLevel)
    {
        Dictionary<int, LevelModelClass> levelModelDic = DataModelController.GetInstance().GetLevelModelData();
        if (levelModelDic.ContainsKey(iLevel))
        {
            return levelModelDic[iLevel];
        }
        return null;
    }

    /// <summary>
    /// Orders by level descending, then by star descending; ties in star keep the level order from
    /// the first pass.
    /// </summary>
    public static Dictionary<int, UnitClass> GetSortUnitDic(Dictionary<int, UnitClass> dicUnitList)
    {
        Dictionary<int, UnitClass> sortDic =
        dicUnitList.OrderByDescending(o => o.Value.UnitLvl).ToDictionary(p => p.Key, o => o.Value);
        return sortDic.OrderByDescending(o => o.Value.StarNum).ToDictionary(p => p.Key, o => o.Value);
    }

    /// <summary>
    /// Bubble sort, strongest first. At equal strength, sub-type 1 goes before 3 and 3 before 0,
    /// and units of the same sub-type go by level descending. Other sub-type pairs keep their
    /// current order.
    /// </summary>
    public static List<UnitClass> GetSortUnitList(Dictionary<int, UnitClass> dicUnitList)
    {
        List<UnitClass> ArrUnitList = new List<UnitClass>();
        if (dicUnitList != null)
        {
            foreach (KeyValuePair<int, UnitClass> item in dicUnitList)
            {
                UnitClass unit = item.Value;
                ArrUnitList.Add(unit);
            }
        }
        for (int i = 0; i < ArrUnitList.Count - 1; i++)
        {
            for (int j = 0; j < ArrUnitList.Count - 1 - i; j++)
            {
                UnitClass unitClass1 = ArrUnitList[j];
                UnitClass unitClass2 = ArrUnitList[j + 1];
                if (unitClass1.IStrength < unitClass2.IStrength)
                {
                    //交换
                    UnitClass tmp = ArrUnitList[j];
                    ArrUnitList[j] = ArrUnitList[j + 1];
                    ArrUnitList[j + 1] = tmp;
                    continue;
                }
                else if (unitClass1.IStrength == unitClass2.IStrength)
                {
                    if ((unitClass2.ModelClass.SubType == SUB_TYPE_DISCIPLE &&
                    (unitClass1.ModelClass.SubType == SUB_TYPE_CELEBRITY ||
                    unitClass1.ModelClass.SubType == SUB_TYPE_UNIT)) ||
                    (unitClass2.ModelClass.SubType == SUB_TYPE_CELEBRITY &&
                    unitClass1.ModelClass.SubType == SUB_TYPE_UNIT))
                    {
                        //交换
                        UnitClass tmp = ArrUnitList[j];
                        ArrUnitList[j] = ArrUnitList[j + 1];
                        ArrUnitList[j + 1] = tmp;
                        continue;
                    }
                    else if (unitClass2.ModelClass.SubType == unitClass1.ModelClass.SubType)
                    {
                        if (unitClass1.UnitLvl < unitClass2.UnitLvl)
                        {
                            UnitClass tmp = ArrUnitList[j];
                            ArrUnitList[j] = ArrUnitList[j + 1];
                            ArrUnitList[j + 1] = tmp;
                            continue;
                        }
                    }
                }

            }
        }
        return ArrUnitList;
    }
    /// <summary>
    /// 取出等级和星级
    /// </summary>
    /// <param name="dicUnitList"></param>
    /// <returns></returns>
    public static int[] GetMyUnitAverageLvlByNum(Dictionary<int, UnitClass> dicUnitList, int iNum = 5)
    {
        List<UnitClass> ArrUnitList = GetSortUnitList(dicUnitList);
        int iListNum = 0;
        int[] lvl = new int[2];
        for (int i = 0; i < iNum; i++)
        {
            if (i >= ArrUnitList.Count || ArrUnitList[i].Locked == false)
            {
                iNum = i;
                break;
            }
            lvl[0] += ArrUnitList[i].UnitLvl;
            lvl[1] += ArrUnitList[i].StarNum;
            iListNum++;
        }
        if (iNum > 0)
        {
            lvl[0] = Convert.ToInt32(Math.Floor((double)(lvl[0] / ((float)iNum))));
            lvl[1] = Convert.ToInt32(Math.Floor((double)(lvl[1] / ((float)iNum))));
        }
        return lvl;
    }

    /// <summary>
    /// Percentage bonus on a hit: +20 if the attacker's cell is higher, minus the defender cell's
    /// AddDefPer plus its DiffDefPer, plus HurtAddValue for a favoured type, plus union hurt and
    /// buff. Attacker higher (20), forest AddDefPer 10, favoured type 15 and union 5 give 30. Cells
    /// default to the units' own cells.
    /// </summary>
    public static float GetCellAddValue(Unit unitAtt, Unit unitDef, Cell cellAtt = null, Cell cellDef = null)
    {
        if (cellAtt == null)
        {
            cellAtt = unitAtt.Cell;
        }
        if (cellDef == null)
        {
            cellDef = unitDef.Cell;
        }
        //是否有增加的类伤
        float fltValue = (cellAtt.iCellHeight - cellDef.iCellHeight) > 0 ? 20 : 0f;
        if (cellDef.cellAddModelClass != null)
        {
            fltValue -= cellDef.cellAddModelClass.AddDefPer;
            fltValue += cellDef.cellAddModelClass.DiffDefPer;
        }

        if (unitAtt.unitClass.ArrHurtToUnit != null)
        {
            for (int i = 0; i < unitAtt.unitClass.ArrHurtToUnit.Length; i++)
            {
                if (unitAtt.unitClass.ArrHurtToUnit[i] == unitDef.unitClass.UnitType)
                {
                    fltValue += unitAtt.unitClass.HurtAddValue;
                    break;
                }
            }
        }
        fltValue += unitAtt.unitClass.UnionHurtAdd;
        fltValue += unitAtt.unitClass.UnionBuffAdd;
        return fltValue;
    }
}
