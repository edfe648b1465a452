/*
 * Holds one level table row: experience thresholds plus three float bonuses. SetValue fills it
 * once, and the getters read it.
 */
using UnityEngine;
using LitJson;
using System.Globalization;
public class LevelModelClass
{
    private ushort _lvl;
    private int _totelExp;//指定等级时玩家总经验
    private int _nextExp;//升级需要经验
    private int _killExp;//击杀怪物获得的经验
    private float _restrainadd;
    private float _recruitshorten;
    private float _provisionsadd;

    public LevelModelClass() { }
    #region 属性
    public float RestrainAdd
    {
        get { return _restrainadd; }
    }
    public float RecruitShorten
    {
        get { return _recruitshorten; }
    }

    public float ProvisionsAdd
    {
        get { return _provisionsadd; }
    }
    public ushort Lvl
    {
        get { return _lvl; }
    }
    public int TotleExp
    {
        get { return _totelExp; }
    }
    public int KillExp
    {
        get { return _killExp; }
    }
    public int NextExp
    {
        get { return _nextExp; }
    }
    #endregion


    public void SetValue(JsonData data)
    {
        // Level is narrowed to ushort, so values from 0 to 65535 fit. TotleExp is read from the
        // key "NeedExp", not from a key with its own name.
        _lvl = (ushort)(int)data["Level"];
        _totelExp = (int)data["NeedExp"];
        _nextExp = (int)data["NextExp"];
        _killExp = (int)data["KillExp"];
        // These three columns are JSON strings. They are parsed with the invariant culture, so
        // their decimal separator is a dot on any device.
        _restrainadd = float.Parse((string)data["restrainadd"], CultureInfo.InvariantCulture);
        _recruitshorten = float.Parse((string)data["recruitshorten"], CultureInfo.InvariantCulture);
        _provisionsadd = float.Parse((string)data["provisionsadd"], CultureInfo.InvariantCulture);

    }

}
