/// <summary>
/// Exposes TaskClass to Lua through the ToLua binding layer: Register declares the class and binds
/// each Lua-visible name to one of the static callbacks below. Each callback reads its arguments
/// from the Lua stack and calls into the TaskClass instance. Its return value is the number of
/// values it pushed back. Every callback catches managed exceptions and turns them into Lua errors
/// through toluaL_exception. ID is read-only from Lua, while ModelID, IsAward and IsGet can be both
/// read and written.
/// </summary>
public class TaskClassWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(TaskClass), typeof(System.Object), null);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("New", _CreateTaskClass);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Passing null as the setter leaves ID read-only on the Lua side; only the other three
		// fields below get setter callbacks.
		L.RegVar("ID", get_ID, null);
		L.RegVar("ModelID", get_ModelID, set_ModelID);
		L.RegVar("IsAward", get_IsAward, set_IsAward);
		L.RegVar("IsGet", get_IsGet, set_IsGet);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int _CreateTaskClass(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// Only the parameterless form is accepted, so TaskClass.New() builds an instance and
			// TaskClass.New(x) raises a Lua error.
			if (count == 0)
			{
				TaskClass obj = new TaskClass();
				LuaInterface.ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: TaskClass.New");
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
			// The two stack slots are the instance itself (the colon-call receiver) and the
			// stream, so obj:SetValue(stream) passes the check.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TaskClass obj = (TaskClass)LuaInterface.ToLua.CheckObject(L, 1, typeof(TaskClass));
			NetBitStream arg1 = (NetBitStream)LuaInterface.ToLua.CheckObject(L, 2, typeof(NetBitStream));
			obj.SetValue(arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ID(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does no type check here; a nil receiver yields null, and the cast then
			// passes null on.
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
			// With a nil receiver, obj is null and this read throws; the catch sees o == null and
			// reports the indexing message instead of the raw exception text.
			int ret = obj.ID;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_ModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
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
	static int get_IsAward(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
			byte ret = obj.IsAward;
			// The byte is widened and pushed as a Lua number, while the int fields use
			// lua_pushinteger.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsAward on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsGet(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
			byte ret = obj.IsGet;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsGet on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_ModelID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
			// luaL_checknumber raises a Lua error for a non-numeric argument; the cast to int
			// drops any fraction, so 3.7 is stored as 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ModelID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index ModelID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsAward(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
			// The double is narrowed to a byte, so a fractional value such as 1.9 is stored as 1.
			byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.IsAward = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsAward on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsGet(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			TaskClass obj = (TaskClass)o;
			byte arg0 = (byte)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.IsGet = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsGet on a nil value" : e.Message);
		}
	}
}
