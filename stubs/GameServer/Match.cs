// Stand-in for the game server: the battle (13001 match info, 11002 start, 11000 move, 11001 attack, 11003 turn change, 11004 result), resolved here.
using System;
using System.Collections.Generic;

namespace GameServer
{
    class MatchUnit
    {
        public byte Side;
        public Unit Unit;
        public int X, Y, Hp;
        public bool Alive { get { return Hp > 0; } }
        public short Soldiers { get { return (short)((Hp + Unit.LifePerSoldier - 1) / Unit.LifePerSoldier); } }
    }

    class Battle
    {
        public bool Started;
        public byte Turn, End;
        public List<MatchUnit> Units = new List<MatchUnit>();
        public MatchUnit Find(byte side, uint id) { return Units.Find(u => u.Side == side && u.Unit.Id == id); }
        public bool Taken(int x, int y, MatchUnit self) { return Units.Exists(u => u != self && u.Alive && u.X == x && u.Y == y); }
    }

    public partial class Server
    {
        public const int MATCH_MOVE = 11000, MATCH_ATTACK = 11001, MATCH_START = 11002, MATCH_TURN = 11003, MATCH_END = 11004, MATCH_INFO = 13001;
        // The enemy units of each map (by map id) with their begin cells ("x,y"), and what a win gives.
        public readonly Dictionary<uint, List<KeyValuePair<Unit, string>>> MapNpcs = new Dictionary<uint, List<KeyValuePair<Unit, string>>>();
        public int WinCoin = 100;
        public uint WinExp = 30;
        readonly Dictionary<Player, Battle> battles = new Dictionary<Player, Battle>();

        static bool IsMatch(int code) { return code == MATCH_INFO || code >= MATCH_MOVE && code <= MATCH_END; }

