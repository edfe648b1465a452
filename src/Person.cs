using UnityEngine;

/// <summary>
/// One soldier model of a unit. The first model of a unit (iType 1) carries the commander's flag.
/// </summary>
public class Person : MonoBehaviour
{
    public GameObject goFlag;

    public void Show(UnitClass uClass, int iType)
    {
        goFlag.SetActive(iType == 1);
    }
}
