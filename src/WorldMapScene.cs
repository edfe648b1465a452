using UnityEngine;
using DG.Tweening;

// The world map scene controller. Only what AppDelegate calls is here; the issue "World map"
// completes the class.
public class WorldMapScene : Base
{
    public int iAirModelID;
    public Transform[] arrTfAir;

    // Moves the camera over the air region iAirID, at once (iMoveType 0) or in one second.
    public void MoveCameraToAir(byte iAirID, int iMoveType)
    {
        iAirModelID = iAirID;
        if (arrTfAir == null || iAirID >= arrTfAir.Length || Camera.main == null)
            return;
        Vector3 pos = arrTfAir[iAirID].position;
        pos.z = Camera.main.transform.position.z;
        if (iMoveType == 0)
            Camera.main.transform.position = pos;
        else
            Camera.main.transform.DOMove(pos, 1f);
    }
}
