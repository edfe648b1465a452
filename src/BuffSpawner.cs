/*
 * Gives a separate copy of a buff to each allied unit within a distance of a cell. It uses the
 * unit list gathered once when the spawner is built.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能生成
/// </summary>
public class BuffSpawner
{
    private List<Unit> unitsList;

    public BuffSpawner()
    {
        GameObject goUnits = GameObject.Find("Units");
        unitsList = new List<Unit>();
        for (int i = 0; i < goUnits.transform.childCount; i++)
        {
            Transform child = goUnits.transform.GetChild(i);
            unitsList.Add(child.GetComponent<Unit>());
        }
    }

    public void SpawnBuff(Buff buff, Cell center, Unit buffer, int range, bool self)
    {
        // Allies are units with the buffer's PlayerNumber, so range 0 reaches only units standing
        // on the center cell.
        foreach (var unit in unitsList.FindAll(u => u.PlayerNumber.Equals(buffer.PlayerNumber) && u.Cell.GetDistance(center) <= range))
        {
            if (!self && unit.Equals(buffer))
            {
                continue;
            }
            // Each unit is given its own clone before Apply, so no buff instance is shared between
            // units.
            Buff newBuff = buff.Clone();
            unit.Buffs.Add(newBuff);
            newBuff.Apply(unit);
        }
    }
}
