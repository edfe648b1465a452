/// <summary>
/// A unit's display marking follows a state pattern: each subclass's Apply calls the matching
/// marking method on Unit. MakeTransition applies the new state before storing it in
/// Unit.UnitState, so the outgoing state runs nothing on exit. The selected state passes its effect
/// flag to MarkAsSelected, and the normal state also resets the hero card's ChooseStatus to 0.
/// </summary>
public abstract class UnitState
{
    protected Unit _unit;
    public abstract void Apply();
    public abstract void MakeTransition(UnitState state);

    public UnitState(Unit unit)
    {
        _unit = unit;
    }
}

public class UnitStateMarkedAsFinished : UnitState
{
    public UnitStateMarkedAsFinished(Unit unit)
        : base(unit)
    {
    }

    public override void Apply()
    {
        _unit.MarkAsFinished();
    }

    public override void MakeTransition(UnitState state)
    {
        // Apply runs before the swap, so while the new state applies, _unit.UnitState still refers
        // to the old one.
        state.Apply();
        _unit.UnitState = state;
    }
}

public class UnitStateMarkedAsFriendly : UnitState
{
    public UnitStateMarkedAsFriendly(Unit unit)
        : base(unit)
    {
    }

    public override void Apply()
    {
        _unit.MarkAsFriendly();
    }

    public override void MakeTransition(UnitState state)
    {
        state.Apply();
        _unit.UnitState = state;
    }
}


public class UnitStateMarkedAsReachableEnemy : UnitState
{
    private Unit _unitAtt;
    public UnitStateMarkedAsReachableEnemy(Unit unit,Unit unitAtt)
        : base(unit)
    {
        _unitAtt = unitAtt;
    }

    public override void Apply()
    {
        _unit.MarkAsReachableEnemy();
    }

    public override void MakeTransition(UnitState state)
    {
        state.Apply();
        _unit.UnitState = state;
    }
}

public class UnitStateMarkedAsSelected : UnitState
{
    private bool blnShowEff = true;
    public UnitStateMarkedAsSelected(Unit unit,bool blnEff)
        : base(unit)
    {
        // Decides whether MarkAsSelected is asked to show its effect; it defaults to true but is
        // always overwritten by the constructor argument.
        blnShowEff = blnEff;
    }

    public override void Apply()
    {
        _unit.MarkAsSelected(blnShowEff);
    }

    public override void MakeTransition(UnitState state)
    {
        state.Apply();
        _unit.UnitState = state;
    }
}

public class UnitStateNormal : UnitState
{
    public UnitStateNormal(Unit unit)
        : base(unit)
    {
    }

    public override void Apply()
    {
        _unit.UnMark();
        // heroCard must be set on the unit, or returning to the normal state throws.
        _unit.heroCard.ChooseStatus = 0;
    }

    public override void MakeTransition(UnitState state)
    {
        state.Apply();
        _unit.UnitState = state;

    }
  
}
