/*
 * Drives the tutorial speech panel in three modes. One shows a static portrait with a name, one
 * shows the player's own name, and one shows an animated guide character. TimeUpdate keeps that
 * character looping between a chosen action and idle.
 */
using UnityEngine;
using System.Collections;
using System;
using LitJson;
using System.Collections.Generic;

public class NewerGuide : Base 
{
	public UnityEngine.UI.Image imgPerson;
	public UnityEngine.UI.Text txtName;
	public UnityEngine.UI.Text txtContent;
	public UnityEngine.UI.Text txtMeName;
	public UnityEngine.UI.Text txtMeContent;
	public DragonBones.UnityArmatureComponent unitArmature;
	private Coroutine PersonTime;
	/// <summary>
	/// Index into strNewer of the action last requested; it must be 0 to 3.
	/// </summary>
	private int iType = 0;
	private string[] strNewer = {"idle","talk","laugh","jump"};
	
	private void Start()
	{

	}

	public void SetPersonAndText(string strPerson, string strName, string strContent)
	{
		unitArmature.gameObject.SetActive (false);
		imgPerson.gameObject.SetActive (true);
		txtMeName.transform.parent.gameObject.SetActive (false);
		txtName.transform.parent.gameObject.SetActive (true);
		UIManager.SetImage (imgPerson, ImgPathName.NewerGuide, strPerson);
		txtName.text = strName;
		txtContent.text = strContent;
	}

	public void SetMeText(string StrContent)
	{
		unitArmature.gameObject.SetActive (false);
		imgPerson.gameObject.SetActive (true);
		txtMeName.transform.parent.gameObject.SetActive (true);
		txtName.transform.parent.gameObject.SetActive (false);
		if (AppDelegate.clubClassMy != null) {
			if (string.IsNullOrEmpty (AppDelegate.clubClassMy.ClubName)) {
				// An empty club name falls back to the club ID; with no club loaded the name label
				// is left unchanged.
				txtMeName.text = AppDelegate.clubClassMy.ClubID  + string.Empty;
			}else{
				txtMeName.text = AppDelegate.clubClassMy.ClubName;
			}
	
		}

		if (txtMeContent != null) {
			txtMeContent.text = StrContent;
		}
	}

	/// <summary>
	/// Text is always updated, but when the same action is already looping on a visible character
	/// the animation is not restarted.
	/// </summary>
	public void SetPersonAndText(int iType, string strContent)
	{
		txtMeName.transform.parent.gameObject.SetActive (false);
		txtName.transform.parent.gameObject.SetActive (true);
		txtName.text = "新手引导";
		txtContent.text = strContent;
		if (unitArmature != null) {
			if (iType == this.iType && PersonTime != null && unitArmature.gameObject.activeSelf) {
				return;
			}
			if (PersonTime != null) {
				StopCoroutine (PersonTime);
				PersonTime = null;
			}
			this.iType = iType;
			unitArmature.gameObject.SetActive (true);
			imgPerson.gameObject.SetActive (false);
			unitArmature.animation.Play (strNewer[iType], 1);
			PersonTime = StartCoroutine (TimeUpdate ());

		}
		
	}

	/// <summary>
	/// Polls every 0.1 s and, when a one-shot animation ends, alternates between the requested
	/// action and idle. The local Type tracks which one played last. With iType 0 the idle
	/// animation simply repeats.
	/// </summary>
	IEnumerator TimeUpdate()
	{
		int Type = this.iType;
		while (true) {
			yield return new WaitForSeconds (0.1f);
			if (unitArmature.animation.isPlaying== false) {
				if (Type == 0) {
					Type = this.iType;
					
					unitArmature.animation.Play (strNewer [iType], 1);
				} else if (Type == iType) {
					Type = 0;
			   unitArmature.animation.Play (strNewer [0], 1);
				}
			}
		}

	}
}
