/*
 * Lets Lua scripts read and write fields of AppDelegate through static callbacks that follow the
 * Lua C-function calling convention. Each getter takes the indexed object from stack slot 1, reads
 * one field and pushes it with the push call that matches the field's C# type, then returns 1.
 * Each setter reads the new value from slot 2, assigns it, and returns 0. All of them convert any
 * exception into a Lua error through toluaL_exception. Instance accessors use a "nil value"
 * message when the object could not be obtained. The one static setter reports the exception
 * alone.
 */
using System;
using LuaInterface;

public partial class AppDelegateWrap
{
	/// <summary>
	/// MonoPInvokeCallback marks the method as a native callback of the LuaCSFunction delegate
	/// type, so native Lua code can call it directly on ahead-of-time compiled runtimes. Every
	/// other accessor here follows the same shape as this one.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iFightMapCellID(IntPtr L)
	{
		// Declared outside the try so the catch block can tell whether the object lookup produced
		// anything before the failure.
		object o = null;

		try
		{
			// Lua passes the indexed object (the "self" of obj.field) at stack index 1.
			o = ToLua.ToObject(L, 1);
			// If o is null, this cast simply gives a null self, and the field read on the next
			// line throws NullReferenceException. The catch then finds o == null and reports
			// "attempt to index iFightMapCellID on a nil value" instead of the runtime's generic
			// message.
			AppDelegate self = (AppDelegate)o;
			int ret = self.iFightMapCellID;
			LuaDLL.lua_pushinteger(L, ret);
			// The return value is the number of results left on the Lua stack: one pushed value.
			return 1;
		}
		catch(Exception e)
		{
			// If o is non-null, the failure happened after the object was found, for example an
			// invalid cast because slot 1 held some other type. In that case the exception's own
			// message is passed through.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iFightMapCellID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_mapAutoShowTask(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			MapClass ret = self.mapAutoShowTask;
			// MapClass is pushed through PushObject, so Lua receives a reference to the same C#
			// object. It does not get a table copy.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapAutoShowTask on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bossMapCellID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.bossMapCellID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bossMapCellID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_bossModelID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The field is a byte (0–255). It is pushed with lua_pushnumber rather than
			// lua_pushinteger, so a value such as 200 reaches Lua as the number 200.
			byte ret = self.bossModelID;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bossModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_changeScore(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.changeScore;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index changeScore on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrMyAvarageLvl(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The array's element type is int. It is pushed through the generic ToLua.Push
			// overload, which selects handling by the static type int[].
			int[] ret = self.arrMyAvarageLvl;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrMyAvarageLvl on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGetUnits(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// This is a two-dimensional int array. It goes through the same Push entry point as
			// the one-dimensional arrays; the overload resolves on int[,].
			int[,] ret = self.arrGetUnits;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGetUnits on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGetUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int[] ret = self.arrGetUnit;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGetUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideStepMapOPen(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// short[] is another element type handled by ToLua.Push. The remaining guide-step and
			// guide-map getters differ from this one only in the field they read.
			short[] ret = self.arrGuideStepMapOPen;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMapOPen on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideStepMapOPenTo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			short[] ret = self.arrGuideStepMapOPenTo;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMapOPenTo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideMapID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// Same pattern with int[]. Whatever the field currently references, including null, is
			// passed straight to Push without a check here.
			int[] ret = self.arrGuideMapID;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideMapID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideMapCellID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int[] ret = self.arrGuideMapCellID;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideMapCellID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideStepMatchChange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			short[] ret = self.arrGuideStepMatchChange;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMatchChange on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideStepMatchChangeTo(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			short[] ret = self.arrGuideStepMatchChangeTo;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideStepMatchChangeTo on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideRecruitMapID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int[] ret = self.arrGuideRecruitMapID;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideRecruitMapID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrGuideRecruitUnitID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int[] ret = self.arrGuideRecruitUnitID;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrGuideRecruitUnitID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_liMapLinkId(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// A List<int> is pushed with PushObject, unlike the int[] fields, which go through
			// Push. Lua therefore gets the list object itself, and changes made from Lua go to the
			// same list.
			System.Collections.Generic.List<int> ret = self.liMapLinkId;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index liMapLinkId on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_topInfoMainMap(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// MainMapTopInfo is pushed with ToLua.Push, not PushObject. The overload chosen
			// depends on the declared type MainMapTopInfo.
			MainMapTopInfo ret = self.topInfoMainMap;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index topInfoMainMap on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_listTopInfoOther(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The list of MainMapTopInfo is pushed as an object, the same way as liMapLinkId.
			System.Collections.Generic.List<MainMapTopInfo> ret = self.listTopInfoOther;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index listTopInfoOther on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_baseScene(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// Base is pushed through ToLua.Push on its static type, like topInfoMainMap.
			Base ret = self.baseScene;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index baseScene on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iTaskHasAwardNum(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// iTaskHasAwardNum is also a byte, so it is pushed as a Lua number, as bossModelID is.
			byte ret = self.iTaskHasAwardNum;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iTaskHasAwardNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_iShowAirMapNow(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// An int is pushed with lua_pushinteger. For example, 3 arrives in Lua as the integer
			// 3.
			int ret = self.iShowAirMapNow;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iShowAirMapNow on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrPayByUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// arrPayByUnit is an int[,] and is pushed the same way as arrGetUnits.
			int[,] ret = self.arrPayByUnit;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrPayByUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrPayByStar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// float[] is pushed through ToLua.Push. RecruitByUnit and arrRecruitByStar below use
			// the float[,] and float[] forms.
			float[] ret = self.arrPayByStar;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrPayByStar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_RecruitByUnit(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The getter name drops the "arr" prefix because it mirrors the field name
			// RecruitByUnit exactly. Lua-side names here follow C# member names.
			float[,] ret = self.RecruitByUnit;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RecruitByUnit on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_arrRecruitByStar(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			float[] ret = self.arrRecruitByStar;
			ToLua.Push(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index arrRecruitByStar on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BlnPhone(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// bool maps directly to a Lua boolean through lua_pushboolean.
			bool ret = self.BlnPhone;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BlnPhone on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ISwitchTab(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.ISwitchTab;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ISwitchTab on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_StrNowLuaFile(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The string is handed to lua_pushstring as is. This getter does not test it for null.
			string ret = self.StrNowLuaFile;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index StrNowLuaFile on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_GuideStep(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int ret = self.GuideStep;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index GuideStep on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This is the first setter. Lua invokes it as obj.field = value, with the object at index 1
	/// and the new value at index 2. It returns 0 because it pushes no results.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iClubID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// luaL_checknumber raises a Lua error if slot 2 is not a number. The resulting double
			// is cast to uint, which truncates toward zero: 7.9 becomes 7. Under C#'s default
			// unchecked conversion, a negative or too-large number gives an unspecified value.
			uint arg0 = (uint)LuaDLL.luaL_checknumber(L, 2);
			self.iClubID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iClubID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iSoldierID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// The double-to-int cast truncates toward zero, so 2.7 becomes 2 and -2.7 becomes -2.
			// The int setters that follow convert their argument the same way.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iSoldierID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iSoldierID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iGuideStepSecond(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iGuideStepSecond = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iGuideStepSecond on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// This setter writes a static field, so it never reads slot 1 and keeps no o variable.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iServerTimeSpan(IntPtr L)
	{
		try
		{
			// The value still comes from index 2, because the calling convention places the
			// indexed table or object in slot 1 even for statics.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			AppDelegate.iServerTimeSpan = arg0;
			return 0;
		}
		catch(Exception e)
		{
			// Without an object to check, no "nil value" message is built. Only the exception
			// itself is reported.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iServerID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iServerID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iServerID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_strServerName(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// ToLua.CheckString reads slot 2 as a string and raises an error for a value it cannot
			// accept.
			string arg0 = ToLua.CheckString(L, 2);
			self.strServerName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index strServerName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iMapCount(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// This plain int assignment runs only after slot 1 has been resolved. If self is null,
			// the write throws, and the catch reports the nil-value message for iMapCount.
			self.iMapCount = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iMapCount on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iReward7(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The same truncating int conversion applies. For example, 30.0 from Lua is stored as
			// 30.
			self.iReward7 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iReward7 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iReward30(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iReward30 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iReward30 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iSign30(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iSign30 = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iSign30 on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iFirstReward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iFirstReward = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iFirstReward on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iOnReward(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// Only the assignment happens here. Any reaction to a changed iOnReward happens in
			// AppDelegate code, not in this setter.
			self.iOnReward = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iOnReward on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iShowChatPanel(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iShowChatPanel = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iShowChatPanel on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iOnRewardTimer(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iOnRewardTimer = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iOnRewardTimer on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_mapNow(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// CheckObject checks that slot 2 holds a MapClass before the cast, so a wrong type is
			// raised as an error before mapNow is touched.
			MapClass arg0 = (MapClass)ToLua.CheckObject(L, 2, typeof(MapClass));
			self.mapNow = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mapNow on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isInside(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// luaL_checkboolean requires a boolean in slot 2. The Lua-to-C# value is the same for
			// isQianDao and bGZup below.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.isInside = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isInside on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_isQianDao(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.isQianDao = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isQianDao on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iCanRecoverModelID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// An int taken from a Lua number, truncated toward zero as in the other int setters.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iCanRecoverModelID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iCanRecoverModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_iPackageID(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// Same conversion for iPackageID. A value such as 12.0 is stored as 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			self.iPackageID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index iPackageID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_bGZup(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			AppDelegate self = (AppDelegate)o;
			// This last setter follows the boolean pattern of isInside. The failure message names
			// bGZup when the object at slot 1 is nil.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			self.bGZup = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index bGZup on a nil value" : e.Message);
		}
	}
}
