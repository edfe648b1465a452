/*
 * While enabled, pulses the Animator's "Status" parameter: it is set to 1 for one second, then 0
 * for fWaitSeconds. The loop repeats until OnDisable stops the coroutine by name.
 */
using UnityEngine;
using System.Collections;
public class MainMapAnimEvent : MonoBehaviour {
    public Animator anim;
    public bool blnPlay = true;
    /// <summary>
    /// Static, so it is shared by all instances. Each Awake overwrites it with its own
    /// fWaitSeconds.
    /// </summary>
    static WaitForSeconds waitFor5Sec = null;
    private static WaitForSeconds waitFor1Sec = new WaitForSeconds(1.0f);
    public float fWaitSeconds = 5f;
    void Awake()
    {
        waitFor5Sec = new WaitForSeconds(fWaitSeconds);
    }
    void OnEnable()
    {
        blnPlay = true;
        if (anim!=null)
        {
            StartCoroutine("BeginAnim");
        }
    }

    void OnDisable()
    {
        blnPlay = false;
        if (anim != null)
        {
            StopCoroutine("BeginAnim");
        }
    }

    IEnumerator BeginAnim()
    {
        while (blnPlay)
        {
            anim.SetInteger("Status", 1);
            yield return waitFor1Sec;
            anim.SetInteger("Status", 0);
            yield return waitFor5Sec;
        }     
    }
}
