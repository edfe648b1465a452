/*
 * Checks the game's config tables as DataModelController serves them: rows looked up by id, rows
 * that must point at rows of other tables, counts fixed by the table data, and fields derived
 * while a row is read. Every test reaches the tables through Tables(), so a ResourceManager is
 * registered with AppFacade before DataModelController.GetInstance() is used. Some tests hand a
 * record straight to a model class instead, either a JSON row edited before SetValue or a club
 * record written into a NetBitStream by ClubRecord.
 */
using System;
using System.Collections.Generic;
using LitJson;
using LuaFramework;
using Xunit;

public class ConfigTablesTests
{
    // The tables are read through the ResourceManager that GameManager registers with AppFacade.
    static DataModelController Tables()
    {
        // AppFacade.Instance keeps its managers from test to test, so the ResourceManager is added
        // only when none is registered yet; later calls reuse it.
        if (AppFacade.Instance.GetManager<ResourceManager>("ResourceManager") == null)
            AppFacade.Instance.AddManager<ResourceManager>("ResourceManager");
        return DataModelController.GetInstance();
    }

    [Fact]
    public void UnitIsLookedUpWithItsSkills()
    {
        UnitModelClass unit = Tables().GetUnitModelClassByModelID(103);

        Assert.Equal("诸葛亮", unit.Name);
        Assert.Equal(2, unit.AttType);
        Assert.Equal(2, unit.SkillNum);
        // Unit 103 has SkillNum 2, so only the first two of the five skill slots hold ids; the
        // unused slots are 0 and their ArrSkill entries are null.
        Assert.Equal(new[] { 10301, 10302, 0, 0, 0 }, unit.ArrSkillID);
        Assert.Equal("火计", unit.ArrSkill[0].Name);
        Assert.Equal("skill_10302_g", unit.ArrSkill[1].Icon);
        Assert.Null(unit.ArrSkill[2]);
        Assert.Equal(new byte[] { 1, 2 }, unit.ArrAttTarge);
        Assert.Null(Tables().GetUnitModelClassByModelID(999));
    }

