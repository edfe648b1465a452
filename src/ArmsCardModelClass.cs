/*
 * Turns one JSON row into a card record. SetValue copies eleven keys into private fields, and the
 * getters have no setters, so the values change only when SetValue runs again.
 */
using UnityEngine;
using LitJson;

public class ArmsCardModelClass {

    public ArmsCardModelClass() { }

	private int _id;
	private string _name = string.Empty;
	private int _cardid1;
	private int _cardid2;
	private int _cardid3;
	private int _cardid4;
	private int _needlv;
	private int _hp;
	private int _damage;
	private int _soldiernum;
	private string _intro = string.Empty;
    #region Get
	public int ID{ get { return _id; } }
	public string Name { 
		get { return _name;} 
	}
	public int Cardid1{ get { return _cardid1; } }
	public int Cardid2{ get { return _cardid2; } }
	public int Cardid3{ get { return _cardid3; } }
	public int Cardid4{ get { return _cardid4; } }
	public int Needlv{ get { return _needlv; } }
	public int Hp{ get { return _hp; } }
	public int Damage{ get { return _damage; } }
	public int Soldiernum { get { return _soldiernum; } }
	public string Intro { 
		get { return _intro;} 
	}
	#endregion

	/// <summary>
	/// Every key must be present with a matching JSON type, because each cast expects exactly an
	/// int or a string. Needlv is read from the key "needlvl", not from a key with its own name.
	/// </summary>
	public void SetValue(JsonData data) {
		_id = (int)data["id"];
		_name = (string)data["name"];
		_cardid1 = (int)data["cardid1"];
		_cardid2 = (int)data["cardid2"];
		_cardid3 = (int)data["cardid3"];
		_cardid4 = (int)data["cardid4"];
		_needlv = (int)data["needlvl"];
		_hp = (int)data["hp"];
		_damage = (int)data["damage"];
		_soldiernum = (int)data["soldiernum"];
		_intro = (string)data["intro"];
	}
}
