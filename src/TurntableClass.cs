/*
 * Holds one turntable slot read from a JSON row.
 */
using System;

public class TurntableClass  
{
    private int _id=0;
    public int ID
    {
        get {return _id;}
    }
    private int _itype;
    public int Itype
    {
        get { return _itype; }
    }
    private int _modelid;
    public int ModelID
    {
        get { return _modelid; }
    }
    private int _inum;
    public int Inum
    {
        get { return _inum; }
    }
    private int _odds;
    public int Odds
    {
        get { return _odds; }
    }
    private int _allodds;
    public int Allodds
    {
        get { return _allodds; }
    }
    

    /// <summary>
    /// The rewards text is "type,model,count", so "3,1001,5" gives Itype 3, ModelID 1001 and Inum
    /// 5; fewer than three parts throws. odds and allodds are copied as given.
    /// </summary>
    public void SetValue(LitJson.JsonData data)
    {
        _id = (int)data["id"];
        string str = (string)data["rewards"];
        _itype = int.Parse(str.Split(',')[0]);
        _modelid = int.Parse(str.Split(',')[1]);
        _inum = int.Parse(str.Split(',')[2]);
      
        _odds = (int)data["odds"];
        _allodds = (int)data["allodds"];

    }



}
