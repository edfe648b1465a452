/// <summary>
/// Deployment before the battle (MatchStatus 0): a card from the player's list is chosen, then a
/// start cell (FirstChooseCells) takes that unit. A card already on the board takes its unit back.
/// </summary>
public class CellGridStateGameBegin : CellGridState
{
    public CellGridStateGameBegin(CellGrid cellGrid) : base(cellGrid)
    {
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        foreach (Cell cell in _cellGrid.FirstChooseCells)
        {
            cell.MarkAsFirstChoose();
        }
    }

    public override void OnClickCard(HeroCard heroCard)
    {
        if (heroCard.ChooseStatus == 2)
        {
            _cellGrid.DeleteUtilByUnitClass(heroCard.unitClass);
            heroCard.ChangeStatusInMatch(0);
            return;
        }
        foreach (HeroCard card in _cellGrid.HeroCards)
        {
            if (card.ChooseStatus == 1)
            {
                card.ChangeStatusInMatch(0);
            }
        }
        heroCard.ChangeStatusInMatch(1);
    }

    public override void OnCellClicked(Cell cell)
    {
        if (_cellGrid.HeroCards == null || !_cellGrid.FirstChooseCells.Contains(cell))
        {
            return;
        }
        HeroCard heroCard = _cellGrid.HeroCards.Find(c => c.ChooseStatus == 1);
        if (heroCard == null)
        {
            return;
        }
        // A unit of the player already on that cell goes back to the list.
        Unit unitOld = _cellGrid.GetUtilByCell(cell);
        if (unitOld != null && unitOld.PlayerNumber == 0)
        {
            HeroCard cardOld = _cellGrid.HeroCards.Find(c => c.unitClass == unitOld.unitClass);
            if (cardOld != null)
            {
                cardOld.ChangeStatusInMatch(0);
            }
        }
        _cellGrid.AddUtilToMap(heroCard.unitClass, cell);
        heroCard.ChangeStatusInMatch(2);
    }
}
