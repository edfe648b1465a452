/// <summary>
/// 增加防御的增益buff
/// </summary>
class DefenceBuff : Buff
{
    /// <summary>
    /// Kept only to pass to Clone; Apply and Undo act on the unit they are given.
    /// </summary>
    private Unit _unit;
    private int _magRate;
    private int _phyRate;
    private int _magDefAdd;
    private int _phyDefAdd;

    public DefenceBuff(Unit unit,int duration,int iMagRate,int iPhyRate)
    {
        Duration = duration;
        _unit = unit;
        _magRate = iMagRate;
        _phyRate = iPhyRate;
        _magDefAdd = iMagRate;
        _phyDefAdd = iPhyRate;
    }

    public int Duration { get; set; }
    public int Status { get; set; }
    /// <summary>
    /// Adds the magic and physical rates to the unit's defence add rates; Undo subtracts the same
    /// amounts, so each Apply needs one matching Undo to restore the unit.
    /// </summary>
    public void Apply(Unit unit)
    {
        unit.MagDefenceAddRate += _magDefAdd;
        unit.PhyDefenceAddRate += _phyDefAdd;
    }

    public void Undo(Unit unit)
    {
        unit.MagDefenceAddRate -= _magDefAdd;
        unit.PhyDefenceAddRate -= _phyDefAdd;
    }

    public Buff Clone()
    {
        return new DefenceBuff(_unit, Duration, _magRate,_phyRate);
    }
}
