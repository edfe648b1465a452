/// <summary>
/// The player at this device (PlayerNumber 0 under MatchCommon/Players): on its turn the board
/// waits for clicks.
/// </summary>
public class HumanPlayer : Player
{
    public override void Play(CellGrid cellGrid)
    {
        cellGrid.CellGridState = new CellGridStateWaitingForInput(cellGrid);
    }
}
