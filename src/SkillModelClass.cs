/*
 * Holds one skill row: targeting, damage formula inputs, defence and damage rate changes, movement
 * effects, sounds and particles. SetValue reads every column from a LitJson object, narrowing most
 * of them to byte, and the getters expose the results. The damage-reduction condition list is the
 * only column split into an array. The icon name is derived from the skill id.
 */
using UnityEngine;
using LitJson;
using System;

public class SkillModelClass
{
    private int _skillID;
    private string _name = string.Empty;
    private string _icon = string.Empty;
    private string _intro = string.Empty;
    private byte _type;
    /// <summary>
    /// Starts at 1, but SetValue always overwrites it with the attcategory column.
    /// </summary>
    private byte _attcategory=1;
    private byte _ischange;
    private byte _attRange;
    private byte _attSoldier;
    private byte _notMove;
    private byte _damagerangetype;
    private byte _damagerange;
    private byte _damagetype;
    private byte _damageturn;
    private int _basedamage;
    private int _damagedel;//伤害衰减值
    private int _damagespurting;//伤害爆发值
    private int _buffturn;
    private int _delnumtofriend;//减少人数
    private int _addnumtofriend;//增加人数

    private int _movepointadd;//增加移动点数
    private byte _targetnextmove;//移动目标点特效
    private byte _selfnextmove;//移动时有时候自己点的特效
    private byte _nomovenowturn;//不能移动回合数
    private byte _nomovenum;//不能移动回合数
    private byte _cellchangetype;//神兵借用地点变化设定
    private byte _needselfsoldiernum;
    private byte _needotherunitnum;
    private byte _changenumrate;
    private byte _particleattadd;
    private byte _particledefadd;
    private string _soundatt = string.Empty;
    private string _sounddef = string.Empty;
    private string _particleatt = string.Empty;
    private byte _attanim;
    private string _particledef = string.Empty;
    /// <summary>
    /// These four rates are per ten thousand, so 2500 means 25 percent.
    /// </summary>
    private int _magdefdelrate;//魔法防御力减少万分率
    private int _phydefdelrate;//物理防御力减少万分率
    private int _magdefaddrate;//魔法防御力增加万分率
    private int _phydefaddrate;//物理防御力增加万分率

    /// <summary>
    /// Stored as byte, so these rates can hold only 0 to 255, even though the defence rate fields
    /// are int.
    /// </summary>
    private byte _hurtaddrate;//受攻击伤害增加万分率
    private byte _hurtreducerate;//被攻击伤害减少万分率
    /// <summary>
    /// Null unless damagereduce is above zero and damagereduceby is non-empty.
    /// </summary>
    private byte[] _hurtreduceby;//被攻击伤害减少限定条件，距离0是副将，1是主将按类别来,竖线分隔

    private byte _actioncontinue;//伤害持续时间
    private byte _hurtreduceactionto;//被万分率减少伤害为0--己方，1--为敌方
    private byte _hurtaddactionto;//加伤害万分率，0--己方，1--敌方

    private byte _magdefdelactionto;//减少魔法防御力万分率，0--己方，1--敌方
    private byte _magdefaddactionto;//增加魔法防御力万分率，0--己方，1--敌方
    private byte _phydefdelactionto;//减少物理防御力万分率，0--己方，1--敌方
    private byte _phydefaddactionto;//增加物理防御力万分率，0--己方，1--敌方

    private byte _actioncondition;//伤害生效条件0--免费攻击1--被攻击方有对应的强化2--移动到有对应强化的格子上面中3--被攻击方移动
    private byte _conditionvalue;//条件参数

    private byte _attwithshoweff;//普攻附带特效
    public SkillModelClass(){ }

