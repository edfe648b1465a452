/*
 * Exposes the ClubClass type to Lua scripts through the ToLua binding layer. Register must run
 * once against a LuaState to build the Lua class table: a zero-argument constructor New, a
 * SetValue method that hands a NetBitStream to the object, a __tostring metamethod, and one named
 * variable per ClubClass member. Every other method is a static callback that Lua calls with the
 * raw state pointer. Each callback reads its inputs from the Lua stack, converts them to C# types,
 * reads or writes the wrapped instance, pushes any result back, and returns the number of values
 * pushed. Exceptions inside a callback become Lua errors instead of reaching native code.
 */
using System;
using LuaInterface;

/// <summary>
/// Static holder for the registration routine and the native callbacks it installs; it keeps no
/// state of its own, so the ClubClass instances living on the Lua side carry all the data.
/// </summary>
public class ClubClassWrap
{
	/// <summary>
	/// Builds the Lua-side view of ClubClass on the given state. All RegFunction and RegVar calls
	/// must sit between BeginClass and EndClass, because those two calls open and close the class
	/// table the entries are added to. Calling this before any script touches ClubClass is what
	/// makes the name resolvable from Lua.
	/// </summary>
	public static void Register(LuaState L)
	{
		// Declares System.Object as the base type, so no fields or methods are inherited from
		// another wrapped class; everything visible from Lua is registered below.
		L.BeginClass(typeof(ClubClass), typeof(System.Object));
		// SetValue is registered as a method, so Lua calls it with colon syntax and the instance
		// arrives in stack slot 1, ahead of the stream argument the callback checks in slot 2.
		L.RegFunction("SetValue", SetValue);
		// New is mapped to the constructor callback, which accepts only an empty argument list.
		L.RegFunction("New", _CreateClubClass);
		// Maps the Lua __tostring metamethod to the shared ToLua helper, so tostring(obj) or
		// print(obj) in Lua goes through that helper instead of a per-class callback.
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter callback, so reading
		// obj.BanStarTime in Lua runs get_BanStarTime and assigning it runs set_BanStarTime.
		L.RegVar("BanStarTime", get_BanStarTime, set_BanStarTime);
		L.RegVar("BanEndTime", get_BanEndTime, set_BanEndTime);
		L.RegVar("BanChatStarTime", get_BanChatStarTime, set_BanChatStarTime);
		L.RegVar("BanChatEndTime", get_BanChatEndTime, set_BanChatEndTime);
		L.RegVar("WeekZMTime", get_WeekZMTime, set_WeekZMTime);
		L.RegVar("WeekZMEndTime", get_WeekZMEndTime, set_WeekZMEndTime);
		L.RegVar("WeekZBTime", get_WeekZBTime, set_WeekZBTime);
		L.RegVar("WeekZBEndTime", get_WeekZBEndTime, set_WeekZBEndTime);
		L.RegVar("BLifeBuy", get_BLifeBuy, set_BLifeBuy);
		L.RegVar("LifeLQTime", get_LifeLQTime, set_LifeLQTime);
		L.RegVar("NewMail", get_NewMail, set_NewMail);
		// A null setter leaves the field read-only from Lua: scripts can read BeginTime but there
		// is no callback to run on assignment. The same holds for EndTime, BattleBeginTime,
		// BattleEndTime, HoldTime, UnionAirShopBuyStatus, AbilityMax, CreateTime, ServerTime,
		// ClubID, ClubName and AccountID, which are only changed on the C# side.
		L.RegVar("BeginTime", get_BeginTime, null);
		L.RegVar("RecruitNum", get_RecruitNum, set_RecruitNum);
		L.RegVar("EndTime", get_EndTime, null);
		L.RegVar("BattleBeginTime", get_BattleBeginTime, null);
		L.RegVar("BattleEndTime", get_BattleEndTime, null);
		L.RegVar("HoldTime", get_HoldTime, null);
		L.RegVar("UnionAirShopBuyStatus", get_UnionAirShopBuyStatus, null);
		L.RegVar("MarkTime", get_MarkTime, set_MarkTime);
		L.RegVar("MarkFrequency", get_MarkFrequency, set_MarkFrequency);
		L.RegVar("MainCityUp", get_MainCityUp, set_MainCityUp);
		L.RegVar("MainCityTime", get_MainCityTime, set_MainCityTime);
		L.RegVar("MainCityLeve", get_MainCityLeve, set_MainCityLeve);
		L.RegVar("MainCityExploits", get_MainCityExploits, set_MainCityExploits);
		L.RegVar("RankScene", get_RankScene, set_RankScene);
		L.RegVar("RankTimeBegin", get_RankTimeBegin, set_RankTimeBegin);
		L.RegVar("RankTimeEnd", get_RankTimeEnd, set_RankTimeEnd);
		L.RegVar("YueKaEndTime", get_YueKaEndTime, set_YueKaEndTime);
		L.RegVar("YueKaGetTime", get_YueKaGetTime, set_YueKaGetTime);
		// AbilityMax is read-only from Lua while AbilityNow further down has a setter, so a script
		// can change the current value but never the maximum.
		L.RegVar("AbilityMax", get_AbilityMax, null);
		L.RegVar("CreateTime", get_CreateTime, null);
		L.RegVar("ServerTime", get_ServerTime, null);
		// ClubID, ClubName and AccountID are all registered without setters, so the identifying
		// fields of an instance cannot be reassigned from a script.
		L.RegVar("ClubID", get_ClubID, null);
		L.RegVar("ClubName", get_ClubName, null);
		L.RegVar("AccountID", get_AccountID, null);
		L.RegVar("Coin", get_Coin, set_Coin);
		L.RegVar("YuanBao", get_YuanBao, set_YuanBao);
		L.RegVar("RechargeYuanbao", get_RechargeYuanbao, set_RechargeYuanbao);
		L.RegVar("FubenNum", get_FubenNum, set_FubenNum);
		L.RegVar("Challengenun", get_Challengenun, set_Challengenun);
		L.RegVar("VipLevel", get_VipLevel, set_VipLevel);
		L.RegVar("UpEquipID", get_UpEquipID, set_UpEquipID);
		L.RegVar("AbilityNow", get_AbilityNow, set_AbilityNow);
		L.RegVar("ShopFreeTime1", get_ShopFreeTime1, set_ShopFreeTime1);
		L.RegVar("ShopFreeTime2", get_ShopFreeTime2, set_ShopFreeTime2);
		L.RegVar("ShopFreeNum1", get_ShopFreeNum1, set_ShopFreeNum1);
		L.RegVar("Step", get_Step, set_Step);
		L.RegVar("UpdateMapTime", get_UpdateMapTime, set_UpdateMapTime);
		L.RegVar("ChangeName", get_ChangeName, set_ChangeName);
		// PVPList is one of the two string-typed fields; its callbacks use string push and check
		// calls instead of the numeric ones the other fields use.
		L.RegVar("PVPList", get_PVPList, set_PVPList);
		L.RegVar("Country", get_Country, set_Country);
		// Closes the class table opened by BeginClass; any registration added after this line
		// would not land in ClubClass.
		L.EndClass();
	}

