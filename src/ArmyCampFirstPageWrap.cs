/*
 * Binds the ArmyCampFirstPage component to Lua, under Base, using the same tolua pattern. It
 * exposes ShowFrame, Unity-based equality and the shared tostring helper. ShowFrame takes the
 * instance and a frame name and returns nothing to Lua, and each callback turns a managed
 * exception into a Lua error.
 */
using LuaInterface;
using System;
using UnityEngine;
public class ArmyCampFirstPageWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ArmyCampFirstPage), typeof(Base));
		L.RegFunction("ShowFrame", new LuaCSFunction(ArmyCampFirstPageWrap.ShowFrame));
		L.RegFunction("__eq", new LuaCSFunction(ArmyCampFirstPageWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.EndClass();
	}
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int ShowFrame(IntPtr L)
	{
		int result;
		try
		{
			// Exactly two slots are required: the instance and the frame name string.
			ToLua.CheckArgsCount(L, 2);
			ArmyCampFirstPage armyCampFirstPage = (ArmyCampFirstPage)ToLua.CheckObject(L, 1, typeof(ArmyCampFirstPage));
			string frameName = ToLua.CheckString(L, 2);
			armyCampFirstPage.ShowFrame(frameName);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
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
			UnityEngine.Object left = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object right = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's == on UnityEngine.Object is used here, so a destroyed object compares equal
			// to null.
			bool value = left == right;
			LuaDLL.lua_pushboolean(L, value);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
