/*
 * While enabled, pulses a transform (the parent when none is set) between its base scale and 0.1
 * larger, on an endless one-second linear yoyo. Disabling kills the tween and restores the base
 * scale.
 */
using DG.Tweening;
using UnityEngine;

public class ChooseEff : MonoBehaviour {
    public Transform tfScale;
    public Vector3 vec3Scale = new Vector3(1f, 1f, 1f);

    void OnEnable() {
        if (tfScale == null) {
            tfScale = this.transform.parent;
        }
        tfScale.DOScale(vec3Scale + new Vector3(0.1f, 0.1f, 0.1f), 1000 * 0.001f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
    }

    void OnDisable() {
        if (tfScale != null) {
            tfScale.DOKill(false);
            tfScale.localScale = vec3Scale;
        }
    }
}
