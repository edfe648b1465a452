/// <summary>
/// Between the end of a turn and the server's answer: marks are cleared and clicks do nothing.
/// </summary>
public class CellGridStateTurnChanging : CellGridState
{
    public CellGridStateTurnChanging(CellGrid cellGrid) : base(cellGrid)
    {
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        foreach (Cell cell in _cellGrid.Cells)
        {
            cell.UnMark();
        }
    }
}
