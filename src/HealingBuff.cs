/*
 * Heals a unit by a fixed amount each time Apply runs, clamped between zero and the unit's total
 * hit points; Undo takes nothing back.
 */
using UnityEngine;

/// <summary>
/// 增加生命值的增益效果
/// </summary>
class HealingBuff : Buff
{
    private int _healingFactor;

    public HealingBuff(int duration, int healingFactor)
    {
        _healingFactor = healingFactor;
        Duration = duration;
    }

    public int Duration { get; set; }
    public int Status { get; set; }

    public void Apply(Unit unit)
    {
        AddHitPoints(unit, _healingFactor);
    }

    public void Undo(Unit unit)
    {
    }

    public Buff Clone()
    {
        return new HealingBuff(Duration,_healingFactor);
    }

    private void AddHitPoints(Unit unit, int amount)
    {
        // With 90 hit points, healing 20 and a total of 100, the result is clamped to 100.
        unit.HitPoints = Mathf.Clamp(unit.HitPoints + amount,0,unit.TotalHitPoints);
    }
}
