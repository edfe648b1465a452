/*
 * Pops up a unit card that shows its level, scaling it in, holding it and scaling it out with
 * DOTween. Afterwards the card is either destroyed or just hidden so it can be reused.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class UnitUpCard : MonoBehaviour {

	
	public HeroCard heroCard;
	public Text textLvl;


	public void Show(UnitClass unitClass)
	{
		if (heroCard != null)
		{
			heroCard.showCard(unitClass);
			textLvl.text = unitClass.UnitLvl +"级";
			gameObject.SetActive(true);

			// The string has to match the coroutine's method name.
			StartCoroutine("WaitForShow");
		}

	}





	
	IEnumerator WaitForShow()
	{

		// Grows from 0.55 to full size in 0.2 s. The wait starts with the tween, so the card stays
		// full size about 0.6 s. It then shrinks back in 0.2 s and the object is destroyed, so
		// each instance can show only once.
		this.transform.localScale = new Vector3(0.55f,0.55f,0.55f);
		this.transform.DOScale(new Vector3(1f,1f,1f),0.2f);
		
		
		yield return new WaitForSeconds(0.8f);
		Tweener t = this.transform.DOScale(new Vector3(0.55f,0.55f,0.55f),0.2f);
		yield return t.WaitForCompletion();
		Destroy(this.gameObject);
		
	}






	public void Show_toolcard(UnitClass unitClass)
	{
		if (heroCard != null)
		{
			heroCard.showCard(unitClass);
			textLvl.text = unitClass.UnitLvl +"级";
			gameObject.SetActive(true);
			
			StartCoroutine("WaitForShow_tool");
		}
		
	}

	IEnumerator WaitForShow_tool()
	{
		
		// Same pattern, going from 0.95 to 1.1 with a 1 s wait. It ends by deactivating rather
		// than destroying, so Show_toolcard can run again on the same card.
		this.transform.localScale = new Vector3(0.95f,0.95f,0.95f);
		this.transform.DOScale(new Vector3(1.1f,1.1f,1.1f),0.3f);
		
		
		yield return new WaitForSeconds(1f);
		Tweener t = this.transform.DOScale(new Vector3(0.95f,0.95f,0.95f),0.3f);
		yield return t.WaitForCompletion();
		gameObject.SetActive(false);
		
	}
	
}
