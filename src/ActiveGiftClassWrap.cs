/*
 * Exposes ActiveGiftClass to Lua as a subclass of System.Object, with a zero-argument New, a
 * SetValue method and twelve read-only properties. None of the properties has a setter, so from
 * Lua an instance is filled only by passing a LitJson JsonData to SetValue and is then read
 * through the getters. Each getter takes the instance from stack slot 1, pushes one value and
 * returns 1. Exceptions from any callback become Lua errors through toluaL_exception.
 */
using System;
using System.Collections.Generic;
using LitJson;
using LuaInterface;

public class ActiveGiftClassWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ActiveGiftClass), typeof(System.Object), null);
		L.RegFunction("SetValue", SetValue);
		L.RegFunction("New", _CreateActiveGiftClass);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Lua gets no setter for any of these properties, so data enters an instance only through
		// SetValue.
		L.RegVar("ID", get_ID, null);
		L.RegVar("Type", get_Type, null);
		L.RegVar("Name", get_Name, null);
		L.RegVar("Gold", get_Gold, null);
		L.RegVar("RMB", get_RMB, null);
		L.RegVar("Reward", get_Reward, null);
		L.RegVar("Timer", get_Timer, null);
		L.RegVar("Intro", get_Intro, null);
		L.RegVar("LeftIcon", get_LeftIcon, null);
		L.RegVar("RightIcon", get_RightIcon, null);
		L.RegVar("Scale", get_Scale, null);
		L.RegVar("AppStarID", get_AppStarID, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateActiveGiftClass(IntPtr L)
	{
		try
		{
			// lua_gettop counts the arguments: New() from Lua gives 0 and builds an instance,
			// while any argument, such as New(1), falls through to the throw below.
			int count = LuaDLL.lua_gettop(L);

			if (count == 0)
			{
				ActiveGiftClass obj = new ActiveGiftClass();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// luaL_throw raises this message as a Lua error, so passing arguments to the
				// constructor never creates an instance.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: ActiveGiftClass.New");
			}
		}
		catch (Exception e)
		{
			// No nil message is needed here because the constructor reads no receiver, so the
			// exception's own text is used.
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetValue(IntPtr L)
	{
		try
		{
			// Exactly two stack values are required: the instance, passed implicitly by
			// gift:SetValue(data), and the JsonData. A call written as gift.SetValue(data) leaves
			// only one value and fails this check.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject verifies the type in each slot, so slot 1 must be an ActiveGiftClass and
			// slot 2 a JsonData, and any other value raises an error.
			ActiveGiftClass obj = (ActiveGiftClass)ToLua.CheckObject(L, 1, typeof(ActiveGiftClass));
			JsonData arg0 = (JsonData)ToLua.CheckObject(L, 2, typeof(JsonData));
			obj.SetValue(arg0);
			// SetValue returns nothing to Lua, so the callback reports 0 results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			int ret = o.ID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// Like every getter here, a nil receiver in slot 1 leaves obj null, which gives the
			// nil-index message instead of the raw exception text.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Type(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			int ret = o.Type;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Type on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Name(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			string ret = o.Name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Gold(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			int ret = o.Gold;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Gold on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RMB(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			int ret = o.RMB;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index RMB on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Reward(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			// Reward is a List<string> and goes through PushObject rather than a string push, so
			// Lua receives the list object rather than separate strings.
			List<string> ret = o.Reward;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Reward on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Timer(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			int ret = o.Timer;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Timer on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Intro(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			string ret = o.Intro;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Intro on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LeftIcon(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			string ret = o.LeftIcon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index LeftIcon on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RightIcon(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			string ret = o.RightIcon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index RightIcon on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Scale(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			// Scale is pushed as a string, not a number, so any arithmetic on it in Lua depends on
			// Lua's string-to-number coercion.
			string ret = o.Scale;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Scale on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AppStarID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveGiftClass o = (ActiveGiftClass)obj;
			string ret = o.AppStarID;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index AppStarID on a nil value" : e.Message);
		}
	}
}