    [Fact]
    public void EveryTableLoadsAndItsRowsPointAtRowsOfTheOthers()
    {
        DataModelController dmc = Tables();
        foreach (UnitModelClass unit in dmc.GetUnitModelData().Values)
        {
            for (int i = 0; i < unit.SkillNum; i++) Assert.NotNull(unit.ArrSkill[i]);
            // An Armscardgid of 0 or less is skipped; otherwise each card row of that group must
            // name four UpItem rows that exist.
            if (unit.Armscardgid > 0)
                foreach (ArmsCardModelClass card in dmc.GetArmsCardModelDataByModelID(unit.Armscardgid).Values)
                    foreach (int iCard in new[] { card.Cardid1, card.Cardid2, card.Cardid3, card.Cardid4 })
                        Assert.NotNull(dmc.GetUpItemModelClassByModelID(iCard));
            // Each unit's Type plus 499 must itself be a unit id: a unit of Type 1 needs a row for
            // unit 500.
            Assert.NotNull(dmc.GetUnitModelClassByModelID(unit.Type + 499));
        }
        // The link runs both ways: each map an air region lists must name that region back as its
        // AirID.
        foreach (MapAirModelClass air in dmc.GetMapAirModelData().Values)
            foreach (int iMap in air.ArrMapIds) Assert.Equal(air.ID, dmc.GetMapModelClassByModelID(iMap).AirID);
        // VIP rows must exist for levels 0 through 20, 21 in all, and officer rows for levels 1
        // through 30.
        for (int i = 0; i <= 20; i++) Assert.NotNull(dmc.GetVipModelClassByLevel(i));
        for (int i = 1; i <= 30; i++) Assert.NotNull(dmc.GetOfficerModelDataByLevel(i));

        Assert.Equal(4, dmc.GetNewerGuideData()[5].Count);
        Assert.Equal(1000000, dmc.GetBossNPCData()[301][301u].AllScore);
        Assert.Equal(4, dmc.GetRankingReward().Count);
        Assert.Equal("沼泽", CellTypeClass.GetCellModelClassByModelID((int)CellsAddType.Swamp).Name);
        Assert.Equal(2, dmc.GetTaskListByAirID(1).Count);
        Assert.Single(dmc.GetSecTaskModelData());
        Assert.NotNull(dmc.GetUnionTaskModelByModelID(102));
        Assert.Equal(3, dmc.GetUnionAirOfficialModelByAirID(1).Count);
        Assert.Equal(2, dmc.GetMingChengShopModelData().Count);
        Assert.Equal(7, dmc.GetSignActivityDataByModelID(1).Count);
        Assert.Equal(6, dmc.GetTurntableDataByID(1).Count);
        Assert.Equal(200, dmc.GetEquipUpModelDataByModelID(1)[3].Gold);
        Assert.NotNull(dmc.GetActiveGiftModelByModelID(1));
        Assert.NotNull(dmc.GetUnionSkillDataByModelID(2));
        Assert.NotNull(dmc.GetMainCityModelClassByCityLevel(1));
        Assert.NotNull(dmc.GetMilitaryModelClassByModelID(101));
        Assert.NotNull(dmc.GetSolderModelClassByModelID(201));
        Assert.NotNull(dmc.GetQuestionModelClassByModelID(1));
        Assert.NotNull(dmc.GetBossClassModelID(1));
        // Despite their names, SetDayTaskModelData and SetDayTaskRewardModelData are used here as
        // lookups that must return a row for the id.
        Assert.NotNull(dmc.SetDayTaskModelData(1));
        Assert.NotNull(dmc.SetDayTaskRewardModelData(2));
        Assert.NotNull(dmc.GetVipLibaoByLevel(20));
        Assert.NotNull(dmc.GetToolModelClassByModelID(3001));
        Assert.NotNull(dmc.GetEquipModelClassByModelID(1003));
        Assert.Equal(30, dmc.GetLevelModelData().Count);
        Assert.Equal(string.Empty, dmc.GetSecurityQuestionByModelID(9));
    }

    [Fact]
    public void RechargeRowsAreSplitByType()
    {
        DataModelController dmc = Tables();
        // A recharge row comes back as a string array indexed by PayDataType, so the amounts are
        // compared as text.
        string[] offer = dmc.GetRechargeModelDataByKey("com.game.offer1");

        Assert.Equal("120", offer[(int)PayDataType.yuanbao]);
        Assert.Equal("60", offer[(int)PayDataType.give]);
        Assert.Equal(4, dmc.GetRechargeAppModelData().Count);
        Assert.True(dmc.GetRechargeActivityBagModelData().ContainsKey(dmc.GetActiveGiftModelByModelID(1).AppStarID));
        Assert.Null(dmc.GetRechargeModelDataByKey("com.game.none"));
    }

    [Fact]
    public void MapRowDerivesItsListsFromTheSplitColumns()
    {
        MapModelClass map = Tables().GetMapModelClassByModelID(4);

        Assert.Equal(new[] { 2, 3 }, map.PreMapIDs);
        Assert.Equal(new[] { 5 }, map.NextMapIDs);
        Assert.Equal(new[] { 2 }, map.Crosssids);
        Assert.Equal(100, map.AwardUnionDecJifen);
        Assert.Equal(new[] { 201, 202 }, map.RecruitUnionId);
    }

    [Fact]
    public void SkillIconFollowsItsIdExceptTheOneThatBorrowsAnother()
    {
        Tables();
        // Row 7 of the raw SkillModel.txt array gets its skillid replaced with 10420 before
        // SetValue, and the icon then reads skill_10407_g rather than skill_10420_g: this id
        // borrows another skill's icon.
        JsonData row = JsonMapper.ToObject(DataModelController.GetModelData("SkillModel.txt"))[7];
        SkillModelClass skill = new SkillModelClass();
        row["skillid"] = 10420;
        skill.SetValue(row);

        Assert.Equal("skill_10407_g", skill.Icon);
        Assert.Equal(new byte[] { 1, 3 }, skill.ArrHurtReduceby);
    }

