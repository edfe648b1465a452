using UnityEngine;

/// <summary>
/// Sits beside a soldier model's Animator and reports the animation events to its unit: the hit
/// moment of an attack, the end of a hit reaction and the end of a death. The first model speaks
/// for the unit; another model reports only its own death. A status change restarts the clock.
/// </summary>
public class PersonAnimEvent : MonoBehaviour
{
    private const float ATT_HIT_SEC = 0.4f;
    private const float DEF_END_SEC = 0.5f;
    private const float DEAD_END_SEC = 1f;

    private Unit unit;
    private Transform tfPerson;
    private int iIndex;
    private Animator anim;
    private int iStatus = 0;
    private float fltWait = -1;

    public void ShowPerson(Unit unitOwn, Transform tfPersonOwn, int iIndexOwn)
    {
        unit = unitOwn;
        tfPerson = tfPersonOwn;
        iIndex = iIndexOwn;
        anim = GetComponent<Animator>();
    }

    void Update()
    {
        if (anim == null)
        {
            return;
        }
        int iNow = anim.GetInteger("Status");
        if (iNow != iStatus)
        {
            iStatus = iNow;
            // 0 idle, 1 and 10 walk, 11 stunned: no event. 3 hit, 4 death, any other an attack.
            fltWait = -1;
            if (iNow == 3)
            {
                fltWait = DEF_END_SEC;
                if (iIndex == 0)
                {
                    unit.AnimDoPlayDefSound();
                }
            }
            else if (iNow == 4)
            {
                fltWait = DEAD_END_SEC;
            }
            else if (iNow != 0 && iNow != 1 && iNow != 10 && iNow != 11)
            {
                fltWait = ATT_HIT_SEC;
            }
        }
        if (fltWait < 0)
        {
            return;
        }
        fltWait -= Time.deltaTime;
        if (fltWait >= 0)
        {
            return;
        }
        fltWait = -1;
        if (iStatus == 4)
        {
            if (!unit.blnDead)
            {
                unit.AnimDoOnlyDeadBack(tfPerson);
            }
            else if (iIndex == 0)
            {
                unit.AnimDoDeadBack();
            }
        }
        else if (iIndex == 0)
        {
            if (iStatus == 3)
            {
                unit.AnimDoDefendBack();
            }
            else
            {
                unit.AnimDoShootBack();
            }
        }
    }
}
