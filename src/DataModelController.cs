/*
 * Loads game configuration tables on demand and keeps them for the rest of the session. Each
 * public getter checks its private dictionary field. When the field is null, the getter reads a
 * named text entry through GetModelData, parses it with LitJson as a JSON array, builds one model
 * object per element through that object's SetValue, and stores it under a key taken from a JSON
 * field, a row position or a number derived from one. Later calls return the same dictionary
 * instance, so every caller shares the cached objects. The lookup helpers wrap a getter with a key
 * check and return null, or an empty string, on a miss; setting a field back to null makes the
 * next getter call read and parse the file again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using LitJson;
using DG.Tweening;
using LuaFramework;

/// <summary>
/// Plain class reached through GetInstance; apart from the static instance it holds only the cached
/// tables below, each filled by its own getter.
/// </summary>
public class DataModelController
{
    /// <summary>
    /// Shared instance, created lazily by GetInstance and never replaced afterwards.
    /// </summary>
    private static DataModelController _instance = null;
    Dictionary<int, UnitModelClass> _dicUnitModel;                     //兵种表
    Dictionary<int, MapModelClass> _dicMapModel;                       //地图表
    Dictionary<int, MapAirModelClass> _dicMapAirModel;               //区域表
    Dictionary<int, LevelModelClass> _dicLevelModel;                       //等级表
    Dictionary<int, SkillModelClass> _dicSkillModel;                       //技能表
    Dictionary<int, CellTypeModelClass> _dicCellTypeModel;              //建筑类型表
    Dictionary<int, EquipModelClass> _dicEquipModel;                       //装备表
    Dictionary<int, UpItemModelClass> _dicUpItemModel;                       //强化表
    Dictionary<int, ToolModelClass> _dicToolModel;                       //道具表
    /// <summary>
    /// Two-level table: the outer key is the 1-based position of an inner JSON array, and the inner
    /// key is the entry position plus two; see GetEquipUpModelData.
    /// </summary>
    Dictionary<int, Dictionary<int, EquipUpCostModelClass>> _dicEquipUpCost;      //强化费用表
    Dictionary<int, string> _dicSecurityModel;                       //玩家密保表
    /// <summary>
    /// The outer key is the gid read from the last entry of each inner array, not the array
    /// position.
    /// </summary>
    Dictionary<int, Dictionary<int, ArmsCardModelClass>> _dicArmsCard;        //卡牌组表
    Dictionary<int, UnionSkillClass> _dicUnionSkill;                       //联盟技能表
    /// <summary>
    /// The outer key is the 1-based position of each inner array; the inner keys are unit ids
    /// converted to uint.
    /// </summary>
    Dictionary<int, Dictionary<uint, UnitClass>> _dicNewerGuide;              //新手引导表
    /// <summary>
    /// Each value is a string array of eleven slots indexed by PayDataType, keyed by the product id
    /// string.
    /// </summary>
    Dictionary<string, string[]> _dicRechargeApp;                   //充值表( ios & aiso )
    Dictionary<string, string[]> _dicRechargeActivity;              //限时优惠包充值表
    Dictionary<string, string[]> _dicRechargeActivityBag;           //礼包充值表
    /// <summary>
    /// Filled together with _dicSecTaskModel by SetTaskModelData from a single file.
    /// </summary>
    Dictionary<int, TaskModelClass> _dicMainTaskModel;                     //任务表
    Dictionary<int, TaskModelClass> _dicSecTaskModel;                     //副任务表
    Dictionary<int, Dictionary<int, SignModelClass>> _dicSignActivity;                     //签到表
    Dictionary<int, Dictionary<int, TurntableClass>> _dicTurntable;                     //幸运转盘表
    Dictionary<int, MainCityClass> _dicMainCity;                     //主城表 
    Dictionary<int, VipClass> _dicVip;                            //VIP表 
    Dictionary<int, OfficerClass> _dicOfficer;                        //官职表
    Dictionary<int, VipLibaoClass> _dicVipLibao;                      //VIP礼包表
    Dictionary<int, Dictionary<int, MingChengShopModelClass>> _dicMingChengShopModel;     //名城商店表
    /// <summary>
    /// Built from the same source file as _dicMingChengShopModel, but flattened by storeid.
    /// </summary>
    Dictionary<int, MingChengShopModelClass> _dicLianMengShopModel;     //联盟-名城联合商店表
    Dictionary<int, Dictionary<int, UnionAirOfficialModelClass>> _dicUnionAirOfficialModel;  //名城绑定官职表
    /// <summary>
    /// Keyed by missionID / 100; each list keeps the file's row order.
    /// </summary>
    Dictionary<int, List<UnionTaskModelClass>> _dicUnionTaskModel;         //军团任务表
    Dictionary<int, DayTaskModelClass> _dicDayTaskModel;                    //每日任务表
    Dictionary<int, DayTaskRewardModelClass> _dicDayTaskRewardModel;            //每日总量奖励表
    Dictionary<int, MilitaryInfoModelClass> _dicMilitaryInfoModel;           //兵种详细信息表
    Dictionary<int, SolderModelClass> _dicSolderModel;                //小兵表
    Dictionary<int, BossTipModelClass> _dicBossTipModel;              //Boss表
    /// <summary>
    /// Holds one inner dictionary with a single entry per boss, and both levels use the same id.
    /// </summary>
    Dictionary<int, Dictionary<uint, UnitClass>> _dicBossNpc;                 //Boss NPC
    /// <summary>
    /// Keyed only by the four fixed names assigned in GetRankingReward.
    /// </summary>
    Dictionary<string, Dictionary<int, RangkingModelClass>> _dicRankingModel;            //boss排行奖励
    Dictionary<int, ActiveGiftClass> _dicActiveGiftClass;          //活动礼包表
    Dictionary<int, QuestionClass> _dicQuestionClass;                     //问答奖励表

    /// <summary>
    /// The first call creates the instance and every later call returns it. Construction loads no
    /// table, because each table is read by its own getter on first use.
    /// </summary>
    public static DataModelController GetInstance()
    {
        if (_instance == null)
        {
            _instance = new DataModelController();
        }
        return _instance;
    }
    /// <summary>
    /// Drops the references to the cached tables set to null below, so each of those getters parses
    /// its file again on its next call. Dictionaries and model objects already handed to callers
    /// stay usable and are not cleared.
    /// </summary>
    private void OnDestroy()
    {
        _dicUnitModel = null;
        _dicCellTypeModel = null;
        _dicMapModel = null;
        _dicLevelModel = null;
        _dicSkillModel = null;
        _dicRechargeApp = null;
        _dicRechargeActivity = null;
        _dicArmsCard = null;
        _dicEquipModel = null;
        _dicEquipUpCost = null;
        _dicMainTaskModel = null;
        _dicMapAirModel = null;
        _dicNewerGuide = null;
        _dicBossNpc = null;
        _dicSecTaskModel = null;
        _dicSecurityModel = null;
        _dicToolModel = null;
        _dicUpItemModel = null;
        _dicSignActivity = null;
        _dicTurntable = null;
        _dicMainCity = null;
        _dicVip = null;
        _dicOfficer = null;
        _dicVipLibao = null;
        _dicMingChengShopModel = null;
        _dicLianMengShopModel = null;
        _dicUnionAirOfficialModel = null;
        _dicUnionSkill = null;
        _dicUnionTaskModel = null;
        _dicDayTaskModel = null;
        _dicDayTaskRewardModel = null;
        _dicMilitaryInfoModel = null;
        _dicSolderModel = null;
        _dicBossTipModel = null;
        _dicRankingModel = null;
        _dicActiveGiftClass = null;
        _dicQuestionClass = null;
    }

    #region 新手引导
    //清空新手引导缓存
    public void ClearNewerGuide()
    {
        // The next GetNewerGuideData call reads NewerGuideNPC.txt again and builds new UnitClass
        // objects; dictionaries returned before this call keep their old contents.
        _dicNewerGuide = null;
    }
    #endregion

    #region BOSS NPC
    //清空BOSSNPC缓存
    public void ClearBossNpc()
    {
        // The next GetBossNPCData call reads bossnpc.txt again and builds fresh UnitClass objects;
        // references taken earlier still point at the old ones.
        _dicBossNpc = null;
    }
    #endregion

    #region 活动礼包表
    /// <summary>
    /// 活动礼包表 GetActiveGiftModelData
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, ActiveGiftClass> GetActiveGiftModelData()
    {
        // Built once per cache lifetime. A row whose ID repeats an earlier one replaces it,
        // because the indexer assignment below overwrites instead of throwing.
        if (_dicActiveGiftClass == null)
        {
            _dicActiveGiftClass = new Dictionary<int, ActiveGiftClass>();
            string strModelData = GetModelData("activegift.txt");
            // The top-level JSON must be an array; each element is one row handed to SetValue.
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                ActiveGiftClass activeGiftModel = new ActiveGiftClass();
                activeGiftModel.SetValue(jsonData);

                // The key is the ID that SetValue filled in from the row, not a field read
                // directly here.
                _dicActiveGiftClass[activeGiftModel.ID] = activeGiftModel;
            }
        }
        return _dicActiveGiftClass;
    }

    /// <summary>
    /// 活动礼包表 GetActiveGiftModelByModelID
    /// </summary>
    /// <returns></returns>
    public ActiveGiftClass GetActiveGiftModelByModelID(int iModelID)
    {
        // The second getter call only returns the cached dictionary; at most the first call can
        // parse the file.
        if (GetActiveGiftModelData().ContainsKey(iModelID))
        {
            return GetActiveGiftModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 军团任务
    /// <summary>
    /// Groups union task rows by missionID / 100, so mission ids that differ only in their last two
    /// digits share one list.
    /// </summary>
    public Dictionary<int, List<UnionTaskModelClass>> GetTaskModelData()
    {
        if (_dicUnionTaskModel == null)
        {
            _dicUnionTaskModel = new Dictionary<int, List<UnionTaskModelClass>>();
            string strModelData = GetModelData("UnionTaskModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                UnionTaskModelClass taskModel = new UnionTaskModelClass();
                taskModel.SetValue(jsonData);

                // Example: missionID 1203 gives key 12 by integer division, and rows 1201, 1202
                // and 1203 all go into that list.
                if (!_dicUnionTaskModel.ContainsKey(taskModel.missionID / 100))
                {
                    _dicUnionTaskModel[taskModel.missionID / 100] = new List<UnionTaskModelClass>();
                }
                // Rows are appended in file order, and GetUnionTaskModelByModelID relies on that
                // order when it indexes by the last two digits.
                _dicUnionTaskModel[taskModel.missionID / 100].Add(taskModel);
            }
        }
        return _dicUnionTaskModel;
    }

    /// <summary>
    /// Expects the group key (a mission id divided by 100), not a full mission id, and returns the
    /// cached list itself, so changes to it affect every later caller.
    /// </summary>
    public List<UnionTaskModelClass> GetUnionTaskModelByOfficeModelID(int iModelID)
    {
        if (GetTaskModelData().ContainsKey(iModelID))
        {
            return GetTaskModelData()[iModelID];
        }
        return null;
    }


    /// <summary>
    /// Splits a full mission id: the part above the last two digits picks the group list, and the
    /// last two digits pick a 1-based position in it.
    /// </summary>
    public UnionTaskModelClass GetUnionTaskModelByModelID(int iModelID)
    {
        if (GetTaskModelData().ContainsKey(iModelID / 100))
        {
            // Only suffixes 1 to 6 are accepted; 0 and 7 to 99 return null. Example: 1203 gives
            // list 12 and index 2, which is the third row of that group in file order. The list
            // must hold at least that many rows, or the List indexer throws
            // ArgumentOutOfRangeException.
            if ((iModelID % 100) >= 1 && (iModelID % 100) <= 6)
            {
                return GetTaskModelData()[iModelID / 100][(iModelID % 100) - 1];
            }
            else
            {
                return null;
            }
        }
        return null;
    }
    #endregion

    #region 绑定名城官职表
    /// <summary>
    /// 绑定名城官职表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Dictionary<int, UnionAirOfficialModelClass>> GetUnionAirOfficialModelData()
    {
        // The file is an array of arrays; the outer key is the 1-based array position, which
        // GetUnionAirOfficialModelByAirID treats as the area id.
        if (_dicUnionAirOfficialModel == null)
        {
            _dicUnionAirOfficialModel = new Dictionary<int, Dictionary<int, UnionAirOfficialModelClass>>();
            string strModelData = GetModelData("UnionAirOfficialModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<int, UnionAirOfficialModelClass> idic = new Dictionary<int, UnionAirOfficialModelClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    JsonData jsonData = jsonDatasArray[j];
                    UnionAirOfficialModelClass airOfficalModel = new UnionAirOfficialModelClass();
                    airOfficalModel.SetValue(jsonData);
                    // Within one inner array, a repeated OfficialID keeps only the last row.
                    idic[airOfficalModel.OfficialID] = airOfficalModel;
                }
                // Example: the third inner array in the file becomes key 3.
                _dicUnionAirOfficialModel[i + 1] = idic;
            }
        }
        return _dicUnionAirOfficialModel;
    }

    /// <summary>
    /// 绑定名城通过区域ID获取官职表
    /// </summary>
    /// <param name="iAirID"></param>
    /// <returns></returns>
    public Dictionary<int, UnionAirOfficialModelClass> GetUnionAirOfficialModelByAirID(int iAirID)
    {
        // iAirID must equal the 1-based position of the inner array in UnionAirOfficialModel.txt;
        // any other value returns null.
        if (GetUnionAirOfficialModelData().ContainsKey(iAirID))
        {
            return GetUnionAirOfficialModelData()[iAirID];
        }
        return null;
    }
    #endregion

    #region 主城属性表
    /// <summary>
    /// 主城属性表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, MainCityClass> GetMainCityModelData()
    {
        if (_dicMainCity == null)
        {
            _dicMainCity = new Dictionary<int, MainCityClass>();
            string strModelData = GetModelData("MainCityModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by castlelvl, which must hold a JSON integer for the explicit cast. If a
                // level appears twice, the last row wins.
                int iKey = (int)jsonData["castlelvl"];
                MainCityClass mainCityModel = new MainCityClass();
                mainCityModel.SetValue(jsonData);
                _dicMainCity[iKey] = mainCityModel;
            }
        }
        return _dicMainCity;
    }

    /// <summary>
    /// 获取特定的主城模型属性
    /// </summary>
    /// <param name="iLevel"></param>
    /// <returns></returns>
    public MainCityClass GetMainCityModelClassByCityLevel(int iLevel)
    {
        // Returns the shared cached object for that castle level, or null when the level is not in
        // the file.
        if (GetMainCityModelData().ContainsKey(iLevel))
        {
            return GetMainCityModelData()[iLevel];
        }
        return null;
    }
    #endregion

    #region VIP礼包表
    /// <summary>
    /// VIP礼包表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, VipLibaoClass> GetVipLibaoData()
    {
        if (_dicVipLibao == null)
        {
            _dicVipLibao = new Dictionary<int, VipLibaoClass>();
            string strModelData = GetModelData("Viplibao.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by the viplever field; rows with a repeated value overwrite earlier ones.
                int iKey = (int)jsonData["viplever"];
                VipLibaoClass vipLibaoModel = new VipLibaoClass();
                vipLibaoModel.SetValue(jsonData);
                _dicVipLibao[iKey] = vipLibaoModel;
            }
        }
        return _dicVipLibao;
    }

    /// <summary>
    /// 获取特定的VIP礼包
    /// </summary>
    /// <param name="iLevel"></param>
    /// <returns></returns>
    public VipLibaoClass GetVipLibaoByLevel(int iLevel)
    {
        // Null means no gift row for that VIP level exists in Viplibao.txt.
        if (GetVipLibaoData().ContainsKey(iLevel))
        {
            return GetVipLibaoData()[iLevel];
        }
        return null;
    }
    #endregion

    #region VIP属性表
    /// <summary>
    /// Vip属性表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, VipClass> GetVipModelData()
    {
        if (_dicVip == null)
        {
            _dicVip = new Dictionary<int, VipClass>();
            string strModelData = GetModelData("VipModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                VipClass vipModel = new VipClass();
                vipModel.SetValue(jsonData);
                // Keyed by the 0-based row position rather than a JSON field.
                // GetVipModelClassByLevel(0) therefore returns the first row, and level n maps to
                // the (n+1)th row of the file.
                _dicVip[i] = vipModel;
            }
        }
        return _dicVip;
    }

    /// <summary>
    /// 获取特定的Vip模型属性
    /// </summary>
    /// <param name="iLevel"></param>
    /// <returns></returns>
    public VipClass GetVipModelClassByLevel(int iLevel)
    {
        // Because the keys are row positions, any level from 0 to row count minus 1 returns a row
        // and everything else returns null.
        if (GetVipModelData().ContainsKey(iLevel))
        {
            return GetVipModelData()[iLevel];
        }
        return null;
    }
    #endregion

    #region 官衔属性表
    /// <summary>
    /// 官衔属性表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, OfficerClass> GetOfficerModelData()
    {
        if (_dicOfficer == null)
        {
            _dicOfficer = new Dictionary<int, OfficerClass>();
            string strModelData = GetModelData("OfficerModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by jobid. GetOfficerModelDataByLevel passes its argument straight through
                // as that id.
                int iKey = (int)jsonData["jobid"];
                OfficerClass officerModel = new OfficerClass();
                officerModel.SetValue(jsonData);
                _dicOfficer[iKey] = officerModel;
            }
        }
        return _dicOfficer;
    }

    /// <summary>
    /// 获取特定的官衔属性
    /// </summary>
    /// <param name="iLevel"></param>
    /// <returns></returns>
    public OfficerClass GetOfficerModelDataByLevel(int iLevel)
    {
        // iLevel is looked up directly as a jobid key; no conversion from a rank or level takes
        // place.
        if (GetOfficerModelData().ContainsKey(iLevel))
        {
            return GetOfficerModelData()[iLevel];
        }
        return null;
    }
    #endregion

    #region 名城商店表
    public Dictionary<int, Dictionary<int, MingChengShopModelClass>> GetMingChengShopModelData()
    {
        if (_dicMingChengShopModel == null)
        {
            _dicMingChengShopModel = new Dictionary<int, Dictionary<int, MingChengShopModelClass>>();
            string strModelData = GetModelData("UnionAirShopModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Rows are grouped by stateid first, then keyed by storeid inside each group, so
                // the same storeid can appear under several states.
                int iKey = (int)jsonData["storeid"];
                int massesKey = (int)jsonData["stateid"];
                // Creates the inner dictionary the first time a stateid is seen; later rows with
                // that stateid are added to it.
                if (!_dicMingChengShopModel.ContainsKey(massesKey))
                {
                    _dicMingChengShopModel[massesKey] = new Dictionary<int, MingChengShopModelClass>();
                }
                MingChengShopModelClass mingChengShopModel = new MingChengShopModelClass();
                mingChengShopModel.SetValue(jsonData);
                _dicMingChengShopModel[massesKey][iKey] = mingChengShopModel;
            }
        }
        return _dicMingChengShopModel;
    }
    #endregion
    #region 联盟-名城联合商店表
    public Dictionary<int, MingChengShopModelClass> GetLianMengShopModelData()
    {
        if (_dicLianMengShopModel == null)
        {
            _dicLianMengShopModel = new Dictionary<int, MingChengShopModelClass>();
            // Reads the same UnionAirShopModel.txt but ignores stateid. When a storeid appears
            // under several states, the last row in the file wins. The objects built here are
            // separate instances from those in _dicMingChengShopModel.
            string strModelData = GetModelData("UnionAirShopModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                int iKey = (int)jsonData["storeid"];
                MingChengShopModelClass mingChengShopModel = new MingChengShopModelClass();
                mingChengShopModel.SetValue(jsonData);
                _dicLianMengShopModel[iKey] = mingChengShopModel;
            }
        }
        return _dicLianMengShopModel;
    }

    //通过ID获取联盟名城联合商店的道具
     public MingChengShopModelClass GetLianMengShopModelByID(int id)
     {
         // Looks up by storeid only; the state a row came from cannot be recovered from this
         // table.
         if (GetLianMengShopModelData().ContainsKey(id))
         {
             return GetLianMengShopModelData()[id];
         }
         return null;
     }
    #endregion

    #region 限制屏蔽词
    /// <summary>
    /// Returns the first entry of the pipe-separated word list in Resources/Words/SensitiveWords
    /// that occurs as a substring of str, or the literal "aaa" when none occurs. The word list is
    /// loaded from Resources on every call and not cached.
    /// </summary>
    public string MinGanWolds(string str)
    {
        // Resources.Load yields a TextAsset here, whose ToString returns its text.
        string strwold = Resources.Load("Words/SensitiveWords").ToString();
        // Example: the text "ab|cd|" splits into "ab", "cd" and an empty string. The empty entry
        // is skipped below, because every string contains it and it would always match.
        string[] wolds = strwold.Split('|');
        int r = 0;
        // Value returned when no listed word is found in str.
        string _strWord = "aaa";
        foreach (string word in wolds)
        {
            r = r + 1;
            // string.Contains is ordinal and case-sensitive, so "xCDx" does not match "cd". The
            // loop stops at the first hit in list order, not at the longest word or at the
            // earliest position in str.
            if (word != string.Empty && str.Contains(word))
            {
                _strWord = word;
                break;
            }
        }

        return _strWord;
    }
    #endregion

    #region 兵种模型接口
    /// <summary>
    /// 兵种模型数据
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, UnitModelClass> GetUnitModelData()
    {
        if (_dicUnitModel == null)
        {
            _dicUnitModel = new Dictionary<int, UnitModelClass>();
            string strModelData = GetModelData("UnitModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by soldierid, which must be a JSON integer; duplicates keep the last row.
                int iKey = (int)jsonData["soldierid"];
                UnitModelClass unitModel = new UnitModelClass();
                unitModel.SetValue(jsonData);
                _dicUnitModel[iKey] = unitModel;
            }
        }
        return _dicUnitModel;
    }

    /// <summary>
    /// 获取特定的兵种模型属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public UnitModelClass GetUnitModelClassByModelID(int iModelID)
    {
        // Null when the soldier id has no row in UnitModel.txt.
        if (GetUnitModelData().ContainsKey(iModelID))
        {
            return GetUnitModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 兵种详细信息表
    /// <summary>
    /// 兵种详细信息表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, MilitaryInfoModelClass> GetMilitaryModelData()
    {
        if (_dicMilitaryInfoModel == null)
        {
            _dicMilitaryInfoModel = new Dictionary<int, MilitaryInfoModelClass>();
            string strModelData = GetModelData("standard_unitdetailed.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by modelid from standard_unitdetailed.txt; this table is separate from the
                // one built by GetUnitModelData.
                int iKey = (int)jsonData["modelid"];
                MilitaryInfoModelClass militaryModel = new MilitaryInfoModelClass();
                militaryModel.SetValue(jsonData);
                _dicMilitaryInfoModel[iKey] = militaryModel;
            }
        }
        return _dicMilitaryInfoModel;
    }

    /// <summary>
    /// 获取兵种详细信息
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public MilitaryInfoModelClass GetMilitaryModelClassByModelID(int iModelID)
    {
        // Looks up by modelid; a missing id gives null instead of throwing.
        if (GetMilitaryModelData().ContainsKey(iModelID))
        {
            return GetMilitaryModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 小兵表
    /// <summary>
    /// 小兵表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, SolderModelClass> GetSolderModelData()
    {
        if (_dicSolderModel == null)
        {
            _dicSolderModel = new Dictionary<int, SolderModelClass>();
            string strModelData = GetModelData("standard_Solder.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by the plain id field of standard_Solder.txt.
                int iKey = (int)jsonData["id"];
                SolderModelClass soldierModelClass = new SolderModelClass();
                soldierModelClass.SetValue(jsonData);
                _dicSolderModel[iKey] = soldierModelClass;
            }
        }
        return _dicSolderModel;
    }

    /// <summary>
    /// 获取小兵属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public SolderModelClass GetSolderModelClassByModelID(int iModelID)
    {
        // Returns the cached shared instance, so callers should not change it unless every user is
        // meant to see the change.
        if (GetSolderModelData().ContainsKey(iModelID))
        {
            return GetSolderModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 问答表
    public Dictionary<int, QuestionClass> GetQuestionClassModelData()
    {
        if (_dicQuestionClass == null)
        {
            _dicQuestionClass = new Dictionary<int, QuestionClass>();
            string strModelData = GetModelData("QuestionModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by modelid; a repeated modelid keeps the last row.
                int iKey = (int)jsonData["modelid"];
                QuestionClass questionModelClass = new QuestionClass();
                questionModelClass.SetValue(jsonData);
                _dicQuestionClass[iKey] = questionModelClass;
            }
        }
        return _dicQuestionClass;
    }

    public QuestionClass GetQuestionModelClassByModelID(int iModelID)
    {
        // Null when no question row has that modelid.
        if (GetQuestionClassModelData().ContainsKey(iModelID))
        {
            return GetQuestionClassModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region boss排行奖励表
    public Dictionary<string, Dictionary<int, RangkingModelClass>> GetRankingReward()
    {
        if (_dicRankingModel == null)
        {
            _dicRankingModel = new Dictionary<string, Dictionary<int, RangkingModelClass>>();
            string strModelData = GetModelData("BossReward.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                // The inner key is the 1-based rank position within each inner array, so the first
                // row is rank 1.
                Dictionary<int, RangkingModelClass> idic = new Dictionary<int, RangkingModelClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    JsonData jsonData = jsonDatasArray[j];
                    RangkingModelClass rangkingModel = new RangkingModelClass();
                    rangkingModel.SetValue(jsonData);
                    idic[j + 1] = rangkingModel;
                }
                // Only the first four inner arrays are stored, under fixed names in file order;
                // any further arrays are parsed and then dropped. Example: the second inner array
                // becomes "ranknone" and the fourth becomes "kill".
                if (i == 0)
                {
                    _dicRankingModel["rankkill"] = idic;
                }
                else if (i == 1)
                {
                    _dicRankingModel["ranknone"] = idic;
                }
                else if (i == 2)
                {
                    _dicRankingModel["other"] = idic;
                }
                else if (i == 3)
                {
                    _dicRankingModel["kill"] = idic;
                }
            }
        }
        return _dicRankingModel;
    }
    #endregion

    #region boss属性表
    public Dictionary<int, BossTipModelClass> GetBossTipModel()
    {
        if (_dicBossTipModel == null)
        {
            _dicBossTipModel = new Dictionary<int, BossTipModelClass>();
            string strModelData = GetModelData("boss_tip.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by modelid from boss_tip.txt.
                int iKey = (int)jsonData["modelid"];
                BossTipModelClass bossTipModel = new BossTipModelClass();
                bossTipModel.SetValue(jsonData);
                _dicBossTipModel[iKey] = bossTipModel;
            }
        }
        return _dicBossTipModel;
    }

    public BossTipModelClass GetBossClassModelID(int iModelID)
    {
        // Null when boss_tip.txt has no row for that modelid.
        if (GetBossTipModel().ContainsKey(iModelID))
        {
            return GetBossTipModel()[iModelID];
        }
        return null;
    }
    #endregion

    #region 地图表
    /// <summary>
    /// 地图表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, MapModelClass> GetMapModelData()
    {
        if (_dicMapModel == null)
        {
            _dicMapModel = new Dictionary<int, MapModelClass>();
            string strModelData = string.Empty;
            strModelData = GetModelData("MapModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by gridid; the string.Empty assignment above is overwritten before use.
                int iKey = (int)jsonData["gridid"];
                MapModelClass mapModel = new MapModelClass();
                mapModel.SetValue(jsonData);
                _dicMapModel[iKey] = mapModel;
            }
        }
        return _dicMapModel;
    }

    /// <summary>
    /// 获取特定的地图属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public MapModelClass GetMapModelClassByModelID(int iModelID)
    {
        // Returns the cached grid model, or null for a gridid not present in MapModel.txt.
        if (GetMapModelData().ContainsKey(iModelID))
        {
            return GetMapModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 区域表
    /// <summary>
    /// 区域表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, MapAirModelClass> GetMapAirModelData()
    {
        if (_dicMapAirModel == null)
        {
            _dicMapAirModel = new Dictionary<int, MapAirModelClass>();
            string strModelData = string.Empty;
            strModelData = GetModelData("MapAirModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by the air field, the area id that other tables such as the tasks refer to
                // through AirID.
                int iKey = (int)jsonData["air"];
                MapAirModelClass mapAirModel = new MapAirModelClass();
                mapAirModel.SetValue(jsonData);
                _dicMapAirModel[iKey] = mapAirModel;
            }
        }
        return _dicMapAirModel;
    }

    /// <summary>
    /// 获取特定的区域属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public MapAirModelClass GetMapAirModelClassByModelID(int iModelID)
    {
        // Null when the area id has no row in MapAirModel.txt.
        if (GetMapAirModelData().ContainsKey(iModelID))
        {
            return GetMapAirModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 主线任务表
    /// <summary>
    /// 主线任务表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, TaskModelClass> GetMainTaskModelData()
    {
        if (_dicMainTaskModel == null)
        {
            // Either task getter triggers SetTaskModelData, which fills the main and side tables
            // in one pass.
            SetTaskModelData();
        }
        return _dicMainTaskModel;
    }

    /// <summary>
    /// 获取特定的主线任务属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public TaskModelClass GetMainTaskModelClassByModelID(int iModelID)
    {
        // Looks only in the main-task table; side tasks share the same missionid key space but are
        // not searched here.
        if (GetMainTaskModelData().ContainsKey(iModelID))
        {
            return GetMainTaskModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 次线任务表
    /// <summary>
    /// 次线任务表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, TaskModelClass> GetSecTaskModelData()
    {
        if (_dicSecTaskModel == null)
        {
            // Because SetTaskModelData fills both fields at once, after either getter has run the
            // other returns without parsing the file again.
            SetTaskModelData();
        }
        return _dicSecTaskModel;
    }

    /// <summary>
    /// Builds both task dictionaries from TaskModel.txt in one pass, routing each row by the
    /// Category that SetValue reads from it. Both fields are replaced with new dictionaries before
    /// parsing.
    /// </summary>
    private void SetTaskModelData()
    {
        _dicMainTaskModel = new Dictionary<int, TaskModelClass>();
        _dicSecTaskModel = new Dictionary<int, TaskModelClass>();
        string strModelData = GetModelData("TaskModel.txt");
        JsonData jsonDatas = JsonMapper.ToObject(strModelData);
        for (int i = 0; i < jsonDatas.Count; i++)
        {
            JsonData jsonData = jsonDatas[i];
            int iKey = (int)jsonData["missionid"];
            TaskModelClass taskModel = new TaskModelClass();
            // The second argument is the 1-based row number halved with integer division: rows at
            // i = 0, 1, 2, 3 pass 0, 1, 1, 2.
            taskModel.SetValue(jsonData, (i + 1) / 2);
            // Rows whose Category is neither 1 nor 2 are parsed and then stored nowhere.
            if (taskModel.Category == 1)
            {
                _dicMainTaskModel[iKey] = taskModel;
            }
            else if (taskModel.Category == 2)
            {
                _dicSecTaskModel[iKey] = taskModel;
            }
        }
    }
    #endregion

    #region 每日任务
    public Dictionary<int, DayTaskModelClass> GetDayTaskModelData()
    {
        if (_dicDayTaskModel == null)
        {
            _dicDayTaskModel = new Dictionary<int, DayTaskModelClass>();
            string strModelData = GetModelData("DayTaskModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by actionid; a repeated actionid keeps the last row.
                int iKey = (int)jsonData["actionid"];
                DayTaskModelClass taskModel = new DayTaskModelClass();
                taskModel.SetValue(jsonData);
                _dicDayTaskModel[iKey] = taskModel;
            }
        }
        return _dicDayTaskModel;
    }

    /// <summary>
    /// 每日任务
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public DayTaskModelClass SetDayTaskModelData(int iModelID)
    {
        // Despite its Set prefix, this method only reads. It returns the cached row for the
        // actionid, or null.
        if (GetDayTaskModelData().ContainsKey(iModelID))
        {
            return GetDayTaskModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 每日任务-总量
    public Dictionary<int, DayTaskRewardModelClass> GetDayTaskRewardModelData()
    {
        if (_dicDayTaskRewardModel == null)
        {
            _dicDayTaskRewardModel = new Dictionary<int, DayTaskRewardModelClass>();
            string strModelData = GetModelData("DayTaskRewardModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                DayTaskRewardModelClass taskModel = new DayTaskRewardModelClass();
                taskModel.SetValue(jsonData);
                // Keyed by the 1-based row position, not by a JSON field; the first row is key 1.
                _dicDayTaskRewardModel[i + 1] = taskModel;
            }
        }
        return _dicDayTaskRewardModel;
    }

    /// <summary>
    /// 每日任务-总量领取表
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public DayTaskRewardModelClass SetDayTaskRewardModelData(int iModelID)
    {
        // iModelID is a 1-based row number; 0 and anything past the row count return null.
        if (GetDayTaskRewardModelData().ContainsKey(iModelID))
        {
            return GetDayTaskRewardModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 根据区域属性字段获取所有相关任务
    /// <summary>
    /// 根据区域属性字段获取相关任务
    /// </summary>
    /// <param name="iAirID"></param>
    /// <returns></returns>
    public List<TaskModelClass> GetTaskListByAirID(int iAirID)
    {
        // Builds a new list on each call from the main-task table only; side tasks are never
        // included.
        List<TaskModelClass> lisTask = new List<TaskModelClass>();
        Dictionary<int, TaskModelClass> taskModel = GetMainTaskModelData();
        foreach (KeyValuePair<int, TaskModelClass> kp in taskModel)
        {
            if (kp.Value.AirID == iAirID)
            {
                lisTask.Add(kp.Value);
            }
        }
        //从小到大任务排序
        TaskModelClass temp = null;
        // Bubble sort in ascending order of AirNeedCount. It swaps only on strictly greater, so
        // tasks with equal counts keep the order the dictionary enumerated them in. Example:
        // counts 5, 2, 5, 1 become 1, 2, 5, 5 after three passes.
        for (int i = 0; i < lisTask.Count - 1; i++)
        {
            for (int j = 0; j < lisTask.Count - 1 - i; j++)
            {
                if (lisTask[j].AirNeedCount > lisTask[j + 1].AirNeedCount)
                {
                    temp = lisTask[j];
                    lisTask[j] = lisTask[j + 1];
                    lisTask[j + 1] = temp;
                }
            }
        }
        return lisTask;
    }
    #endregion

    #region 等级属性表
    /// <summary>
    /// 等级属性表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, LevelModelClass> GetLevelModelData()
    {
        if (_dicLevelModel == null)
        {
            _dicLevelModel = new Dictionary<int, LevelModelClass>();
            string strModelData = GetModelData("LevelModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by the capitalised Level field; this table has no single-row lookup
                // helper, so callers index the returned dictionary themselves.
                int iKey = (int)jsonData["Level"];
                LevelModelClass levelModel = new LevelModelClass();
                levelModel.SetValue(jsonData);
                _dicLevelModel[iKey] = levelModel;
            }
        }
        return _dicLevelModel;
    }
    #endregion

    #region 技能表
    /// <summary>
    /// 技能表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, SkillModelClass> GetSkillModelData()
    {
        if (_dicSkillModel == null)
        {
            _dicSkillModel = new Dictionary<int, SkillModelClass>();
            string strModelData = GetModelData("SkillModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by skillid; a repeated skillid keeps the last row.
                int iKey = (int)jsonData["skillid"];
                SkillModelClass skillModel = new SkillModelClass();
                skillModel.SetValue(jsonData);
                _dicSkillModel[iKey] = skillModel;
            }
        }
        return _dicSkillModel;
    }

    /// <summary>
    /// 获取特定的技能模型属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public SkillModelClass GetSkillModelClassByModelID(int iModelID)
    {
        // Returns null for a skill id missing from SkillModel.txt.
        if (GetSkillModelData().ContainsKey(iModelID))
        {
            return GetSkillModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 装备表
    /// <summary>
    /// 装备表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, EquipModelClass> GetEquipModelData()
    {
        if (_dicEquipModel == null)
        {
            _dicEquipModel = new Dictionary<int, EquipModelClass>();
            string strModelData = GetModelData("EquipModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by eqid, which must be a JSON integer for the cast.
                int iKey = (int)jsonData["eqid"];
                EquipModelClass equipModel = new EquipModelClass();
                equipModel.SetValue(jsonData);
                _dicEquipModel[iKey] = equipModel;
            }
        }
        return _dicEquipModel;
    }

    /// <summary>
    /// 获取特定的装备模型属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public EquipModelClass GetEquipModelClassByModelID(int iModelID)
    {
        // Null when no equipment row has that eqid.
        if (GetEquipModelData().ContainsKey(iModelID))
        {
            return GetEquipModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 强化道具表
    /// <summary>
    /// 强化道具表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, UpItemModelClass> GetUpItemModelData()
    {
        if (_dicUpItemModel == null)
        {
            _dicUpItemModel = new Dictionary<int, UpItemModelClass>();
            string strModelData = GetModelData("UpItemModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by itemid. ToolModel.txt uses the same field name but is cached in a
                // separate table.
                int iKey = (int)jsonData["itemid"];
                UpItemModelClass upitemModel = new UpItemModelClass();
                upitemModel.SetValue(jsonData);
                _dicUpItemModel[iKey] = upitemModel;
            }
        }
        return _dicUpItemModel;
    }

    /// <summary>
    /// 获取特定的强化道具模型属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public UpItemModelClass GetUpItemModelClassByModelID(int iModelID)
    {
        // Null when UpItemModel.txt has no row for that itemid.
        if (GetUpItemModelData().ContainsKey(iModelID))
        {
            return GetUpItemModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 道具表
    /// <summary>
    /// 道具表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, ToolModelClass> GetToolModelData()
    {
        if (_dicToolModel == null)
        {
            _dicToolModel = new Dictionary<int, ToolModelClass>();
            string strModelData = GetModelData("ToolModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by itemid in its own table, independent of the upgrade-item table.
                int iKey = (int)jsonData["itemid"];
                ToolModelClass toolModel = new ToolModelClass();
                toolModel.SetValue(jsonData);
                _dicToolModel[iKey] = toolModel;
            }
        }
        return _dicToolModel;
    }

    /// <summary>
    /// 获取特定道具模型属性
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public ToolModelClass GetToolModelClassByModelID(int iModelID)
    {
        // Null when ToolModel.txt has no row for that itemid.
        if (GetToolModelData().ContainsKey(iModelID))
        {
            return GetToolModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 建筑类型表
    /// <summary>
    /// 建筑类型表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, CellTypeModelClass> GetCellTypeModelData()
    {
        if (_dicCellTypeModel == null)
        {
            _dicCellTypeModel = new Dictionary<int, CellTypeModelClass>();
            string strModelData = GetModelData("CellTypeModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by the type field; there is no single-row helper, so callers index the
                // dictionary directly.
                int iKey = (int)jsonData["type"];
                CellTypeModelClass cellTypeModel = new CellTypeModelClass();
                cellTypeModel.SetValue(jsonData);
                _dicCellTypeModel[iKey] = cellTypeModel;
            }
        }
        return _dicCellTypeModel;
    }
    #endregion

    #region 玩家密保问题描述表
    /// <summary>
    /// 玩家密保问题描述表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, string> GetSecurityModelData()
    {
        if (_dicSecurityModel == null)
        {
            _dicSecurityModel = new Dictionary<int, string>();
            string strModelData = GetModelData("SecurityModel.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Stores only the question text of each row, keyed by id, without building a model
                // class.
                int iKey = (int)jsonData["id"];
                string strCellTypeModel = (string)jsonData["question"];
                _dicSecurityModel[iKey] = strCellTypeModel;
            }
        }
        return _dicSecurityModel;
    }

    /// <summary>
    /// 获取特定密保问题
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public string GetSecurityQuestionByModelID(int iModelID)
    {
        if (GetSecurityModelData().ContainsKey(iModelID))
        {
            return GetSecurityModelData()[iModelID];
        }
        // A miss returns string.Empty rather than null, unlike the other lookup helpers in this
        // class.
        return string.Empty;
    }
    #endregion

    #region 装备强化费用表
    /// <summary>
    /// 装备强化费用表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Dictionary<int, EquipUpCostModelClass>> GetEquipUpModelData()
    {
        if (_dicEquipUpCost == null)
        {
            _dicEquipUpCost = new Dictionary<int, Dictionary<int, EquipUpCostModelClass>>();
            string strModelData = GetModelData("Equipupcost.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<int, EquipUpCostModelClass> idic = new Dictionary<int, EquipUpCostModelClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                // The outer key is the 1-based inner-array position.
                int openKey = i + 1;
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    // Inner keys start at 2. Example: jsonDatas[0][0] is stored at [1][2], and
                    // jsonDatas[2][4] at [3][6].
                    int begKey = j + 2;
                    JsonData jsonData = jsonDatasArray[j];
                    EquipUpCostModelClass equipUpCostModel = new EquipUpCostModelClass();
                    equipUpCostModel.SetValue(jsonData);
                    idic[begKey] = equipUpCostModel;
                }
                _dicEquipUpCost[openKey] = idic;
            }
        }
        return _dicEquipUpCost;
    }

    /// <summary>
    /// 获取特定的装备强化费用表
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public Dictionary<int, EquipUpCostModelClass> GetEquipUpModelDataByModelID(int iModelID)
    {
        // Returns the whole inner cost table for one outer key; its entries are keyed from 2
        // upward.
        if (GetEquipUpModelData().ContainsKey(iModelID))
        {
            return GetEquipUpModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 联盟技能
    public Dictionary<int, UnionSkillClass> GetUnionSkillData()
    {
        if (_dicUnionSkill == null)
        {
            _dicUnionSkill = new Dictionary<int, UnionSkillClass>();
            string strModelData = GetModelData("UnionSkill.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Keyed by unionskillId from UnionSkill.txt.
                int iKey = (int)jsonData["unionskillId"];
                UnionSkillClass taskModel = new UnionSkillClass();
                taskModel.SetValue(jsonData);
                _dicUnionSkill[iKey] = taskModel;
            }
        }
        return _dicUnionSkill;
    }

    /// <summary>
    /// 联盟技能通过ID获取
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public UnionSkillClass GetUnionSkillDataByModelID(int iModelID)
    {
        // Null when no union skill row has that id.
        if (GetUnionSkillData().ContainsKey(iModelID))
        {
            return GetUnionSkillData()[iModelID];
        }
        return null;
    }
    #endregion

    #region 卡牌组表
    /// <summary>
    /// 卡牌组表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Dictionary<int, ArmsCardModelClass>> GetArmsCardModelData()
    {
        if (_dicArmsCard == null)
        {
            _dicArmsCard = new Dictionary<int, Dictionary<int, ArmsCardModelClass>>();
            string strModelData = GetModelData("Armscardgroup.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<int, ArmsCardModelClass> idic = new Dictionary<int, ArmsCardModelClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                // Starts at 0 and is overwritten by each row's gid, so the outer key ends up as
                // the gid of the last row in the inner array. An empty inner array is stored under
                // 0, and two arrays ending in the same gid leave only the later one.
                int iSetKey = 0;
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    JsonData jsonData = jsonDatasArray[j];
                    int iKey = (int)jsonData["id"];
                    iSetKey = (int)jsonData["gid"];
                    ArmsCardModelClass armsCardModel = new ArmsCardModelClass();
                    armsCardModel.SetValue(jsonData);
                    // The inner key is each row's own id; a repeated id within one group keeps the
                    // last row.
                    idic[iKey] = armsCardModel;
                }
                _dicArmsCard[iSetKey] = idic;
            }
        }
        return _dicArmsCard;
    }

    /// <summary>
    /// 签到表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Dictionary<int, SignModelClass>> GetSignActivityData()
    {
        if (_dicSignActivity == null)
        {
            _dicSignActivity = new Dictionary<int, Dictionary<int, SignModelClass>>();
            string strModelData = GetModelData("SignActivity.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<int, SignModelClass> idic = new Dictionary<int, SignModelClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    JsonData jsonData = jsonDatasArray[j];
                    SignModelClass signModelClass = new SignModelClass();
                    signModelClass.SetValue(jsonData);
                    // The inner key is the 1-based row position, so the first row of each array is
                    // key 1.
                    idic[j + 1] = signModelClass;
                }
                // The outer key is the 1-based array position, which GetSignActivityDataByModelID
                // receives as Month. Example: the first row of the third array is stored at
                // [3][1].
                _dicSignActivity[i + 1] = idic;
            }
        }
        return _dicSignActivity;
    }

    /// <summary>
    ///  签到表
    /// </summary>
    /// <param name="Month"></param>
    /// <returns></returns>
    public Dictionary<int, SignModelClass> GetSignActivityDataByModelID(int Month)
    {
        // Month must fall between 1 and the number of inner arrays in SignActivity.txt; any other
        // value returns null.
        if (GetSignActivityData().ContainsKey(Month))
        {
            return GetSignActivityData()[Month];
        }
        return null;
    }


    //幸运转盘
    public Dictionary<int, Dictionary<int, TurntableClass>> GetTurntableData()
    {
        if (_dicTurntable == null)
        {
            _dicTurntable = new Dictionary<int, Dictionary<int, TurntableClass>>();
            string strModelData = GetModelData("Turntable.txt"); 
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<int, TurntableClass> idic = new Dictionary<int, TurntableClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    JsonData jsonData = jsonDatasArray[j];
                    TurntableClass turntableClass = new TurntableClass();
                    turntableClass.SetValue(jsonData);
                    // The inner key is the 1-based slot position within the array.
                    idic[j + 1] = turntableClass;
                }
                // The outer key is the 1-based array position, which GetTurntableDataByID receives
                // as itype.
                _dicTurntable[i + 1] = idic;
            }
        }
        return _dicTurntable;
    }

    /// <summary>
    ///  幸运转盘表
    /// </summary>
    /// <param name="itype"></param>
    /// <returns></returns>
    public Dictionary<int, TurntableClass> GetTurntableDataByID(int itype)
    {
        // itype must fall between 1 and the number of inner arrays in Turntable.txt; any other
        // value returns null.
        if (GetTurntableData().ContainsKey(itype))
        {
            return GetTurntableData()[itype];
        }
        return null;
    }


    /// <summary>
    /// 获取特定的卡牌组
    /// </summary>
    /// <param name="iModelID"></param>
    /// <returns></returns>
    public Dictionary<int, ArmsCardModelClass> GetArmsCardModelDataByModelID(int iModelID)
    {
        // iModelID is matched against the gid stored as the outer key, not against a row id.
        if (GetArmsCardModelData().ContainsKey(iModelID))
        {
            return GetArmsCardModelData()[iModelID];
        }
        return null;
    }
    #endregion

    #region boss NPC表
    public Dictionary<int, Dictionary<uint, UnitClass>> GetBossNPCData()
    {
        if (_dicBossNpc == null)
        {
            _dicBossNpc = new Dictionary<int, Dictionary<uint, UnitClass>>();
            string strModelData = GetModelData("bossnpc.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);            
            // Unlike the other nested tables, each top-level element here is a single object
            // rather than an array.
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<uint, UnitClass> dicBossNPCClass = new Dictionary<uint, UnitClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                // The id must be a non-negative JSON integer, because Convert.ToUInt32 throws
                // OverflowException for a negative int.
                uint iKey = Convert.ToUInt32((int)jsonDatasArray["id"]);
                UnitClass unit = new UnitClass();
                unit.SetValueByBossNpc(jsonDatasArray);
                dicBossNPCClass[iKey] = unit;
                // The outer int key and the inner uint key are the same id, and a repeated id
                // replaces the whole earlier entry.
                _dicBossNpc[(int)iKey] = dicBossNPCClass;
            }
        }
        return _dicBossNpc;
    }
    #endregion



    /// <summary>
    /// 获取新手引导表
    /// </summary>
    /// <returns></returns>
    public Dictionary<int, Dictionary<uint, UnitClass>> GetNewerGuideData()
    {
        if (_dicNewerGuide == null)
        {
            _dicNewerGuide = new Dictionary<int, Dictionary<uint, UnitClass>>();
            string strModelData = GetModelData("NewerGuideNPC.txt");
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                Dictionary<uint, UnitClass> idic = new Dictionary<uint, UnitClass>();
                JsonData jsonDatasArray = jsonDatas[i];
                // The outer key is the 1-based array position in NewerGuideNPC.txt.
                int iMissKey = i + 1;
                for (int j = 0; j < jsonDatasArray.Count; j++)
                {
                    JsonData jsonData = jsonDatasArray[j];
                    // Ids must be non-negative JSON integers, because the uint conversion throws
                    // on negatives; a repeated id within one array keeps the last unit.
                    uint iKey = Convert.ToUInt32((int)jsonData["id"]);
                    UnitClass unit = new UnitClass();
                    unit.SetValueByNewerJson(jsonData);
                    idic[iKey] = unit;
                }
                _dicNewerGuide[iMissKey] = idic;
            }
        }
        return _dicNewerGuide;
    }

    /// <summary>
    /// 获取充值表
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string[]> GetRechargeAppModelData()
    {
        if (_dicRechargeApp == null)
        {
            bool bCheck = false;
            // bCheck is true only on iOS while AppConst.iAppNowStates equals
            // Contans.APP_STATES_APPAUDIT. In that state every row enters this table regardless of
            // its type.
            if (AppConst.iAppPlatform == (int)PlatFormType.IOS
                && AppConst.iAppNowStates == Contans.APP_STATES_APPAUDIT)
            {
                bCheck = true;
            }
            _dicRechargeApp = new Dictionary<string, string[]>();
            string strModelData = string.Empty;
            // Android reads Recharge.txt, and every other platform value reads RechargeApp.txt;
            // the two other recharge getters choose their file the same way.
            if (AppConst.iAppPlatform == (int)PlatFormType.Android)
            {
                strModelData = GetModelData("Recharge.txt");
            }
            else
            {
                strModelData = GetModelData("RechargeApp.txt");
            }
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                // Outside that state only rows with type 1 are kept. The null check guards the int
                // cast of type.
                if (bCheck || (jsonData["type"] != null && (int)jsonData["type"] == 1))
                {
                    // Eleven slots indexed by PayDataType. Optional fields that are null stay null
                    // in this table, while the activity and bag tables fill them with
                    // string.Empty.
                    string[] strPayModelDataList = new string[11];
                    strPayModelDataList[(int)PayDataType.productid] = (string)jsonData["id"];
                    if (jsonData["name"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.name] = (string)jsonData["name"];
                    }
                    if (jsonData["prize"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.prize] = (string)jsonData["prize"];
                    }
                    if (jsonData["icon"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.icon] = (string)jsonData["icon"];
                    }
                    if (jsonData["yuanbao"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.yuanbao] = (string)jsonData["yuanbao"];
                    }
                    if (jsonData["intro"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.intro] = (string)jsonData["intro"];
                    }
                    if (jsonData["award"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.award] = (string)jsonData["award"];
                    }
                    if (jsonData["give"] != null)
                    {
                        // give and coinrate are JSON integers turned into text; the other fields
                        // are read as strings.
                        strPayModelDataList[(int)PayDataType.give] = ((int)jsonData["give"]).ToString();
                    }
                    if (jsonData["givescale"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.givescale] = (string)jsonData["givescale"];
                    }
                    if (jsonData["coinname"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.coinname] = (string)jsonData["coinname"];
                    }
                    if (jsonData["coinrate"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.coinrate] = ((int)jsonData["coinrate"]).ToString();
                    }
                    // Keyed by the product id string; a repeated id keeps the last row.
                    _dicRechargeApp[(string)jsonData["id"]] = strPayModelDataList;
                }
            }
        }
        return _dicRechargeApp;
    }

    /// <summary>
    /// 获取充值表(限时优惠包)
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string[]> GetRechargeActivityModelData()
    {
        // Parses the same platform file as GetRechargeAppModelData but keeps only rows of type 0,
        // and ignores the audit state.
        if (_dicRechargeActivity == null)
        {
            _dicRechargeActivity = new Dictionary<string, string[]>();
            string strModelData = string.Empty;
            if (AppConst.iAppPlatform == (int)PlatFormType.Android)
            {
                strModelData = GetModelData("Recharge.txt");
            }
            else
            {
                strModelData = GetModelData("RechargeApp.txt");
            }
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                if (jsonData["type"] != null && (int)jsonData["type"] == 0)
                {
                    // Unlike the app table, each optional field that is null here gets
                    // string.Empty, so readers of these slots need no null check.
                    string[] strPayModelDataList = new string[11];
                    strPayModelDataList[(int)PayDataType.productid] = (string)jsonData["id"];
                    if (jsonData["name"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.name] = (string)jsonData["name"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.name] = string.Empty;
                    }
                    if (jsonData["prize"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.prize] = (string)jsonData["prize"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.prize] = string.Empty;
                    }
                    if (jsonData["icon"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.icon] = (string)jsonData["icon"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.icon] = string.Empty;
                    }
                    if (jsonData["yuanbao"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.yuanbao] = (string)jsonData["yuanbao"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.yuanbao] = string.Empty;
                    }
                    if (jsonData["intro"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.intro] = (string)jsonData["intro"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.intro] = string.Empty;
                    }
                    if (jsonData["award"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.award] = (string)jsonData["award"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.award] = string.Empty;
                    }
                    if (jsonData["give"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.give] = ((int)jsonData["give"]).ToString();
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.give] = string.Empty;
                    }
                    if (jsonData["givescale"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.givescale] = (string)jsonData["givescale"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.givescale] = string.Empty;
                    }
                    if (jsonData["coinname"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.coinname] = (string)jsonData["coinname"];
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.coinname] = string.Empty;
                    }
                    if (jsonData["coinrate"] != null)
                    {
                        strPayModelDataList[(int)PayDataType.coinrate] = ((int)jsonData["coinrate"]).ToString();
                    }
                    else
                    {
                        strPayModelDataList[(int)PayDataType.coinrate] = string.Empty;
                    }
                    _dicRechargeActivity[(string)jsonData["id"]] = strPayModelDataList;
                }
            }
        }
        return _dicRechargeActivity;
    }

    /// <summary>
    /// 获取充值表(礼包)
    /// </summary>
    /// <returns></returns>
    public Dictionary<string, string[]> GetRechargeActivityBagModelData()
    {
        if (_dicRechargeActivityBag == null)
        {
            // Keeps only rows of type 2 from the same platform file; it is built and cached
            // separately from the other two recharge tables.
            _dicRechargeActivityBag = new Dictionary<string, string[]>();
            string strModelData = string.Empty;
            if (AppConst.iAppPlatform == (int)PlatFormType.Android)
            {
                strModelData = GetModelData("Recharge.txt");
            }
            else
            {
                strModelData = GetModelData("RechargeApp.txt");
            }
            JsonData jsonDatas = JsonMapper.ToObject(strModelData);
            for (int i = 0; i < jsonDatas.Count; i++)
            {
                JsonData jsonData = jsonDatas[i];
                if (jsonData["type"] != null && (int)jsonData["type"] == 2)
                {
                    // Same eleven-slot layout as the other recharge tables, with string.Empty for
                    // optional fields that are null.
                    string[]arrPayModelData = new string[11];
                    arrPayModelData[(int)PayDataType.productid] = (string)jsonData["id"];
                    if (jsonData["name"] != null)
                    {
                        arrPayModelData[(int)PayDataType.name] = (string)jsonData["name"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.name] = string.Empty;
                    }
                    if (jsonData["prize"] != null)
                    {
                        arrPayModelData[(int)PayDataType.prize] = (string)jsonData["prize"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.prize] = string.Empty;
                    }
                    if (jsonData["icon"] != null)
                    {
                        arrPayModelData[(int)PayDataType.icon] = (string)jsonData["icon"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.icon] = string.Empty;
                    }
                    if (jsonData["yuanbao"] != null)
                    {
                        arrPayModelData[(int)PayDataType.yuanbao] = (string)jsonData["yuanbao"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.yuanbao] = string.Empty;
                    }
                    if (jsonData["intro"] != null)
                    {
                        arrPayModelData[(int)PayDataType.intro] = (string)jsonData["intro"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.intro] = string.Empty;
                    }
                    if (jsonData["award"] != null)
                    {
                        arrPayModelData[(int)PayDataType.award] = (string)jsonData["award"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.award] = string.Empty;
                    }
                    if (jsonData["give"] != null)
                    {
                        arrPayModelData[(int)PayDataType.give] = ((int)jsonData["give"]).ToString();
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.give] = string.Empty;
                    }
                    if (jsonData["givescale"] != null)
                    {
                        arrPayModelData[(int)PayDataType.givescale] = (string)jsonData["givescale"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.givescale] = string.Empty;
                    }
                    if (jsonData["coinname"] != null)
                    {
                        arrPayModelData[(int)PayDataType.coinname] = (string)jsonData["coinname"];
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.coinname] = string.Empty;
                    }
                    if (jsonData["coinrate"] != null)
                    {
                        arrPayModelData[(int)PayDataType.coinrate] = ((int)jsonData["coinrate"]).ToString();
                    }
                    else
                    {
                        arrPayModelData[(int)PayDataType.coinrate] = string.Empty;
                    }
                    _dicRechargeActivityBag[(string)jsonData["id"]] = arrPayModelData;
                }
            }
        }
        return _dicRechargeActivityBag;
    }


    /// <summary>
    /// 获取特定的的充值表
    /// </summary>
    /// <param name="strKey"></param>
    /// <returns></returns>
    public string[] GetRechargeModelDataByKey(string strKey)
    {
        // Looks up in this order: the type-0 activity table, then the app table, then the type-2
        // bag table, and the first hit wins. Each lookup can trigger loading its table, so the
        // first call may parse the recharge file up to three times. In the audit state the app
        // table already holds every row, so a type-2 id is found there before the bag table is
        // checked.
        if (GetRechargeActivityModelData().ContainsKey(strKey))
        {
            return GetRechargeActivityModelData()[strKey];
        }
        else if (GetRechargeAppModelData().ContainsKey(strKey))
        {
            return GetRechargeAppModelData()[strKey];
        }
        else if (GetRechargeActivityBagModelData().ContainsKey(strKey))
        {
            return GetRechargeActivityBagModelData()[strKey];
        }
        // Null when none of the three tables has the key.
        return null;
    }
    #region 数据读取
    /// <summary>
    /// 获取jsonModel
    /// </summary>
    /// <param name="strDataName"></param>
    /// <returns></returns>
    public static string GetModelData(string strDataName)
    {
        // Reads the named text entry from the datamodels.unity3d bundle through the
        // ResourceManager registered under "ResourceManager"; every table getter above gets its
        // raw JSON from here.
        return AppFacade.Instance.GetManager<ResourceManager>("ResourceManager").GetDataModelText("datamodels.unity3d", strDataName);
    }

    public static string GetMapData(string strDataName)
    {
        // Same lookup as GetModelData, but against the mapmodels.unity3d bundle.
        return AppFacade.Instance.GetManager<ResourceManager>("ResourceManager").GetDataModelText("mapmodels.unity3d", strDataName);
    }
    #endregion

}
