/*
 * Drives the floating nameplate of one battle unit. It follows the unit on screen, previews damage
 * or troop changes before an action, animates the troop count and the life bar, and shows skill
 * notices. FixedUpdate projects unitAdd's position into the parent canvas each physics step, and
 * UpdatePos and the first ChangeSoliderNum call run it at once. iNowNum holds the count on
 * display: ChangeSoliderNum and its changeNumEff coroutine move it toward the real count, and
 * ShowHurtValue caps damage previews by it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// 挂在到副本中武将的名条上
/// </summary>
public class UnitMatchCanvas : MonoBehaviour {
	private Canvas cavasAdd;//名条的父调板
	public Unit unitAdd;//挂载对象的角色类
	public Image imgAttAdd;//攻击箭头
	public GameObject goPanelHurt;//伤害值区域
	public Image imgAttType;    //攻击类型(物理，法术)
	public Text textHurtValue;//伤害值
	public Transform tfNumBg;//兵力数背景框，用于放大动画
	public Text textSoliderNum;//兵力数
	public GameObject goLifeBarBg;//血条背景，用于显示和隐藏血条
	public Image imgLifeBar;//血条
	private GameObject goImgMark;//技能符号
	private int iNowNum;//当前兵数，用于UI显示兵数
	private Coroutine coNumEff;//running count animation
	
	
	/// <summary>
	/// 攻击移动时显示箭头指向
	/// </summary>
	/// <param name="blnShow">If set to <c>true</c> bln show.</param>
	public void ShowAttAdd(bool blnShow)
	{
		if (blnShow) {
			imgAttAdd.gameObject.SetActive(true);
		} else {
			imgAttAdd.gameObject.SetActive(false);
		}
		
	}
	/// <summary>
	/// 显示伤害值
	/// </summary>
	/// <param name="skillClass"></param>
	public void ShowHurtValue(Unit unitAtt ,Unit unitDef, SkillClass skillClass, Cell cellAtt, int iSkillHurtPos=0)
	{
		
		// Summon-type skills. Used on the caster itself, the preview shows the troops lost as
		// DelNumToFriend percent of its current count, e.g. 200 at 10 shows ↓20; on another unit
		// it shows the troops added. Convert.ToInt32 rounds to the nearest integer, with ties
		// going to even.
		if (skillClass != null && skillClass.ModelClass.AttSoldier == 4) {//技能攻击方式为召唤
			
			if(unitAtt.Equals(unitDef))
			{//如果自己对自己使用技能，兵减少
				if(skillClass.ModelClass.DelNumToFriend == 0)
				{
					return;
				}
				
				int iHurtValue = System.Convert.ToInt32((unitAtt.unitClass.SoldiersNowNum * skillClass.ModelClass.DelNumToFriend / 100f) );
				textHurtValue.text = "↓" + (iHurtValue);
				textHurtValue.color = new Vector4(1.0f,0.0f,0.0f,1.0f);
				
			}
			else
			{//如果对敌方使用技能，兵增加
				int iHurtValue = 0;
				
				// A nonzero self-loss rate bases the gain on the caster's current count, otherwise
				// on the target's full count. The gain is then capped at the target's missing
				// troops and floored at 0, e.g. total 400, now 350, rate 25 gives 100, capped to
				// 50.
				if(skillClass.ModelClass.DelNumToFriend > 0)
				{
					iHurtValue = System.Convert.ToInt32((unitAtt.unitClass.SoldiersNowNum * skillClass.ModelClass.AddNumToFriend / 100f) );
				}
				else
				{
					iHurtValue = System.Convert.ToInt32((unitDef.TotalSoliderNum * skillClass.ModelClass.AddNumToFriend / 100f) );
				}
				
				if(iHurtValue + unitDef.unitClass.SoldiersNowNum >  unitDef.TotalSoliderNum)
				{
					iHurtValue = unitDef.TotalSoliderNum - unitDef.unitClass.SoldiersNowNum;
				}
				
				if(iHurtValue < 0)
				{
					iHurtValue = 0;
				}
				
				textHurtValue.text = "↑" +  iHurtValue;
				textHurtValue.color = new Vector4(0.0f,1.0f,0.0f,1.0f);
			}
			
			imgAttType.gameObject.SetActive(false);
			goPanelHurt.SetActive(true);
		}
		else if(skillClass != null && skillClass.ModelClass.DamageRangeType == 6)
		{//斩杀技能
			
			
			// Execute skills preview ceil(target count × ChangeNumRate / 100), e.g. 45 at 10 gives
			// 5. This applies only when the attacker has more than one soldier; otherwise the
			// preview is 0.
			int iNum = 0;
			if(unitAtt.unitClass.SoldiersNowNum > 1)
			{
				iNum = System.Convert.ToInt32( Mathf.Ceil( unitDef.unitClass.SoldiersNowNum * skillClass.ModelClass.ChangeNumRate / 100f) );
			}
			
			
			textHurtValue.text = "↓" + iNum;
			textHurtValue.color = new Vector4(1.0f,0.0f,0.0f,1.0f);
			imgAttType.gameObject.SetActive(false);
			goPanelHurt.SetActive(true);
		}
		else if (skillClass == null || skillClass.ModelClass.BaseDamage > 0) {
			
			// The damage rate is 100 unless the attacker has a passive with MovePointAdd and its
			// cell has extra movement; in that case the passive's BaseDamage replaces it.
			int iHurtRate = 100;
			
			//计算迷雾兵伤害倍率
			if(unitAtt.skillPassive != null && unitAtt.skillPassive.ModelClass.MovePointAdd > 0 )
			{
				if(cellAtt.iMoveExtra > 0)
				{
					iHurtRate = unitAtt.skillPassive.ModelClass.BaseDamage;
				}
			}
			
			
			float[] fltHurtValue;
			
			float fltMin = 0;
			float fltMax = 0;
			
			// Skill model 10001 uses the attacker's missing troops as both bounds, floored at 0.
			if(skillClass != null && skillClass.ModelID == 10001)
			{
				fltMin = unitAtt.TotalSoliderNum - unitAtt.unitClass.SoldiersNowNum;
				
				if(fltMin < 0)
				{
					fltMin = 0;
				}
				
				fltMax = fltMin;
			}
			else
			{

				if(skillClass != null)
				{//计数技能伤害
					fltHurtValue = unitAtt.GetSkillHurtValueByPara(unitDef, cellAtt, skillClass, iSkillHurtPos, iHurtRate);
				}
				else
				{
					fltHurtValue = unitAtt.GetHurtValueByPara(unitAtt, unitDef, cellAtt, iHurtRate);
				}
				// The raw damage range is converted to soldiers using the defender's life per
				// soldier, rounding the low end down and the high end up. For example, 950..1210
				// at 100 life each gives 9-13.
				fltMin = Mathf.Floor( fltHurtValue[0] / (1.0f * unitDef.unitClass.LifePerSoldier) );
				fltMax = Mathf.Ceil( fltHurtValue[1] / (1.0f * unitDef.unitClass.LifePerSoldier) );
			}
		
			
			
			
			// Both bounds are capped by this plate's displayed count iNowNum.
			if(fltMin > iNowNum)
			{
				fltMin = iNowNum;
			}
			
			if(fltMax > iNowNum)
			{
				fltMax = iNowNum;
			}
			
			textHurtValue.text = fltMin + "-" + fltMax;
			
			// Green marks an attacker whose ArrHurtToUnit lists the defender's unit type; all
			// other cases use pale yellow.
			bool blnHurtUp = false;
			if(unitAtt.unitClass.ArrHurtToUnit != null)
			{
				for(int i=0; i<unitAtt.unitClass.ArrHurtToUnit.Length; i++)
				{
					if(unitAtt.unitClass.ArrHurtToUnit[i] == unitDef.unitClass.UnitType)
					{
						blnHurtUp = true;
						break;
					}
				}
			}
			
			if(blnHurtUp)
			{
				textHurtValue.color = new Vector4(0.0f,1.0f,0.0f,1.0f);
			}
			else
			{
				
				textHurtValue.color = new Vector4(251f/255,251f/255,164f/255,1.0f);
			}
			
			// The attack-type icon is picked by name from the attacker model's AttType.
			UIManager.GetInstance().SetImage(imgAttType,ImgPathName.Match,"match_atttype" +unitAtt.unitClass.ModelClass.AttType);
			
			imgAttType.gameObject.SetActive(true);
			goPanelHurt.SetActive(true);
		}
		else
		{//自己或对方 自动回血 不显示回血量
			
			
			// Remaining skills have no base damage. Use on the caster itself shows the loss as in
			// the summon case, and a positive AddNumToFriend shows the capped gain. Anything else
			// returns without showing the panel.
			if(unitAtt.Equals(unitDef))
			{//如果自己对自己使用技能，兵减少
				if(skillClass.ModelClass.DelNumToFriend == 0)
				{
					return;
				}
				
				int iHurtValue = System.Convert.ToInt32((unitAtt.unitClass.SoldiersNowNum * skillClass.ModelClass.DelNumToFriend / 100f) );
				textHurtValue.text = "↓" + (iHurtValue);
				textHurtValue.color = new Vector4(1.0f,0.0f,0.0f,1.0f);
				
			}
			else if(skillClass.ModelClass.AddNumToFriend > 0)
			{
				int iHurtValue = 0;

				if(skillClass.ModelClass.DelNumToFriend > 0)
				{
					iHurtValue = System.Convert.ToInt32(unitAtt.unitClass.SoldiersNowNum * skillClass.ModelClass.AddNumToFriend / 100f );
				}
				else
				{
					iHurtValue = System.Convert.ToInt32(unitDef.TotalSoliderNum * skillClass.ModelClass.AddNumToFriend / 100f );
				}
				
				if(iHurtValue + unitDef.unitClass.SoldiersNowNum >  unitDef.TotalSoliderNum)
				{
					iHurtValue = unitDef.TotalSoliderNum - unitDef.unitClass.SoldiersNowNum;
				}
				
				if(iHurtValue < 0)
				{
					iHurtValue = 0;
				}			
				
				textHurtValue.text = "↑" + iHurtValue;
				textHurtValue.color = new Vector4(0.0f,1.0f,0.0f,1.0f);
			}
			else
			{
				return;
			}
			imgAttType.gameObject.SetActive(false);
			goPanelHurt.SetActive(true);
			
		}	
	}
	
	public void ShowSkill(SkillClass skillClass)
	{
		if (skillClass != null) {
			GameObject esoldobj = UIManager.GetInstance().AddChild (transform, EUIType.Match_AddPanel);
			esoldobj.GetComponent<MatchHurtPanel> ().ShowMatchAdd ("技能："+skillClass.ModelClass.Name);
		}
	}

	public void ShowSwampStop()
	{
		GameObject esoldobj = UIManager.GetInstance().AddChild (transform, EUIType.Match_AddPanel);
		esoldobj.GetComponent<MatchHurtPanel> ().ShowMatchAdd ("毒沼：停止移动");
	}

	public void HideHurtValue()
	{
		goPanelHurt.SetActive(false);
	}
	
	/// <summary>
	/// 改变兵力数
	/// </summary>
	/// <param name="iNum"></param>
	public void ChangeSoliderNum(int iNum, bool blnFirst)
	{
		// Badge width grows with the number of digits: 15 for one digit, 20 for two, 27 for three
		// and 34 for four or more.
		float fltNumLength = 15;
		
		if(iNum >= 1000)
		{
			fltNumLength = 34;
		}
		else if(iNum >= 100)
		{
			fltNumLength = 27;
		}
		else if(iNum >= 10)
		{
			fltNumLength = 20;
		}
		
		// The first call sets the count and width at once and positions the plate. Later calls
		// animate only when the value changes, stopping any running animation and resetting its
		// enlarged scale first. Model 505 always displays 1.
		if(blnFirst)
		{
			iNowNum = iNum;
			if(unitAdd.unitClass.ModelID == 505)
				textSoliderNum.text = string.Empty + 1;
			else
				textSoliderNum.text = string.Empty + iNum;
			FixedUpdate();

			//文字变大
			tfNumBg.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(fltNumLength,18);
		}
		else if(iNowNum != iNum)
		{
			if(coNumEff != null)
			{
				StopCoroutine(coNumEff);
				tfNumBg.localScale = Vector3.one;
			}
			if(unitAdd.unitClass.ModelID == 505)
				coNumEff = StartCoroutine(changeNumEff(1, fltNumLength));
			else
				coNumEff = StartCoroutine(changeNumEff(iNum, fltNumLength));
		}
		
	}


	IEnumerator changeNumEff(int iNum, float fltWidth)
	{
		int iAdd = 0;
		// The badge is enlarged 1.5x during the count and restored at the end.
		tfNumBg.localScale = tfNumBg.localScale * 1.5f;
		
		// Steps toward the target every 0.03 s by sizes from GetAddSpan, clamping at the target.
		// For example, 250 to 120 goes 150, 140, 130, then down by ones to 120.
		if(iNowNum < iNum)
		{
			while(iNowNum < iNum)
			{
				iAdd = GetAddSpan(iNowNum - iNum);

				iNowNum += iAdd;
				
				if(iNowNum > iNum)
				{
					iNowNum = iNum;
				}
				
				textSoliderNum.text  = string.Empty + iNowNum;
				
				yield return new WaitForSeconds(0.03f);
			}
		}
		else
		{
			while(iNowNum > iNum)
			{
				iAdd = GetAddSpan(iNowNum - iNum);

				iNowNum -= iAdd;
				
				if(iNowNum < iNum)
				{
					iNowNum = iNum;
				}
				
				textSoliderNum.text  = string.Empty + iNowNum;
				
				yield return new WaitForSeconds(0.03f);
			}
		}

		textSoliderNum.text  = string.Empty + iNum;
		tfNumBg.localScale = Vector3.one;
		
		
		tfNumBg.GetComponent<Image>().rectTransform.sizeDelta = new Vector2(fltWidth,18);
	}
	
	/// <summary>
	/// Step size depends on the size of the remaining distance: over 1000 gives 1000, over 100
	/// gives 100, over 10 gives 10, and anything else gives 1. A distance of exactly 10 therefore
	/// steps by 1.
	/// </summary>
	int GetAddSpan(int iSpan)
	{
		int iAdd = 1;
		
		float fltSpan = Mathf.Abs(iSpan);
		
		if(fltSpan > 1000)
		{
			iAdd = 1000;
		}
		else if(fltSpan > 100)
		{
			iAdd = 100;
		}
		else if(fltSpan > 10)
		{
			iAdd = 10;
		}
		
		return iAdd;
	}
	
	public void ChangeLifeBar(int iHpBegin, int iHpEnd, int iHpMax)
	{
		// Widths on the 88-unit bar are computed in integer arithmetic before becoming float, so
		// iHpMax must be nonzero. For example, 500 of 1200 gives 36, not 36.67.
		float fltLifeBeginWidth = 88 * iHpBegin / iHpMax;
		float fltLifeEndWidth = 88 * iHpEnd / iHpMax;
		
		StartCoroutine(changeLifeEff(fltLifeBeginWidth, fltLifeEndWidth));

	}
	
	IEnumerator changeLifeEff(float fltBegin, float fltEnd)
	{
		// Shows the bar, shrinks it by one 33rd of the drop every 0.03 s (about one second in
		// all), then hides it. If the end width is not below the start, the loop is skipped and
		// the bar is hidden at once.
		float fltY = imgLifeBar.rectTransform.sizeDelta.y;
		
		imgLifeBar.rectTransform.sizeDelta = new Vector2(fltBegin,fltY);
		goLifeBarBg.SetActive(true);
		
		float fltSpeed = (fltBegin - fltEnd)/ 33f ;
		

		
		while(fltBegin > fltEnd)
		{
			fltBegin -= fltSpeed;
			
			if(fltBegin < fltEnd)
			{
				fltBegin = fltEnd;
			}
			
			imgLifeBar.rectTransform.sizeDelta = new Vector2(fltBegin,fltY);
			
			yield return new WaitForSeconds(0.03f);
			
		}
		
		goLifeBarBg.SetActive(false);
		
		
		
	}

	/// <summary>
	/// 技能使用时显示符号
	/// </summary>
	public void ShowSkillMark(bool blnShow)
	{
		// At most one mark exists: the old one is destroyed before a new one is added, so passing
		// false only clears it.
		if (goImgMark != null) {
			Destroy (goImgMark);//删除原有符号
			goImgMark = null;
		}
		if (blnShow) {
			//添加新的符号
			goImgMark = UIManager.GetInstance().AddChild (transform, EUIType.Match_ImgMatchMark);
			// Moving the plate to the last sibling draws it above the other plates under the same
			// canvas.
			transform.SetAsLastSibling();
			AudioController.Play("Skill_LiJian");
			
		}
	}

	public void UpdatePos(){
		FixedUpdate ();
	}

	/// <summary>
	/// 窗体位置刷新
	/// </summary>
	void FixedUpdate()
	{
		// The parent canvas is looked up once and then cached.
		if(cavasAdd == null)
		{
			cavasAdd = transform.parent.GetComponent<Canvas>();//获得层节点
		}

		if(unitAdd!=null)//如果武将对象不为空时，对应的挂载roundui跟着武将对象的移动而移动
		{
			// Projects a point 2.2 units behind the unit on z to the screen and sets it at the
			// canvas plane distance. It then converts that point back into world space and into
			// canvas local space, so the plate follows the unit.
			Vector3 pos1 = Camera.main.WorldToScreenPoint(unitAdd.transform.position  - new Vector3(0f,0,2.2f));
			pos1 = new Vector3(pos1.x,pos1.y, cavasAdd.planeDistance);//设置距离摄像机的距离
			
			Vector3 pos2 = Camera.main.ScreenToWorldPoint(pos1);
			Vector3 pos3 = cavasAdd.transform.worldToLocalMatrix.MultiplyPoint(pos2);
			transform.localPosition = pos3;//设置归一化位置
		}
	}
	
}
