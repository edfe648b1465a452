/*
 * Exposes UnionAirOfficialModelClass to Lua through the ToLua binding layer, using the same
 * callback pattern as the UnionAirOfficialClass wrapper. New creates an instance, and SetValue
 * passes a LitJson JsonData to the object's own SetValue. Six fields are readable through getter
 * callbacks. No setters are registered, so Lua scripts can read these fields but have no binding
 * for writing them.
 */
using System;
using LuaInterface;
using LitJson;

public class UnionAirOfficialModelClassWrap
{
	/// <summary>
	/// Each RegVar passes null as the setter, so the fields are exposed for reading only. Giving
	/// Lua write access would mean supplying a setter callback here.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnionAirOfficialModelClass), typeof(object), null);
		L.RegFunction("SetValue", new LuaCSFunction(SetValue));
		L.RegFunction("New", new LuaCSFunction(_CreateUnionAirOfficialModelClass));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("OfficialID", new LuaCSFunction(get_OfficialID), null);
		L.RegVar("OfficialName", new LuaCSFunction(get_OfficialName), null);
		L.RegVar("AwardUnionMomey", new LuaCSFunction(get_AwardUnionMomey), null);
		L.RegVar("AwardItems", new LuaCSFunction(get_AwardItems), null);
		L.RegVar("AwardProvisons", new LuaCSFunction(get_AwardProvisons), null);
		L.RegVar("AwardGold", new LuaCSFunction(get_AwardGold), null);
		L.EndClass();
	}

	/// <summary>
	/// Accepts only a zero-argument New. Any argument raises a Lua error naming
	/// UnionAirOfficialModelClass.New; otherwise one new instance is pushed and 1 is returned.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnionAirOfficialModelClass(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UnionAirOfficialModelClass obj = new UnionAirOfficialModelClass();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnionAirOfficialModelClass.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Requires exactly the instance and a JsonData on the stack, each checked by type before
	/// obj.SetValue runs. Nothing is pushed back, hence the 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)ToLua.CheckObject(L, 1, typeof(UnionAirOfficialModelClass));
			JsonData arg0 = (JsonData)ToLua.CheckObject(L, 2, typeof(JsonData));
			obj.SetValue(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each getter takes the instance from slot 1. If the instance is null, the field access throws
	/// while result is still null, and the catch reports the nil-index message instead of the raw
	/// exception text.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OfficialID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)result;
			byte ret = obj.OfficialID;
			// The byte ID, 0 to 255, is represented exactly as a Lua number.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index OfficialID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OfficialName(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)result;
			string ret = obj.OfficialName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index OfficialName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AwardUnionMomey(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)result;
			int ret = obj.AwardUnionMomey;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index AwardUnionMomey on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AwardItems(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)result;
			// AwardItems is handed to Lua as one string, not as a table.
			string ret = obj.AwardItems;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index AwardItems on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AwardProvisons(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)result;
			int ret = obj.AwardProvisons;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index AwardProvisons on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AwardGold(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialModelClass obj = (UnionAirOfficialModelClass)result;
			// Like the other int fields, AwardGold is pushed as a Lua integer, and the 1 returned
			// counts that single value.
			int ret = obj.AwardGold;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index AwardGold on a nil value" : e.Message);
		}
	}
}
