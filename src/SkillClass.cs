/*
 * Holds a unit's skill instance: its level, remaining play count and the SkillModelClass found
 * through ModelID. JudgePlay decides whether the skill can be used against a target on the grid.
 * GetDamageReduce gives the damage reduction the skill grants against a given attacker. Both read
 * ModelClass, so ModelID must be set first.
 */
using System;
using System.Linq;
/// <summary>
/// 技能
/// </summary>
public class SkillClass
{
    private uint _ID;
    public uint ID
    {
        get { return _ID; }
    }
    private int _modelID;
    private SkillModelClass _modelClass;
    private ushort _lvl;
    public ushort Lvl
    {
        set { _lvl = value; }
        get { return _lvl; }
    }

    private int _playNum = 1;
    public int PlayNum
    {
        set { _playNum = value; }
        get { return _playNum; }
    }

    public int ModelID
    {
        set
        {
            _modelID = value;
            _modelClass = DataModelController.GetInstance().GetSkillModelClassByModelID(_modelID);
        }
        get { return _modelID; }
    }
    public SkillModelClass ModelClass
    {

        get
        {
            return _modelClass;
        }
    }

    /// <summary>
    /// Requires PlayNum above 0. When the model's IsChange is 4, the direction from cellBegin to
    /// the target is found and cells are fetched from the target's cell along that direction. The
    /// skill is then playable only if at least one cell comes back and the first has iTakenUnit
    /// equal to -1. Any other IsChange value allows play.
    /// </summary>
    public bool JudgePlay(Cell cellBegin,Unit unitAttTo,CellGrid cellGrid)
    {
        if (PlayNum > 0)
        {
            if (ModelClass.IsChange == 4)
            {
                int PosIndex = cellBegin.GetPosByNeighbours(unitAttTo.Cell);
                var cells = unitAttTo.Cell.GetCellsByDir(cellGrid.Cells,
                    1, PosIndex, 0, ModelClass.IsChange);
                if (cells != null && cells.Count > 0 && cells.ElementAt(0).iTakenUnit == -1)
                {
                    return true;
                }
            }else
            {
                return true;
            }
           
        }
        return false;
    }

    /// <summary>
    /// Returns HurtReduceRate when the attacker's model Type appears in ArrHurtReduceby, otherwise
    /// 0. A rate of 0 or below skips the scan and returns 0.
    /// </summary>
    public int GetDamageReduce(Unit unitAtt)
    {
        if (ModelClass.HurtReduceRate > 0)
        {
            for (int i = 0; i < ModelClass.ArrHurtReduceby.Length; i++)
            {
                if (ModelClass.ArrHurtReduceby[i] == unitAtt.unitClass.ModelClass.Type)
                {
                    return ModelClass.HurtReduceRate;
                }
            }
        }
        return 0;
    }

}
