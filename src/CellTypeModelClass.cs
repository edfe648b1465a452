/*
 * Holds the terrain modifiers of one cell type, read from a JSON row. SetValue fills every field
 * once, and the getters then expose the values. Only ReNewNum can be changed afterwards, through
 * its setter.
 */
using UnityEngine;
using LitJson;

public class CellTypeModelClass
{
    private CellsAddType _cellAddType;//地块类型
    private string _name = string.Empty;
    private string _intro = string.Empty;
    private string _icon = string.Empty;
    /// <summary>
    /// 攻击范围变化
    /// </summary>
    private byte _addAttRange;
    /// <summary>
    /// 每回合兵变量增加比率
    /// </summary>
    private byte _reNewPer;
    /// <summary>
    /// 每回合增加兵数量
    /// </summary>
    private int _reNewNum = 0;
    /// <summary>
    /// 防守增加比率
    /// </summary>
    private byte _addDefPer;
    /// <summary>
    /// 防守增加数据
    /// </summary>
    private int _addDefNum = 0;
    /// <summary>
    /// 防守被增加比率
    /// </summary>
    private byte _diffDefPer;
    /// <summary>
    /// 防守被增加数值
    /// </summary>
    private int _diffDefNum = 0;
    /// <summary>
    /// 移动消耗
    /// </summary>
    private int _moveCost;

    public CellTypeModelClass() { }
    public CellsAddType CellAddType
    {
        get { return _cellAddType; }
    }
    public byte AddAttRange
    {
        get { return _addAttRange; }
    }
    public byte ReNewPer
    {
        get { return _reNewPer; }
    }
    public int ReNewNum
    {
        get { return _reNewNum; }
        set { _reNewNum = value; }
    }
    public byte AddDefPer
    {
        get { return _addDefPer; }
    }
    public int AddDefNum
    {
        get { return _addDefNum; }
    }
    public byte DiffDefPer
    {
        get { return _diffDefPer; }
    }
    public int DiffDefNum
    {
        get { return _diffDefNum; }
    }
    public int MoveCost
    {
        get { return _moveCost; }
    }
    public string Name
    {
        get { return _name; }
    }
    public string Intro
    {
        get { return _intro; }
    }
    public string Icon
    {
        get { return _icon; }
    }
    public void SetValue(JsonData data)
    {
        // Enum.ToObject does not check that the number names a defined member. An unknown type id
        // therefore gives an enum value outside the declared names rather than an error.
        _cellAddType = (CellsAddType)System.Enum.ToObject(typeof(CellsAddType), (int)data["type"]);
        _name = (string)data["name"];
        _intro = (string)data["intro"];
        _icon = (string)data["icon"];
        // The range and percentage columns arrive as JSON ints and are narrowed to byte, so only 0
        // to 255 fit. In the default unchecked context, 300 would become 44. AddAttRange is read
        // from the key "addattlen".
        _addAttRange = (byte)(int)data["addattlen"];
        _reNewPer = (byte)(int)data["renewper"];
        _reNewNum = (int)data["renewnum"];
        _addDefPer = (byte)(int)data["adddefper"];
        _addDefNum = (int)data["adddefnum"];
        _diffDefPer = (byte)(int)data["diffdefper"];
        _diffDefNum = (int)data["diffdefnum"];
        _moveCost = (int)data["movecost"];
    }
}