	/// <summary>
	/// Marks the method as a native callback of the LuaCSFunction delegate type, so it can be
	/// handed to the Lua runtime as a function pointer on ahead-of-time compiled platforms. Every
	/// callback below carries the same attribute for the same reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateClubClass(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values on the stack, which on entry is the number of
			// arguments Lua passed.
			int count = LuaDLL.lua_gettop(L);

			// Only an empty argument list is accepted. Calling ClubClass:New() with a colon passes
			// the class table as an argument, giving a count of 1 and the error below, so scripts
			// must use ClubClass.New().
			if (count == 0)
			{
				ClubClass obj = new ClubClass();
				// PushObject wraps the fresh C# instance as Lua userdata bound to the ClubClass
				// table, so the registered fields and methods work on it at once.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises a Lua error carrying this message; its return value is handed
				// back as the callback result.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ClubClass.New");
			}
		}
		catch (Exception e)
		{
			// Any exception during construction is converted into a Lua error, so the failure
			// surfaces in the calling script instead of unwinding through native frames.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Method callback for obj:SetValue(stream). It forwards a NetBitStream from Lua to
	/// ClubClass.SetValue and pushes nothing back.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required, the instance plus the stream; a call with one
			// or three values fails here before either object is looked at.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies that slot 1 holds a ClubClass, so calling SetValue with a dot
			// and omitting the instance fails here instead of reaching the cast target with the
			// wrong type.
			ClubClass obj = (ClubClass)ToLua.CheckObject(L, 1, typeof(ClubClass));
			// Slot 2 must hold a NetBitStream; the type check runs before the call, so
			// ClubClass.SetValue never sees another type.
			NetBitStream arg0 = (NetBitStream)ToLua.CheckObject(L, 2, typeof(NetBitStream));
			// All reading of the stream happens inside ClubClass.SetValue; this wrapper only moves
			// the two objects from the Lua stack into the call.
			obj.SetValue(arg0);
			// Returning 0 tells Lua the method produced no results, so a script doing local r =
			// obj:SetValue(s) gets nil.
			return 0;
		}
		catch (Exception e)
		{
			// Exceptions thrown by ClubClass.SetValue while parsing the stream also land here and
			// become Lua errors.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Getter callback for obj.BanStarTime. Like every getter below, it takes the instance from
	/// stack slot 1, reads one member and pushes it, returning 1.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BanStarTime(IntPtr L)
	{
		// o is declared outside the try block so the catch clause can tell whether the failure
		// came from a missing instance or from something later.
		object o = null;
		try
		{
			// ToObject fetches whatever userdata sits in slot 1; when the script indexed a nil
			// value, o stays null.
			o = ToLua.ToObject(L, 1);
			// If slot 1 holds an object of another type this cast throws InvalidCastException;
			// since o is then non-null, the catch reports that exception's own message.
			ClubClass obj = (ClubClass)o;
			int ret = obj.BanStarTime;
			// int members are pushed with lua_pushinteger, while byte members further down use
			// lua_pushnumber; both arrive in Lua as ordinary numbers.
			LuaDLL.lua_pushinteger(L, ret);
			// Returning 1 tells Lua that one value, the member just pushed, is the result of the
			// field access.
			return 1;
		}
		catch(Exception e)
		{
			// Trace: with nil in slot 1, o is null, the cast gives null, reading the member throws
			// NullReferenceException, and the script sees "attempt to index BanStarTime on a nil
			// value" instead of the .NET message. The same pattern repeats in every getter and
			// setter with its own field name.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanStarTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BanEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.BanEndTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BanChatStarTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.BanChatStarTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanChatStarTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BanChatEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.BanChatEndTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanChatEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WeekZMTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.WeekZMTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZMTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WeekZMEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.WeekZMEndTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZMEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WeekZBTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.WeekZBTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZBTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WeekZBEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.WeekZBEndTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZBEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BLifeBuy(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// BLifeBuy is a byte, so Lua always reads a whole number from 0 to 255.
			byte ret = obj.BLifeBuy;
			// The byte is widened to a double for lua_pushnumber; every byte value fits exactly,
			// e.g. 200 arrives as 200.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BLifeBuy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LifeLQTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.LifeLQTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LifeLQTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_NewMail(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.NewMail;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NewMail on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BeginTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// BeginTime is a byte yet registered without a setter, so a script sees a value from 0
			// to 255 and cannot change it.
			byte ret = obj.BeginTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BeginTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RecruitNum(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.RecruitNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecruitNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.EndTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BattleBeginTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.BattleBeginTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BattleBeginTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BattleEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.BattleEndTime;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BattleEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HoldTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// HoldTime is a read-only int, pushed with lua_pushinteger like the writable int
			// fields.
			int ret = obj.HoldTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HoldTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UnionAirShopBuyStatus(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// UnionAirShopBuyStatus is a read-only byte; its only route from Lua is this getter.
			byte ret = obj.UnionAirShopBuyStatus;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UnionAirShopBuyStatus on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarkTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.MarkTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MarkTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MarkFrequency(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.MarkFrequency;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MarkFrequency on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MainCityUp(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.MainCityUp;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityUp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MainCityTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.MainCityTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MainCityLeve(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.MainCityLeve;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityLeve on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MainCityExploits(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.MainCityExploits;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityExploits on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RankScene(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.RankScene;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RankScene on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RankTimeBegin(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.RankTimeBegin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RankTimeBegin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RankTimeEnd(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.RankTimeEnd;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RankTimeEnd on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_YueKaEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.YueKaEndTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index YueKaEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_YueKaGetTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.YueKaGetTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index YueKaGetTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AbilityMax(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.AbilityMax;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AbilityMax on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CreateTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.CreateTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CreateTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ServerTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.ServerTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ServerTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ClubID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// ClubID is the one unsigned member; its values above int.MaxValue would not fit a
			// signed 32-bit integer.
			uint ret = obj.ClubID;
			// Pushing through lua_pushnumber converts the uint to a double, which holds every uint
			// exactly, e.g. 4000000000 reaches Lua as 4000000000 and not as a negative number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ClubID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ClubName(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// ClubName is one of the two string members and has no setter, so Lua can only read
			// it.
			string ret = obj.ClubName;
			// lua_pushstring copies the C# string into a Lua string value; later changes to the C#
			// field are not seen by a Lua variable that already holds the old value.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ClubName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AccountID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// AccountID is read-only from Lua and pushed as an integer.
			int ret = obj.AccountID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AccountID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Coin(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.Coin;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Coin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_YuanBao(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.YuanBao;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index YuanBao on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RechargeYuanbao(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.RechargeYuanbao;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RechargeYuanbao on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FubenNum(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.FubenNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FubenNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Challengenun(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.Challengenun;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Challengenun on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_VipLevel(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.VipLevel;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index VipLevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpEquipID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.UpEquipID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpEquipID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AbilityNow(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.AbilityNow;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AbilityNow on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShopFreeTime1(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.ShopFreeTime1;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShopFreeTime1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShopFreeTime2(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.ShopFreeTime2;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShopFreeTime2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ShopFreeNum1(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.ShopFreeNum1;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShopFreeNum1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Step(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.Step;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Step on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdateMapTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int ret = obj.UpdateMapTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpdateMapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ChangeName(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte ret = obj.ChangeName;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ChangeName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PVPList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// PVPList is the only string member that Lua can both read and write; the matching
			// setter is set_PVPList near the end.
			string ret = obj.PVPList;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PVPList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Country(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// Country is a byte field with a setter, so values written from Lua are squeezed into
			// a byte by set_Country.
			byte ret = obj.Country;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Country on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter callback for obj.BanStarTime = value. Like the other setters, it takes the instance
	/// from slot 1 and the new value from slot 2 and returns 0.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BanStarTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// luaL_checknumber requires a number in slot 2; the cast to int then drops any
			// fractional part toward zero, so 12.9 is stored as 12 and -3.5 as -3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The value is written straight to the member with no range or ordering check against
			// BanEndTime or any other field.
			obj.BanStarTime = arg0;
			// Returning 0 reports no results, which is what Lua expects from an assignment
			// handler.
			return 0;
		}
		catch(Exception e)
		{
			// A nil instance ends here with the same nil-index message as the getter, so reads and
			// writes of a nil object fail the same way.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanStarTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BanEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.BanEndTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BanChatStarTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.BanChatStarTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanChatStarTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BanChatEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.BanChatEndTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BanChatEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WeekZMTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.WeekZMTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZMTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WeekZMEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.WeekZMEndTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZMEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WeekZBTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.WeekZBTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZBTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WeekZBEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.WeekZBEndTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index WeekZBEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BLifeBuy(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// BLifeBuy is stored as a byte, so the Lua number is truncated to a whole number, e.g.
			// 3.7 becomes 3; scripts should keep values within 0 to 255, the only values the field
			// can hold.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.BLifeBuy = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BLifeBuy on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LifeLQTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LifeLQTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LifeLQTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_NewMail(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// NewMail is another byte member; the Lua number passes through the same truncating
			// cast as BLifeBuy.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.NewMail = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index NewMail on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RecruitNum(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// RecruitNum follows the int setter pattern, so a script assigning 5.8 stores 5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RecruitNum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecruitNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarkTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MarkTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MarkTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MarkFrequency(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MarkFrequency = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MarkFrequency on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MainCityUp(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// MainCityUp is stored as a byte, so the range limits described for BLifeBuy apply
			// here too.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.MainCityUp = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityUp on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MainCityTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MainCityTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MainCityLeve(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MainCityLeve = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityLeve on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MainCityExploits(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.MainCityExploits = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MainCityExploits on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RankScene(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RankScene = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RankScene on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RankTimeBegin(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RankTimeBegin = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RankTimeBegin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RankTimeEnd(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RankTimeEnd = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RankTimeEnd on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_YueKaEndTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.YueKaEndTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index YueKaEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_YueKaGetTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.YueKaGetTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index YueKaGetTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Coin(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// Coin, like YuanBao and RechargeYuanbao below, is written as an int exactly as the
			// script provides it; nothing here adds to or checks against the previous amount.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Coin = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Coin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_YuanBao(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.YuanBao = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index YuanBao on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RechargeYuanbao(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RechargeYuanbao = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RechargeYuanbao on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_FubenNum(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.FubenNum = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index FubenNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Challengenun(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Challengenun = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Challengenun on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_VipLevel(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.VipLevel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index VipLevel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpEquipID(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpEquipID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpEquipID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AbilityNow(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.AbilityNow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AbilityNow on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShopFreeTime1(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ShopFreeTime1 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShopFreeTime1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShopFreeTime2(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ShopFreeTime2 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShopFreeTime2 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ShopFreeNum1(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// ShopFreeNum1 is a byte member, so the Lua value is truncated to a whole number
			// before the store.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.ShopFreeNum1 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ShopFreeNum1 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Step(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// Step is an int member and takes the truncated number unchanged.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Step = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Step on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateMapTime(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UpdateMapTime = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UpdateMapTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ChangeName(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.ChangeName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ChangeName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PVPList(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// CheckString requires a string argument in slot 2 rather than a number, which is the
			// one difference from the numeric setters.
			string arg0 = ToLua.CheckString(L, 2);
			// The converted string replaces the member wholesale; no parsing of its contents
			// happens in this wrapper.
			obj.PVPList = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index PVPList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Country(IntPtr L)
	{
		object o = null;
		try
		{
			o = ToLua.ToObject(L, 1);
			ClubClass obj = (ClubClass)o;
			// Country is stored as a byte, so assigning 7.9 from Lua stores 7; values outside 0 to
			// 255 cannot be held by the field.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.Country = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Errors from a wrong instance type keep their original exception message, while only
			// a nil instance gets the custom text naming Country.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Country on a nil value" : e.Message);
		}
	}
}
