using UnityEngine;

/// <summary>
/// Holds one unit's damage result, filled from the server by SetValue.
/// </summary>
public class MatchAttactValueClass
{
    /// <summary>
    /// 兵种id
    /// </summary>
    private uint _unitID;

    /// <summary>
    ///  兵种当前血量
    /// </summary>
    private int _hpNow;

    /// <summary>
    /// 兵种当前数量
    /// </summary>
    private short _unitNowNum;

    /// <summary>
    /// 总伤害(包含暴击)
    /// </summary>
    private long _attAllHurt;

    /// <summary>
    /// 基础伤害(不包含暴击)（科技+内政）
    /// </summary>
    private long _attBaseHurt;

    /// <summary>
    /// 暴击伤害
    /// </summary>
    private uint _critValue;

    /// <summary>
    /// 兵种的恢复数量
    /// </summary>
    private short _unitRecoveryNum;

    /// <summary>
    /// 兵种ID
    /// </summary>
    public uint UnitID
    {
        get { return _unitID; }
        set { _unitID = value; }
    }

    /// <summary>
    /// 总伤害(包含暴击)
    /// </summary>
    public long AttAllHurt
    {
        get { return _attAllHurt; }
        set { _attAllHurt = value; }
    }

    /// <summary>
    /// 基础伤害(不包含暴击)（科技+内政）
    /// </summary>
    public long AttBaseHurt
    {
        get { return _attBaseHurt; }
        set { _attBaseHurt = value; }
    }

    /// <summary>
    /// 暴击伤害
    /// </summary>
    public uint CritValue
    {
        // There is no setter, so only SetValue changes it.
        get { return _critValue; }
    }

    /// <summary>
    /// 兵种当前数量
    /// </summary>
    public short UnitNowNum
    {
        get { return _unitNowNum; }
        set { _unitNowNum = value; }
    }

    /// <summary>
    /// 兵种的恢复数量
    /// </summary>
    public short UnitRecoveryNum
    {
        get { return _unitRecoveryNum; }
        set { _unitRecoveryNum = value; }
    }

    /// <summary>
    /// 兵种当前血量
    /// </summary>
    public int HpNow
    {
        get { return _hpNow; }
        set { _hpNow = value; }
    }

    /// <summary>
    /// 设置值
    /// </summary>
    public void SetValue(NetBitStream bitStream) {

        // The unit ID is read before the damage string, and this order must match the stream.
        _unitID = bitStream.ReadUInt();

        // Fields in order are total damage, base damage, crit, current count, then optional
        // current HP and recovery count, e.g. "120|100|20|3|450|1". Fewer than four fields, or a
        // non-numeric field, throws.
        string[] arrValue = bitStream.ReadString().Split('|');

        _attAllHurt = long.Parse(arrValue[0]);
        _attBaseHurt = long.Parse(arrValue[1]);
        _critValue = uint.Parse(arrValue[2]);
        _unitNowNum = short.Parse(arrValue[3]);
        // Negative unit counts are clamped to 0.
        if (_unitNowNum < 0) {
            _unitNowNum = 0;
        }

        // When the optional fields are absent, HpNow and UnitRecoveryNum keep their previous
        // values, which are 0 on a new instance.
        if (arrValue.Length > 4)
        {
            _hpNow = int.Parse(arrValue[4]);
        }
        if (arrValue.Length > 5)
        {
            _unitRecoveryNum = short.Parse(arrValue[5]);
        }
    }
}
