using System.Collections.Generic;
using LuaFramework;
using UnityEngine;
using Xunit;

public class BattleTests
{
    // A unit as the board sees it, without the scene's soldier models and cards.
    class BoardUnit : Unit
    {
        public override void MarkAsAttacking(Dictionary<uint, Unit> dicSendUnitAttTo) { }
        public override void MarkAsFriendly() { }
        public override void MarkAsReachableEnemy() { }
        public override void MarkAsSameEnemy() { }
        public override void MarkAsSelected(bool blnEff) { }
        public override void MarkAsFinished() { }
        public override void UnMark() { }
    }

    static void Tables()
    {
        EngineLoop.Reset();
        if (AppFacade.Instance.GetManager<ResourceManager>("ResourceManager") == null)
            AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
    }

    // The cells of a cols x rows map, as CreateMapByJson leaves them.
    static List<Cell> Board(int iCols, int iRows)
    {
        var cells = new List<Cell>();
        for (int c = 0; c < iCols; c++)
            for (int r = 0; r < iRows; r++)
            {
                var cell = new GameObject("[" + c + "," + r + "]").AddComponent<MyHexagon>();
                cell.OffsetCoord = new Vector2(c, r);
                cell.iID = cells.Count;
                cells.Add(cell);
            }
        return cells;
    }

    static Cell At(List<Cell> cells, int c, int r)
    {
        return cells.Find(x => x.OffsetCoord == new Vector2(c, r));
    }

    static Unit UnitOn(Cell cell, int iModelID, byte iPlayer)
    {
        var unit = new GameObject("Unit").AddComponent<BoardUnit>();
        var uc = new UnitClass();
        uc.ModelID = iModelID;
        uc.UpdateUnitRealValue(iPlayer);
        unit.unitClass = uc;
        unit.PlayerNumber = iPlayer;
        unit.AttackRange = uc.AttackRange;
        unit.Cell = cell;
        cell.iTakenUnit = iPlayer;
        return unit;
    }

    [Fact]
    public void PathGoesAroundBlockedCellsAndNeverIntoAnEnemy()
    {
        Tables();
        List<Cell> cells = Board(5, 5);
        foreach (int r in new[] { 1, 2, 3 }) At(cells, 2, r).IsTaken = true;
        Unit unit = UnitOn(At(cells, 1, 2), 101, 0);
        At(cells, 3, 3).iTakenUnit = 1;

        List<Cell> path = unit.FindPath(cells, At(cells, 3, 2));

        Assert.Equal(At(cells, 3, 2), path[0]);
        Cell prev = unit.Cell;
        for (int i = path.Count - 1; i >= 0; i--)
        {
            Assert.Equal(1, prev.GetDistance(path[i]));
            Assert.False(path[i].IsTaken);
            Assert.NotEqual(1, path[i].iTakenUnit);
            prev = path[i];
        }
        Assert.Equal(4, path.Count);
        Assert.Empty(unit.FindPath(cells, At(cells, 3, 3)));
    }

    [Fact]
    public void HexDistanceNeighboursAndWalls()
    {
        Tables();
        List<Cell> cells = Board(6, 6);
        Cell center = At(cells, 2, 2);

        Assert.Equal(3, At(cells, 0, 0).GetDistance(At(cells, 3, 2)));
        Assert.Equal(2, At(cells, 1, 2).GetDistance(At(cells, 3, 2)));
        List<Cell> neighbours = center.GetNeighbours(cells);
        Assert.Equal(6, neighbours.Count);
        foreach (Cell n in neighbours)
        {
            int iPos = center.GetPosByNeighbours(n);
            Assert.Equal(n.OffsetCoord, center.GetOneGetNeighboursByPos((byte)iPos));
            Assert.Equal((iPos + 3) % 6, n.GetPosByNeighbours(center));
        }
        Assert.Equal(3, At(cells, 0, 0).GetNeighbours(cells).Count);

        // A wall on side 1 cuts that neighbour off, for moves and for outlines that judge walls.
        center.arrboundType[1] = 1;
        Vector2 v2Wall = center.GetOneGetNeighboursByPos(1);
        Assert.DoesNotContain(center.GetNeighbours(cells), c => c.OffsetCoord == v2Wall);
        Assert.Equal(0, center.GetHasNeighbours(cells)[1]);
        Assert.Equal(1, center.GetHasNeighbours(cells, false)[1]);
        Assert.Equal(2, center.GetCellsByDir(cells, 2, 4, 1, 0).Count);
        Assert.Empty(center.GetCellsByDir(cells, 2, 1, 1, 0));
        Assert.Equal(2, center.GetCellsByDir(cells, 2, 1, 3, 0).Count);
    }

