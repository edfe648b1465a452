/*
 * Places a boss award title next to an award and hides it either by destroying it or by
 * deactivating it together with its choose marker.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;

public class BossAwardTitle : BaseTitle {
    public bool blnDestroy;
    public GameObject choose;

    public void SetBAShow(int iBgType, Transform tfAward = null)
    {
         Vector2 sizeDelta = transform.GetComponent<RectTransform>().sizeDelta;
         transform.gameObject.SetActive(true);
         // iBgType 1 moves the title left of the award by half its width plus 15; other values
         // move it down by half its height. The shifts are applied to localPosition after the
         // world position is copied. Without tfAward the title is only activated.
         if (iBgType == 1)
         {
             if (tfAward != null)
             {
                 transform.position = tfAward.transform.position;
                 transform.localPosition -= new Vector3(sizeDelta.x / 2 + 15, 0, 0);
             }
         }
         else
         {
             if (tfAward != null)
             {
                 transform.position = tfAward.transform.position;
                 transform.localPosition -= new Vector3(0, sizeDelta.y / 2, 0);
             }
         }
    }

    public override void Hide()
    {
        if (blnDestroy)
        {
            base.Hide();
        }
        else
        {
            // When the title is only deactivated, the choose marker is switched off too, so it
            // does not stay visible on its own.
            if (choose != null)
            {
                choose.SetActive(false);
            }
            gameObject.SetActive(false);
        }
    }
}
