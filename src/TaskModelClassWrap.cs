/// <summary>
/// Exposes TaskModelClass to Lua through ToLua, with every field registered read-only, so Lua can
/// only change an instance through SetValue. Register binds the names, New creates an empty
/// instance, and SetValue passes a LitJson.JsonData and an integer to the managed SetValue. The
/// getters each fetch the receiver from stack slot 1 and push one field. Failures become Lua
/// errors, with a nil-receiver message when the receiver could not be read.
/// </summary>
public class TaskModelClassWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TaskModelClass), typeof(System.Object), null);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("New", _CreateTaskModelClass);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// All eight properties pass null as the setter, so assigning to any of them from Lua has
		// no setter to call.
		L.RegVar("IDex", get_IDex, null);
		L.RegVar("ModelID", get_ModelID, null);
		L.RegVar("Name", get_Name, null);
		L.RegVar("Category", get_Category, null);
		L.RegVar("AirID", get_AirID, null);
		L.RegVar("AirNeedCount", get_AirNeedCount, null);
		L.RegVar("Rewards", get_Rewards, null);
		L.RegVar("Terms", get_Terms, null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTaskModelClass(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Arguments are not accepted, and any call with arguments ends in luaL_throw rather
			// than falling back to the default constructor.
			if (count == 0)
			{
				TaskModelClass obj = new TaskModelClass();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TaskModelClass.New");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int SetValue(System.IntPtr L)
	{
		try
		{
			// Three slots are required: the receiver, the JSON data and the integer, so
			// obj:SetValue(json, n) is the expected call shape.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TaskModelClass obj = (TaskModelClass)LuaInterface.ToLua.CheckObject(L, 1, typeof(TaskModelClass));
			LitJson.JsonData arg0 = (LitJson.JsonData)LuaInterface.ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
			// A fractional second argument is truncated by the cast, so 2.5 reaches SetValue as 2.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.SetValue(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IDex(System.IntPtr L)
	{
		object o = null;

		try
		{
			// A nil receiver gives o == null, the field read below throws, and the catch then
			// reports "attempt to index IDex on a nil value".
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			int ret = obj.IDex;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IDex on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			int ret = obj.ModelID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ModelID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			string ret = obj.Name;
			// Name is pushed with lua_pushstring as a Lua string value.
			LuaInterface.LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Category(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			int ret = obj.Category;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Category on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AirID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			int ret = obj.AirID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AirID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_AirNeedCount(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			int ret = obj.AirNeedCount;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index AirNeedCount on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Rewards(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			System.Collections.Generic.List<string> ret = obj.Rewards;
			// The list is pushed through PushObject as a managed object, so Lua code works with
			// the List<string> through its bound members.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Rewards on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Terms(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskModelClass obj = (TaskModelClass)o;
			string[] ret = obj.Terms;
			// The string array goes through the typed Push overload, which is a different path
			// from the object push used for Rewards.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Terms on a nil value" : e.Message);
		}
	}
}