        Writer Match(Player p, int code, Reader r, Writer w)
        {
            battles.TryGetValue(p, out var b);
            switch (code)
            {
                case MATCH_INFO:
                {
                    uint map = r.UInt();
                    if (!MapNpcs.TryGetValue(map, out var npcs)) return w.Byte(1);
                    b = battles[p] = new Battle();
                    w.Byte(0).Byte((byte)npcs.Count);
                    foreach (var n in npcs)
                    {
                        var u = n.Key;
                        string[] xy = n.Value.Split(',');
                        b.Units.Add(new MatchUnit { Side = 1, Unit = u, X = int.Parse(xy[0]), Y = int.Parse(xy[1]), Hp = u.Soldiers * u.LifePerSoldier });
                        // UnitClass.SetValueByData order for MAP_GETMATCHINFO, player number 1.
                        w.UInt(u.Id).Int(u.ModelId).UShort(u.Lvl).Byte(u.Star);
                        foreach (var s in u.SkillLvls) w.UShort(s);
                        foreach (var e in u.Equip) w.Int(e);
                        w.Short(u.Soldiers).Int(u.HurtPerSoldier).Int(u.LifePerSoldier).Int(u.Attack).Short(u.HurtAdd).Int(u.PhyDef).Int(u.MagDef)
                         .Byte(u.CritRate).UInt(u.CritValue).String(n.Value).Int(u.Strength);
                    }
                    return w;
                }
                case MATCH_START:
                {
                    int n = r.Byte();
                    var mine = new List<MatchUnit>();
                    for (int i = 0; i < n; i++)
                    {
                        uint id = r.UInt();
                        var u = p.Units.Find(x => x.Id == id);
                        string[] xy = r.String().Split(',');
                        if (u == null || u.SoldiersNow <= 0) return w.Byte(1);
                        mine.Add(new MatchUnit { Side = 0, Unit = u, X = int.Parse(xy[0]), Y = int.Parse(xy[1]), Hp = u.SoldiersNow * u.LifePerSoldier });
                    }
                    if (b == null || b.Started || n == 0) return w.Byte(1);
                    foreach (var m in mine) if (b.Taken(m.X, m.Y, m)) return w.Byte(1);
                    b.Units.AddRange(mine);
                    b.Started = true;
                    return w.Byte(0);
                }
                case MATCH_MOVE:
                {
                    byte side = r.Byte();
                    uint id = r.UInt();
                    string[] path = r.String().Split('|');
                    var m = b?.Find(side, id);
                    string[] from = path[0].Split(','), to = path[path.Length - 1].Split(',');
                    int x = int.Parse(to[0]), y = int.Parse(to[1]);
                    // A move of a living unit on its side's turn, from where it stands to a free cell.
                    if (m == null || !m.Alive || !b.Started || b.End > 0 || b.Turn != side || int.Parse(from[0]) != m.X || int.Parse(from[1]) != m.Y || b.Taken(x, y, m))
                        return w.Byte(1).Byte(side).UInt(id);
                    m.X = x; m.Y = y;
                    return w.Byte(0).Byte(side).UInt(id);
                }
                case MATCH_ATTACK:
                {
                    byte side = r.Byte();
                    uint id = r.UInt();
                    r.Int();
                    var targets = new List<MatchUnit>();
                    int n = r.Byte();
                    for (int i = 0; i < n; i++) { var t = b?.Find(r.Byte(), r.UInt()); if (t != null && t.Alive) targets.Add(t); }
                    string endPos = r.String();
                    var m = b?.Find(side, id);
                    if (m == null || !m.Alive || !b.Started || b.End > 0 || b.Turn != side) return w.Byte(1).Byte(side).UInt(id);
                    if (endPos != "") { string[] xy = endPos.Split(','); m.X = int.Parse(xy[0]); m.Y = int.Parse(xy[1]); }
                    var hits = new Writer();
                    foreach (var t in targets)
                    {
                        long all = 0, hurt = 0, crit = 0;
                        // Troops x damage per soldier x attack over the defence; a crit adds CritValue% - 100% of it.
                        if (t.Side != side)
                        {
                            hurt = (long)m.Soldiers * m.Unit.HurtPerSoldier * m.Unit.Attack / Math.Max(1, t.Unit.PhyDef);
                            if (rnd.Next(100) < m.Unit.CritRate) crit = hurt * Math.Max(0, m.Unit.CritValue - 100) / 100;
                            all = hurt + crit;
                            t.Hp = (int)Math.Max(0, t.Hp - all);
                        }
                        hits.Byte(t.Side).UInt(t.Unit.Id).String(all + "|" + hurt + "|" + crit + "|" + t.Soldiers + "|" + t.Hp);
                    }
                    if (!b.Units.Exists(u => u.Side == 1 && u.Alive)) b.End = 1;
                    else if (!b.Units.Exists(u => u.Side == 0 && u.Alive)) b.End = 2;
                    return w.Byte(0).Byte(side).UInt(id).Byte(b.End).Byte((byte)targets.Count).Bytes(hits.Payload());
                }
                case MATCH_TURN:
                {
                    byte side = r.Byte();
                    if (b == null || !b.Started || b.Turn != side) return w.Byte(b == null ? (byte)0 : b.Turn);
                    b.Turn = (byte)(1 - side);
                    return w.Byte(b.Turn);
                }
                case MATCH_END:
                {
                    r.Byte();
                    // The server's own outcome counts (0, cancelled, while undecided); the player's units keep their losses.
                    byte end = b == null ? (byte)0 : b.End;
                    battles.Remove(p);
                    var mine = b == null ? new List<MatchUnit>() : b.Units.FindAll(u => u.Side == 0);
                    foreach (var m in mine) m.Unit.SoldiersNow = m.Soldiers;
                    if (end != 1) return w.Byte(end).String("").String("").Byte(0).Int(0).Byte(0);
                    p.Coin += WinCoin;
                    w.Byte(end).String("{\"1\":" + WinCoin + "}").String("").Byte(0).Int(0).Byte((byte)mine.Count);
                    foreach (var m in mine) { m.Unit.Exp += WinExp; w.UInt(m.Unit.Id).UInt(WinExp).UShort(m.Unit.Lvl); }
                    return w;
                }
            }
            return null;
        }
    }
}
