/*
 * Exposes UnionAirOfficialClass to Lua scripts through the ToLua binding layer. Register builds a
 * Lua class table in which New creates an instance, SetValue hands a NetBitStream to the object's
 * own SetValue, and six fields each get a getter and a setter callback. Each callback reads its
 * arguments from the Lua stack, calls into the C# object, pushes any result and returns how many
 * values it pushed. C# exceptions are turned into Lua errors instead of leaving the callback.
 * Register must run against a LuaState before scripts can reach any of these names.
 */
using System;
using LuaInterface;

public class UnionAirOfficialClassWrap
{
	/// <summary>
	/// Everything registered between BeginClass and EndClass becomes a member of one class table
	/// whose base type is object, so new members must be added inside that pair.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnionAirOfficialClass), typeof(object), null);
		L.RegFunction("SetValue", new LuaCSFunction(SetValue));
		L.RegFunction("New", new LuaCSFunction(_CreateUnionAirOfficialClass));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("AirID", new LuaCSFunction(get_AirID), new LuaCSFunction(set_AirID));
		L.RegVar("OfficialID", new LuaCSFunction(get_OfficialID), new LuaCSFunction(set_OfficialID));
		L.RegVar("UnionID", new LuaCSFunction(get_UnionID), new LuaCSFunction(set_UnionID));
		L.RegVar("UnionName", new LuaCSFunction(get_UnionName), new LuaCSFunction(set_UnionName));
		L.RegVar("ClubID", new LuaCSFunction(get_ClubID), new LuaCSFunction(set_ClubID));
		L.RegVar("ClubName", new LuaCSFunction(get_ClubName), new LuaCSFunction(set_ClubName));
		L.EndClass();
	}

	/// <summary>
	/// Native Lua calls this static method directly. It builds an instance only when New is called
	/// with no arguments. Any other argument count raises a Lua error naming
	/// UnionAirOfficialClass.New. The returned 1 tells Lua that one value, the new object, was
	/// pushed.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _CreateUnionAirOfficialClass(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				UnionAirOfficialClass obj = new UnionAirOfficialClass();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: UnionAirOfficialClass.New");
			}
		}
		catch(Exception e)
		{
			// Reports any C# exception as a Lua error instead of letting it propagate out of the
			// native callback.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Expects exactly two stack values, the instance and a NetBitStream, as a colon call
	/// obj:SetValue(stream) supplies them. A wrong count, or a wrong type in either slot, raises an
	/// error before obj.SetValue runs. It returns 0 because nothing is pushed back.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)ToLua.CheckObject(L, 1, typeof(UnionAirOfficialClass));
			NetBitStream arg0 = (NetBitStream)ToLua.CheckObject(L, 2, typeof(NetBitStream));
			obj.SetValue(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Each getter reads the instance from stack slot 1 and pushes one value. result is declared
	/// outside the try so the catch can tell a nil receiver from other failures. If the instance is
	/// null, obj.AirID throws while result is still null, which gives the nil-index message;
	/// otherwise the exception's own message is used.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_AirID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			int ret = obj.AirID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index AirID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_OfficialID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			byte ret = obj.OfficialID;
			// OfficialID is a byte, so pushing it as a Lua number keeps its 0 to 255 value exact.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index OfficialID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnionID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			int ret = obj.UnionID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index UnionID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UnionName(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			string ret = obj.UnionName;
			// Strings are pushed as Lua strings, so Lua receives a plain string value rather than
			// a wrapped object.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index UnionName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClubID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			int ret = obj.ClubID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index ClubID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_ClubName(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			string ret = obj.ClubName;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index ClubName on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Each setter takes the instance from slot 1 and the new value from slot 2, the order in which
	/// a Lua field assignment passes them. It pushes nothing and returns 0.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AirID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			// luaL_checknumber yields a double, and the cast truncates it, so assigning 3.7 from
			// Lua stores 3. A non-number in slot 2 raises a Lua error before the field changes.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.AirID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index AirID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_OfficialID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			// The same truncation applies into a byte: 12.9 within the 0 to 255 range is stored as
			// 12.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			obj.OfficialID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index OfficialID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnionID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UnionID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index UnionID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_UnionName(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			// Reads the value with ToLua's string check, so a value that check rejects raises a
			// Lua error before UnionName changes.
			string arg0 = ToLua.CheckString(L, 2);
			obj.UnionName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index UnionName on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClubID(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.ClubID = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index ClubID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_ClubName(IntPtr L)
	{
		object result = null;

		try
		{
			result = ToLua.ToObject(L, 1);
			UnionAirOfficialClass obj = (UnionAirOfficialClass)result;
			// ClubName follows the same string check as UnionName, with the error message naming
			// ClubName if the receiver is nil.
			string arg0 = ToLua.CheckString(L, 2);
			obj.ClubName = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, result == null ? "attempt to index ClubName on a nil value" : e.Message);
		}
	}
}
