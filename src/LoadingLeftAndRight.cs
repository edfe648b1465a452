/*
 * Moves the left panel right by its own width and the right panel left by its own width on Awake,
 * and puts an optional scroll view at x = 125. A static AppDelegate.isInside flag chooses whether
 * the offsets start from the saved positions or the current ones, and the flag is cleared after
 * use.
 */
using System.Collections;
using UnityEngine;


public class LoadingLeftAndRight : Base {
    public RectTransform rectLeft;
    public RectTransform rectRight;
    public GameObject UpItemScrollView;

    private Vector2 vect2Left, vect2Right;
    private Vector3 vect3Left, vect3Right, vect3View;

    void Awake() {
        // Sizes and starting positions are captured before anything moves the panels, because
        // EndPosition offsets from these saved values.
        vect2Left = rectLeft.sizeDelta;
        vect2Right = rectRight.sizeDelta;
        vect3Left = rectLeft.localPosition;
        vect3Right = rectRight.localPosition;
        if (UpItemScrollView != null) {
            vect3View = UpItemScrollView.transform.localPosition;
        }
        if (AppDelegate.isInside) {
            // StartCoroutine runs EndPosition up to its first yield at once, so the panels are
            // positioned before Awake returns.
            StartCoroutine(EndPosition());
            // The flag is consumed here, so a later Awake takes the else branch unless something
            // sets it again.
            AppDelegate.isInside = false;
        }
        else {
            if (UpItemScrollView != null) {
                Vector3 nowvect3View = UpItemScrollView.transform.localPosition;
                UpItemScrollView.transform.localPosition = new Vector3(125, nowvect3View.y, nowvect3View.z);
            }
            // Example: a left panel at x = -300 with width 200 ends at x = -100, and a right panel
            // at x = 300 with width 200 ends at x = 100.
            rectLeft.localPosition = new Vector3(rectLeft.localPosition.x + vect2Left.x, rectLeft.localPosition.y, rectLeft.localPosition.z);
            rectRight.localPosition = new Vector3(rectRight.localPosition.x - vect2Right.x, rectRight.localPosition.y, rectRight.localPosition.z);
        }
    }

    IEnumerator EndPosition() {
        rectLeft.localPosition = new Vector3(vect3Left.x + vect2Left.x, rectLeft.localPosition.y, rectLeft.localPosition.z);
        rectRight.localPosition = new Vector3(vect3Right.x - vect2Right.x, rectRight.localPosition.y, rectRight.localPosition.z);
        if (UpItemScrollView != null) {
            UpItemScrollView.transform.localPosition = new Vector3(125, vect3View.y, vect3View.z);
        }
        yield return new WaitForSeconds(0.02f);
    }
}
