/*
 * Loads equipment rows and upgrade item rows from LitJson objects, each class through its own
 * SetValue, and exposes them through getter-only properties. Optional columns keep their initial
 * values when they are absent. Icon names are built from ids rather than read as text.
 */
using UnityEngine;
using LitJson;
using System;

/// <summary>
/// One equipment definition. The fields start empty or zero and hold meaningful values only after
/// SetValue has run.
/// </summary>
public class EquipModelClass
{
    private int _eqid;
    private string _name = string.Empty;
    private string _intro = string.Empty;
    private byte _category;
    private byte _quality;
    private string _icon = string.Empty;
    private string _namepre=string.Empty;

    private byte _armsdemand;
    private string[] _exclusivesid;
    private short _levels;
    private byte _critrate;
    private int _critdamage;
    private int _defence;
    private int _magicdefence;

    private int _attack;

    private int _buygold;
    private bool _cansell;
    public EquipModelClass(){ }
    public int EquipID
    {
        get { return _eqid; }
    }
    public string Name
    {
        get { return _name; }
    }
    public string NamePre
    {
        get { return _namepre; }
    }
    public string Intro
    {
        get { return _intro; }
    }
    public byte Category
    {
        get { return _category; }
    }
    public byte Quality
    {
        get { return _quality; }
    }
    public string Icon
    {
        get { return _icon; }
    }
    public byte Armsdemand
    {
        get { return _armsdemand; }
    }
    /// <summary>
    /// Null unless the row carried an exclusivesid string. The getter returns the stored array
    /// itself, so a caller that changes its elements changes this model.
    /// </summary>
    public string[] Exclusivesid
    {
        get { return _exclusivesid; }
    }

    public short Levels
    {
        get { return _levels; }
    }
    public byte Critrate
    {
        get { return _critrate; }
    }
    public int Critdamage
    {
        get { return _critdamage; }
    }
    public int Defence
    {
        get { return _defence; }
    }
    public int MagicDefence
    {
        get { return _magicdefence; }
    }
    public int Attack
    {
        get { return _attack; }
    }
    public int Buygold
    {
        get { return _buygold; }
    }
    public bool Cansell
    {
        get { return _cansell; }
    }
    public void SetValue(JsonData data) 
    {
        _eqid = (int)data["eqid"];
        _name = (string)data["name"];
        _intro = (string)data["intro"];
        // namepre is optional. When the key is missing or null, NamePre stays the empty string it
        // started with.
        if (data.ContainsKey("namepre") && data["namepre"] != null)
        {
            _namepre = (string)data["namepre"];
        }
        _category = (byte)(int)data["category"];
        _quality = (byte)(int)data["quality"];
        // The icon name is composed from the id, so iconid 12 gives "equip_12".
        _icon = "equip_" + (int)data["iconid"];
        _armsdemand = (byte)(int)data["armsdemand"];
        // The comma list is kept as strings, so "101,102" becomes {"101","102"}. Without the key
        // the field stays null.
        if (data.ContainsKey("exclusivesid") && data["exclusivesid"] != null)
        {
            string _strTemp = (string)data["exclusivesid"];
            if (_strTemp != null)
            {
                
                _exclusivesid = _strTemp.Split(',');
            }
        }

        _levels = (short)(int)data["levels"];
        _critrate = (byte)(int)data["critrate"];
        _critdamage = (int)data["critdamage"];
        _defence = (int)data["defence"];
        _magicdefence = (int)data["magicdefence"];
        _attack = (int)data["attack"];
        _buygold = (int)data["buygold"];
        // The int is first narrowed to byte. Convert.ToBoolean then treats any nonzero byte as
        // true, so 1 gives true and 0 gives false.
        _cansell = Convert.ToBoolean((byte)(int)data["cansell"]);
    }


}

/// <summary>
/// One upgrade item definition, filled by SetValue in the same way as EquipModelClass.
/// </summary>
public class UpItemModelClass
{
    private int _itemid;
    private string _name = string.Empty;
    /// <summary>
    /// SetValue never reads an intro key, so Intro always returns this empty string.
    /// </summary>
    private string _intro = string.Empty;
    private string _icon = string.Empty;
    private byte _category;
    private byte _quality;
    private int _costgold;
    private int _addhp;
    private int _adddamage;
    private short _adddamageper;
    private int _addnum;
    private short _diffrenewtimeper;
    private short _addexpper;
    private short _addgoldper;
    private int _buygold;
    private int _sell;
    private bool _cansell;
    public UpItemModelClass() { }
    public int ItemID
    {
        get { return _itemid; }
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
    public byte Category
    {
        get { return _category; }
    }
    public byte Quality
    {
        get { return _quality; }
    }
    public int CostGold
    {
        get { return _costgold; }
    }
    public int Addhp
    {
        get { return _addhp; }
    }
    public int Adddamage
    {
        get { return _adddamage; }
    }
    public short Adddamageper
    {
        get { return _adddamageper; }
    }
    public int Addnum
    {
        get { return _addnum; }
    }
    public short Diffrenewtimeper
    {
        get { return _diffrenewtimeper; }
    }
    public short Addexpper
    {
        get { return _addexpper; }
    }
    public short Addgoldper
    {
        get { return _addgoldper; }
    }
    public int Buygold
    {
        get { return _buygold; }
    }
    public int Sellgold
    {
        get { return _sell; }
    }
    public bool Cansell
    {
        get { return _cansell; }
    }
    public void SetValue(JsonData data)
    {
        _itemid = (int)data["itemid"];
        _name =  (string)data["name"];
        // The icon name is built from the item id, so item 7 gets "up_7".
        _icon = "up_" + _itemid;
        _category = (byte)(int)data["category"];
        _quality = (byte)(int)data["quality"];
        _costgold = (int)data["costgold"];
        _addhp = (int)data["addhp"];
        _adddamage = (int)data["adddamage"];
        // The percentage-style columns are stored as short, so only values from -32768 to 32767
        // fit the cast.
        _adddamageper = (short)(int)data["adddamageper"];
        _addnum = (int)data["addnum"];
        _diffrenewtimeper = (short)(int)data["diffrenewtimeper"];
        _addexpper = (short)(int)data["addexpper"];
        _addgoldper = (short)(int)data["addgoldper"];
        _buygold = (int)data["buygold"];
        // Sellgold is read from the key "sell", while Buygold comes from "buygold".
        _sell = (int)data["sell"];
        _cansell = Convert.ToBoolean((byte)(int)data["cansell"]);
    }


}
