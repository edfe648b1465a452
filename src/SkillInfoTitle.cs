/*
 * Shows a skill's name and intro in a tooltip that fades in, stays about two seconds, fades out
 * and then destroys itself. Show restarts the cycle by stopping the running WaitForShow coroutine
 * by name before ShowModel starts it again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class SkillInfoTitle : BaseTitle {
    public Transform tfInfo;
    public Text textName;
    public Text textInfo;
    public Text textDes;
    public Text textName1;
    private CanvasGroup _canvasGroup;
    /// <summary>
    /// This constant hides BaseTitle's constant of the same name, so the fades here last 0.3
    /// seconds while BeginEnterTween still uses 0.1.
    /// </summary>
    const float FADE_DURATION = 0.3f;

    void Awake()
    {
        // The fades assume a CanvasGroup on the same object; _canvasGroup is null without one.
        _canvasGroup = GetComponent<CanvasGroup>();
    }

    public void Show(SkillClass skillClass,bool blnLeft=true)
    {
        StopCoroutine("WaitForShow");
        if (skillClass != null)
        {
            ShowModel(skillClass.ModelClass,blnLeft);
        }
    }

    /// <summary>
    /// A positive iNum switches to the alternate name text and an unlock caption for star levels 1
    /// to 3; above 3 the caption keeps its previous text. iNum 0 uses the plain name text and hides
    /// the caption.
    /// </summary>
    public void ShowModel(SkillModelClass skillClass, bool blnLeft = true,int iNum=0)
    {
       
        if (skillClass != null)
        {
            if (iNum > 0)
            {
                textName.gameObject.SetActive(false);
                textName1.gameObject.SetActive(true);
                textName1.text = skillClass.Name;
                textDes.gameObject.SetActive(true);
                if (iNum == 1)
                {
                    textDes.text = "1星解锁";
                }
                else if (iNum == 2)
                {
                    textDes.text = "2星解锁";
                }
                else if (iNum == 3)
                {
                    textDes.text = "3星解锁";
                }
            }
            else
            {
                textName.gameObject.SetActive(true);
                textName1.gameObject.SetActive(false);
                textName.text = skillClass.Name;
                textDes.gameObject.SetActive(false);
            }
            textInfo.text = skillClass.Intro;
            // For the right side the whole title is turned 180 degrees around Y, and tfInfo is
            // turned again so that its text, turned twice, faces forward.
            if (!blnLeft)
            {
                transform.localEulerAngles = new Vector3(0, 180, 0);
                tfInfo.localEulerAngles = new Vector3(0, 180, 0);
            }
            else
            {
                transform.localEulerAngles = new Vector3(0, 0, 0);
                tfInfo.localEulerAngles = new Vector3(0, 0, 0);
            }
            StartCoroutine("WaitForShow");
        }
    }

    IEnumerator WaitForShow()
    {
        // Alpha is forced from 0 to 1, then after the 2 second wait from 1 to 0; Hide runs only
        // once the fade-out has completed.
        var tweener = DOTween.To(() => { return _canvasGroup.alpha; }, (x) => { _canvasGroup.alpha = x; }, 1, FADE_DURATION).ChangeStartValue(0f);
        yield return new WaitForSeconds(2f);
        tweener = DOTween.To(() => { return _canvasGroup.alpha; }, (x) => { _canvasGroup.alpha = x; }, 0, FADE_DURATION).ChangeStartValue(1f);
       yield return tweener.WaitForCompletion();
        Hide();
    }


    public override void Hide()
    {
        base.Hide();
    }
}
