/*
 * Shows a short fading caption with a cell type's name and description when a cell with a special
 * type is shown, and plays that cell's sound. show restarts the fade only when the type differs
 * from the one being shown. WaitForShow fades in over 0.3 s, holds for two seconds, fades out and
 * clears the stored type so the same type can appear again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class MatchCellInfo : MonoBehaviour {
	private const float FADE_DURATION = 0.3f;
	
	public Text textInfo;

	private CellsAddType cellAddNow = CellsAddType.Nomal;

	//CanvasGroup的引用
	private CanvasGroup _canvasGroup;

	void Awake()
	{
		//获取CanvasGroup的引用
		_canvasGroup = GetComponent<CanvasGroup>();
	}

	public void show(Cell cell)
	{
		//如果cell存在光环则显示出来
		if (cell.cellAddType != CellsAddType.Nomal && cellAddNow != cell.cellAddType) {
			cellAddNow = cell.cellAddType;
			StopCoroutine("WaitForShow");

			CellTypeModelClass tmpModel = CellTypeClass.GetCellModelClassByModelID((int)cell.cellAddType);
			if (tmpModel != null)
			{
				textInfo.text = tmpModel.Name + "\t" + tmpModel.Intro;
				StartCoroutine("WaitForShow");
			}
		}

        //增加音效，怪，占领角旗等
        if (cell.cellAddType != CellsAddType.Nomal || cell.iTakenUnit == -1)
        {
            SoundManager.GetInstance().PlayCellSound(cell.cellAddType);
        }
	}

	private IEnumerator WaitForShow()
	{
		DOTween.To(() => _canvasGroup.alpha, (x) => { _canvasGroup.alpha = x; }, 1f, FADE_DURATION).ChangeStartValue(0f);
		yield return new WaitForSeconds(2f);
		DOTween.To(() => _canvasGroup.alpha, (x) => { _canvasGroup.alpha = x; }, 0f, FADE_DURATION).ChangeStartValue(1f);

		cellAddNow = CellsAddType.Nomal;
	}
}
