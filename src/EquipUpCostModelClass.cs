/*
 * Holds one upgrade cost row. SetValue reads Gold from "gold" and Time from the key "times".
 */
using UnityEngine;
using LitJson;

public class EquipUpCostModelClass
{
    private int _gold;
    private int _time;

    public EquipUpCostModelClass() { }

    #region 属性
    public int Gold
    {
        get { return _gold; }
    }

    public int Time
    {
        get { return _time; }
    }
    #endregion

    public void SetValue(JsonData data)
    {
        _gold = (int)data["gold"];
        _time = (int)data["times"];
    }
}
