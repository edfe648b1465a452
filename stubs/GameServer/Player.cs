// Stand-in for the gate and game servers: the accounts and the small player state they keep, written in the game's record layouts.
using System;
using System.Collections.Generic;

namespace GameServer
{
    public class Account
    {
        public int Id;
        public string Name, Password, Phone, Token;
        public int LoginTime;
        public Player Player;
    }

    public class Player
    {
        public uint ClubId;
        public int AccountId, Coin = 1000, YuanBao = 100, RechargeYuanBao, LoginTime, CreateTime;
        public short GuideStep, FubenNum, ChallengeNum;
        public byte Reward7, FirstReward, OnReward;
        public int OnRewardTime;
        public string ClubName = "", PvpList = "";
        public List<Unit> Units = new List<Unit>();
        public List<Item> Items = new List<Item>();
        public List<TaskRec> Tasks = new List<TaskRec>();
        public City City = new City();
        // Prestige in each air region of MapAirModel, by air id.
        public Dictionary<byte, int> AirPrestige = new Dictionary<byte, int> { { 1, 0 }, { 2, 0 } };

        public int Ability()
        {
            int n = 0;
            foreach (var u in Units) if (!u.Locked) n += u.Strength;
            return n;
        }

        // ClubClass.SetValue order; the ranked season began a day ago and runs for thirty days.
        public void Write(Writer w)
        {
            int now = Server.Now();
            w.UInt(ClubId).Int(AccountId).Int(Coin).Int(YuanBao).Int(RechargeYuanBao).Short(FubenNum).Short(ChallengeNum)
             .Int(0).Int(LoginTime).Int(Ability()).Int(Ability()).Int(0).Byte(0).Int(0).Short(GuideStep).Int(0)
             .String(ClubName).String(PvpList).Byte(0).Int(0).Int(0).Int(CreateTime).Int(0).Byte(0).Byte(0)
             .Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Int(0).Byte(0).Int(0).Int(now).Int(0).Int(now - 86400).Int(now + 30 * 86400)
             .Int(City.Level).Int(City.Exploits).Byte(0).Int(0).Int(0).Int(0).Byte(0).Byte(0).Byte(0).Byte(0).Int(0).Byte(0);
        }
    }

    public class Unit
    {
        public uint Id;
        public int ModelId, Expedition, Garrison, Strength = 100;
        public ushort Lvl = 1;
        public uint Exp, ToolNum;
        public bool Locked;
        public byte Star = 1, CritRate = 5;
        public ushort[] SkillLvls = { 1, 0, 0, 0, 0 };
        public int[] Equip = new int[3];
        public short Soldiers = 100, SoldiersNow = 100, HurtAdd;
        public int HurtPerSoldier = 10, LifePerSoldier = 20, Attack = 100, PhyDef = 10, MagDef = 10;
        public uint CritValue = 150;

        // UnitClass.SetValueByData order for UNIT_BASELIST, player number 0.
        public void Write(Writer w)
        {
            w.UInt(Id).Int(ModelId).UShort(Lvl).UInt(Exp).Byte((byte)(Locked ? 1 : 0)).UInt(ToolNum).Byte(Star);
            foreach (var s in SkillLvls) w.UShort(s);
            foreach (var e in Equip) w.Int(e);
            w.Short(Soldiers).Int(HurtPerSoldier).Int(LifePerSoldier).Int(Attack).Short(HurtAdd).Int(PhyDef).Int(MagDef)
             .Byte(CritRate).UInt(CritValue).Short(SoldiersNow).String("").UShort(0)
             .Int(Expedition).Int(Strength).Int(Garrison).String("").String("").String("").Short(0).String("").Int(0);
        }
    }

    public class Item
    {
        public int Id, ModelId, UpEndTime, UseStatus;
        public short Category, Lvl = 1;
        public byte IsUping;
        public uint Num = 1;

        // BagItemClass.SetValue order.
        public void Write(Writer w)
        {
            w.Int(Id).Int(ModelId).Short(Category).Short(Lvl).Byte(IsUping).Int(UpEndTime).UInt(Num).Int(UseStatus);
        }
    }

    public class TaskRec
    {
        public int Id, ModelId;
        public byte IsAward;
        public void Write(Writer w) { w.Int(Id).Int(ModelId).Byte(IsAward); }
    }

    public class City
    {
        public byte Level = 1;
        public int Exploits, PersonNum, PersonMax = 10, StateNum, Prestige, Pay;

        // MainCityClubClass.SetValue order.
        public void Write(Writer w)
        {
            w.Int(Exploits).Byte(Level).String("").String("").String("").String("").Byte(0).Int(0).Int(PersonNum).Int(0)
             .Int(PersonMax).Byte(0).Int(0).Int(Pay).Int(0).Int(StateNum).Int(Prestige).Int(0).String("");
        }
    }
}
