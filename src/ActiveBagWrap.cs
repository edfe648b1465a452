/*
 * Exposes ActiveBag to Lua through the ToLua binding: Register declares the type, a New
 * constructor and six read-write fields, each backed by a static callback that takes the raw Lua
 * state. Every getter reads the object from stack slot 1, pushes one value and returns 1. Every
 * setter also reads the number in slot 2, assigns it, and calls SetBack before returning 0.
 * Register must run against a LuaState before Lua code can use ActiveBag.
 */
using System;
using LuaInterface;

public class ActiveBagWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so everything between them is
		// attached to ActiveBag, and no base type is given.
		L.BeginClass(typeof(ActiveBag), null, null);
		L.RegFunction("New", _CreateActiveBag);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("iLinkID", get_iLinkID, set_iLinkID);
		L.RegVar("iModelID", get_iModelID, set_iModelID);
		L.RegVar("iClubID", get_iClubID, set_iClubID);
		L.RegVar("BuyNum", get_BuyNum, set_BuyNum);
		L.RegVar("ActiveTime", get_ActiveTime, set_ActiveTime);
		L.RegVar("BuyEndTime", get_BuyEndTime, set_BuyEndTime);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a native callback so the Lua runtime can call it on
	/// ahead-of-time compiled platforms, and every callback below carries it for the same reason.
	/// </summary>
	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateActiveBag(IntPtr L)
	{
		// The constructor reads no arguments from the stack and pushes a default ActiveBag through
		// PushValue; returning 1 tells Lua that one result was pushed.
		ToLua.PushValue(L, new ActiveBag());
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_iLinkID(IntPtr L)
	{
		object obj = null;

		try
		{
			// Slot 1 holds the receiver, as in bag.iLinkID written in Lua.
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int ret = o.iLinkID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If slot 1 held nil, ToObject yields null and the cast or field read throws. Because
			// obj is then still null, the nil-index message is chosen; otherwise the exception's
			// own text is passed on, and either way it becomes a Lua error.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index iLinkID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_iModelID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int ret = o.iModelID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index iModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_iClubID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int ret = o.iClubID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index iClubID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			byte ret = o.BuyNum;
			// BuyNum is a byte, so it is pushed with lua_pushnumber rather than lua_pushinteger; a
			// stored 200 reaches Lua as 200.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BuyNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ActiveTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int ret = o.ActiveTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ActiveTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_BuyEndTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int ret = o.BuyEndTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BuyEndTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iLinkID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			// luaL_checknumber rejects a non-number in slot 2, and the cast to int drops any
			// fraction toward zero, so 7.9 is stored as 7 and -7.9 as -7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.iLinkID = arg0;
			// SetBack writes o back into the Lua value at slot 1, so the assignment is visible to
			// Lua even when o is a copy produced by the cast; without it, a change to such a copy
			// would be lost.
			ToLua.SetBack(L, 1, o);
			// Returns 0 because an assignment leaves no results on the stack.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index iLinkID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iModelID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.iModelID = arg0;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index iModelID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_iClubID(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.iClubID = arg0;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index iClubID on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			// The cast to byte drops the fraction, so 3.6 is stored as 3; only 0 to 255 fit a
			// byte.
			byte arg0 = (byte)LuaDLL.luaL_checknumber(L, 2);
			o.BuyNum = arg0;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BuyNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ActiveTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			o.ActiveTime = arg0;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index ActiveTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_BuyEndTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			ActiveBag o = (ActiveBag)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// This follows the same steps as the other int setters: the number from slot 2 is
			// truncated, stored, and then written back with SetBack.
			o.BuyEndTime = arg0;
			ToLua.SetBack(L, 1, o);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BuyEndTime on a nil value" : e.Message);
		}
	}
}
