/// <summary>
/// A skill's "cannot move" effect (skill columns nomovenum / nomovenowturn) on the caster or the
/// target. While it lasts the unit starts its turns with no movement. Status stays 0 until the
/// round ends (Unit.EndMatchTurn); with iNoMoveNowTurn 0 the round it was cast in is spared.
/// </summary>
public class NextTurnMoveBuff : Buff
{
    private int _noMoveNowTurn;

    public NextTurnMoveBuff(int iNoMoveNum, int iNoMoveNowTurn, int iMoveStatus)
    {
        Duration = iNoMoveNum;
        _noMoveNowTurn = iNoMoveNowTurn;
    }

    public int Duration { get; set; }
    public int Status { get; set; }

    public void Apply(Unit unit)
    {
        if (Status == 0 && _noMoveNowTurn == 0)
        {
            return;
        }
        unit.MovementPoints = 0;
    }

    // Movement comes back by itself on the next turn start.
    public void Undo(Unit unit)
    {
    }

    public Buff Clone()
    {
        return new NextTurnMoveBuff(Duration, _noMoveNowTurn, 0);
    }
}
