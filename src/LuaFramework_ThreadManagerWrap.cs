/*
 * Exposes LuaFramework.ThreadManager to Lua through ToLua by binding AddEvent plus the equality
 * and tostring metamethods. Each callback reads its arguments from the Lua stack and calls the
 * manager, turning managed exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class LuaFramework_ThreadManagerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.ThreadManager), typeof(Manager));
		L.RegFunction("AddEvent", new LuaCSFunction(LuaFramework_ThreadManagerWrap.AddEvent));
		L.RegFunction("__eq", new LuaCSFunction(LuaFramework_ThreadManagerWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int AddEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			LuaFramework.ThreadManager threadManager = (LuaFramework.ThreadManager)ToLua.CheckObject(L, 1, typeof(LuaFramework.ThreadManager));
			// The key must already be a ThreadEvent object on the Lua side.
			ThreadEvent key = (ThreadEvent)ToLua.CheckObject(L, 2, typeof(ThreadEvent));
			Action<NotiData> action;
			LuaTypes luaTypes = LuaDLL.lua_type(L, 3);
			// A Lua function is wrapped into an Action<NotiData> by DelegateFactory; any other
			// value must already be that delegate type.
			if (luaTypes != LuaTypes.LUA_TFUNCTION)
			{
				action = (Action<NotiData>)ToLua.CheckObject(L, 3, typeof(Action<NotiData>));
			}
			else
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 3);
				action = (DelegateFactory.CreateDelegate(typeof(Action<NotiData>), func) as Action<NotiData>);
			}
			threadManager.AddEvent(key, action);
			result = 0;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The casts make == use Unity's Object operator, and a non-Object operand throws,
			// which becomes a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool flag = obj == obj2;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
			return result;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e);
		}
		return result;
	}
}
