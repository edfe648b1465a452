/*
 * Makes MilitaryInfoModelClass usable from Lua as a class with a zero-argument New constructor, a
 * SetValue method that takes a LitJson.JsonData, and five read-only fields. Register must run
 * against a LuaState before scripts touch the type. Between BeginClass and EndClass it binds each
 * static callback below to a Lua name. Each callback reads its arguments from the Lua stack, calls
 * the C# object, pushes any result and returns how many values it pushed. Exceptions are caught
 * and turned into Lua errors so they do not unwind into native code.
 */
using System;
using LuaInterface;

public class MilitaryInfoModelClassWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(MilitaryInfoModelClass), typeof(object), null);
		L.RegFunction("SetValue", (LuaCSFunction)SetValue);
		L.RegFunction("New", (LuaCSFunction)_CreateMilitaryInfoModelClass);
		L.RegFunction("__tostring", (LuaCSFunction)ToLua.op_ToString);
		// A null setter makes ID and the four fields after it readable but not assignable from
		// Lua.
		L.RegVar("ID", (LuaCSFunction)get_ID, null);
		L.RegVar("Name", (LuaCSFunction)get_Name, null);
		L.RegVar("Intro", (LuaCSFunction)get_Intro, null);
		L.RegVar("Location", (LuaCSFunction)get_Location, null);
		L.RegVar("Channel", (LuaCSFunction)get_Channel, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets native Lua code call back into this static method under ahead-of-time
	/// compilation, and each callback in this class carries it.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _CreateMilitaryInfoModelClass(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// Any other argument count, such as New(5), skips construction and raises the Lua
			// error below.
			if (num == 0)
			{
				MilitaryInfoModelClass obj = new MilitaryInfoModelClass();
				ToLua.PushObject(L, obj);
				// One value, the new wrapped object, was pushed, so the count returned to Lua is
				// 1.
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: MilitaryInfoModelClass.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetValue(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the instance at index 1, which a colon call
			// such as obj:SetValue(json) supplies, and the JsonData at index 2, each checked
			// against its expected type.
			ToLua.CheckArgsCount(L, 2);
			MilitaryInfoModelClass obj = (MilitaryInfoModelClass)ToLua.CheckObject(L, 1, typeof(MilitaryInfoModelClass));
			LitJson.JsonData jsonData = (LitJson.JsonData)ToLua.CheckObject(L, 2, typeof(LitJson.JsonData));
			obj.SetValue(jsonData);
			// Zero results, because SetValue gives nothing back to Lua.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_ID(IntPtr L)
	{
		// obj is declared outside the try so the catch can tell a nil receiver from other
		// failures.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			// If ToObject yields null, this cast still succeeds and reading ID throws, so the
			// catch reports the nil-index message. A value of another type fails the cast instead,
			// and its own exception message is passed on.
			MilitaryInfoModelClass militaryInfoModelClass = (MilitaryInfoModelClass)obj;
			int iD = militaryInfoModelClass.ID;
			LuaDLL.lua_pushinteger(L, iD);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Name(IntPtr L)
	{
		// Name, Intro, Location and Channel follow the ID getter's pattern but push a string
		// instead of an integer.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MilitaryInfoModelClass militaryInfoModelClass = (MilitaryInfoModelClass)obj;
			string name = militaryInfoModelClass.Name;
			LuaDLL.lua_pushstring(L, name);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Intro(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MilitaryInfoModelClass militaryInfoModelClass = (MilitaryInfoModelClass)obj;
			string intro = militaryInfoModelClass.Intro;
			LuaDLL.lua_pushstring(L, intro);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Intro on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Location(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MilitaryInfoModelClass militaryInfoModelClass = (MilitaryInfoModelClass)obj;
			string location = militaryInfoModelClass.Location;
			LuaDLL.lua_pushstring(L, location);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Location on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Channel(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			MilitaryInfoModelClass militaryInfoModelClass = (MilitaryInfoModelClass)obj;
			string channel = militaryInfoModelClass.Channel;
			LuaDLL.lua_pushstring(L, channel);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Channel on a nil value" : e.Message);
		}
	}
}
