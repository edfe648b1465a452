/*
 * Spins its transform around z while enabled, restarting from 0 on each enable. It lowers the
 * angle by 10 degrees every frame, so speed depends on frame rate.
 */
using UnityEngine;

public class LoadingWheel : MonoBehaviour {
    private bool bIsEnable = false;

    private float fRotate = 0;

    void Start() {

    }

    void Update() {
        if (bIsEnable) {
            transform.eulerAngles = new Vector3(0, 0, fRotate * 10);
            fRotate--;
        }
    }

    void OnEnable() {
        fRotate = 0;
        bIsEnable = true;
    }

    void OnDisable() {
        bIsEnable = false;
    }
}
