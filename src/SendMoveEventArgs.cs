/*
 * Event payloads for a unit's move, given as a unit plus a move point string, and for a skill use
 * carrying the caster, skill id, target units and optional cells, own-side units, end position and
 * unitAlienateTo unit.
 */
using System;
using System.Collections.Generic;

public class SendMoveEventArgs : EventArgs
{
    public Unit unitSend;
    public string strMovePoint;
    public SendMoveEventArgs(Unit unit,string strPoint)
    {
        unitSend = unit;
        strMovePoint = strPoint;
    }
}

public class SendAttactEventArgs : EventArgs
{
    public Unit unitSend;
    public int iSkillID;
    public List<Unit> listUnitAttTo;
    public List<Unit> listMyUnitAttTo;
    public List<Cell> arrCellTo;
    public Unit unitAlienateTo;

    public string strMyEndPos = string.Empty;
    /// <summary>
    /// Only the caster, the target list and the skill id are required; the other arguments default
    /// to null or an empty string.
    /// </summary>
    public SendAttactEventArgs(Unit unit,List<Unit> listAttTo,int iSkillId,List<Cell> arrCell = null,List<Unit> listAttToMy = null,string strPosEnd = "",Unit unitAlienate = null)
    {
        unitSend = unit;
        listUnitAttTo = listAttTo;
        listMyUnitAttTo = listAttToMy;
        arrCellTo = arrCell;
        iSkillID = iSkillId;
        strMyEndPos = strPosEnd;
        unitAlienateTo = unitAlienate;
    }
}