    /// <summary>
    /// Widened from the stored byte, which is read from "nomovenum".
    /// </summary>
    public int NoMoveNum
    {
        get { return _nomovenum; }
    }
    /// <summary>
    /// Widened from the stored byte, which is read from "nomovenowturn".
    /// </summary>
    public int NoMoveTowTurn
    {
        get { return _nomovenowturn; }
    }
    public int SkillID
    {
        get { return _skillID; }
    }
    public string Name
    {
        get { return _name; }
    }
    public string Icon
    {
        get { return _icon; }
    }
    public string Intro
    {
        get { return _intro; }
    }
    public byte Type
    {
        get { return _type; }
    }
    public byte AttCategory
    {
        get { return _attcategory; }
    }
    public byte IsChange
    {
        get { return _ischange; }
    }
    public byte AttRange
    {
        get { return _attRange; }
    }
    public byte AttSoldier
    {
        get { return _attSoldier; }
    }
    public byte DamageRange
    {
        get { return _damagerange; }
    }
    public byte DamageRangeType
    {
        get { return _damagerangetype; }
    }
    public byte DamageTurn
    {
        get { return _damageturn; }
    }
    public byte DamageType
    {
        get { return _damagetype; }
    }
    public byte NotMove
    {
        get { return _notMove; }
    }
    /// <summary>
    /// 伤害公式中的常量攻击数值
    /// </summary>
    public int BaseDamage
    {
        get { return _basedamage; }
    }
    /// <summary>
    /// 伤害公式中攻击距离衰减
    /// </summary>
    public int DamageDel
    {
        get { return _damagedel; }
    }
    /// <summary>
    /// 伤害公式中的攻击强化数
    /// </summary>
    public int DamageSpurting
    {
        get { return _damagespurting; }
    }
    /// <summary>
    /// 减少魔法防御力万分率
    /// </summary>
    public int MagDefDelRate
    {
        get { return _magdefdelrate; }
    }
    /// <summary>
    /// 减少物理防御力万分率
    /// </summary>
    public int PhyDefDelRate
    {
        get { return _phydefdelrate; }
    }
    /// <summary>
    /// 提升魔法防御力万分率
    /// </summary>
    public int MagDefAddRate
    {
        get { return _magdefaddrate; }
    }
    /// <summary>
    /// 提升物理防御力万分率
    /// </summary>
    public int PhyDefAddRate
    {
        get { return _phydefaddrate; }
    }
    /// <summary>
    /// 兵变或缩兵现象的回合
    /// </summary>
    public int BuffTurn
    {
        get { return _buffturn; }
    }
    /// <summary>
    /// 攻击时对自己兵士的影响
    /// </summary>
    public int DelNumToFriend
    {
        get { return _delnumtofriend; }
    }
    public int AddNumToFriend
    {
        get { return _addnumtofriend; }
    }

    /// <summary>
    /// Returns the stored array itself, which is null when no reduction conditions were loaded.
    /// </summary>
    public byte[] ArrHurtReduceby 
    {
        get { return _hurtreduceby; }
    }
    public byte HurtReduceRate
    {
        get { return _hurtreducerate; }
    }

    /// <summary>
    /// 增加的移动点
    /// </summary>
    public int MovePointAdd
    {
        get { return _movepointadd; }
    }
    public byte TargetNextMoveStatus
    {
        get { return _targetnextmove; }
    }
    public byte SelfNextMove
    {
        get { return _selfnextmove; }
    }
    public string SoundAtt
    {
        get { return _soundatt; }
    }
    public string SoundDef
    {
        get { return _sounddef; }
    }
    public string ParticleAtt
    {
        get { return _particleatt; }
    }
    public string ParticleDef
    {
        get { return _particledef; }
    }
    public byte Attanim
    {
        get { return _attanim; }
    }
    public byte CellChangeType
    {
        get { return _cellchangetype; }
    }
    public byte NeedSelfSoldierNum
    {
        get { return _needselfsoldiernum; }
    }
    public byte NeedOtherUnitNum
    {
        get { return _needotherunitnum; }
    }
    public byte ChangeNumRate
    {
        get { return _changenumrate; }
    }
    public byte HurtAddRate
    {
        get { return _hurtaddrate; }
    }
    public byte Actioncontinue
    {
        get { return _actioncontinue; }
    }
    public byte Hurtreduceactionto
    {
        get { return _hurtreduceactionto; }
    }
    public byte Hurtaddactionto
    {
        get { return _hurtaddactionto; }
    }
    public byte ActionCondition
    {
        get { return _actioncondition; }
    }
    public byte ConditionValue
    {
        get { return _conditionvalue; }
    }
    public byte MagDefDelActionTo
    {
        get { return _magdefdelactionto; }
    }
    public byte MagDefAddActionTo
    {
        get { return _magdefaddactionto; }
    }
    public byte PhyDefDelActionTo
    {
        get { return _phydefdelactionto; }
    }
    public byte PhyDefAddActionTo
    {
        get { return _phydefaddactionto; }
    }

    public byte ParticleAttAdd
    {
        get { return _particleattadd; }
    }
    public byte ParticleDefAdd
    {
        get { return _particledefadd; } 
    }


    public byte AttWithShowEff 
    { 
        get { return _attwithshoweff; }  
    }

