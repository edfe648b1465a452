/*
 * Holds one item row. SetValue derives the icon name and the numeric effect value, the getters
 * expose the results, and SubCategory can be reassigned afterwards.
 */
using UnityEngine;
using LitJson;

public class ToolModelClass
{
    private int _modelID;
    private string _name = string.Empty;
    private string _icon = string.Empty;
    private string _intro = string.Empty;
    /// <summary>
    /// 1 卡材料 2兵力材料 3 血包 4 武力药 5统帅药 6 经验药
    /// </summary>
    private short _category;
    /// <summary>
    /// 1食物,0临时材料
    /// </summary>
    private short _subCategory;
    private byte _quality;
    private int _costgold;
    private int _addValue;
    private string _effect = string.Empty;
    private int _buycoin;
    private int _buygold;

    public ToolModelClass() { }
    public string Icon
    {
        get { return _icon; }
    }
    public int ModelID
    {
        get { return _modelID; }
    }
    public string Name
    {
        get { return _name; }
    }
    public string Intro
    {
        get { return _intro; }
    }
    public short Category
    {
        get { return _category; }
    }
    public short SubCategory
    {
        get { return _subCategory; }
        set { _subCategory=value; }
    }
    public byte Quality
    {
        get { return _quality; }
    }
    public int CostGold
    {
        get { return _costgold; }
    }
    public int AddValue
    {
        get { return _addValue; }
    }
    public int Buycoin
    {
        get { return _buycoin; }
    }
    public int Buygold
    {
        get { return _buygold; }
    }
    public void SetValue(JsonData data)
    {
        _modelID = (int)data["itemid"];
        _name = (string)data["name"];
        // The icon is named from the resource id, not the item id, so resourceid 15 gives
        // "item_15".
        _icon = "item_" + (int)data["resourceid"];
        // intro and effect are optional. A null value keeps the empty default.
        if (data["intro"] != null)
        {
            _intro = (string)data["intro"];
        }
        _category = (short)(int)data["category"];
        _quality = (byte)(int)data["quality"];
        if (data["effect"] != null)
        {
            _effect = (string)data["effect"];
        }
        // For categories 3 to 6, the effect text must be a plain integer, so "200" gives AddValue
        // 200. Every other category leaves AddValue at 0.
        if (_category == 3 || _category == 4 || _category == 5 || _category == 6)
        {
            _addValue = int.Parse(_effect);
        }
        // SubCategory comes from the key "type", and Buycoin from "buydiamond".
        _subCategory = (short)(int)data["type"];
        _costgold = (int)data["costgold"];
        _buycoin = (int)data["buydiamond"];
        _buygold = (int)data["buygold"];	
    }
}
