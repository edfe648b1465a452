/*
 * Defines one union task from a JSON row: its mission ID, official ID text, category, target
 * count, next mission, display text and reward.
 */
using System;
using System.Collections.Generic;

public class UnionTaskModelClass
{
	private int _missionID = 0;
	public int missionID
	{
		get{ return _missionID; }
	}
	
	private string _officialID = string.Empty;
	public string officialID
	{
		get{ return _officialID; }
	}
	
	private int _termcategory = 0;
	public int termCategory
	{
		get{ return _termcategory; }
		
	}
	private string _term = string.Empty;
	public string term
	{
		get{ return _term; }
		
	}

    private int _itype = -1;
    public int iType
    {
        get { return _itype; }
    }
	
	private int _termnum = 0;
	public int termNum
	{
		get{ return _termnum; }
		
	}
	
	private int _reward1 = 0;
	public int reward1
	{
		get{ return _reward1; }
	}
	
	private int _reward2 = 0;
	public int reward2
	{
		get{ return _reward2; }
		
	}

	
	private int _num = 0;
	public int num
	{
		get
		{
			return _num;
		}
	}
	
	private int _nextmissionID = 0;
	public int nextMissionID
	{
		get{return _nextmissionID;}
	}



	public void SetValue(LitJson.JsonData data)
	{
		_missionID = (int)data["missionid"];
		_officialID = (string)data["officialid"];
		_termcategory = (int)data["termcategory"];

        _nextmissionID = (int)data["nextmissionid"];

        // term must be an integer string. It fills termNum and is also placed into the generated
        // display text.
        string tempterm = (string)data["term"];
        _termnum = int.Parse(tempterm);

        // An intro key overrides the generated text. Otherwise categories 1 to 6 each build a
        // sentence around the count, and any other category leaves term unchanged.
        if (((System.Collections.IDictionary)data).Contains("intro") == true)
        {
            _term = (string)data["intro"];
        }
        else if (_termcategory == 1 )
        {
            _term = "公会捐赠共计" + tempterm + "次";
        }
        else if (_termcategory == 2)
        {
            _term = "公会互助加速共计" + tempterm + "次";
        }
        else if (_termcategory == 3)
        {
            _term = "招募橙色或紫色武将碎片" + tempterm + "个";
        }
        else if (_termcategory == 4)
        {
            _term = "强化中级以上装备共计" + tempterm + "次";
        }
        else if (_termcategory == 5)
        {
            _term = "征兵共计" + tempterm + "次";
        }
        else if (_termcategory == 6)
        {
            _term = "在公会商店消耗公会贡献" + tempterm;
            // Category 6 also clears the next mission ID read above.
            _nextmissionID = 0;
        }
     

		string tempreward = (string)data["reward"];
		
		LitJson.JsonData re = LitJson.JsonMapper.ToObject(tempreward);
		
		// The loop repeats the same key checks, so the result equals a single pass. Later checks
		// win: diamond sets type 11 and reward2 1, gold then overwrites with type 0 and reward2 0,
		// and item overwrites with its "type,id,count". For example,
		// {"contributions":50,"gold":1000} gives reward1 50, num 1000 and iType 0. With no reward
		// key, iType stays -1.
		for(int i=0;i<re.Count;i++)
		{
			if(((System.Collections.IDictionary)re).Contains("contributions") == true )
			{
				_reward1 = (int)re["contributions"];
			}
            if (((System.Collections.IDictionary)re).Contains("diamond") == true )
			{
				_reward2 = 1; 
				_num = (int)re["diamond"];
				_itype = 11;
			}
            if (((System.Collections.IDictionary)re).Contains("gold") == true)
			{
				_num = (int)re["gold"];
				_reward2 = 0; 
                _itype = 0;
			}
            if (((System.Collections.IDictionary)re).Contains("item") == true)
			{
                string[] tempr = ((string)re["item"]).Split(',');
                _itype = int.Parse(tempr[0]);
                _reward2 = int.Parse(tempr[1]);
                _num = int.Parse(tempr[2]);
			}
		}
		
	}
}
