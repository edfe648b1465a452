/*
 * Base class for pop-up titles: BeginEnterTween activates the object and scales it in from 1.1 to
 * 1 over FADE_DURATION, and Hide destroys it unless a subclass overrides that.
 */
using UnityEngine;
using DG.Tweening;

public class BaseTitle : Base {
    [HideInInspector]
    public uint iID;

    const float FADE_DURATION = 0.1f;

    public void BeginEnterTween()
    {
        gameObject.SetActive(true);
        // ChangeStartValue makes every call restart from 1.1, whatever scale the title currently
        // has.
        transform.DOScale(new Vector3(1, 1, 1), FADE_DURATION).ChangeStartValue(new Vector3(1.1f, 1.1f, 1.1f)).SetEase(Ease.Linear);
    }

    public virtual void Hide()
    {
        Destroy(gameObject);
    }
}
