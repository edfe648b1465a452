/*
 * At Start, copies border lines onto the map: for each child of ft1, one GuoJieXian_Zhi prefab is
 * instantiated under ft2 with that child's local position and rotation.
 */
using UnityEngine;

public class GuoJie : Base {
    public Transform ft1;
    public Transform ft2;
    GameObject gob1;
	// Use this for initialization
	void Start () {
        PlaceBorderLines();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlaceBorderLines()
    {
        for (int i = 0; i < ft1.GetChildCount(); i++)
        {
            Vector3 pos = ft1.GetChild(i).transform.localPosition;
            Vector3 ro = ft1.GetChild(i).transform.localEulerAngles;
            gob1=Instantiate(Resources.Load<GameObject>("Prefabs/MainMap/GuoJieXian_Zhi"));
            // Rotation and position are set after parenting, so they are relative to ft2.
            gob1.transform.SetParent(ft2);
            gob1.transform.localEulerAngles = ro;
            gob1.transform.localPosition = pos;
            gob1.name = "GuoJieXian_Zhi" + i;
        }
    }
}