    [Fact]
    public void DamageBreakdownAddsHeightTerrainUnitTypeAndCrit()
    {
        Tables();
        List<Cell> cells = Board(4, 4);
        Cell high = At(cells, 1, 1);
        high.iCellHeight = 1;
        Cell forest = At(cells, 2, 1);
        forest.cellAddType = CellsAddType.Forest;
        forest.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID((int)CellsAddType.Forest);
        Unit guanYu = UnitOn(high, 102, 0);
        guanYu.unitClass.HurtAddValue = 20;
        Unit huangZhong = UnitOn(forest, 104, 1);

        HurtValueClass hurt = guanYu.unitClass.GetHurtValueClassByPara(guanYu, huangZhong, 1000, 50);

        Assert.Equal(200, hurt.iHeightValue);
        Assert.Equal(-150, hurt.iForestValue);
        Assert.Equal(4, hurt.iUnitType);
        Assert.Equal(200, hurt.iUnitTypeValue);
        Assert.Equal(50u, hurt.iCritValue);

        // From below there is no height bonus; a swamp lowers the defence; no counter type, no bonus.
        Cell swamp = At(cells, 0, 2);
        swamp.cellAddType = CellsAddType.Swamp;
        swamp.cellAddModelClass = CellTypeClass.GetCellModelClassByModelID((int)CellsAddType.Swamp);
        Unit liuBei = UnitOn(swamp, 101, 1);
        HurtValueClass hurt2 = huangZhong.unitClass.GetHurtValueClassByPara(liuBei, guanYu, 1000, 0);
        Assert.Equal(0, hurt2.iHeightValue);
        HurtValueClass hurt3 = guanYu.unitClass.GetHurtValueClassByPara(guanYu, liuBei, 1000, 0);
        Assert.Equal(200, hurt3.iSwampValue);
        Assert.Equal(0, hurt3.iUnitTypeValue);
    }

    [Fact]
    public void SkillRangeReplacesAttackRangeAndWallsStopMelee()
    {
        Tables();
        List<Cell> cells = Board(6, 6);
        Unit zhuge = UnitOn(At(cells, 1, 1), 103, 0);
        zhuge.AttackRange = 1;
        Unit enemy = UnitOn(At(cells, 4, 1), 201, 1);
        SkillClass fire = new SkillClass();
        fire.ModelID = 10301;

        Assert.False(zhuge.IsUnitAttackable(enemy, zhuge.Cell, null));
        Assert.True(zhuge.IsUnitAttackable(enemy, zhuge.Cell, fire));
        Assert.True(fire.JudgePlay(zhuge.Cell, enemy, null));
        fire.PlayNum = 0;
        Assert.False(fire.JudgePlay(zhuge.Cell, enemy, null));

        // A melee unit cannot strike across a wall side of its own cell.
        Unit guanYu = UnitOn(At(cells, 3, 3), 102, 0);
        Cell front = At(cells, 3, 4);
        Unit target = UnitOn(front, 201, 1);
        Assert.True(guanYu.IsUnitAttackable(target, guanYu.Cell, null));
        guanYu.Cell.arrboundType[guanYu.Cell.GetPosByNeighbours(front)] = 1;
        Assert.False(guanYu.IsUnitAttackable(target, guanYu.Cell, null));
    }

    [Fact]
    public void BuffsApplyOnTurnStartAndUndoWhenTheyRunOut()
    {
        Tables();
        List<Cell> cells = Board(3, 3);
        var unit = new GameObject("Unit").AddComponent<BoardUnit>();
        unit.Cell = At(cells, 1, 1);
        unit.Initialize();
        unit.unitClass = new UnitClass();
        unit.MovementPointAdd = 3;

        // Applied on a turn start, kept while its rounds last, undone and dropped after.
        unit.AddBuff(new AttackBuff(1, 10));
        unit.OnTurnStart(1);
        Assert.Equal(10, unit.AttackAdd);
        unit.EndMatchTurn();
        Assert.Equal(10, unit.AttackAdd);
        unit.EndMatchTurn();
        Assert.Equal(0, unit.AttackAdd);
        Assert.Empty(unit.Buffs);

        // A one-round stop spares the round it was cast in and takes the next one's movement.
        unit.AddBuff(new NextTurnMoveBuff(1, 0, 1));
        unit.OnTurnStart(0);
        Assert.Equal(3, unit.MovementPoints);
        unit.EndMatchTurn();
        unit.OnTurnStart(0);
        Assert.Equal(0, unit.MovementPoints);
        unit.EndMatchTurn();
        unit.OnTurnStart(0);
        Assert.Equal(3, unit.MovementPoints);
    }
}
