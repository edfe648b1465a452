/*
 * Works out from the grade list's position which of three grades is on screen and sets up the
 * begin panel. DragAramyCard calls ChangeGrade after each page move, which maps tfGradeParent's x
 * to iGrade and compares it with iGradeChoose. BuildLevel fills 99 level cells, and two coroutines
 * count down to server times.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class YellowWipeScene : Base
{
	public Transform tfGradeParent;
	public Transform tfBeginGrade;
	public Transform tfBeginLevel;
	public Transform tfLevelParent;
	public GameObject gobjLevel;
	public Text txtGradeTimer;
	public Text txtLevelTimer;
	public Text txtLevelName;
	int iGrade=1;
	int iGradeChoose=2;
	int iGradeTimer;
	int iLevelTimer;
	int iLevel;
	bool isLevel=true;
	void Start ()
	{
	}

	void Update ()
	{
		
	}
	public void ChangeGrade()
	{
		isLevel = false;
		
		if (!isLevel)
		{
			// Above -200 is grade 1, above -1000 grade 2 and above -1800 grade 3, so x -800 gives
			// 2. At -1800 or below, iGrade keeps its last value.
			if(tfGradeParent.localPosition.x>-200)
			{
				iGrade =1;
			}
			else if(tfGradeParent.localPosition.x>-1000)
			{
				iGrade =2;
			}
			else if(tfGradeParent.localPosition.x>-1800)
			{
				iGrade =3;
			}

			// Above iGradeChoose shows a locked prompt, equal shows the begin button, and below
			// shows a beaten prompt; with iGradeChoose 2, grade 3 is locked.
			if (iGrade > iGradeChoose)
			{
				tfBeginGrade.FindChild ("Text").gameObject.SetActive(true);
				tfBeginGrade.FindChild ("BtnBegin").gameObject.SetActive(false);
				if (iGrade == 3)
				{
					tfBeginGrade.FindChild ("Text").GetComponent<Text> ().text = "赢得与中军的战斗来解锁";
				}
				else if (iGrade == 2)
				{
					tfBeginGrade.FindChild ("Text").GetComponent<Text> ().text = "赢得与前军的战斗来解锁";
				}
			}
			else if(iGrade == iGradeChoose)
			{
				tfBeginGrade.FindChild ("Text").gameObject.SetActive(false);
				tfBeginGrade.FindChild ("BtnBegin").gameObject.SetActive(true);
			}
			else
			{
				tfBeginGrade.FindChild ("Text").gameObject.SetActive(true);
				tfBeginGrade.FindChild ("BtnBegin").gameObject.SetActive(false);
				if (iGrade == 1)
				{
					tfBeginGrade.FindChild ("Text").GetComponent<Text> ().text = "您已战胜了前军，试试更难的战斗吧";
				}
				else if (iGrade == 2)
				{
					tfBeginGrade.FindChild ("Text").GetComponent<Text> ().text = "您已战胜了中军，试试更难的战斗吧";
				}
			}
		}
	}
	public void BeginGame()
	{

	}
	void BuildLevel()
	{
		foreach (Transform child in tfLevelParent)
			GameObject.Destroy(child.gameObject);
		// All 99 cells get grade 0, so each one shows its lock.
		for (int i = 0; i < 99; i++)
		{
			GameObject goCard = Instantiate( gobjLevel,tfLevelParent);
			goCard.GetComponent<YellowLevel>().Init(i+1,0);
		}

	}


	IEnumerator StartGrade()
	{
		// Ticks once per second until the target time passes, after which the text keeps its last
		// value.
		while (iGradeTimer>=GameUtils.GetNowServerTime())
		{
			txtGradeTimer.text = GameUtils.GetTimeStr(iGradeTimer-GameUtils.GetNowServerTime());
			yield return new WaitForSeconds(1f);
		}
	}

	IEnumerator StartLevel()
	{
		while (iLevelTimer>=GameUtils.GetNowServerTime())
		{
			txtLevelTimer.text = GameUtils.GetTimeStr(iLevelTimer-GameUtils.GetNowServerTime());
			yield return new WaitForSeconds(1f);
		}
	}
}
