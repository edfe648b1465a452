using UnityEngine;

/// <summary>
/// 
/// 地块类型变化BUFF 类
/// 
/// </summary>
public class CellChangeTypeBuff : Buff
{
    /// <summary>
    /// 形变参数
    /// </summary>
    private CellsAddType _factor;
    /// <summary>
    /// 地块
    /// </summary>
    private Cell _cell;
    /// <summary>
    /// 获取状态
    /// </summary>
    public int Status
    {
        get;
        set;
    }
    /// <summary>
    /// BUFF持续时间
    /// </summary>
    /// <value>The duration.</value>
    public int Duration
    {
        get;
        set;
    }

    private SkillModelClass _skillModelClass;
    /// <summary>
    /// 地块类型变化BUFF 类
    /// </summary>
    /// <param name="iDuration">持续时间</param>
    /// <param name="factor">切换形式</param>
    /// <param name="cell">切换的地块</param>
    /// <param name="skillModelClass">技能数据</param>
    public CellChangeTypeBuff(int iDuration, CellsAddType factor, Cell cell,SkillModelClass skillModelClass)
    {
        this.Duration = iDuration;
        this._cell = cell;
        this._factor = factor;
        _skillModelClass = skillModelClass;
    }
    /// <summary>
    /// Apply the specified unit.
    /// </summary>
    /// <param name="unit">Unit.</param>
    public void Apply(Unit unit)
    {

    }
    /// <summary>
    /// Undo the specified unit.
    /// </summary>
    /// <param name="unit">Unit.</param>
    public void Undo(Unit unit)
    {
        this._cell.RemoveCellTypeSkillEff();
        // The effect object is found by ParticleAtt name under the cell's parent. Removal is
        // skipped without skill data or when no such object exists.
        if (null != _skillModelClass && _cell.transform.parent.Find(_skillModelClass.ParticleAtt) != null)
        {
            GameObject.Destroy(_cell.transform.parent.Find(_skillModelClass.ParticleAtt).gameObject);
        }
    }

    /// <summary>
    /// Clone this instance.
    /// </summary>
    public Buff Clone()
    {
        // Clones share the same cell, so undoing any clone clears that one cell's effect.
        return new CellChangeTypeBuff(this.Duration, this._factor, this._cell,_skillModelClass);
    }
}