    [Theory]
    [InlineData(500, 1)]
    [InlineData(899, 2)]
    [InlineData(900, 3)]
    [InlineData(1200, 3)]
    [InlineData(1499, 4)]
    [InlineData(1500, 5)]
    public void MapDifficultyBandsAgainstPlayerStrength(int iMapStrength, int iDifficulty)
    {
        // With player strength 1000, the cases pin two band edges: 900 (899 gives 2, 900 gives 3)
        // and 1500 (1499 gives 4, 1500 gives 5); the other edges lie somewhere in 500..899 and
        // 1200..1499.
        MapClass map = new MapClass();
        map.IStrength = iMapStrength;

        Assert.Equal(iDifficulty, MapFunctionClass.GetMapDifficultyByClass(map, 1000));
    }

    [Fact]
    public void LanguageTextsByKey()
    {
        Tables();

        Assert.Equal("敌军战力：", LanguageManager.GetTextByKey("MB_1"));
        Assert.Equal(string.Empty, LanguageManager.GetTextByKey("MB_9"));
        Assert.Equal(new[] { "人 VS ", string.Empty, "人" }, LanguageManager.GetArrTextByKey(new[] { "MB_2", "none", "MB_3" }));
    }

    [Fact]
    public void SensitiveWordIsFoundOrAaaWhenNone()
    {
        // The matched word itself is returned; with no match the result is the fixed text aaa, not
        // null or empty.
        Assert.Equal("外挂", Tables().MinGanWolds("谁在用外挂打仗"));
        Assert.Equal("aaa", Tables().MinGanWolds("主公请上马"));
    }

    // The recharge total the server sends decides the VIP level by ClubClass's thresholds.
    [Theory]
    [InlineData(1, 1)]
    [InlineData(50, 2)]
    [InlineData(99999, 19)]
    [InlineData(100000, 20)]
    public void VipLevelFromRechargeTotal(int iRecharge, int iVip)
    {
        ClubClass club = new ClubClass();
        club.SetValue(ClubRecord(iRecharge));

        Assert.Equal(iVip, club.VipLevel);
        // The derived level's Money threshold must not exceed the recharge: 100000 must reach
        // level 20's Money.
        Assert.True(iRecharge >= Tables().GetVipModelClassByLevel(iVip).Money);
    }

    [Theory]
    [InlineData(2, 900, 4)]
    [InlineData(0, 1000000, 3)]
    [InlineData(9, 1000000, 30)]
    public void OfficerRankIsTheLowerOfStateAndPrestigeRank(int iState, int iPrestige, int iRank)
    {
        // The result is discarded; the call only makes sure the ResourceManager is registered
        // before ShowOfficerID runs.
        Tables();
        MainCityClubClass city = new MainCityClubClass();
        city.ShowOfficerID(iState, iPrestige);

        Assert.Equal(iRank, city.IOffcierID);
    }

    static NetBitStream ClubRecord(int iRecharge)
    {
        NetBitStream s = new NetBitStream();
        s.BeginWrite(15000);
        s.WriteUInt(1); s.WriteInt(1); s.WriteInt(0); s.WriteInt(0); s.WriteInt(iRecharge);
        // the rest of the record in wire order: i int, s short, b byte, t string
        foreach (char c in "ssiiiiibisittbiiiibbiiiiiiiibiiiiiiibiiibbbbib")
        {
            // Every field after the recharge total is zero or empty; the pattern has to match the
            // field count, order and types the reader expects, or the fields after a mismatch no
            // longer line up.
            if (c == 'i') s.WriteInt(0);
            else if (c == 's') s.WriteShort(0);
            else if (c == 'b') s.WriteByte(0);
            else s.WriteString(string.Empty);
        }
        s.EncodeHeader();
        s.DecodeHeader();
        return s;
    }
}