    /// <summary>
    /// Every key below except damagereduceby is read unconditionally and must hold the matching
    /// JSON type. Each int column is narrowed to byte or kept as int to match its field.
    /// </summary>
    public void SetValue(JsonData data)
    {
        _skillID = (int)data["skillid"];
        _name = (string)data["name"];
        _intro = (string)data["intro"];
        // Icons follow the pattern "skill_<id>_g", so skill 10301 gives "skill_10301_g". Skill
        // 10420 is the single exception and reuses the icon of skill 10407.
        _icon = "skill_" + _skillID + "_g";
        if (_skillID == 10420)
        {
            _icon = "skill_10407_g";
        }
        _type = (byte)(int)data["type"];
        _attRange = (byte)(int)data["attRange"];
        _attcategory = (byte)(int)data["attcategory"];
        _ischange = (byte)(int)data["ischange"];
        _attSoldier = (byte)(int)data["attsoldier"];
        _damagerange = (byte)(int)data["damagerange"];
        _damageturn = (byte)(int)data["damageturn"];
        _damagetype = (byte)(int)data["damagetype"];
        _notMove = (byte)(int)data["notmove"];
        _damagerangetype = (byte)(int)data["damagerangetype"];//附带效果中需要用到

        _basedamage = (int)data["basedamage"];
        _damagedel = (int)data["damagedel"];
        _damagespurting = (int)data["damagespurting"];

        _magdefdelrate = (int)data["magdefdelrate"];
        _phydefdelrate = (int)data["phydefdelrate"];
        _magdefaddrate = (int)data["magdefaddrate"];
        _phydefaddrate = (int)data["phydefaddrate"];
        // In the default unchecked context, a byte cast keeps only the low eight bits, so a table
        // value of 300 becomes 44 here.
        _hurtaddrate = (byte)(int)data["hurtaddrate"];
        _buffturn = (int)data["buffturn"];
        _delnumtofriend = (int)data["delnumtofriend"];
        _addnumtofriend = (int)data["addnumtofriend"];
        // HurtReduceRate comes from the key "damagereduce". The condition list is parsed only when
        // this rate is above zero.
        _hurtreducerate = (byte)(int)data["damagereduce"];
        if (_hurtreducerate > 0)
        {
            // The list is '|'-separated numbers, so "0|1" gives {0,1}. Convert.ToByte throws on
            // text that is not a number and on values above 255.
            string _strAy = (string)data["damagereduceby"];
            if (_strAy != string.Empty)
            {
                // Split on an empty string would give one empty element, which Convert.ToByte
                // cannot parse. That is why the empty check comes before this step.
                string[] _arrtemp = _strAy.Split('|');
                _hurtreduceby = new byte[_arrtemp.Length];
                for (int i = 0; i < _arrtemp.Length; i++)
                {
                    _hurtreduceby[i] = Convert.ToByte(_arrtemp[i]);
                }
            }
        }
        _cellchangetype = (byte)(int)data["cellchangetype"];
        _movepointadd = (int)data["movepointadd"];
        _targetnextmove = (byte)(int)data["targetnextmove"];
        _selfnextmove = (byte)(int)data["selfnextmove"];
        _nomovenowturn = (byte)(int)data["nomovenowturn"];

        _nomovenum = (byte)(int)data["nomovenum"];
        _soundatt = (string)data["soundatt"];
        _sounddef = (string)data["sounddef"];
        _particleatt = (string)data["particleatt"];
        _particleattadd = (byte)(int)data["particleattadd"];
        _particledef = (string)data["particledef"];
        _particledefadd = (byte)(int)data["particledefadd"];
        _attanim = (byte)(int)data["attanim"];
        _needselfsoldiernum = (byte)(int)data["needselfsoldiernum"];
        _needotherunitnum = (byte)(int)data["needotherunitnum"];

        _changenumrate = (byte)(int)data["changenumrate"];

        // Actioncontinue is read from "hurtactioncontinue", not from a key with its own name.
        _actioncontinue = (byte)(int)data["hurtactioncontinue"];
        _hurtreduceactionto = (byte)(int)data["hurtreduceactionto"];
        _hurtaddactionto = (byte)(int)data["hurtaddactionto"];
        _magdefdelactionto = (byte)(int)data["magdefdelactionto"];
        _magdefaddactionto = (byte)(int)data["magdefaddactionto"];
        _phydefdelactionto = (byte)(int)data["phydefdelactionto"];
        _phydefaddactionto = (byte)(int)data["phydefaddactionto"];
        // ActionCondition selects one of the trigger cases listed on its field, and ConditionValue
        // carries that case's parameter. Both are stored as read, with no check of the case
        // number.
        _actioncondition = (byte)(int)data["actioncondition"];
        _conditionvalue = (byte)(int)data["conditionvalue"];
        _attwithshoweff = (byte)(int)data["attwithshoweff"];
    }
}
