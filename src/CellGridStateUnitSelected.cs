/*
 * A grid input state for one selected unit: it marks the cells the unit can reach and the units it
 * can hit, and turns cell and unit clicks into moves, attacks or skill casts. Which branch runs
 * depends on the chosen skill's ModelClass fields. AttSoldier picks the mode, AttCategory filters
 * units by player, and DamageRangeType picks the area shape. OnStateEnter fills the range lists
 * through ShowSkillRange or ShowMovePathRange, and the click handlers then read those lists.
 * _cellClick holds a pending destination between a first and a second click. MoveSendSet runs
 * right after each move is sent and sets blnMoveEnd, which lets later unit clicks use the targets
 * previewed from the destination.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

internal class CellGridStateUnitSelected : CellGridState
{
    /// <summary>
    /// The selected unit stays fixed for the life of this state. Selecting a different unit, or
    /// reselecting this one, replaces the whole state object.
    /// </summary>
    public Unit _unit { get; private set; }
    /// <summary>
    /// Holds the destination or area cell chosen by a first click, and a second click on the same
    /// cell commits it. While it is null, targets are judged from the unit's own cell and not from
    /// a planned destination.
    /// </summary>
    public Cell _cellClick { get; set; }
    /// <summary>
    /// Holds the unit picked as the attack target. In the AttSoldier 5 flow it is the first of two
    /// picks and also drives ShowLiJianSkillEff.
    /// </summary>
    public Unit _unitAttact { get; set; }
    /// <summary>
    /// Cells the unit may move to, taken from GetAvailableDestinations. The list stays empty for
    /// NotMove skills and is emptied by MoveSendSet, and in both cases every cell click then falls
    /// outside the range and deselects.
    /// </summary>
    private List<Cell> _pathsInRange;
    /// <summary>
    /// Units attackable from the unit's current cell. Filled by ShowMovePathRange when no
    /// destination is pending.
    /// </summary>
    private List<Unit> _unitsInRange;
    /// <summary>
    /// Units attackable from the pending destination _cellClick. JudgeSendAttact also checks it
    /// once blnMoveEnd is set.
    /// </summary>
    private List<Unit> _unitsClickInRange;

    /// <summary>
    /// Used only for AttSoldier 0 skills: the cells where the skill area may be placed, filled by
    /// ShowSkillRange.
    /// </summary>
    private List<Cell> _skillCellsInRange;
    /// <summary>
    /// Cells covered by the area placed at the pending cell, computed on the first click and reused
    /// on the confirming click.
    /// </summary>
    private List<Cell> _cellsInSkilldamageRange;
    /// <summary>
    /// Units of the filtered side standing on _cellsInSkilldamageRange. They are handed to
    /// SendAttactBegin together with the cells.
    /// </summary>
    private List<Unit> _unitsInSkilldamageRange;

    /// <summary>
    /// Second-pick candidates for AttSoldier 5. These are units of the first pick's own player that
    /// the first pick could attack. The list stays null until JudgeSkillAlienate builds it.
    /// </summary>
    private List<Unit> _unitsClickAlienateInRange;

    /// <summary>
    /// Counts confirmations in the AttSoldier 5 flow: 0 right after a first pick, 1 after that same
    /// unit is clicked again. ShowMovePathRange, ShowSkillRange, OnStateExit and a new pick all
    /// reset it to 0.
    /// </summary>
    private int iUnitClickNum;
    /// <summary>
    /// Set by MoveSendSet and never cleared within this state. It lets a unit click after a sent
    /// move be checked against _unitsClickInRange.
    /// </summary>
    private bool blnMoveEnd;

    /// <summary>
    /// The constructor only prepares empty lists. All marking and range work waits for
    /// OnStateEnter.
    /// </summary>
    public CellGridStateUnitSelected(CellGrid cellGrid, Unit unit)
        : base(cellGrid)
    {
        this.iUnitClickNum = 0;
        this._unit = unit;
        this._unitAttact = null;
        this.blnMoveEnd = false;
        this._pathsInRange = new List<Cell>();
        this._unitsInRange = new List<Unit>();
        this._unitsClickInRange = new List<Unit>();
        this._skillCellsInRange = new List<Cell>();
        this._cellsInSkilldamageRange = new List<Cell>();
        this._unitsInSkilldamageRange = new List<Unit>();
        this._unitsClickAlienateInRange = null;
    }

    /// <summary>
    /// A first click on a reachable free cell makes it the pending destination and previews targets
    /// from there. A second click on the same cell finds a path and sends the move. A click on an
    /// occupied cell or outside the range drops back to CellGridStateWaitingForInput.
    /// </summary>
    public override void OnCellClicked(Cell cell)
    {
        // Input is ignored while the selected unit is still animating a move or an attack.
        if (this._unit.isMoving || this._unit.isAttacting)
            return;

        _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();

        // AttSoldier 0 skills are placed on cells within _skillCellsInRange instead of the
        // movement range, so they take a separate path.
        if (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.AttSoldier == 0)
        {
            this.SkillNoAttSoldier(cell);
            return;
        }

        // Gives the previous pending cell its reachable look back before a new one is chosen. If
        // the same cell is clicked again, it is either moved to or marked as the path end again.
        if (this._cellClick != null)
            this._cellClick.MarkAsReachable();

        // A cell counts as occupied when IsTaken is set or iTakenUnit is anything other than -1,
        // and clicking one ends the selection.
        if (cell.IsTaken || cell.iTakenUnit != -1)
        {
            this._cellGrid.CellGridState = new CellGridStateWaitingForInput(this._cellGrid);
            return;
        }

        // The pending cell is cleared before leaving, so that stale state cannot carry a
        // destination.
        if (!this._pathsInRange.Contains(cell))
        {
            this._cellClick = null;
            this._cellGrid.CellGridState = new CellGridStateWaitingForInput(this._cellGrid);
            return;
        }

        if (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.NotMove == 1)
            return;

        // AttSoldier 2 skills act around the cell the unit ends on. When AttCategory is 0 they
        // have no targets, so the move just passes the unit itself as the target argument.
        if (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.AttSoldier == 2)
        {
            if (this._unit.skillChoose.ModelClass.AttCategory == 0)
            {
                if (this._cellClick == cell)
                {
                    _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
                    List<Cell> path = this._unit.FindPath(this._cellGrid.Cells, cell);
                    this._unit.MoveWithAtt(cell, path, this._unit, null, false);
                    // MoveSendSet must follow every MoveWithAtt. It clears the markings and the
                    // path list and sets blnMoveEnd.
                    MoveSendSet();
                }
                else
                {
                    // Resets every other unit's highlight and hurt label before the new
                    // destination is marked.
                    ResetUnitShow();

                    this._cellClick = cell;
                    this._cellClick.MarkAsPathEnd();
                }
            }
            else
            {
                if (this._cellClick == cell)
                {
                    _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
                    List<Cell> path = this._unit.FindPath(this._cellGrid.Cells, cell);
                    this._unit.MoveWithAtt(cell, path, this._unit, null, false);
                    MoveSendSet();
                }
                else
                {
                    // For DamageRangeType 6 the targets are every unit of the filtered side
                    // wherever the unit stands, so only the destination marking changes.
                    if (this._unit.skillChoose.ModelClass.DamageRangeType != 6)
                    {
                        ResetUnitShow();
                        // A fresh list keeps targets from an earlier destination out of the
                        // preview.
                        this._unitsClickInRange = new List<Unit>();

                        this._cellClick = cell;
                        this._cellClick.MarkAsPathEnd();

                        // Units within DamageRange of the destination, filtered by AttCategory: 1
                        // skips the unit's own player and 2 skips every other player.
                        List<Unit> unitsInDamageRange = this._cellGrid.GetUnitsByDistance(cell, this._unit.skillChoose.ModelClass.DamageRange, this._unit);
                        foreach (Unit unit in unitsInDamageRange)
                        {
                            if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                            {
                                if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                                    continue;
                            }
                            else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                            {
                                if (unit.PlayerNumber != this._unit.PlayerNumber)
                                    continue;
                            }

                            unit.SetState(new UnitStateMarkedAsReachableEnemy(unit, this._unit));
                            this._unitsClickInRange.Add(unit);
                            unit.unitMatchCanvas.ShowHurtValue(this._unit, unit, this._unit.skillChoose, cell, 0);
                        }

                        // The border around the old centre is erased before the area around the
                        // new destination is drawn.
                        foreach (Cell cellItem in this._cellGrid.Cells)
                        {
                            cellItem.RemoveBorders(CellAddBorderType.SkillBorderMy);
                        }

                        List<Cell> cellsByDamageRange = this._cellGrid.GetAllCellsByDistance(cell, this._unit.skillChoose.ModelClass.DamageRange);
                        this._cellGrid.ShowCellsBorder(cellsByDamageRange, CellAddBorderType.SkillBorderMy, false);
                    }
                    else
                    {
                        this._cellClick = cell;
                        this._cellClick.MarkAsPathEnd();
                    }
                }
            }
        }
        else
        {
            // The branch for plain moves with no skill and for unit-targeting skills (AttSoldier
            // 1, 3, 4 or 5). It also covers AttSoldier 2 skills that fail the checks above.
            if (this._cellClick == cell)
            {
                _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
                List<Cell> path = this._unit.FindPath(this._cellGrid.Cells, cell);
                // A plain move carries no target. An attack after it comes from a later unit
                // click, which is allowed because blnMoveEnd is then set.
                this._unit.MoveWithAtt(cell, path, null, null, false);
                MoveSendSet();
            }
            else
            {
                // Clears the enemy highlights from both the current-cell preview and any earlier
                // destination preview.
                foreach (Unit unit in this._unitsInRange)
                {
                    if (unit == null)
                        continue;

                    unit.SetState(new UnitStateNormal(unit));
                }
                foreach (Unit unit in this._unitsClickInRange)
                {
                    if (unit == null)
                        continue;

                    unit.SetState(new UnitStateNormal(unit));
                }
                this._unitsClickInRange = new List<Unit>();
                
                this._cellClick = cell;
                this._cellClick.MarkAsPathEnd();

                // Every unit is checked against the new destination. Units that pass the side
                // filter have their hurt label hidden and are re-tested by JudgeAddInDamageRange,
                // which applies its own side rule and adds hittable units to _unitsClickInRange.
                foreach (Unit u in _cellGrid.Units)
                {
                    if (this._unit.skillChoose != null)
                    {
                        if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                        {
                            if (u.PlayerNumber == this._unit.PlayerNumber)
                                continue;
                        }
                        else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                        {
                            if (u.PlayerNumber != this._unit.PlayerNumber)
                                continue;
                        }
                    }
                    else
                    {
                        if (u.PlayerNumber.Equals(this._unit.PlayerNumber))
                            continue;
                    }
                    u.unitMatchCanvas.HideHurtValue();

                    JudgeAddInDamageRange(this._unitsClickInRange, this._cellGrid, this._unit, u, this._cellClick);
                }
                
            }
        }
    }

    /// <summary>
    /// Clicking the selected unit casts an AttSoldier 2 skill in place, or else rebuilds the
    /// selection. Clicking another unit of the same player switches the selection, except under
    /// AttSoldier 4, where own-side units are the targets. Any other click is sent on according to
    /// AttSoldier.
    /// </summary>
    public override void OnUnitClicked(Unit unit)
    {
        // The dead and busy checks look at the clicked unit, not at the selected one.
        if (unit.isMoving || unit.isAttacting || unit.blnDead)
            return;

        if (unit.Equals(this._unit))
        {
            if (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.AttSoldier == 2)
            {
                // All arguments are null, so the AttSoldier 2 cast starts from the unit's current
                // cell with no chosen target.
                this._unit.SendAttactBegin(null, null, null, null);
            }
            else
            {
                // A new state for the same unit rebuilds its ranges from scratch.
                this._cellGrid.CellGridState = new CellGridStateUnitSelected(this._cellGrid, unit);
            }

            return;
        }
        else
        {
            if (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.AttSoldier == 4)
            {
                //加伤造成的效果不切换选择
            }
            else
            {
                if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                {
                    this._cellGrid.CellGridState = new CellGridStateUnitSelected(this._cellGrid, unit);
                    return;
                }
            }
        }

        if (this._unit.skillChoose != null)
        {
            // Single-target modes go through JudgeSendAttact, which picks between attacking from
            // here and moving first.
            if (this._unit.skillChoose.ModelClass.AttSoldier == 1 || this._unit.skillChoose.ModelClass.AttSoldier == 3 || this._unit.skillChoose.ModelClass.AttSoldier == 4)
            {
                JudgeSendAttact(unit);
            }
            else if (this._unit.skillChoose.ModelClass.AttSoldier == 2)
            {
                // AttSoldier 2 with AttCategory 0 has no unit targets, so such clicks do nothing.
                if (this._unit.skillChoose.ModelClass.AttCategory > 0)
                {
                    JudgeSendAttact(unit);
                }
            }
            else if (this._unit.skillChoose.ModelClass.AttSoldier == 5)
            {
                // The AttSoldier 5 sequence takes three clicks. Clicking enemy A in range makes A
                // the first pick and marks A's attackable teammates. Clicking A again sets
                // iUnitClickNum to 1 and shows the effect. Clicking teammate B from
                // _unitsClickAlienateInRange then sends the skill with A and B, moving to
                // _cellClick first if one is pending.
                if (this._unitAttact != null && this.iUnitClickNum == 1 && this._unitsClickAlienateInRange.Contains(unit))
                {
                    if (this._cellClick != null)
                    {
                        this.SetDamageShow(unit);
                        _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
                        List<Cell> path = this._unit.FindPath(this._cellGrid.Cells, this._cellClick);
                        this._unit.MoveWithAtt(this._cellClick, path, this._unitAttact, unit, false);
                        MoveSendSet();
                    }
                    else
                    {
                        this._unit.SendAttactBegin(this._unitAttact, unit, null, null);
                    }
                }
                else if (this._unitAttact != null && this.iUnitClickNum == 0 && this._unitAttact.Equals(unit))
                {
                    // Confirms the first pick. Only after this step does a click on a second-pick
                    // candidate send the skill.
                    this._unitAttact.MarkAsSameEnemy();

                    this.ShowLiJianSkillEff(true);

                    this.iUnitClickNum++;
                }
                else if (this._cellClick != null)
                {
                    if (this._unitsClickInRange.Contains(unit) && this._unit.ActionPoints > 0)
                        this.JudgeSkillAlienate(unit);
                }
                else if (this._unitsInRange.Contains(unit) && this._unit.ActionPoints > 0)
                {
                    this.JudgeSkillAlienate(unit);
                }
                else if (this.blnMoveEnd && this._unitsClickInRange.Contains(unit) && this._unit.ActionPoints > 0)
                {
                    this.JudgeSkillAlienate(unit);
                }
            }
            else
            {
                // For AttSoldier values outside 1 to 5, a unit click is treated as a click on that
                // unit's cell.
                this.SkillNoAttSoldier(unit.Cell);
            }
        }
        else
        {
            // With no skill chosen, the click is an ordinary attack.
            JudgeSendAttact(unit);
        }
    }

    /// <summary>
    /// 判断带翻斗技能判断-三国
    /// </summary>
    /// <param name="unit"></param>
    private void JudgeSkillAlienate(Unit unit)
    {
        // A different unit becomes the new first pick. The effect is hidden and the old pick
        // unmarked before _unitAttact is replaced, because ShowLiJianSkillEff reads _unitAttact.
        if (!unit.Equals(this._unitAttact))
        {
            iUnitClickNum = 0;
            if (this._unitAttact != null)
            {
                this.ShowLiJianSkillEff(false);
                this._unitAttact.MarkAsFriendly();
            }

            this._unitAttact = unit;
            this._unitsClickAlienateInRange = new List<Unit>();
            // Builds the second-pick list: every other unit of the new pick's player that the pick
            // could attack from its own cell with the chosen skill. Units that fail the test are
            // marked friendly.
            foreach (Unit u in _cellGrid.Units)
            {
                if (u.Equals(this._unitAttact))
                    continue;

                if (!u.PlayerNumber.Equals(this._unitAttact.PlayerNumber))
                    continue;

                if (this._unitAttact.IsUnitAttackable(u, this._unitAttact.Cell, this._unit.skillChoose))
                {
                    this._unitsClickAlienateInRange.Add(u);
                    u.MarkAsReachableEnemy();
                }
                else
                {
                    u.MarkAsFriendly();
                }
            }
        }
        else
        {
            // Clicking the current pick again only reapplies its marking here. The confirmation
            // count is advanced in OnUnitClicked.
            this._unitAttact.MarkAsSameEnemy();
        }
    }


    /// <summary>
    /// 判断发动攻击选择
    /// </summary>
    /// <param name="unit"></param>
    private void JudgeSendAttact(Unit unit)
    {
        // Every case needs ActionPoints > 0. If a destination is pending, the target must be in
        // _unitsClickInRange, and the unit moves there and then attacks. A unit outside that list
        // is ignored rather than checked against the current-cell list.
        if (this._cellClick != null)
        {
            if (this._unitsClickInRange.Contains(unit) && this._unit.ActionPoints > 0)
            {
                // SetDamageShow resets the other units' highlights and deselects the target before
                // the move starts.
                this.SetDamageShow(unit);
                _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
                this._unitAttact = unit;
                List<Cell> path = this._unit.FindPath(this._cellGrid.Cells, this._cellClick);
                this._unit.MoveWithAtt(this._cellClick, path, unit, null, false);
                MoveSendSet();
            }
        }
        else if (this._unitsInRange.Contains(unit) && this._unit.ActionPoints > 0)
        {
            this.SetDamageShow(unit);
            this._unitAttact = unit;
            this._unit.SendAttactBegin(unit, null, null, null);
        }
        else if (this.blnMoveEnd && this._unitsClickInRange.Contains(unit) && this._unit.ActionPoints > 0)
        {
            this.SetDamageShow(unit);
            this._unitAttact = unit;
            this._unit.SendAttactBegin(unit, null, null, null);
        }
    }

    /// <summary>
    /// Places an AttSoldier 0 area in two clicks. The first click on a cell in _skillCellsInRange
    /// works out the covered cells and previews the units hit. A second click on the same cell
    /// collects the targets and sends them, together with the cells, to SendAttactBegin.
    /// </summary>
    private void SkillNoAttSoldier(Cell cell)
    {
        // Every click erases the area border drawn for the previous pending cell.
        foreach (Cell cellItem in this._cellGrid.Cells)
        {
            cellItem.RemoveBorders(CellAddBorderType.SkillBorderMy);
        }

        if (this._cellClick != null)
            this._cellClick.MarkAsSkillRange();

        // Only IsTaken is checked here, while OnCellClicked also checks iTakenUnit.
        if (cell.IsTaken)
        {
            this._cellGrid.CellGridState = new CellGridStateWaitingForInput(this._cellGrid);
            return;
        }

        if (!this._skillCellsInRange.Contains(cell))
        {
            this._cellClick = null;
            this._cellGrid.CellGridState = new CellGridStateWaitingForInput(this._cellGrid);
            return;
        }

        if (this._cellClick == cell)
        {
            _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
            // Targets are gathered again at cast time from the current units, using the cells
            // stored on the first click.
            this._unitsInSkilldamageRange = new List<Unit>();
            foreach (Unit u in this._cellGrid.Units)
            {
                if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                {
                    if (u.PlayerNumber.Equals(this._unit.PlayerNumber))
                        continue;
                }
                else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                {
                    if (u.PlayerNumber != this._unit.PlayerNumber)
                        continue;
                }

                foreach (Cell cellC in this._cellsInSkilldamageRange)
                {
                    if (u.Cell.Equals(cellC))
                    {
                        this._unitsInSkilldamageRange.Add(u);
                        break;
                    }
                }
            }
            // Passing null only resets the other units' display, because there is no single target
            // to deselect.
            this.SetDamageShow(null);
            this._unit.SendAttactBegin(null, null, this._unitsInSkilldamageRange, this._cellsInSkilldamageRange);

            this._cellClick = null;
        }
        else
        {
            this._cellClick = cell;
            this._cellClick.MarkAsPathEnd();

            this._cellsInSkilldamageRange = new List<Cell>();

            // Type 1 covers every cell within DamageRange of the clicked cell. When CellChangeType
            // > 0, cells whose cellAddType is Tower are dropped.
            if (this._unit.skillChoose.ModelClass.DamageRangeType == 1)
            {
                this._cellsInSkilldamageRange = this._cellGrid.GetCellsByDistance(cell, this._unit.skillChoose.ModelClass.DamageRange);
                if (this._unit.skillChoose.ModelClass.CellChangeType > 0)
                {
                    this._cellsInSkilldamageRange = this._cellsInSkilldamageRange.FindAll((Cell c) => { return c.cellAddType != CellsAddType.Tower; });
                }

                this._cellGrid.ShowCellsBorder(this._cellsInSkilldamageRange, CellAddBorderType.SkillBorderMy, true);
            }
            else if (this._unit.skillChoose.ModelClass.DamageRangeType == 2)
            {
                // Type 2 scans the six direction indices from the unit's own cell and keeps the
                // first line that contains the clicked cell. When IsChange is nonzero, a line
                // counts only if it has exactly damageRange cells and its last cell has iTakenUnit
                // == -1; with damageRange 3 that is the third cell. posChose only ends the loop.
                // If no line matches, the list keeps the line of the last index scanned.
                int posChose = -1;
                int i = 0;
                int damageRange = this._unit.skillChoose.ModelClass.DamageRange;
                for (i = 0; i < 6; i++)
                {
                    _cellsInSkilldamageRange = this._unit.Cell.GetCellsByDir(this._cellGrid.Cells, damageRange, i, this._unit.AttackRange, this._unit.skillChoose.ModelClass.IsChange);

                    if (this._unit.skillChoose.ModelClass.IsChange == 0 || (_cellsInSkilldamageRange.Count == damageRange && _cellsInSkilldamageRange.ElementAt(damageRange - 1).iTakenUnit == -1))
                    {
                        foreach (Cell cellC in this._cellsInSkilldamageRange)
                        {
                            if (cellC.Equals(cell))
                            {
                                posChose = i;
                                break;
                            }
                        }
                    }

                    if (posChose >= 0)
                        break;
                }

                this._cellGrid.ShowCellsBorder(this._cellsInSkilldamageRange, CellAddBorderType.SkillBorderMy, true);
            }

            // Every unit is reset first. Units of the filtered side that stand on a covered cell
            // are then marked and show the hurt value for that cell.
            this._unitsInSkilldamageRange = new List<Unit>();
            foreach (Unit unit in this._cellGrid.Units)
            {
                this.ResetOneUnitShow(unit);

                if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                {
                    if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                        continue;
                }
                else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                {
                    if (unit.PlayerNumber != this._unit.PlayerNumber)
                        continue;
                }

                foreach (Cell cellC in this._cellsInSkilldamageRange)
                {
                    if (unit.Cell.Equals(cellC))
                    {
                        this._unitsInSkilldamageRange.Add(unit);
                        unit.SetState(new UnitStateMarkedAsReachableEnemy(unit, this._unit));
                        unit.unitMatchCanvas.ShowHurtValue(this._unit, unit, _unit.skillChoose, cellC, 0);
                        break;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns true when currentUnit can be hit by sendAttUnit standing on cellStand, and shows the
    /// hurt value in that case. When blnAddList is true, it also marks the unit and adds it to
    /// listAdd, so listAdd may be null only with blnAddList false. Under AttSoldier 4 only the
    /// attacker's other own-side units qualify; otherwise only units of other players do.
    /// </summary>
    public static bool JudgeAddInDamageRange(List<Unit> listAdd, CellGrid cellGrid, Unit sendAttUnit, Unit currentUnit, Cell cellStand, bool blnAddList = true)
    {
        bool blnJudge = false;
        if (sendAttUnit.skillChoose != null && sendAttUnit.skillChoose.ModelClass.AttSoldier == 4)
        {
            if (currentUnit.Equals(sendAttUnit))
                return blnJudge;

            if (!currentUnit.PlayerNumber.Equals(sendAttUnit.PlayerNumber))
                return blnJudge;
        }
        else
        {
            if (currentUnit.PlayerNumber.Equals(sendAttUnit.PlayerNumber))
                return blnJudge;
        }

        if (sendAttUnit.IsUnitAttackable(currentUnit, cellStand, sendAttUnit.skillChoose))
        {
            // IsChange 4 needs free space behind the target. The direction from cellStand to the
            // target's cell comes from GetPosByNeighbours. The first cell one step further in that
            // direction must exist and have iTakenUnit == -1, or the target is not counted.
            if (sendAttUnit.skillChoose != null && sendAttUnit.skillChoose.ModelClass.IsChange == 4)
            {
                int directionAs = cellStand.GetPosByNeighbours(currentUnit.Cell);
                List<Cell> cellsck = currentUnit.Cell.GetCellsByDir(cellGrid.Cells, 1, directionAs, 0, sendAttUnit.skillChoose.ModelClass.IsChange);
                if (cellsck != null && cellsck.Count > 0 && cellsck.ElementAt(0).iTakenUnit == -1)
                {
                    blnJudge = true;
                    if (blnAddList)
                    {
                        currentUnit.SetState(new UnitStateMarkedAsReachableEnemy(currentUnit, sendAttUnit));
                        listAdd.Add(currentUnit);
                    }
                    currentUnit.unitMatchCanvas.ShowHurtValue(sendAttUnit, currentUnit, sendAttUnit.skillChoose, cellStand, 0);
                }
            }
            else
            {
                blnJudge = true;
                if (blnAddList)
                {
                    currentUnit.SetState(new UnitStateMarkedAsReachableEnemy(currentUnit, sendAttUnit));
                    listAdd.Add(currentUnit);
                }

                currentUnit.unitMatchCanvas.ShowHurtValue(sendAttUnit, currentUnit, sendAttUnit.skillChoose, cellStand, 0);

                // For DamageRangeType 2, the attack also reaches the DamageRange - 1 cells past
                // the target in the same direction. Units on those cells are marked whatever their
                // player, and their hurt value gets their position along the line. With
                // DamageRange 3, the main target gets 0 and the two cells beyond get 1 and 2.
                if (sendAttUnit.skillChoose != null && sendAttUnit.skillChoose.ModelClass.DamageRange > 0)
                {
                    if (sendAttUnit.skillChoose.ModelClass.DamageRangeType == 1)
                    {
                    }
                    else if (sendAttUnit.skillChoose.ModelClass.DamageRangeType == 2)
                    {
                        int directionAs = cellStand.GetPosByNeighbours(currentUnit.Cell);
                        List<Cell> cellsck = currentUnit.Cell.GetCellsByDir(cellGrid.Cells, sendAttUnit.skillChoose.ModelClass.DamageRange - 1, directionAs, sendAttUnit.AttackRange, sendAttUnit.skillChoose.ModelClass.IsChange);
                        int count = 0;
                        foreach (Cell cellFor in cellsck)
                        {
                            count++;
                            Unit finfUnit = cellGrid.Units.Find((Unit c) => { return c.Cell == cellFor; });

                            if (finfUnit != null)
                            {
                                if (blnAddList)
                                {
                                    finfUnit.SetState(new UnitStateMarkedAsReachableEnemy(finfUnit, sendAttUnit));
                                    listAdd.Add(finfUnit);
                                }
                                finfUnit.unitMatchCanvas.ShowHurtValue(sendAttUnit, finfUnit, sendAttUnit.skillChoose, cellStand, count);
                            }
                        }
                    }
                }
            }
        }
        return blnJudge;
    }

    /// <summary>
    /// 展示移动寻路后的单位选中后的状态
    /// </summary>
    /// <param name="blnInit"></param>
    public override void ShowMovePathRange(bool blnInit=false)
    {
        // Path cells are recomputed only when blnInit is true or the skill has NotMove; otherwise
        // the current _pathsInRange is kept, which is empty after a sent move. A NotMove skill
        // leaves the list empty, so every cell is unmarked.
        this.iUnitClickNum = 0;
        this._unit.unitMatchCanvas.HideHurtValue();

        if (blnInit || (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.NotMove == 1))
        {
            this._unitAttact = null;
            _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
            this._cellClick = null;
            this._pathsInRange = new List<Cell>();
            if (this._unit.skillChoose == null || this._unit.skillChoose.ModelClass.NotMove == 0)
            {
                this._pathsInRange = this._unit.GetAvailableDestinations(this._cellGrid.Cells);
            }
            IEnumerable<Cell> offPaths = this._cellGrid.Cells.Except(this._pathsInRange);
            foreach (Cell cell in offPaths)
            {
                cell.UnMark();
            }
            foreach (Cell cell in this._pathsInRange)
            {
                cell.MarkAsReachable();
                cell.RemoveBorders(CellAddBorderType.SkillBorderMy);
            }
        }

        // With no action points left, the unit is marked finished and the target lists are not
        // rebuilt.
        if (this._unit.ActionPoints <= 0)
        {
            this._unit.SetState(new UnitStateMarkedAsFinished(this._unit));
            return;
        }

        // Both target lists are cleared before they are refilled, so no unit carries over from an
        // earlier evaluation.
        this._unitsInRange = new List<Unit>();
        this._unitsClickInRange = new List<Unit>();

        // AttSoldier 2 targets are units within DamageRange of the unit's own cell, or every unit
        // of the filtered side for type 6, and they go into _unitsInRange. Hurt values are also
        // shown from each reachable cell, but those units are not added to any list.
        if (this._unit.skillChoose != null && this._unit.skillChoose.ModelClass.AttSoldier == 2)
        {
            this.ResetUnitShow(true);

            if (this._unit.skillChoose.ModelClass.AttCategory == 0)
            {
                //原地
            }
            else
            {
                if (this._unit.skillChoose.ModelClass.DamageRangeType == 6)
                {
                    List<Unit> allUnits = this._cellGrid.Units;

                    foreach (Unit unit in allUnits)
                    {
                        if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                        {
                            if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                                continue;
                        }
                        else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                        {
                            if (unit.PlayerNumber != this._unit.PlayerNumber)
                                continue;
                        }

                        this._unitsInRange.Add(unit);
                        unit.SetState(new UnitStateMarkedAsReachableEnemy(unit, this._unit));
                        unit.unitMatchCanvas.ShowHurtValue(this._unit, unit, this._unit.skillChoose, this._unit.Cell, 0);
                    }
                }
                else
                {
                    List<Unit> unitsInDamageRange = this._cellGrid.GetUnitsByDistance(this._unit.Cell, this._unit.skillChoose.ModelClass.DamageRange, this._unit);
                    foreach (Unit unit in unitsInDamageRange)
                    {
                        if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                        {
                            if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                                continue;
                        }
                        else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                        {
                            if (unit.PlayerNumber != this._unit.PlayerNumber)
                                continue;
                        }

                        this._unitsInRange.Add(unit);
                        unit.SetState(new UnitStateMarkedAsReachableEnemy(unit, this._unit));
                        unit.unitMatchCanvas.ShowHurtValue(this._unit, unit, this._unit.skillChoose, this._unit.Cell, 0);
                    }

                    foreach (Cell cell in this._pathsInRange)
                    {
                        unitsInDamageRange = this._cellGrid.GetUnitsByDistance(cell, this._unit.skillChoose.ModelClass.DamageRange, this._unit);
                        foreach (Unit unit in unitsInDamageRange)
                        {
                            if (this._unit.skillChoose.ModelClass.AttCategory == 1)
                            {
                                if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                                    continue;
                            }
                            else if (this._unit.skillChoose.ModelClass.AttCategory == 2)
                            {
                                if (unit.PlayerNumber != this._unit.PlayerNumber)
                                    continue;
                            }

                            unit.unitMatchCanvas.ShowHurtValue(this._unit, unit, this._unit.skillChoose, cell, 0);
                        }
                    }

                    // Draws the area border around the unit's own cell. OnCellClicked redraws it
                    // around a destination once one is clicked.
                    List<Cell> cellsByDamageRange = this._cellGrid.GetAllCellsByDistance(this._unit.Cell, this._unit.skillChoose.ModelClass.DamageRange);
                    this._cellGrid.ShowCellsBorder(cellsByDamageRange, CellAddBorderType.SkillBorderMy, false);
                }
            }
        }
        else
        {
            // Every other mode resets each unit and then tests it. If a destination is pending,
            // the test runs from it and fills _unitsClickInRange. Otherwise it runs from the
            // current cell into _unitsInRange, and from each reachable cell as a preview only
            // (blnAddList false).
            foreach (Unit unit in this._cellGrid.Units)
            {
                this.ResetOneUnitShow(unit, true);

                if (this._cellClick != null)
                {
                    JudgeAddInDamageRange(this._unitsClickInRange, this._cellGrid, this._unit, unit, this._cellClick);
                }
                else
                {
                    JudgeAddInDamageRange(this._unitsInRange, this._cellGrid, this._unit, unit, this._unit.Cell);

                    foreach (Cell cell in this._pathsInRange)
                    {
                        JudgeAddInDamageRange(null, this._cellGrid, this._unit, unit, cell, false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 判断选择技能后，是否可以使用，并标出攻击范围
    /// </summary>
    /// <returns></returns>
    public override int JudgeChooseSkill()
    {
        // Return codes: 0 means the skill is usable and its range has been shown. 1 means no skill
        // was chosen or no valid target or direction exists. 2 means too few own soldiers for
        // NeedSelfSoldierNum, and 3 means too few units of other players for NeedOtherUnitNum. The
        // range is only shown when 0 is returned.
        if (this._unit.skillChoose == null)
        {
            return 1;
        }
        else
        {
            bool blnIn = false;
            if (this._unit.unitClass.SoldiersNowNum < this._unit.skillChoose.ModelClass.NeedSelfSoldierNum)
                return 2;

            if (this._unit.skillChoose.ModelClass.NeedOtherUnitNum >0)
            {
                List<Unit> unitList = this._cellGrid.Units.FindAll((Unit u) => { return u.PlayerNumber != this._unit.PlayerNumber; }).ToList();
                if (unitList.Count < this._unit.skillChoose.ModelClass.NeedOtherUnitNum)
                    return 3;
            }

            // Unit-targeting modes need at least one unit of the right side that is attackable
            // from the current cell or from a reachable cell and for which skillChoose.JudgePlay
            // agrees. The search stops at the first success.
            if (this._unit.skillChoose.ModelClass.AttSoldier == 1 
                || this._unit.skillChoose.ModelClass.AttSoldier == 3
                || this._unit.skillChoose.ModelClass.AttSoldier == 4
                || this._unit.skillChoose.ModelClass.AttSoldier == 5)
            {
                List<Cell> cellMove = new List<Cell>();
                if (this._unit.skillChoose.ModelClass.NotMove == 0)
                {
                    cellMove = this._unit.GetAvailableDestinations(this._cellGrid.Cells);
                }

                foreach (Unit unit in this._cellGrid.Units)
                {
                    if (this._unit.skillChoose.ModelClass.AttSoldier == 4)
                    {
                        if (!unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                            continue;
                    }
                    else
                    {
                        if (unit.PlayerNumber.Equals(this._unit.PlayerNumber))
                            continue;
                    }

                    if (this._unit.IsUnitAttackable(unit, this._unit.Cell, this._unit.skillChoose))
                    {
                        // When JudgePlay refuses from the current cell, the same unit is still
                        // tried from every reachable cell below.
                        blnIn = this._unit.skillChoose.JudgePlay(this._unit.Cell, unit, this._cellGrid);
                    }

                    if (!blnIn)
                    {
                        foreach (Cell cellC in cellMove)
                        {
                            if (this._unit.IsUnitAttackable(unit, cellC,this._unit.skillChoose))
                            {
                                blnIn = this._unit.skillChoose.JudgePlay(cellC, unit, this._cellGrid);
                                if (blnIn)
                                    break;
                            }
                        }
                    }

                    if (blnIn)
                        break;
                }

                if (!blnIn)
                    return 1;
            }
            else if (this._unit.skillChoose.ModelClass.AttSoldier == 0 && this._unit.skillChoose.ModelClass.DamageRangeType == 2)
            {
                // An AttSoldier 0 skill with DamageRangeType 2 needs one usable direction. With
                // IsChange > 0, a direction is usable only if it yields exactly DamageRange cells
                // and the last one is free. With IsChange 0, the first direction already succeeds.
                int i = 0;
                List<Cell> _cellsInSkilldamageRange = null;
                int damageRange = this._unit.skillChoose.ModelClass.DamageRange;
                blnIn = false;

                for (i = 0; i < 6; i++)
                {
                    _cellsInSkilldamageRange = this._unit.Cell.GetCellsByDir(this._cellGrid.Cells, damageRange, i, this._unit.AttackRange, this._unit.skillChoose.ModelClass.IsChange);

                    if (this._unit.skillChoose.ModelClass.IsChange > 0)
                    {
                        if (_cellsInSkilldamageRange.Count == damageRange && _cellsInSkilldamageRange.ElementAt(damageRange - 1).iTakenUnit == -1)
                        {
                            blnIn = true;
                        }
                    }
                    else
                    {
                        blnIn = true;
                    }

                    if (blnIn)
                        break;
                }

                if (!blnIn)
                    return 1;
            }

            this.ShowSkillRange();//展示技能范围
            return 0;
        }
    }

    /// <summary>
    /// 展示技能范围
    /// </summary>
    public void ShowSkillRange()
    {
        // Clears any AttSoldier 5 picks. Modes 1 to 5 reuse ShowMovePathRange without init and
        // return early, so the picker hiding and the _cellClick reset at the end do not run for
        // them. AttSoldier 4 also previews its value on the caster itself.
        this.iUnitClickNum = 0;
        this._unitAttact = null;
        if (this._unit.skillChoose.ModelClass.AttSoldier == 1
                || this._unit.skillChoose.ModelClass.AttSoldier == 2
                || this._unit.skillChoose.ModelClass.AttSoldier == 3
               || this._unit.skillChoose.ModelClass.AttSoldier == 4
               || this._unit.skillChoose.ModelClass.AttSoldier == 5)
        {
            ShowMovePathRange();

            if (this._unit.skillChoose.ModelClass.AttSoldier == 4)
            {
                this._unit.unitMatchCanvas.ShowHurtValue(this._unit, this._unit, this._unit.skillChoose, this._unit.Cell, 0);
            }
            return;
        }
        else if (this._unit.skillChoose.ModelClass.AttSoldier == 0)
        {
            // For AttSoldier 0, type 1 marks every cell within AttRange of the unit, and only does
            // so when AttRange > 0. Otherwise the list stays empty and every later cell click
            // deselects.
            this._skillCellsInRange = new List<Cell>();
            if (this._unit.skillChoose.ModelClass.DamageRangeType == 1)
            {
                if(this._unit.skillChoose.ModelClass.AttRange >0)
                {
                    this._skillCellsInRange = this._cellGrid.GetCellsByDistance(this._unit.Cell, this._unit.skillChoose.ModelClass.AttRange);
                    IEnumerable<Cell> offCells = this._cellGrid.Cells.Except(this._skillCellsInRange);
                    foreach (Cell cell in offCells)
                    {
                        cell.UnMark();
                    }

                    foreach (Cell cell in this._skillCellsInRange)
                    {
                        cell.MarkAsSkillRange();
                    }
                }
            }
            else if (this._unit.skillChoose.ModelClass.DamageRangeType == 2)
            {
                int i = 0;
                List<Cell> _cellsInSkilldamageRange = null;
                int damageRange = this._unit.skillChoose.ModelClass.DamageRange;
                for (i = 0; i < 6; i++)
                {
                    // Collects every usable direction line into one list, using the same test as
                    // JudgeChooseSkill. Lines that share cells add duplicates, which only mark the
                    // same cell twice.
                    _cellsInSkilldamageRange = this._unit.Cell.GetCellsByDir(this._cellGrid.Cells, damageRange, i, this._unit.AttackRange, this._unit.skillChoose.ModelClass.IsChange);

                    if (this._unit.skillChoose.ModelClass.IsChange > 0)
                    {
                        if (_cellsInSkilldamageRange.Count == damageRange && _cellsInSkilldamageRange.ElementAt(damageRange - 1).iTakenUnit == -1)
                        {
                            this._skillCellsInRange.AddRange(_cellsInSkilldamageRange);
                        }
                    }
                    else
                    {
                        this._skillCellsInRange.AddRange(_cellsInSkilldamageRange);
                    }
                }

                // Cell markings change only if at least one line qualified.
                if (this._skillCellsInRange.Count > 0)
                {
                    IEnumerable<Cell> offCells = this._cellGrid.Cells.Except(this._skillCellsInRange);
                    foreach (Cell cell in offCells)
                    {
                        cell.UnMark();
                    }

                    foreach (Cell cell in this._skillCellsInRange)
                    {
                        cell.MarkAsSkillRange();
                    }
                }
            }
            //范围结束
            ResetUnitShow(true);
        }

        _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();
        this._cellClick = null;

        if (this._unit.ActionPoints == 0)
            this._unit.SetState(new UnitStateMarkedAsFinished(this._unit));
    }

    /// <summary>
    /// 设置伤害值
    /// </summary>
    /// <param name="unitAttTo"></param>
    private void SetDamageShow(Unit unitAttTo)
    {
       // Resets every other unit's display first, then deselects the target and hides its skill
       // info. It runs right before a move or attack is sent.
       this.ResetUnitShow();
       if (unitAttTo != null)
       {
           unitAttTo.OnUnitDeselected();
           this._cellGrid.ShowSkillInfo(unitAttTo, false);
       }
    }

    /// <summary>
    /// 重置单位的状态
    /// </summary>
    private void ResetUnitShow(bool blnShowAttAdd = false)
    {
        // Null and dead units are skipped here, but some callers use ResetOneUnitShow directly on
        // every unit.
        foreach (Unit unit in this._cellGrid.Units)
        {
            if (unit == null || unit.blnDead)
                continue;

            this.ResetOneUnitShow(unit, blnShowAttAdd);
        }
    }

    /// <summary>
    /// 重置单个单位的状态
    /// </summary>
    private void ResetOneUnitShow(Unit unit, bool blnShowAttAdd = false)
    {
        // The selected unit itself is never touched. Own-side units become finished when they have
        // 0 action points and friendly otherwise; units of other players go back to normal.
        if (unit == null)
            return;

        if (unit.Equals(_unit))
            return;

        if (unit.PlayerNumber == this._unit.PlayerNumber)
        {
            if (unit.ActionPoints == 0)
            {
                unit.SetState(new UnitStateMarkedAsFinished(unit));
            }
            else
            {
                unit.SetState(new UnitStateMarkedAsFriendly(unit));
            }
        }
        else
        {
            unit.SetState(new UnitStateNormal(unit));
        }
        // This runs for each reset unit but depends only on _unitAttact, so repeated calls have
        // the same effect.
        this.ShowLiJianSkillEff(false);

        unit.unitMatchCanvas.ShowAttAdd(false);
        unit.unitMatchCanvas.HideHurtValue();

        if (blnShowAttAdd)
        {
            if (!unit.PlayerNumber.Equals(this._unit.PlayerNumber))
            {
                // When blnShowAttAdd is true, units of other players show their attacked-add
                // indicator relative to the selected unit.
                unit.ShowAttactedAdd(this._unit);
            }
        }
    }

    /// <summary>
    /// 显示是否生成粒剑魂
    /// </summary>
    /// <param name="blnShow"></param>
    private void ShowLiJianSkillEff(bool blnShow)
    {
        // Reads the current _unitAttact, so callers that replace it must hide the effect first.
        this._unit.ChangeLiJianEffShow(blnShow, this._unitAttact);
    }

    /// <summary>
    /// 移动的设置
    /// </summary>
    private void MoveSendSet()
    {
        // Runs right after each MoveWithAtt. Emptying the path list makes later cell clicks fall
        // outside the range, and unmarking every cell removes the movement display.
        this.blnMoveEnd = true;
        this._cellClick = null;
        this._pathsInRange = new List<Cell>();
        foreach (Cell cell in this._cellGrid.Cells)
        {
            cell.UnMark();
        }
    }

    #region 状态

    public override void OnStateEnter()
    {
        base.OnStateEnter();
        this._unit.OnUnitSelected(true);
        this._cellClick = null;
        // Records the selected unit on the grid before its ranges are shown.
        this._cellGrid.unitSelectNow = this._unit;
        this._cellGrid.ShowSkillInfo(this._unit, true);
        if (this._unit.skillChoose != null)
            this.ShowSkillRange();
        else
            this.ShowMovePathRange(false);
    }

    public override void OnStateExit()
    {
        // The cleanup for the unit is skipped if it died. Otherwise skillChoose is cleared so a
        // chosen skill does not outlast the selection, and every unit and cell is then reset.
        this.iUnitClickNum = 0;

        if (this._unit != null && !this._unit.blnDead)
        {
            this._unit.OnUnitDeselected();
            
            this._unit.unitMatchCanvas.HideHurtValue();
            this._unit.skillChoose = null;
            _cellGrid.ShowSkillInfo(this._unit,false);
        }

        _cellGrid.transform.parent.FindChild("CellChooseCanvas").GetComponent<CellChooseCanvas>().HiddenChoose();

        this.ResetUnitShow();

        foreach (Cell cell in this._cellGrid.Cells)
        {
            cell.UnMark();
        }
    }

    #endregion
}
