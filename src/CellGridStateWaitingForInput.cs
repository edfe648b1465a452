/// <summary>
/// The player's turn with nothing selected: a click on one of the current player's units selects
/// it.
/// </summary>
public class CellGridStateWaitingForInput : CellGridState
{
    public CellGridStateWaitingForInput(CellGrid cellGrid) : base(cellGrid)
    {
    }

    public override void OnUnitClicked(Unit unit)
    {
        if (unit.PlayerNumber.Equals(_cellGrid.CurrentPlayerNumber))
        {
            _cellGrid.CellGridState = new CellGridStateUnitSelected(_cellGrid, unit);
        }
    }
}
