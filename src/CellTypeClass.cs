/*
 * Looks up cell type model data by model id in the DataModelController table, and returns null
 * when the id has no entry.
 */
using UnityEngine;

/// <summary>
/// 格子类型数据管理类
/// </summary>
public class CellTypeClass
{
    public CellTypeClass()
    {

    }
    /// <summary>
    /// 通过ID获取格子模型数据
    /// </summary>
    /// <param name="iModelID">格子ModelID</param>
    /// <returns>格子模型数据</returns>
    public static CellTypeModelClass GetCellModelClassByModelID(int iModelID)
    {
        if (DataModelController.GetInstance().GetCellTypeModelData().ContainsKey(iModelID))
        {
            return DataModelController.GetInstance().GetCellTypeModelData()[iModelID];
        }
        return null;
    }
}
