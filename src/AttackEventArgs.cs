/*
 * Event payload for one attack: the attacking unit, the defending unit and the damage amount.
 */
using System;

public class AttackEventArgs : EventArgs
{
    public Unit Attacker;
    public Unit Defender;
    public float Damage;

    public AttackEventArgs(Unit attacker, Unit defender, float damage)
    {
        Attacker = attacker;
        Defender = defender;
        Damage = damage;
    }
}
