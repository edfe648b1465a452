/*
 * Slides a turn banner down 81 units, labelled for the own or enemy turn, then back up after 1.5
 * seconds.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChangeTurnInfo : MonoBehaviour {

	// 介绍文字
	public Text textShow;

	private float fltY;

	// Use this for initialization
	void Awake () {
		fltY = transform.localPosition.y;
	}

	public void Show(int iPlayerNum) {

		// Stops a pending hide so a new turn keeps the banner down for the full wait.
		StopCoroutine("Hidden");

		if (iPlayerNum == 0) {
			textShow.text = "己方回合";
			UIManager.GetInstance ().SetImage (gameObject.GetComponent<Image> (), ImgPathName.Match, "matchmain_turnmy1");
		} else {
			textShow.text = "敌方回合";
			UIManager.GetInstance ().SetImage (gameObject.GetComponent<Image> (), ImgPathName.Match, "matchmain_turnother");
		}

		// Killing running tweens and forcing the start at fltY makes each call slide from the
		// resting height.
		transform.DOKill ();
		transform.DOLocalMoveY (fltY - 81, 0.5f).ChangeStartValue(new Vector3 (transform.localPosition.x, fltY, transform.localPosition.z));

		StartCoroutine ("Hidden");
	}

	private IEnumerator Hidden() {

		yield return new WaitForSeconds (1.5f);

		transform.DOLocalMoveY (fltY, 0.5f);

	}

}
