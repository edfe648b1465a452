/*
 * Fills a hero-reward panel either as a new hero or as a star-up. A click raises CardClicked,
 * which luaShow hooks to hide the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class NewerGuideGetPlayer : Base 
{
	public GameObject gameobject; 
	public Text textName;
	public Text textType;
	public HeroCard heroCard;
	public Text textInfo;
	private string[] arrString = new string[] {"绿","蓝","紫","橙","金"};

	public event EventHandler CardClicked;

	public void Show(int iPModelID)
	{
		if (AppDelegate.dicMyBaseUnitList.ContainsKey(iPModelID)) {
			UnitClass unitClass = AppDelegate.dicMyBaseUnitList[iPModelID];
			if(unitClass!=null)
			{
			 textName.text = unitClass.ModelClass.Name; 
				textInfo.text = unitClass.ModelClass.Intro;
				textType.text = "兵种：" + Contans.arrUnitTypeName[unitClass.ModelClass.Type];
				heroCard.showCard(unitClass);
			}
		}

	}

	void Start()
	{

	}

	/// <summary>
	/// Status 100 shows the hero and 200 the star-up; other values only subscribe the hide handler.
	/// Each call adds another subscription.
	/// </summary>
	public void luaShow(int iPModelID,int iStatus)
	{
		if (iStatus == 100) {
			Show(iPModelID);
		} else if (iStatus == 200) {
			showStarUp(iPModelID);
		}
		this.CardClicked+= new EventHandler(destroySelf);
	}

	/// <summary>
	/// The equipment text requires StarNum 1 to 5. A skill line is added only at stars 1, 2 and 4,
	/// so star 3 shows the equipment text alone.
	/// </summary>
	public void showStarUp(int iPModelID)
	{
		if (AppDelegate.dicMyBaseUnitList.ContainsKey(iPModelID)) {
			UnitClass unitClass = AppDelegate.dicMyBaseUnitList[iPModelID];
			if(unitClass!=null)
			{
				textName.text = unitClass.ModelClass.Name; 
				string text1= "人物可以穿戴" + arrString[unitClass.StarNum-1] + "色品质的装备。";
				string text2 = string.Empty;
				if(unitClass.StarNum == 1)
				{
					text2 = "人物解锁第一个技能";
				}else if(unitClass.StarNum == 2)
				{
					text2 ="人物解锁第二个技能";
				}else if(unitClass.StarNum == 4)
				{
					text2 = "人物解锁第三个技能";
				}
				textInfo.text = text1 +text2;
				
				textType.text = "兵种：" + Contans.arrUnitTypeName[unitClass.ModelClass.Type];
				heroCard.showCard(unitClass);
			}
		}
	}


	public void OnClick()
	{
		if (CardClicked != null) {
			CardClicked(this,new EventArgs() );
		}
	}

	public void destroySelf(object sender, EventArgs e)
	{
		gameobject.SetActive (false);
	}
	public void OnDestroy()
	{
		CardClicked -= new EventHandler (destroySelf);
	}
}
