/*
 * Exposes the static members of UnitFunctionClass, plus a constructor, to Lua scripts through
 * tolua. Each callback checks the count and types of its arguments on the Lua stack, calls the
 * matching C# method and pushes its one result back. Register binds these callbacks by name into
 * the class table Lua sees.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

public class UnitFunctionClassWrap
{
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnitFunctionClass(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments Lua passed. Only a call with none builds an
			// object, so New(x) falls through to the error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UnitFunctionClass obj = new UnitFunctionClass();
				ToLua.PushObject(L, obj);
				// The return value tells Lua how many results were pushed.
				return 1;
			}

			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnitFunctionClass.New");
		}
		catch(Exception e)
		{
			// Any C# exception is turned into a Lua error here rather than escaping the native
			// callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetLevelModelClassByLevel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// luaL_checknumber yields a double, and the cast drops the fraction, so 3.7 becomes
			// level 3.
			System.UInt16 arg0 = (System.UInt16)LuaDLL.luaL_checknumber(L, 1);
			LevelModelClass o = UnitFunctionClass.GetLevelModelClassByLevel(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortUnitDic(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckObject raises a Lua error when argument 1 is not this dictionary type.
			Dictionary<int, UnitClass> arg0 = (Dictionary<int, UnitClass>)ToLua.CheckObject(L, 1, typeof(Dictionary<int, UnitClass>));
			Dictionary<int, UnitClass> o = UnitFunctionClass.GetSortUnitDic(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetSortUnitList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Dictionary<int, UnitClass> arg0 = (Dictionary<int, UnitClass>)ToLua.CheckObject(L, 1, typeof(Dictionary<int, UnitClass>));
			List<UnitClass> o = UnitFunctionClass.GetSortUnitList(arg0);
			ToLua.PushObject(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetMyUnitAverageLvlByNum(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Dictionary<int, UnitClass> arg0 = (Dictionary<int, UnitClass>)ToLua.CheckObject(L, 1, typeof(Dictionary<int, UnitClass>));
			System.Int32 arg1 = (System.Int32)LuaDLL.luaL_checknumber(L, 2);
			System.Int32[] o = UnitFunctionClass.GetMyUnitAverageLvlByNum(arg0,arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int GetCellAddValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			// Arguments 1 to 4 must be two Unit objects and then two Cell objects, in that order.
			Unit arg0 = (Unit)ToLua.CheckUnityObject(L, 1, typeof(Unit));
			Unit arg1 = (Unit)ToLua.CheckUnityObject(L, 2, typeof(Unit));
			Cell arg2 = (Cell)ToLua.CheckUnityObject(L, 3, typeof(Cell));
			Cell arg3 = (Cell)ToLua.CheckUnityObject(L, 4, typeof(Cell));
			System.Single o = UnitFunctionClass.GetCellAddValue(arg0,arg1,arg2,arg3);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}


	public static void Register(LuaState L)
	{
		// Every RegFunction call until EndClass adds to this class table, whose base is object.
		L.BeginClass(typeof(UnitFunctionClass), typeof(object));
		L.RegFunction("GetLevelModelClassByLevel", GetLevelModelClassByLevel);
		L.RegFunction("GetSortUnitDic", GetSortUnitDic);
		L.RegFunction("GetSortUnitList", GetSortUnitList);
		L.RegFunction("GetMyUnitAverageLvlByNum", GetMyUnitAverageLvlByNum);
		L.RegFunction("GetCellAddValue", GetCellAddValue);
		L.RegFunction("New", _CreateUnitFunctionClass);
		// __tostring lets Lua's tostring describe a wrapped object.
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.EndClass();
	}
}
