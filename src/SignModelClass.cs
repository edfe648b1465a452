/*
 * Parses one reward row keyed by day into a type, an ID and an amount, and can format them back as
 * "type,id,amount".
 */
using System;
using LitJson;
public class SignModelClass
{
    private int _days;
    public int Day
    {
        get { return _days; }
    }
    private int _itype;
    public int Itype
    {
        get { return _itype; }
    }
    private int _id;
    public int ID
    {
        get { return _id; }
    }
    private int _inum;
    public int Inum
    {
        get { return _inum; }
    }
    private string str = "0";
    /// <summary>
    /// Splits the items text on '|'. "gold|500" gives type 10, ID 0, amount 500, and "diamond|N"
    /// gives type 11. Anything else must carry "type,id,amount" after the bar, so "x|3,1001,2"
    /// gives 3, 1001, 2. The local str here hides the field, so only GetStr writes the field.
    /// </summary>
    public void SetValue(LitJson.JsonData data)
    {
        string str = string.Empty;
        string str2 = string.Empty;
        str = (string)data["items"];
        _days = (int)data["days"];
        if (str.Split('|')[0] == "gold")
        {
            _itype = 10;
            _id = 0;
            _inum = int.Parse(str.Split('|')[1]);
        }
        else if (str.Split('|')[0] == "diamond")
        {
            _itype = 11;
            _id = 0;
            _inum = int.Parse(str.Split('|')[1]);
        }
        else
        {
        str2 = str.Split('|')[1];
            _itype =int.Parse( str2.Split(',')[0]);
            _id = int.Parse(str2.Split(',')[1]);
            _inum = int.Parse(str2.Split(',')[2]);
        }
       
    }

    public string GetStr()
    {
        str = _itype + "," + _id + "," + _inum;
        return str;
    }
}
