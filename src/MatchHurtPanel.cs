/*
 * Drives a single-use popup that shows one combat value or bonus, animates it in, holds it for a
 * while, then fades it out and destroys its own GameObject. Each Show method fills the icon and
 * text fields and then starts an entry animation. BeginEnterTween slides the popup up and fades it
 * in, and the crit path uses a scale pop instead. Both end in WaitHidTween, which calls Hide,
 * which runs the fade-out tween and then calls Destroy. Awake must run before any Show call,
 * because every alpha tween reads the cached CanvasGroup.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 匹配界面的攻击数值管理，变量等
/// </summary>
public class MatchHurtPanel : MonoBehaviour
{
    /// <summary>
    /// 淡出动画时间
    /// </summary>
    private const float FADE_DURATION = 0.2f;

    /// <summary>
    /// 显示持续时间
    /// </summary>
    private const float SHOW_DURATION = 0.5f;

    /// <summary>
    /// 画布组
    /// </summary>
    private CanvasGroup _canvasGroup;

    /// <summary>
    /// 附加类型
    /// </summary>
    public Text textAddType;

    /// <summary>
    /// 类型图标
    /// </summary>
    public Image imgIcon;

    /// <summary>
    /// 附加值
    /// </summary>
    public Text textValue;

    /// <summary>
    /// 暴击值
    /// </summary>
    public Text textCritValue;

    /// <summary>
    /// 调用，获得图层
    /// </summary>
    public void Awake()
    {
        // The CanvasGroup must sit on the same GameObject, since the entry and exit tweens
        // dereference this field to change alpha.
        _canvasGroup = GetComponent<CanvasGroup>();
    }
    
    /// <summary>
    /// 显示基础攻击
    /// </summary>
    /// <param name="iAttType">攻击类型</param>
    /// <param name="iAttValue">攻击值</param>
    public void ShowAttValue( byte iAttType, long iAttValue )
    {
        // The icon is optional; when it is not assigned, only the text is shown. The sprite name
        // comes from the attack type, so type 3 gives "match_atttype3".
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            //栏位图
            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        //附加数值
        textValue.text = string.Empty + iAttValue;
        // Base attack values stay for 1.5 seconds, three times the 0.5 seconds of the bonus
        // popups.
        BeginEnterTween(1.5f);
    }

    /// <summary>
    /// 显示加成属性
    /// </summary>
    public void ShowAddValue(CellTypeModelClass cellTypeModelClass, byte iAttType, int iValue)
    {
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        textAddType.text = cellTypeModelClass.Name + ":";

        // Positive values get an explicit plus sign; negative values already carry their minus, so
        // 5 shows "+5", -3 shows "-3" and 0 shows "0".
        if (iValue > 0)
        {
            textValue.text = "+" + iValue;
        } else
        {
            textValue.text = string.Empty + iValue;
        }

        BeginEnterTween(SHOW_DURATION);
    }

    /// <summary>
    /// 显示兵种加成属性
    /// </summary>
    public void ShowUnitTypeAddValue(int iUnitType, byte iAttType, int iValue)
    {
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        // The unit type is used directly as an index into the name table, so it must be within
        // that array's bounds.
        textAddType.text = Contans.arrUnitTypeName[iUnitType] + ":";

        // This method adds the plus sign in front of every value without checking its sign first.
        textValue.text = "+" + iValue;

        BeginEnterTween(SHOW_DURATION);
    }

    /// <summary>
    /// 显示高度加成
    /// </summary>
    public void ShowHeightAddValue(byte iAttType, int iValue)
    {
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        textAddType.text = "高地:";

        if (iValue > 0)
        {
            textValue.text = "+" + iValue;
        }
        else
        {
            textValue.text = string.Empty + iValue;
        }

        BeginEnterTween(SHOW_DURATION);
    }

    /// <summary>
    /// 显示科技加成
    /// </summary>
    public void ShowUnionAddValue(byte iAttType, int iValue)
    {
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        textAddType.text = "科技:";

        if (iValue > 0)
        {
            textValue.text = "+" + iValue;
        }
        else
        {
            textValue.text = string.Empty + iValue;
        }

        BeginEnterTween(SHOW_DURATION);
    }

    /// <summary>
    /// 显示Buff加成
    /// </summary>
    public void ShowUnionBuffAddValue(byte iAttType, int iValue)
    {
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        textAddType.text = "Buff:";

        if (iValue > 0)
        {
            textValue.text = "+" + iValue;
        }
        else
        {
            textValue.text = string.Empty + iValue;
        }

        BeginEnterTween(SHOW_DURATION);
    }

    /// <summary>
    /// 显示暴击增加
    /// </summary>
    public void ShowCritAddValue(byte iAttType, long iAttValue, uint iCritValue)
    {
        if (imgIcon != null)
        {
            imgIcon.gameObject.SetActive(true);

            UIManager.GetInstance().SetImage(imgIcon, ImgPathName.Match, "match_atttype" + iAttType);
        }

        textValue.text = string.Empty + iAttValue;

        // The text box width is estimated at 22 units per character plus 10 of padding, so "12345"
        // gives 5*22+10 = 120; the height is kept.
        float iWidth = (textValue.text.Length * 22) + 10;
        textValue.rectTransform.sizeDelta = new Vector2(iWidth, textValue.rectTransform.sizeDelta.y);

        textCritValue.text = "+" + iCritValue;

        // This runs as a coroutine because the crit animation has to wait between its grow step
        // and its shrink step.
        StartCoroutine(BeginCritEnterTween(1f));
    }
    #region 匹配计数点

    /// <summary>
    /// 显示牌库包含火焰计数点，，等
    /// </summary>
    public void ShowMatchAdd(string strAdd)
    {
        // Only the label is set here; textValue keeps whatever content the prefab already holds.
        this.textAddType.text = strAdd;

        BeginEnterTween(1f);
    }

    #endregion

    #region 技能不包含效果列表

    /// <summary>
    /// 技能，不包含某些效果，需要显示
    /// </summary>
    public void ShowSkillNotIn(string strAdd)
    {
        this.textAddType.text = strAdd;

        BeginEnterTween(1f);
    }
    #endregion

    /// <summary>
    /// 通过tween进入动作
    /// </summary>
    public void BeginEnterTween(float fShowSec)
    {
        // The target is computed once at call time, so the popup rises 10 local units from its
        // current position over 0.2 seconds.
        DOTween.To
        (
            () => transform.localPosition,
            x => transform.localPosition = x,
            transform.localPosition + new Vector3(0, 10, 0),
            FADE_DURATION
        );

        // Forcing the start value to 0 makes the fade-in begin from fully transparent, whatever
        // the current alpha is.
        DOTween.To
        (
            () => _canvasGroup.alpha,
            x => _canvasGroup.alpha = x,
            1f,
            FADE_DURATION
        )
        .ChangeStartValue(0f);

        // The hide timer runs alongside the tweens, so fShowSec counts from the start of entry and
        // includes the 0.2-second fade.
        StartCoroutine(WaitHidTween(fShowSec));
    }

    /// <summary>
    /// 暴击独有的tween
    /// </summary>
    public IEnumerator BeginCritEnterTween(float fShowSec)
    {
        // The crit popup appears at once at half size and full opacity, without any fade-in.
        transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
        _canvasGroup.alpha = 1f;

        DOTween.To
        (
            () => transform.localScale,
            x => transform.localScale = x,
            new Vector3(2f, 2f, 2f),
            FADE_DURATION
        );

        // Waiting for the grow tween to finish lets the shrink back to normal size (0.1 seconds)
        // start from the full 2x scale.
        yield return new WaitForSeconds(FADE_DURATION);

        DOTween.To
        (
            () => transform.localScale,
            x => transform.localScale = x,
            new Vector3(1f, 1f, 1f),
            0.1f
        );

        // Here the hide countdown starts after the grow phase, so it begins 0.2 seconds into the
        // animation.
        StartCoroutine(WaitHidTween(fShowSec));
    }

    /// <summary>
    /// 等待时间
    /// </summary>
    private IEnumerator WaitHidTween(float fShowSec)
    {
        yield return new WaitForSeconds(fShowSec);

        Hide();
    }

    /// <summary>
    /// 通过tween退出动作
    /// </summary>
    public Tweener BeginExitTween()
    {
        // The fade-out always starts from alpha 1 and lasts 0.2 seconds. The tweener is returned
        // so the caller can attach a completion callback.
        Tweener tweenFadeStart =
            DOTween.To
            (
                () => _canvasGroup.alpha,
                x => _canvasGroup.alpha = x,
                0f,
                FADE_DURATION
            )
            .ChangeStartValue(1f);

        return tweenFadeStart;
    }

    /// <summary>
    /// 隐藏
    /// </summary>
	protected virtual void Hide()
    {
        // The popup is destroyed only after the fade ends. For example, a ShowAddValue popup is
        // gone about 0.5 + 0.2 = 0.7 seconds after the call.
        BeginExitTween().OnComplete(() =>
        {
            Destroy(gameObject);
        });

    }
}
