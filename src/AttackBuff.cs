/*
 * Buff that raises a unit's AttackAdd by a fixed factor when applied and subtracts the same factor
 * on undo, so each Apply needs exactly one Undo.
 */
using UnityEngine;

public class AttackBuff : Buff
{
    /// <summary>
    /// 攻击力变化参数
    /// </summary>
    private int _factor;

    public AttackBuff(int duration, int factor)
    {
        this.Duration = duration;
        this._factor = factor;
    }

    public int Duration
    {
        get;
        set;
    }

    public int Status
    {
        get;
        set;
    }

    public void Apply(Unit unit)
    {
        unit.AttackAdd += this._factor;
    }

    public void Undo(Unit unit)
    {
        unit.AttackAdd -= this._factor;
    }

    /// <summary>
    /// The copy carries Duration and factor only, so Status starts at its default.
    /// </summary>
    public Buff Clone()
    {
        return new AttackBuff(this.Duration, this._factor);
    }
}
