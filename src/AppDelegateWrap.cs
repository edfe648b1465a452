/*
 * Exposes the AppDelegate manager to Lua scripts by registering a class table whose entries
 * forward each call to the matching C# member on an AppDelegate instance. Register must run
 * against a LuaState before any script can reach these names. It builds the table between
 * BeginClass and EndClass, binding method names to the static wrappers below and field names to
 * getter/setter pairs. Every wrapper follows one pattern: check the argument count, convert each
 * Lua stack slot to its C# type, call the instance member, push any result, and return how many
 * values it pushed. Exceptions are turned into Lua errors rather than escaping into native code.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public partial class AppDelegateWrap
{
	/// <summary>
	/// Builds the Lua-side class for AppDelegate in one pass. The function entries and the variable
	/// entries all land in the same class table, so a name registered twice would overwrite the
	/// earlier binding.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Naming Manager as the base type lets Lua look up inherited members through the parent's
		// table. The call opens a registration scope that stays open until EndClass.
		L.BeginClass(typeof(AppDelegate), typeof(Manager), null);
		// Each RegFunction maps a Lua-visible name to a static wrapper. The name string is what
		// scripts call, so renaming it here breaks every script that uses the old spelling, even
		// though the C# method keeps its name.
		L.RegFunction("PayByUnityLevel", (LuaCSFunction)PayByUnityLevel);
		L.RegFunction("RecruitByUnitLevel", (LuaCSFunction)RecruitByUnitLevel);
		L.RegFunction("AddTopInfoOther", (LuaCSFunction)AddTopInfoOther);
		L.RegFunction("RemoveTopInfoOther", (LuaCSFunction)RemoveTopInfoOther);
		L.RegFunction("ClearData", (LuaCSFunction)ClearData);
		L.RegFunction("DoLogout", (LuaCSFunction)DoLogout);
		L.RegFunction("GetUpCardList", (LuaCSFunction)GetUpCardList);
		L.RegFunction("LoadLuaPanel", (LuaCSFunction)LoadLuaPanel);
		L.RegFunction("LoadBagLuaPanel", (LuaCSFunction)LoadBagLuaPanel);
		L.RegFunction("BagBuyRMB", (LuaCSFunction)BagBuyRMB);
		L.RegFunction("SDKBuyBack", (LuaCSFunction)SDKBuyBack);
		L.RegFunction("LoadDayPanel", (LuaCSFunction)LoadDayPanel);
		L.RegFunction("LoadScene", (LuaCSFunction)LoadScene);
		L.RegFunction("LoadSceneEnd", (LuaCSFunction)LoadSceneEnd);
		L.RegFunction("ShowLuaPanelOK", (LuaCSFunction)ShowLuaPanelOK);
		L.RegFunction("CloseLuaPanel", (LuaCSFunction)CloseLuaPanel);
		L.RegFunction("ClearMyMapAirList", (LuaCSFunction)ClearMyMapAirList);
		L.RegFunction("ClearRecoverList", (LuaCSFunction)ClearRecoverList);
		L.RegFunction("ClearMyMainMapList", (LuaCSFunction)ClearMyMainMapList);
		L.RegFunction("ClearMyBaseUnitList", (LuaCSFunction)ClearMyBaseUnitList);
		L.RegFunction("ClearMyItemList", (LuaCSFunction)ClearMyItemList);
		L.RegFunction("getInt", (LuaCSFunction)getInt);
		L.RegFunction("setIntValue", (LuaCSFunction)setIntValue);
		L.RegFunction("getServerTime", (LuaCSFunction)getServerTime);
		L.RegFunction("GetJunXiangLimit", (LuaCSFunction)GetJunXiangLimit);
		L.RegFunction("SetCoinAndYuanBao", (LuaCSFunction)SetCoinAndYuanBao);
		L.RegFunction("ChangeTopInfo", (LuaCSFunction)ChangeTopInfo);
		L.RegFunction("ShowRechargeLayer", (LuaCSFunction)ShowRechargeLayer);
		L.RegFunction("ShowQianDao", (LuaCSFunction)ShowQianDao);
		L.RegFunction("GetCoinNum", (LuaCSFunction)GetCoinNum);
		L.RegFunction("GetYuanBaoNum", (LuaCSFunction)GetYuanBaoNum);
		L.RegFunction("ShowArmyDetail", (LuaCSFunction)ShowArmyDetail);
		L.RegFunction("GetToolListByCategory", (LuaCSFunction)GetToolListByCategory);
		L.RegFunction("IfImageGreeAdd2", (LuaCSFunction)IfImageGreeAdd2);
		L.RegFunction("ChangeWorldMapAirShow", (LuaCSFunction)ChangeWorldMapAirShow);
		L.RegFunction("SaveDateToSdk", (LuaCSFunction)SaveDateToSdk);
		L.RegFunction("DoExit", (LuaCSFunction)DoExit);
		L.RegFunction("GetChannelID", (LuaCSFunction)GetChannelID);
		L.RegFunction("SetAroundMaskShow", (LuaCSFunction)SetAroundMaskShow);
		// Binding the __eq metamethod makes Lua's == operator on two AppDelegate values run the C#
		// equality wrapper instead of comparing raw userdata identity.
		L.RegFunction("__eq", (LuaCSFunction)op_Equality);
		// Binding __tostring means calling tostring() on an AppDelegate in Lua goes through the
		// shared ToLua string conversion.
		L.RegFunction("__tostring", (LuaCSFunction)ToLua.op_ToString);
		// Each RegVar pairs a getter and a setter, so scripts can read a field with obj.iClubID
		// and assign it with obj.iClubID = v. Both directions pass through the C# field on the
		// instance.
		L.RegVar("iClubID", (LuaCSFunction)get_iClubID, (LuaCSFunction)set_iClubID);
		L.RegVar("iSoldierID", (LuaCSFunction)get_iSoldierID, (LuaCSFunction)set_iSoldierID);
		L.RegVar("iGuideStepSecond", (LuaCSFunction)get_iGuideStepSecond, (LuaCSFunction)set_iGuideStepSecond);
		L.RegVar("iServerTimeSpan", (LuaCSFunction)get_iServerTimeSpan, (LuaCSFunction)set_iServerTimeSpan);
		L.RegVar("iServerID", (LuaCSFunction)get_iServerID, (LuaCSFunction)set_iServerID);
		L.RegVar("strServerName", (LuaCSFunction)get_strServerName, (LuaCSFunction)set_strServerName);
		L.RegVar("iMapCount", (LuaCSFunction)get_iMapCount, (LuaCSFunction)set_iMapCount);
		L.RegVar("iReward7", (LuaCSFunction)get_iReward7, (LuaCSFunction)set_iReward7);
		L.RegVar("iReward30", (LuaCSFunction)get_iReward30, (LuaCSFunction)set_iReward30);
		L.RegVar("iSign30", (LuaCSFunction)get_iSign30, (LuaCSFunction)set_iSign30);
		L.RegVar("iFirstReward", (LuaCSFunction)get_iFirstReward, (LuaCSFunction)set_iFirstReward);
		L.RegVar("iOnReward", (LuaCSFunction)get_iOnReward, (LuaCSFunction)set_iOnReward);
		L.RegVar("iShowChatPanel", (LuaCSFunction)get_iShowChatPanel, (LuaCSFunction)set_iShowChatPanel);
		L.RegVar("iOnRewardTimer", (LuaCSFunction)get_iOnRewardTimer, (LuaCSFunction)set_iOnRewardTimer);
		L.RegVar("mapNow", (LuaCSFunction)get_mapNow, (LuaCSFunction)set_mapNow);
		L.RegVar("isInside", (LuaCSFunction)get_isInside, (LuaCSFunction)set_isInside);
		L.RegVar("isQianDao", (LuaCSFunction)get_isQianDao, (LuaCSFunction)set_isQianDao);
		L.RegVar("iCanRecoverModelID", (LuaCSFunction)get_iCanRecoverModelID, (LuaCSFunction)set_iCanRecoverModelID);
		L.RegVar("iPackageID", (LuaCSFunction)get_iPackageID, (LuaCSFunction)set_iPackageID);
		L.RegVar("bGZup", (LuaCSFunction)get_bGZup, (LuaCSFunction)set_bGZup);
		L.RegVar("iOldGZlevel", (LuaCSFunction)get_iOldGZlevel, (LuaCSFunction)set_iOldGZlevel);
		L.RegVar("iExpedition", (LuaCSFunction)get_iExpedition, (LuaCSFunction)set_iExpedition);
		L.RegVar("iGarrison", (LuaCSFunction)get_iGarrison, (LuaCSFunction)set_iGarrison);
		L.RegVar("iRecruit", (LuaCSFunction)get_iRecruit, (LuaCSFunction)set_iRecruit);
		L.RegVar("iCreate", (LuaCSFunction)get_iCreate, (LuaCSFunction)set_iCreate);
		L.RegVar("iHaveHelp", (LuaCSFunction)get_iHaveHelp, (LuaCSFunction)set_iHaveHelp);
		L.RegVar("iHaveApply", (LuaCSFunction)get_iHaveApply, (LuaCSFunction)set_iHaveApply);
		L.RegVar("iUnionPanel", (LuaCSFunction)get_iUnionPanel, (LuaCSFunction)set_iUnionPanel);
		L.RegVar("blnIphoteX", (LuaCSFunction)get_blnIphoteX, (LuaCSFunction)set_blnIphoteX);
		L.RegVar("fCanvasWidth", (LuaCSFunction)get_fCanvasWidth, (LuaCSFunction)set_fCanvasWidth);
		L.RegVar("fCanvasHeight", (LuaCSFunction)get_fCanvasHeight, (LuaCSFunction)set_fCanvasHeight);
		L.RegVar("fCanvasWidthMax", (LuaCSFunction)get_fCanvasWidthMax, (LuaCSFunction)set_fCanvasWidthMax);
		L.RegVar("fPanelWidthReal", (LuaCSFunction)get_fPanelWidthReal, (LuaCSFunction)set_fPanelWidthReal);
		L.RegVar("fHomeHeight", (LuaCSFunction)get_fHomeHeight, (LuaCSFunction)set_fHomeHeight);
		L.RegVar("iSizeMaskWidth", (LuaCSFunction)get_iSizeMaskWidth, (LuaCSFunction)set_iSizeMaskWidth);
		// Collection-valued fields such as lists and dictionaries go through the same
		// getter/setter mechanism as the scalar fields.
		L.RegVar("listMyUpCard", (LuaCSFunction)get_listMyUpCard, (LuaCSFunction)set_listMyUpCard);
		L.RegVar("iAccountID", (LuaCSFunction)get_iAccountID, (LuaCSFunction)set_iAccountID);
		L.RegVar("strToken", (LuaCSFunction)get_strToken, (LuaCSFunction)set_strToken);
		L.RegVar("iLoginTime", (LuaCSFunction)get_iLoginTime, (LuaCSFunction)set_iLoginTime);
		L.RegVar("clubClassMy", (LuaCSFunction)get_clubClassMy, (LuaCSFunction)set_clubClassMy);
		L.RegVar("unionClassMy", (LuaCSFunction)get_unionClassMy, (LuaCSFunction)set_unionClassMy);
		L.RegVar("cityClassMy", (LuaCSFunction)get_cityClassMy, (LuaCSFunction)set_cityClassMy);
		L.RegVar("dicMainMapList", (LuaCSFunction)get_dicMainMapList, (LuaCSFunction)set_dicMainMapList);
		L.RegVar("dicMapAirList", (LuaCSFunction)get_dicMapAirList, (LuaCSFunction)set_dicMapAirList);
		L.RegVar("dicUpModelid", (LuaCSFunction)get_dicUpModelid, (LuaCSFunction)set_dicUpModelid);
		L.RegVar("dicMyBaseUnitList", (LuaCSFunction)get_dicMyBaseUnitList, (LuaCSFunction)set_dicMyBaseUnitList);
		L.RegVar("dicMyEquipList", (LuaCSFunction)get_dicMyEquipList, (LuaCSFunction)set_dicMyEquipList);
		L.RegVar("dicMyDebrisList", (LuaCSFunction)get_dicMyDebrisList, (LuaCSFunction)set_dicMyDebrisList);
		L.RegVar("dicMyUpItemList", (LuaCSFunction)get_dicMyUpItemList, (LuaCSFunction)set_dicMyUpItemList);
		L.RegVar("dicMyToolList", (LuaCSFunction)get_dicMyToolList, (LuaCSFunction)set_dicMyToolList);
		L.RegVar("dicUnitRecoverList", (LuaCSFunction)get_dicUnitRecoverList, (LuaCSFunction)set_dicUnitRecoverList);
		L.RegVar("dicAllUnitUpList", (LuaCSFunction)get_dicAllUnitUpList, (LuaCSFunction)set_dicAllUnitUpList);
		L.RegVar("dicMyMainTaskList", (LuaCSFunction)get_dicMyMainTaskList, (LuaCSFunction)set_dicMyMainTaskList);
		L.RegVar("dicMySecTaskList", (LuaCSFunction)get_dicMySecTaskList, (LuaCSFunction)set_dicMySecTaskList);
		L.RegVar("dicMyCollect", (LuaCSFunction)get_dicMyCollect, (LuaCSFunction)set_dicMyCollect);
		L.RegVar("dicMyRecruit", (LuaCSFunction)get_dicMyRecruit, (LuaCSFunction)set_dicMyRecruit);
		L.RegVar("dicRecruinUnit", (LuaCSFunction)get_dicRecruinUnit, (LuaCSFunction)set_dicRecruinUnit);
		L.RegVar("dicMyBaseUnitLinkList", (LuaCSFunction)get_dicMyBaseUnitLinkList, (LuaCSFunction)set_dicMyBaseUnitLinkList);
		L.RegVar("dicMainMapLinkList", (LuaCSFunction)get_dicMainMapLinkList, (LuaCSFunction)set_dicMainMapLinkList);
		L.RegVar("dicUnionMapShowList", (LuaCSFunction)get_dicUnionMapShowList, (LuaCSFunction)set_dicUnionMapShowList);
		L.RegVar("dicUnionMapList", (LuaCSFunction)get_dicUnionMapList, (LuaCSFunction)set_dicUnionMapList);
		L.RegVar("dicUnionAirOfficialList", (LuaCSFunction)get_dicUnionAirOfficialList, (LuaCSFunction)set_dicUnionAirOfficialList);
		L.RegVar("dicUnionAirShopBuyList", (LuaCSFunction)get_dicUnionAirShopBuyList, (LuaCSFunction)set_dicUnionAirShopBuyList);
		L.RegVar("dicActiveBag", (LuaCSFunction)get_dicActiveBag, (LuaCSFunction)set_dicActiveBag);
		L.RegVar("_dicStartSoldiersNum", (LuaCSFunction)get__dicStartSoldiersNum, (LuaCSFunction)set__dicStartSoldiersNum);
		L.RegVar("iMatchType", (LuaCSFunction)get_iMatchType, (LuaCSFunction)set_iMatchType);
		L.RegVar("ZhanDouMC", (LuaCSFunction)get_ZhanDouMC, (LuaCSFunction)set_ZhanDouMC);
		L.RegVar("iPVPMatchIndex", (LuaCSFunction)get_iPVPMatchIndex, (LuaCSFunction)set_iPVPMatchIndex);
		L.RegVar("iMenghuoIndex", (LuaCSFunction)get_iMenghuoIndex, (LuaCSFunction)set_iMenghuoIndex);
		L.RegVar("mapClassFight", (LuaCSFunction)get_mapClassFight, (LuaCSFunction)set_mapClassFight);
		L.RegVar("unionMapClassFight", (LuaCSFunction)get_unionMapClassFight, (LuaCSFunction)set_unionMapClassFight);
		L.RegVar("iFightMapCellID", (LuaCSFunction)get_iFightMapCellID, (LuaCSFunction)set_iFightMapCellID);
		L.RegVar("mapAutoShowTask", (LuaCSFunction)get_mapAutoShowTask, (LuaCSFunction)set_mapAutoShowTask);
		L.RegVar("bossMapCellID", (LuaCSFunction)get_bossMapCellID, (LuaCSFunction)set_bossMapCellID);
		L.RegVar("bossModelID", (LuaCSFunction)get_bossModelID, (LuaCSFunction)set_bossModelID);
		L.RegVar("changeScore", (LuaCSFunction)get_changeScore, (LuaCSFunction)set_changeScore);
		L.RegVar("arrMyAvarageLvl", (LuaCSFunction)get_arrMyAvarageLvl, (LuaCSFunction)set_arrMyAvarageLvl);
		L.RegVar("arrGetUnits", (LuaCSFunction)get_arrGetUnits, (LuaCSFunction)set_arrGetUnits);
		L.RegVar("arrGetUnit", (LuaCSFunction)get_arrGetUnit, (LuaCSFunction)set_arrGetUnit);
		L.RegVar("arrGuideStepMapOPen", (LuaCSFunction)get_arrGuideStepMapOPen, (LuaCSFunction)set_arrGuideStepMapOPen);
		L.RegVar("arrGuideStepMapOPenTo", (LuaCSFunction)get_arrGuideStepMapOPenTo, (LuaCSFunction)set_arrGuideStepMapOPenTo);
		L.RegVar("arrGuideMapID", (LuaCSFunction)get_arrGuideMapID, (LuaCSFunction)set_arrGuideMapID);
		L.RegVar("arrGuideMapCellID", (LuaCSFunction)get_arrGuideMapCellID, (LuaCSFunction)set_arrGuideMapCellID);
		L.RegVar("arrGuideStepMatchChange", (LuaCSFunction)get_arrGuideStepMatchChange, (LuaCSFunction)set_arrGuideStepMatchChange);
		L.RegVar("arrGuideStepMatchChangeTo", (LuaCSFunction)get_arrGuideStepMatchChangeTo, (LuaCSFunction)set_arrGuideStepMatchChangeTo);
		L.RegVar("arrGuideRecruitMapID", (LuaCSFunction)get_arrGuideRecruitMapID, (LuaCSFunction)set_arrGuideRecruitMapID);
		L.RegVar("arrGuideRecruitUnitID", (LuaCSFunction)get_arrGuideRecruitUnitID, (LuaCSFunction)set_arrGuideRecruitUnitID);
		L.RegVar("liMapLinkId", (LuaCSFunction)get_liMapLinkId, (LuaCSFunction)set_liMapLinkId);
		L.RegVar("topInfoMainMap", (LuaCSFunction)get_topInfoMainMap, (LuaCSFunction)set_topInfoMainMap);
		L.RegVar("listTopInfoOther", (LuaCSFunction)get_listTopInfoOther, (LuaCSFunction)set_listTopInfoOther);
		L.RegVar("baseScene", (LuaCSFunction)get_baseScene, (LuaCSFunction)set_baseScene);
		L.RegVar("iTaskHasAwardNum", (LuaCSFunction)get_iTaskHasAwardNum, (LuaCSFunction)set_iTaskHasAwardNum);
		L.RegVar("iShowAirMapNow", (LuaCSFunction)get_iShowAirMapNow, (LuaCSFunction)set_iShowAirMapNow);
		L.RegVar("arrPayByUnit", (LuaCSFunction)get_arrPayByUnit, (LuaCSFunction)set_arrPayByUnit);
		L.RegVar("arrPayByStar", (LuaCSFunction)get_arrPayByStar, (LuaCSFunction)set_arrPayByStar);
		L.RegVar("RecruitByUnit", (LuaCSFunction)get_RecruitByUnit, (LuaCSFunction)set_RecruitByUnit);
		L.RegVar("arrRecruitByStar", (LuaCSFunction)get_arrRecruitByStar, (LuaCSFunction)set_arrRecruitByStar);
		// The setter slot is null, so BlnPhone is read-only from Lua. Assigning to it from a
		// script does not reach the C# side.
		L.RegVar("BlnPhone", (LuaCSFunction)get_BlnPhone, null);
		L.RegVar("ISwitchTab", (LuaCSFunction)get_ISwitchTab, (LuaCSFunction)set_ISwitchTab);
		L.RegVar("StrNowLuaFile", (LuaCSFunction)get_StrNowLuaFile, (LuaCSFunction)set_StrNowLuaFile);
		L.RegVar("GuideStep", (LuaCSFunction)get_GuideStep, (LuaCSFunction)set_GuideStep);
		// Closes the scope opened by BeginClass. Until this call runs the class registration is
		// not finished, so it has to stay after every RegFunction and RegVar.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native Lua code may invoke through a
	/// function pointer. Ahead-of-time compiled platforms need this to produce a callable entry
	/// point for a static method.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int PayByUnityLevel(IntPtr L)
	{
		// Every wrapper catches all exceptions so that no managed exception unwinds through the
		// native Lua call frame.
		try
		{
			// The count includes the instance in slot 1, which is what scripts supply with
			// obj:PayByUnityLevel(n). Calling with obj.PayByUnityLevel(n) leaves only one slot,
			// fails this check and raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			// Slot 1 must hold an AppDelegate object. A wrong type produces an argument error
			// here, before any member is called.
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// luaL_checknumber returns a double, and the cast to int truncates toward zero. For
			// example, 3.7 becomes 3 and -2.5 becomes -2, so fractional levels from Lua are
			// silently dropped.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The float result is widened to a Lua number when pushed. A value like 0.1f therefore
			// shows up in Lua with single-precision noise, roughly 0.100000001.
			float o = obj.PayByUnityLevel(arg0);
			LuaDLL.lua_pushnumber(L, o);
			// Returning 1 tells Lua that exactly one value was pushed onto the stack as the call's
			// result.
			return 1;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught exception into a Lua error. The value it returns
			// is handed back to Lua as this function's result.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RecruitByUnitLevel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The instance check comes before the level argument is read, so a bad receiver is
			// reported first even when slot 2 is also invalid.
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			float o = obj.RecruitByUnitLevel(arg0);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddTopInfoOther(IntPtr L)
	{
		try
		{
			// Two slots are required, the AppDelegate receiver and the top-info object, and any
			// other count raises a Lua error.
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The argument is checked as a Unity object of type MainMapTopInfo, not through the
			// plain object check used for the receiver.
			MainMapTopInfo arg0 = (MainMapTopInfo)ToLua.CheckUnityObject(L, 2, typeof(MainMapTopInfo));
			obj.AddTopInfoOther(arg0);
			// Returning 0 means the Lua call yields no values, which matches the void C# method.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int RemoveTopInfoOther(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// This uses the same conversion as AddTopInfoOther, so whatever object a script added
			// can be passed back here to remove it.
			MainMapTopInfo arg0 = (MainMapTopInfo)ToLua.CheckUnityObject(L, 2, typeof(MainMapTopInfo));
			obj.RemoveTopInfoOther(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ClearData(IntPtr L)
	{
		try
		{
			// A count of 1 means only the receiver is expected. Passing any extra argument from
			// Lua is rejected, not ignored.
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.ClearData();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int DoLogout(IntPtr L)
	{
		try
		{
			// DoLogout takes no arguments beyond the receiver and pushes nothing back, so Lua
			// cannot tell from the call whether the logout succeeded.
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			obj.DoLogout();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetUpCardList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The C# List<int> is handed to ToLua.PushObject as it is, and Lua gets whatever
			// representation PushObject gives a list.
			List<int> o = obj.GetUpCardList();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadLuaPanel(IntPtr L)
	{
		try
		{
			// Five slots are required: the receiver, a Base Unity object, a string, and two
			// booleans, in that exact order.
			ToLua.CheckArgsCount(L, 5);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			Base arg0 = (Base)ToLua.CheckUnityObject(L, 2, typeof(Base));
			// CheckString requires slot 3 to be convertible to a string and raises a Lua error
			// otherwise.
			string arg1 = ToLua.CheckString(L, 3);
			// luaL_checkboolean reads slots 4 and 5 as booleans, so positional order matters.
			// Swapping the two flags in a Lua call changes which C# parameter gets which value.
			bool arg2 = LuaDLL.luaL_checkboolean(L, 4);
			bool arg3 = LuaDLL.luaL_checkboolean(L, 5);
			obj.LoadLuaPanel(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadBagLuaPanel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The bag identifier goes through the same truncating double-to-int conversion as the
			// other integer arguments, so 5.9 arrives as 5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LoadBagLuaPanel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int BagBuyRMB(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The purchase argument is passed through as a string, so any numeric or structured
			// data has to be encoded by the Lua caller and decoded on the C# side.
			string arg0 = ToLua.CheckString(L, 2);
			obj.BagBuyRMB(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SDKBuyBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// Same shape as BagBuyRMB: one string after the receiver, forwarded unchanged to the
			// instance method, with no value returned to Lua.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SDKBuyBack(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int LoadDayPanel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			AppDelegate obj = (AppDelegate)ToLua.CheckObject(L, 1, typeof(AppDelegate));
			// The day number is truncated to an int before the call, so LoadDayPanel never sees a
			// fractional value from Lua.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LoadDayPanel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
