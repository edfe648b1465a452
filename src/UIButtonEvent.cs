/*
 * Logs the fixed message "DoClickOK" through GameUtils.doDebug whenever DoClick runs.
 */
using UnityEngine;

public class UIButtonEvent : MonoBehaviour
{
    public void DoClick()
    {

        GameUtils.doDebug("DoClickOK", 0);
    }
}
